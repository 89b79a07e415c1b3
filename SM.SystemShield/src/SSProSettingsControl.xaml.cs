/*
 * A settings view, exported as one shared MEF part into the SS_Settings region, that keeps an
 * imported view model as its DataContext and runs its initialize command on load.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using System.ComponentModel.Composition;
using talnenia.Infrastructure;
using SM.SystemShield.ViewModels;
using System.Windows.Markup;

namespace SM.SystemShield
{
    /// <summary>
    /// Interaction logic for SSProSettingsControl.xaml
    /// </summary>
    [Export("SSProSettingsControl")]
    [ViewExport(RegionName = "SS_Settings")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class SSProSettingsControl : UserControl
    {
        public SSProSettingsControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Loads the settings each time the view is shown.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The null-conditional call skips initialization when DataContext is not an
            // SSProSettingsViewModel.
            ViewModel?.InitializeCommand.Execute(null);
        }

        /// <summary>
        /// MEF assigns this import, and the setter stores it only in DataContext; the getter casts
        /// back with as, giving null for any other type.
        /// </summary>
        [Import]
        SSProSettingsViewModel ViewModel
        {
            get { return this.DataContext as SSProSettingsViewModel; }
            set { this.DataContext = value; }
        }
    }
}
