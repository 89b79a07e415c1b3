/*
 * Defines license states numbered one to five; zero names none.
 */
namespace talnenia.Common
{
    public enum LicenseState
    {
        Active = 1,
        Expired = 2,
        NoKey = 3,
        Trial = 4,
        ExpiredTrial = 5
    }
}
