using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using talnenia.Common;
using talnenia.Controller.SQLite;
using talnenia.SDK.Interop;

namespace talnenia.SDKModels
{
    /// <summary>
    /// A tool of the tool service, performing its actions through the shared ToolManager.
    /// </summary>
    public class ToolModelBase
    {
        public ToolEnum ToolID { get; private set; }

        public string ProfileName { get; private set; }

        /// <summary>
        /// toolArguments: further settings of a tool model; the service takes none of them.
        /// </summary>
        public ToolModelBase(ToolEnum toolId, string profileName = null, params object[] toolArguments)
        {
            ToolID = toolId;
            ProfileName = profileName;
        }

        /// <summary>
        /// Runs the action with its arguments (a profile id, or the options as JSON) and returns the
        /// typed result; saveResult stores it. Null when the service gives no usable answer.
        /// </summary>
        public ToolResultModelBase PerformAction(ActionEnum action, string arguments, bool saveResult, string options = "")
        {
            string raw = SDKModel.ToolManager.PerformAction((int)ToolID, (int)action, arguments, options);
            ToolResultModelBase result = SDKModel.ConvertToToolResult(ToolID, raw);
            if (result != null && saveResult)
                result.StoreToolResult();
            return result;
        }
    }

    public class ToolList : List<ToolModelBase>
    {
    }

    /// <summary>
    /// A tool's result, read from the service's JSON: tool_id, action, items_found,
    /// items_selected, space_occupied, selected and the sub-results in tools.
    /// </summary>
    public class ToolResultModelBase
    {
        public dynamic RawData { get; private set; }

        public ToolResultModelBase Parent { get; private set; }

        public ToolEnum ToolID { get; private set; }

        public ActionEnum Action { get; private set; }

        public long ItemsFound { get; set; }

        public long ItemsSelected { get; set; }

        public long SpaceOccupied { get; set; }

        public bool? IsSelected { get; set; }

        public ToolResultList Tools { get; } = new ToolResultList();

        public ToolResultModelBase(object rawResult, ToolResultModelBase parent = null)
        {
            RawData = rawResult;
            Parent = parent;
            Deserialize();
        }

        public virtual void Deserialize()
        {
            JObject raw = RawData as JObject;
            if (raw == null)
                return;
            ToolID = (ToolEnum)((int?)raw["tool_id"] ?? 0);
            Action = (ActionEnum)((int?)raw["action"] ?? 0);
            ItemsFound = (long?)raw["items_found"] ?? 0;
            ItemsSelected = (long?)raw["items_selected"] ?? ItemsFound;
            SpaceOccupied = (long?)raw["space_occupied"] ?? 0;
            IsSelected = (bool?)raw["selected"];
            if (raw["tools"] is JArray tools)
            {
                foreach (JToken tool in tools)
                    Tools.Add(SDKModel.GetResultModel((ToolEnum)(int)tool["tool_id"], tool));
            }
        }

        /// <summary>
        /// Writes a row of the user history: the tool, what was done and how many items.
        /// </summary>
        public virtual void RecordHistory(string historyType)
        {
            UserDBController.Instance.InsertHistory(((int)ToolID).ToString(), historyType, ItemsFound.ToString(), ToolID.ToString(),
                DateTime.Now.Ticks.ToString(), historyType);
        }

        /// <summary>
        /// Keeps the result as JSON in the application's data folder, one file per tool.
        /// </summary>
        public virtual void StoreToolResult()
        {
            string folder = Path.Combine(AppProperties.Instance.AppDataFolder, "ToolResults");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, ((int)ToolID) + ".json"), Convert.ToString(RawData));
        }
    }

    /// <summary>
    /// One item a tool found, read from its JSON: name, selected and size.
    /// </summary>
    public class BaseProblemItem
    {
        public dynamic RawData { get; private set; }

        public ToolResultModelBase Parent { get; private set; }

        public virtual string DisplayName { get; set; }

        public long ItemsFound { get; set; }

        public long SpaceOccupied { get; set; }

        public bool? IsSelected { get; set; }

        public BaseProblemItem(object item, ToolResultModelBase parent)
        {
            RawData = item;
            Parent = parent;
            Deserialize();
        }

        public virtual void Deserialize()
        {
            JObject raw = RawData as JObject;
            if (raw == null)
                return;
            DisplayName = (string)raw["name"] ?? DisplayName;
            IsSelected = (bool?)raw["selected"];
            SpaceOccupied = (long?)raw["size"] ?? 0;
        }
    }
}
