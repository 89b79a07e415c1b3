using talnenia.SDK.Interop;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace talnenia.SDKModels
{
    public class PrivacyShieldTool : ToolModelBase
    {

        /// <summary>
        /// Omitting the profile selects "recommended".
        /// </summary>
        public PrivacyShieldTool(String profileName = "recommended") : base(ToolEnum.TOOL_PCP, profileName)
        { }

        #region Actions
        /// <summary>
        /// Perform a PCP action.
        /// </summary>
        /// <param name="action">The ActionEnum of the action to perform.</param>
        /// <param name="disable_feedback">If true, prevent Windows from collecting your feedback, etc.</param>
        /// <param name="smart_mode">The Windows Smart Screen Filter mode to apply.</param>
        /// <param name="disable_telemetry">If true, prevent Windows from collecting diagnostic and information about certain networking features, such as Teredo, IP-HTTPS, or DirectAccess.</param>
        /// <param name="disable_location">If true, disable location sensors and services for this device.</param>
        /// <param name="SaveResult">If true, the result of the action is saved.</param>
        /// <returns>A PrivacyShieldToolResult object containing the results of the action.</returns>
        public PrivacyShieldToolResult PerformPrivacyShieldAction(ActionEnum action, bool? disable_feedback, string smart_mode, bool? disable_telemetry,  bool? disable_location, Boolean SaveResult)
        {
            // A null argument leaves its key out, so only the settings given are sent. If every
            // argument is null, the options are "{}".
            JObject actionOptions = new JObject();
            if (disable_telemetry != null) actionOptions["disable_telemetry"] = disable_telemetry;
            if (disable_feedback != null) actionOptions["disable_feedback"] = disable_feedback;
            // The JSON key is smart_screen, not smart_mode.
            if (smart_mode != null) actionOptions["smart_screen"] = smart_mode;
            if (disable_location != null) actionOptions["disable_location"] = disable_location;
            // A non-null result of any other type throws InvalidCastException here.
            return (PrivacyShieldToolResult)base.PerformAction(action, actionOptions.ToString(), SaveResult);
        }
        #endregion Actions
    }
}
