/*
 * Supplies a WPF control whose static constructor registers its default style key and fills four
 * static product identifiers from resource entries named by a build-type prefix.
 */
namespace Branding {
    using System.Windows;
    using System.Windows.Controls;

    public class BrandingControl : System.Windows.Controls.Control {

        public static  string ShortName {get;set;}
        public static  string ECommID {get;set;}
        public static  string ProductID {get;set;}
        public static  string P360ProductID {get;set;}
        
        static BrandingControl() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BrandingControl), new FrameworkPropertyMetadata(typeof(BrandingControl)));

            // The prefix is fixed, so every lookup reads keys such as pro_shortname.
            string buildType = "pro";
   
            // A missing key leaves the property null; a non-string resource makes the cast throw
            // inside the static constructor.
            ShortName = (string)Branding.Properties.Resources.ResourceManager.GetObject(buildType + "_shortname");
            ECommID = (string)Branding.Properties.Resources.ResourceManager.GetObject(buildType + "_ecommid");
            ProductID = (string)Branding.Properties.Resources.ResourceManager.GetObject(buildType + "_productid");
            P360ProductID = (string)Branding.Properties.Resources.ResourceManager.GetObject(buildType + "_p360productid");
        }
    }
}
