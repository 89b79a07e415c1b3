/*
 * Turns one raw JSON result into a problem item and names it after the first field present, in
 * this order: host, url, folder, file, body, value. Deserialize counts the item as one finding and
 * runs the base deserialization before it picks the name. If RawData is not a JObject, or none of
 * those fields holds a plain value, the name is left as the base produced it.
 */
using Newtonsoft.Json.Linq;

namespace talnenia.SDKModels
{
    public class InternetCleanerItem : BaseProblemItem
    {
        #region construction & destruction

        public InternetCleanerItem(object item, ToolResultModelBase parent) : base(item, parent)
        {
        }

        #endregion
        #region overrides

        public override string DisplayName
        {
            get
            {
                return base.DisplayName;
            }
        }

        public override void Deserialize()
        {
            this.ItemsFound = 1;
            base.Deserialize();
            if (this.RawData is JObject)
            {
                if (this.RawData.host is JValue)
                {
                    // A host entry also shows its expiry; for example, host a.com with expire 2
                    // gives "a.com  Expires: 2", with two spaces before Expires.
                    this.DisplayName = string.Format("{0}  Expires: {1}", this.RawData.host, this.RawData.expire);
                    return;
                }
                if (this.RawData.url is JValue)
                {
                    this.DisplayName = this.RawData.url;
                    return;
                }
                if (this.RawData.folder is JValue)
                {
                    this.DisplayName = this.RawData.folder;
                    return;
                }
                if (this.RawData.file is JValue)
                {
                    this.DisplayName = this.RawData.file;
                    return;
                }
                if (this.RawData.body is JValue)
                {
                    // An entry with a body puts its from value first, in brackets, as in "[x] hi".
                    this.DisplayName = string.Format("[{0}] {1}", this.RawData.from, this.RawData.body);
                    return;
                }
                if (this.RawData.value is JValue)
                {
                    this.DisplayName = this.RawData.value;
                }
            }
        }

        #endregion
    }
}
