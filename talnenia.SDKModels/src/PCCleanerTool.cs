using talnenia.SDK.Interop;
using talnenia.SDKModels;
using Newtonsoft.Json;
using System;

namespace talnenia.SDKModels
{
    /// <summary>
    /// Provides custom and SDK functionality for the PCCleaner (PCC)  tool.
    /// </summary>
    public class PCCleanerTool : ToolModelBase
    {

        /// <summary>
        /// Binds this model to TOOL_PCC and passes profileName to the base unchanged.
        /// </summary>
        public PCCleanerTool(String profileName) : base(ToolEnum.TOOL_PCC, profileName)
        { }

    }
}
