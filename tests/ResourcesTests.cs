/*
 * Checks that resource strings resolve from the embedded resources, including a format string that
 * takes a day count.
 */
using Xunit;
using Strings = talnenia.Resources.Resources.Resources;

namespace talnenia.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void Strings_ComeFromTheEmbeddedResx()
        {
            Assert.Equal("Discovered by", Strings.Discovered_by);
            Assert.Contains("5", string.Format(Strings.trial_will_expire_in_n_days, 5));
        }
    }
}
