/*
 * Fetches a localized string by key from the assembly's resources and fills its {token}
 * placeholders, numeric tokens from the call's arguments and named tokens from other resource
 * entries.
 */
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Locale_ko_kr.Properties;

namespace Locale_ko_kr {
  public class LocaleControl : Control {
    static LocaleControl() {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(LocaleControl), new System.Windows.FrameworkPropertyMetadata(typeof(LocaleControl)));

      _localResources = Properties.Resources.ResourceManager;
    }

    public static string LocalizeString(string label, params object[] args) {
      string localValue = _localResources.GetString(label);
      // A missing key yields null, so callers must handle null rather than an empty string.
      if (localValue == null) return localValue;

      Regex tokenRegex = new Regex(@"\{(?<Token>\w+)\}");

      // Matches come from the string as first fetched, so text inserted by a replacement is never
      // rescanned for tokens.
      foreach (Match match in tokenRegex.Matches(localValue)) {
        int tokenIndex;
        var grp = match.Groups["Token"];

        if (int.TryParse(grp.Value, out tokenIndex)) {
          // If the index is invalid, it will simply leave the {..} as written in string.
          if (args.Length > tokenIndex) {
            // Replace swaps every copy of the token at once, e.g. "{0} of {0}" with args [5]
            // becomes "5 of 5".
            localValue = localValue.Replace(match.Value, System.Convert.ToString(args[tokenIndex]));
          }
        } else { // Simple replacement. Don't support recursion
          // Named tokens whose key is missing stay as written.
          string replacer = _localResources.GetString(grp.Value);
          if (replacer != null) {
            localValue = localValue.Replace(match.Value, replacer);
          }
        }
      }

      return localValue;
    }
    // ReSharper disable once InconsistentNaming
    private static System.Resources.ResourceManager _localResources;
  }
}
