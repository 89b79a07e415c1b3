/*
 * Acts as a container result: history recording and result storage are passed on to each non-null
 * child in Tools, in list order, and Deserialize adds nothing beyond the base parse.
 */
using Newtonsoft.Json;
using System;

namespace talnenia.SDKModels
{
    public class PCCleanerToolResult : ToolResultModelBase
    {
        public PCCleanerToolResult(object RawResult, ToolResultModelBase parent = null) : base(RawResult, parent)
        {

        }
        public override void Deserialize()
        {
            base.Deserialize();
        }

        public override void RecordHistory(string historyType)
        {
            foreach(ToolResultModelBase subTool in this.Tools)
            {
                // Null entries in Tools are skipped rather than forwarded, so one missing child
                // does not stop the calls to the children after it.
                if (null!=subTool)
                {
                    subTool.RecordHistory(historyType);
                }
            }
        }
        public override void StoreToolResult()
        {
            foreach (ToolResultModelBase subTool in this.Tools)
            {
                if (null != subTool)
                {
                    if(talnenia.SDK.Interop.ActionEnum.FIX == Action)
                    {
                        if(talnenia.SDK.Interop.ToolEnum.REGISTRYCLEANER == subTool.ToolID)
                        {
                            if (talnenia.Common.Settings.UserData.SaveUndoRegisrtyTool)
                            {
                            }
                        }
                    }
                    // Storage runs for every non-null child, whatever the action or tool ID.
                    subTool.StoreToolResult();

                }
            }
        }

    }
}
