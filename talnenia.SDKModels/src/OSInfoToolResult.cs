/*
 * Runs the base deserialization, then reads the reboot-pending flag from the raw tool result.
 */
using talnenia.Common;
using Microsoft.Practices.Prism.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace talnenia.SDKModels
{
    public class OSInfoToolResult : ToolResultModelBase
    {
        public bool RebootPending { get; private set; }

        public OSInfoToolResult(Object RawResult) : base(RawResult)
        {}

        public override void Deserialize()
        {
            base.Deserialize();
            try
            {
                if (RawData is JObject)
                {                 
                    // RawData is read dynamically; if reboot_pending cannot convert to bool, the
                    // exception is logged and RebootPending keeps its previous value.
                    RebootPending = RawData.reboot_pending;
                }
            }
            catch (Exception e)
            {
                Logging.Log(CommonUtil.GetCurrentMethodName(), e, Category.Exception, Priority.Medium, true);
            }
        }

    }
}
