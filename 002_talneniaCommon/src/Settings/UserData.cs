namespace talnenia.Common.Settings
{
    /// <summary>
    /// The user's settings, kept like AppData in the current user's registry under the
    /// application's folder name.
    /// </summary>
    public static class UserData
    {
        private static bool ReadBool(string name, bool defaultValue)
        {
            object value = SettingsStore.Read("UserData", name);
            return value == null ? defaultValue : (int)value != 0;
        }

        public static bool SaveUndoRegisrtyTool
        {
            get { return ReadBool("SaveUndoRegisrtyTool", true); }
        }
    }
}
