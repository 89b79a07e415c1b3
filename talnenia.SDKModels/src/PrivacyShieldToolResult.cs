/*
 * Reads privacy settings from the raw result after the base parse: a SmartScreen status text,
 * exposed as a number, and nullable telemetry, feedback and location flags, which stay unset until
 * Deserialize runs.
 */
using System;
using talnenia.SDK.Interop;
using Newtonsoft.Json;
namespace talnenia.SDKModels
{
    public class PrivacyShieldToolResult : ToolResultModelBase
    {
        private string m_smartscreen_status_str;
        public int smartscreen_status
        {
            get
            {
                // Block maps to 2, Warn to 1 and Off to 0; any other text, including null before
                // Deserialize, also yields 2.
                switch (m_smartscreen_status_str)
                {
                    case "Block":
                        return 2;
                    case "Warn":
                        return 1;
                    case "Off":
                        return 0;
                    default:
                        return 2;

                }
            }
            private set { }
        }
        public bool? telemetry_enabled { get; private set; }
        public bool? feedback_enabled { get; private set; }
        public bool? location_enabled { get; private set; }

        public PrivacyShieldToolResult(object RawResult, ToolResultModelBase parent = null) : base(RawResult, parent)
        {

        }
        public override void Deserialize()
        {
            base.Deserialize();
            // With no raw data or a FIX action nothing is copied, so the flags stay null and the
            // status reads 2.
            if (null == RawData || Action == ActionEnum.FIX)
            {
                return;
            }
            m_smartscreen_status_str = RawData.smartscreen_status;
            telemetry_enabled = RawData.telemetry_enabled;
            feedback_enabled = RawData.feedback_enabled;
            location_enabled = RawData.location_enabled;


            }

    }

}
