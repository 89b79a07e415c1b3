namespace SM.SystemShield
{
    /// <summary>
    /// The engine's three exclusion lists.
    /// </summary>
    public enum Exlusion
    {
        Ext,
        File,
        Folder
    }
}
