/*
 * Holds one junk-file mask entry. It is either blank with Id 0, or filled from a JSON object by
 * reading its tool_id, res_id, selected, enabled, mask and tool_name fields.
 */
using Newtonsoft.Json.Linq;

namespace talnenia.SDKModels
{
    public class JunkFilePattern
    {
        public string Mask { get; set; }
        public string Description { get; set; }
        public int Id;
        public int ResId;
        public bool Selected;
        public bool Enabled;
        public bool Changed;

        public JunkFilePattern()
        {
            Id = 0;
        }

        public JunkFilePattern(JObject item)
        {
            Id = (int)item["tool_id"];
            ResId = (int)item["res_id"];
            Selected = (bool)item["selected"];
            Enabled = (bool)item["enabled"];
            Changed = false;
            // Of all the fields, only changed is checked for absence; when it is missing, Changed
            // stays false.
            if (item["changed"] != null)
            {
                Changed = (bool)item["changed"];
            }
            Mask = (string)item["mask"];
            Description = (string)item["tool_name"];
        }
    }
}
