/*
 * Reads and writes the user's settings through SettingsStore, always passing "UserData" as the
 * first argument and the setting's own name as the second. Booleans are stored as the ints 1 and
 * 0, counts and list indices as ints, and the drives list as text. Each getter falls back to its
 * own default when Read returns null. The helpers unbox whatever Read returns, so a value stored
 * under one of these names must be of the type its getter expects.
 */
namespace talnenia.Common.Settings
{
    /// <summary>
    /// The user's settings, kept like AppData in the current user's registry under the
    /// application's folder name.
    /// </summary>
    public static class UserData
    {
        /// <summary>
        /// Any non-zero int reads as true. Null gives defaultValue, which is false unless the
        /// caller passes one.
        /// </summary>
        private static bool ReadBool(string name, bool defaultValue = false)
        {
            object value = SettingsStore.Read("UserData", name);
            return value == null ? defaultValue : (int)value != 0;
        }

        private static void WriteBool(string name, bool value)
        {
            SettingsStore.Write("UserData", name, value ? 1 : 0);
        }

        /// <summary>
        /// The default is boxed by ?? and unboxed again, so a stored value that is not an int
        /// throws InvalidCastException instead of falling back to the default.
        /// </summary>
        private static int ReadInt(string name, int defaultValue)
        {
            return (int)(SettingsStore.Read("UserData", name) ?? defaultValue);
        }

        private static void WriteInt(string name, int value)
        {
            SettingsStore.Write("UserData", name, value);
        }

        /// <summary>
        /// This is read-only here and stays true until something stores a 0 under this name.
        /// </summary>
        public static bool SaveUndoRegisrtyTool
        {
            get { return ReadBool("SaveUndoRegisrtyTool", true); }
        }

        public static bool SSAutoDownloadDefs
        {
            get { return ReadBool("SSAutoDownloadDefs"); }
            set { WriteBool("SSAutoDownloadDefs", value); }
        }

        /// <summary>
        /// InfrastructureUtils.VerifyScheduledTasks schedules the definitions download every
        /// SSCheckForUpdatesIdx + 1 hours, so the default 0 means every hour and 2 means every
        /// three hours.
        /// </summary>
        public static int SSCheckForUpdatesIdx
        {
            get { return ReadInt("SSCheckForUpdatesIdx", 0); }
            set { WriteInt("SSCheckForUpdatesIdx", value); }
        }

        /// <summary>
        /// The three actions tried on a detection, in order: 0 quarantine, 1 disinfect, 2 delete.
        /// </summary>
        public static int SSFirstActionComboBoxIdx
        {
            get { return ReadInt("SSFirstActionComboBoxIdx", 0); }
            set { WriteInt("SSFirstActionComboBoxIdx", value); }
        }

        /// <summary>
        /// Together with the first and third defaults (0 and 2), the default 1 gives three distinct
        /// actions in the order the summary above lists them.
        /// </summary>
        public static int SSSecondActionComboBoxIdx
        {
            get { return ReadInt("SSSecondActionComboBoxIdx", 1); }
            set { WriteInt("SSSecondActionComboBoxIdx", value); }
        }

        public static int SSThirdActionComboBoxIdx
        {
            get { return ReadInt("SSThirdActionComboBoxIdx", 2); }
            set { WriteInt("SSThirdActionComboBoxIdx", value); }
        }

        public static bool SSUseArtificialIntelligenceIsChecked
        {
            get { return ReadBool("SSUseArtificialIntelligenceIsChecked"); }
            set { WriteBool("SSUseArtificialIntelligenceIsChecked", value); }
        }

        public static bool SSDisplayMessageInfectionFoundIsChecked
        {
            get { return ReadBool("SSDisplayMessageInfectionFoundIsChecked"); }
            set { WriteBool("SSDisplayMessageInfectionFoundIsChecked", value); }
        }

        public static bool SSStartSSAtStartupIsChecked
        {
            get { return ReadBool("SSStartSSAtStartupIsChecked"); }
            set { WriteBool("SSStartSSAtStartupIsChecked", value); }
        }

        public static bool SSShowStatusIconInTrayIsChecked
        {
            get { return ReadBool("SSShowStatusIconInTrayIsChecked"); }
            set { WriteBool("SSShowStatusIconInTrayIsChecked", value); }
        }

        public static bool SSShowProgrsssDuringAVUpdatesIsChecked
        {
            get { return ReadBool("SSShowProgrsssDuringAVUpdatesIsChecked"); }
            set { WriteBool("SSShowProgrsssDuringAVUpdatesIsChecked", value); }
        }

        /// <summary>
        /// The drives to scan, ';'-joined; empty when none is chosen.
        /// </summary>
        public static string SSSelectedDrivesList
        {
            // A stored null comes back as an empty string, and null is written as empty, so
            // callers see an empty string rather than null when no drive is chosen.
            get { return (string)SettingsStore.Read("UserData", "SSSelectedDrivesList") ?? string.Empty; }
            set { SettingsStore.Write("UserData", "SSSelectedDrivesList", value ?? string.Empty); }
        }

        public static bool RestoreDontPromptAgainChecked
        {
            get { return ReadBool("RestoreDontPromptAgainChecked"); }
            set { WriteBool("RestoreDontPromptAgainChecked", value); }
        }

        public static bool DeleteDontPromptAgainChecked
        {
            get { return ReadBool("DeleteDontPromptAgainChecked"); }
            set { WriteBool("DeleteDontPromptAgainChecked", value); }
        }
    }
}
