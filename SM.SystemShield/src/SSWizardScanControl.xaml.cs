/*
 * Code-behind for a WPF scan view that MEF exports under a string contract name, with a new
 * instance for each import. Its view model is injected through a property that stores it as the
 * DataContext, and its handler holds a column header at its minimum width. The file also declares
 * a Prism module whose Initialize does nothing.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using talnenia.Controller;
using talnenia.Infrastructure;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using SM.SystemShield.ViewModels;

namespace SM.SystemShield
{
    /// <summary>
    /// Interaction logic for SSWizardScanControl.xaml
    /// </summary>
    [Export("SSWizardScanControl")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SSWizardScanControl
    {
        public SSWizardScanControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF sets this after construction, so the DataContext is assigned by the import. The
        /// getter yields null if the DataContext holds any other type.
        /// </summary>
        [Import]
        private SSWizardScanViewModel ViewModel { get { return DataContext as SSWizardScanViewModel; } set { DataContext = value; } }

        /// <summary>
        /// A header width of 100 or less is marked handled and reset to 100. For example, a new
        /// width of 60 becomes 100, while 140 is left alone.
        /// </summary>
        private void HandleNameColumnHeaderSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            // just in case something changes that causes this to fire, set the
            // width of the NameColumn back to it's min size
            if (sizeChangedEventArgs.NewSize.Width <= 100)
            {
                sizeChangedEventArgs.Handled = true;
                (sender as GridViewColumnHeader).Column.Width = 100;
            }
        }
    }
    
    /// <summary>
    /// The module is exported only so Prism can discover it; Initialize registers nothing.
    /// </summary>
    [ModuleExport(typeof(SystemShieldModule))]
    public class SystemShieldModule : Microsoft.Practices.Prism.Modularity.IModule
    {
        [ImportingConstructor]
        public SystemShieldModule() { }

        public void Initialize()
        {
        }
    }
}
