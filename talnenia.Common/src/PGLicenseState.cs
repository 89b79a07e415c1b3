/*
 * Defines license states: Unlicensed is zero and Trial skips to four.
 */
namespace talnenia.Common
{
    public enum PGLicenseState
    {
        Unlicensed,
        Free,
        Active,
        Trial = 4
    }
}
