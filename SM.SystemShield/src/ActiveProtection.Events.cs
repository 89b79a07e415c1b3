namespace SM.SystemShield
{
    using vsecapi;

    public partial class ActiveProtection
    {
        /// <summary>
        /// The engine's settings changes go to SettingChange, its end-of-object reports to
        /// Scanner_OnEndObject.
        /// </summary>
        void HookEvents(CVSEActiveProtectionClass engine)
        {
            engine.OnSettingsChange += Protection_OnSettingsChange;
            engine.OnEndObject += Scanner_OnEndObject;
        }

        void UnhookEvents(CVSEActiveProtectionClass engine)
        {
            engine.OnSettingsChange -= Protection_OnSettingsChange;
            engine.OnEndObject -= Scanner_OnEndObject;
        }
    }
}
