/*
 * Holds shared strings for finding the user's default web browser in the Windows registry and
 * opening product landing pages.
 */
namespace Phoenix360
{
    public static class Constants
    {
        /// <summary>
        /// Registry key whose ProgId value names the browser chosen for http links; the trailing
        /// backslash lets a subkey name be appended.
        /// </summary>
        public static string DefaultWebBrowserRegPath = @"SOFTWARE\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice\";

        /// <summary>
        /// Names ending in Win7 are executable or client names, not ProgIds.
        /// </summary>
        public static string DefaultWebBrowserRegPathWin7 = @"Software\Clients\StartMenuInternet\";

        public static string DefaultWebBrowserRegValue = @"ProgId";

        public static string DefaultWebBrowserFirefox = @"firefoxurl";

        public static string DefaultWebBrowserFirefoxWin7 = @"firefox.exe";

        public static string DefaultWebBrowserChrome = @"chromehtml";

        public static string DefaultWebBrowserChromeWin7 = @"google chrome";

        public static string DefaultWebBrowserOpera = @"operastable";

        public static string DefaultWebBrowserSafari = @"safari";

        public static string DefaultWebBrowserIE = @"ie.http";

        public static string DefaultWebBrowserIEWin7 = @"iexplore.exe";

        public static string DefaultWebBrowserEdge = @"appxq0fevzme2pys62n3e0fbqa7peapykr8v";

        /// <summary>
        /// App Paths key; a subkey named after an executable can give its full location.
        /// </summary>
        public static string WebBrowserLocationsRegPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";

        /// <summary>
        /// The query flags skip the welcome screen and open login.
        /// </summary>
        public static string ByePassChromeLandingPage = @"chrome-extension://fogglclbbbcapemfbnfmhjhmcgjljoml/src/ui/index.html#/login?fullScreen&skipWelcome&source=notification";

        public static string ByePassFFLandingPage = @"http://www.vendor-site.example/products/byepass/welcome/?utm_source=bp&utm_medium=product&p=YOUR_PRODUCT_ID&b=YOUR_BUILD_ID&sn=YOUR_SERIAL_NUMBER&v=1.0&cta=cta8&utm_campaign=5";
    }
}
