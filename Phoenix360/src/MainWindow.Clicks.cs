/*
 * Routes each product button's Click to a parameterless method of this partial class, discarding
 * the sender and the routed event arguments, so the methods behind the buttons see no event data.
 */
using System.Windows;

namespace Phoenix360
{
    /// <summary>
    /// The product buttons of MainWindow.xaml, each handing on to its Clicked method.
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// SM, PG and MK each have three handlers, for install, update and run, one per button.
        /// </summary>
        private void SMInstall_Click(object sender, RoutedEventArgs e) { SMInstallBtnClicked(); }
        private void SMUpdate_Click(object sender, RoutedEventArgs e) { SMUpdateBtnClicked(); }
        private void SMRun_Click(object sender, RoutedEventArgs e) { SMRunBtnClicked(); }
        private void PGInstall_Click(object sender, RoutedEventArgs e) { PGInstallBtnClicked(); }
        private void PGUpdate_Click(object sender, RoutedEventArgs e) { PGUpdateBtnClicked(); }
        private void PGRun_Click(object sender, RoutedEventArgs e) { PGRunBtnClicked(); }
        private void MKInstall_Click(object sender, RoutedEventArgs e) { MKInstallBtnClicked(); }
        private void MKUpdate_Click(object sender, RoutedEventArgs e) { MKUpdateBtnClicked(); }
        private void MKRun_Click(object sender, RoutedEventArgs e) { MKRunBtnClicked(); }
        /// <summary>
        /// BP has install and run handlers but no update handler, once for Chrome and once for FF,
        /// and each browser gets its own method.
        /// </summary>
        private void BPInstallOnChrome_Click(object sender, RoutedEventArgs e) { BPInstallOnChromeBtnClicked(); }
        private void BPRunOnChrome_Click(object sender, RoutedEventArgs e) { BPRunOnChromeBtnClicked(); }
        private void BPInstallOnFF_Click(object sender, RoutedEventArgs e) { BPInstallOnFFBtnClicked(); }
        private void BPRunOnFF_Click(object sender, RoutedEventArgs e) { BPRunOnFFBtnClicked(); }
        /// <summary>
        /// This handler calls UnsupportedInstallButton_Click, not a method ending in BtnClicked
        /// like the handlers above.
        /// </summary>
        private void UnsupportedInstall_Click(object sender, RoutedEventArgs e) { UnsupportedInstallButton_Click(); }
    }
}
