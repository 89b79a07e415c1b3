// Example: shows the four brand values of Branding and two Locale_ko_kr strings, one with an
// argument and one with a {ProductName} substitution.
using System;
using System.Windows;
using System.Windows.Controls;
using Branding;
using Locale_ko_kr;

namespace BrandingLocaleExample
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            string text = string.Join(Environment.NewLine,
                "Short name: " + BrandingControl.ShortName,
                "ECommID: " + BrandingControl.ECommID,
                "Product ID: " + BrandingControl.ProductID,
                "P360 product ID: " + BrandingControl.P360ProductID,
                LocaleControl.LocalizeString("TestString_3Args", "one", "two", "three"),
                LocaleControl.LocalizeString("Install_Already_Installed"));

            new Application().Run(new Window
            {
                Title = "Branding and locale",
                SizeToContent = SizeToContent.WidthAndHeight,
                Content = new TextBlock { Text = text, Margin = new Thickness(20) }
            });
        }
    }
}
