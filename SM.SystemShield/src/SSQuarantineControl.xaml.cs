/*
 * Exported to MEF under a contract name, with a new instance for each import; the imported view
 * model becomes the DataContext that the list binds to and that header clicks sort through.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using SM.SystemShield.ViewModels;

namespace SM.SystemShield
{
    /// <summary>
    /// The quarantine list; a column header sorts by its caption.
    /// </summary>
    [Export("SSQuarantineControl")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SSQuarantineControl : UserControl
    {
        public SSQuarantineControl()
        {
            InitializeComponent();
        }

        [Import]
        private SSQuarantineViewModel ViewModel { get { return DataContext as SSQuarantineViewModel; } set { DataContext = value; } }

        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            // A click does nothing when its header has no Column or a Header that is not a string.
            if ((e.OriginalSource as GridViewColumnHeader)?.Column?.Header is string caption)
                ViewModel.SortHandler(caption);
        }
    }
}
