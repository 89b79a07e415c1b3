namespace talnenia.EntitlementDefinitions
{
    /// <summary>
    /// Features of an entitlement; each is stored as an int value named after its member.
    /// </summary>
    public enum EntitlementFeatureType
    {
        PrivacyGuardian,
        PGFlavor,
        MalwareKiller,
        SystemMechanic,
        SystemShield
    }

    public enum PGFlavor
    {
        Browser,
        Firewall,
        Native,
        Classic
    }

    /// <summary>
    /// The PrivacyGuardian feature value.
    /// </summary>
    public enum ProductResult
    {
        Success,
        Expired,
        InstallCountExceeded,
        InvalidInstallation
    }
}
