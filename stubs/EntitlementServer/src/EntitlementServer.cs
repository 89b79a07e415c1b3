// Stand-in for the vendor's entitlement (licence) server, which is not to be had here. It answers
// every request with a refusal: no key is accepted, no entitlement is sent and no page address is
// given. It offers no product either, unless a test's own call adds one to OfferedProducts.
using System.Collections.Generic;

namespace EntitlementServer
{
    public static class EntitlementServer
    {
        /// <summary>
        /// Products the catalogue offers for install: none, unless a test adds one.
        /// </summary>
        public static readonly HashSet<string> OfferedProducts = new HashSet<string>();

        /// <summary>
        /// The activation answer: an error code as text. 10 is "activation key invalid".
        /// </summary>
        public static string CheckSerialNumber(string serialNumber, string emailAddress)
        {
            return "10";
        }

        public static bool IsProductAvailable(string productName)
        {
            return OfferedProducts.Contains(productName);
        }

        /// <summary>
        /// A newer entitlement for that serial number; null means none is sent.
        /// </summary>
        public static string RefreshEntitlement(string serialNumber)
        {
            return null;
        }

        /// <summary>
        /// The address of a web page (activation, add time, a page id); empty when refused.
        /// </summary>
        public static string GetUrl(string pageId, bool isLegacy)
        {
            return string.Empty;
        }
    }
}
