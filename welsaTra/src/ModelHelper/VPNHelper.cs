using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using talnenia.SDK.Helper;
using welsaTra.Models;

namespace welsaTra.ModelHelper
{
    /// <summary>
    /// The VPN account API (ServerSettings.VpnAccountApi): key checks and the server locations.
    /// </summary>
    public static class VPNHelper
    {
        /// <summary>
        /// The account API's answer to the key; false when it refuses or can't be reached.
        /// </summary>
        public static bool IsActivationKeyValid(string key)
        {
            try
            {
                using (var client = new WebClient())
                {
                    byte[] reply = client.UploadValues(ServerSettings.VpnAccountApi + "/validate_key", new NameValueCollection { { "activation_key", key } });
                    return (bool?)JObject.Parse(Encoding.UTF8.GetString(reply))["status"] ?? false;
                }
            }
            catch (Exception ex) when (ex is WebException || ex is Newtonsoft.Json.JsonException)
            {
                Helper.WriteLogEntries(ex, "VPNHelper => IsActivationKeyValid");
                return false;
            }
        }

        /// <summary>
        /// The server locations open to the key; none when the account is inactive.
        /// </summary>
        public static List<VPNLocation> GetVPNClusters(string activationKey)
        {
            var locations = new List<VPNLocation>();
            try
            {
                using (var client = new WebClient())
                {
                    byte[] reply = client.UploadValues(ServerSettings.VpnAccountApi + "/clusters", new NameValueCollection { { "activation_key", activationKey } });
                    foreach (JToken cluster in JArray.Parse(Encoding.UTF8.GetString(reply)))
                        locations.Add(new VPNLocation { location = (string)cluster["location"], ip = (string)cluster["ip"] });
                }
            }
            catch (Exception ex) when (ex is WebException || ex is Newtonsoft.Json.JsonException)
            {
                Helper.WriteLogEntries(ex, "VPNHelper => GetVPNClusters");
            }
            return locations;
        }
    }

    /// <summary>
    /// The addresses of the servers PG talks to, from the application's settings (appSettings
    /// ReportServer, VpnAccountApi, LicenseCallout); the shipped settings point at this machine.
    /// </summary>
    public static class ServerSettings
    {
        public static string ReportServer = Setting("ReportServer", "https://203.0.113.10");

        public static string VpnAccountApi = Setting("VpnAccountApi", "https://api.vpn-service.example:3000");

        public static string LicenseCallout = Setting("LicenseCallout", ReportServer + "/licensecallout.php");

        private static string Setting(string name, string codeDefault)
        {
            return System.Configuration.ConfigurationManager.AppSettings[name] ?? codeDefault;
        }
    }
}
