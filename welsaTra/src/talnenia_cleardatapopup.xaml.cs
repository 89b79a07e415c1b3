/*
 * A WPF popup that lets the user pick which kinds of stored browsing data to erase for one
 * browser, then runs the erase and reports it. The clear button gathers the checked kinds, asks
 * the helper whether that browser is running and, if so, shows an alert and ends the process once
 * the user confirms. The erase runs on a background thread in ClearSelectedContent, which reads
 * the browser's cookie count before and after and writes the new count to the dashboard. When
 * cookies went down, it also adds the drop to the stored running total. Throughout, the
 * dashboard's overlay is shown behind each dialog and collapsed once the dialog closes.
 */
using welsaTra.Models;
using welsaTra.ModelHelper;
using talnenia.SDK;
using talnenia.SDK.Helper;
using talnenia.SDK.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using ConfigKey = welsaTra.ModelHelper.Constants.ConfigKey;

namespace welsaTra
{
    /// <summary>
    /// Interaction logic for Talnenia_ClearDataPopup.xaml
    /// </summary>
    public partial class Talnenia_ClearDataPopup : Window
    {
        #region Private member
        /// <summary>
        /// The browser this popup was opened for; it picks the display name, the running-process
        /// check and which clear and count calls run.
        /// </summary>
        AllowedBrowsers _browser;
        /// <summary>
        /// Localized strings looked up by key for alert and notification titles and messages.
        /// </summary>
        System.Windows.ResourceDictionary languageDictionary;
        #endregion Private member  

        #region Properties
        /// <summary>
        /// The owning dashboard, which holds the popup overlay, the cookie counts for each browser
        /// and the cleared total that this window updates.
        /// </summary>
        public TalneniaDashboard dashboard { get; set; }
        #endregion Properties 

        #region Constructor  
        /// <summary>
        /// DataContext is set to the window itself before InitializeComponent, so XAML bindings
        /// against this window's properties resolve when the markup loads; any exception is logged
        /// and the window still opens.
        /// </summary>
        public Talnenia_ClearDataPopup(TalneniaDashboard _dashboard, AllowedBrowsers browser, System.Windows.ResourceDictionary _languageDictionary)
        {
            try
            {
                _browser = browser;
                dashboard = _dashboard;
                this.DataContext = this;
                InitializeComponent();
                this.ShowInTaskbar = false;
                languageDictionary = _languageDictionary;

                // Only the label text depends on this switch; an unlisted browser leaves the label
                // as the XAML sets it.
                switch (browser)
                {
                    case AllowedBrowsers.GoogleChrome:
                        txtClearDataBrowserName.Text = "Google Chrome";
                        break;
                    case AllowedBrowsers.MozillaFirefox:
                        txtClearDataBrowserName.Text = "Mozilla Firefox";
                        break;
                    case AllowedBrowsers.Opera:
                        txtClearDataBrowserName.Text = "Opera";
                        break;
                    case AllowedBrowsers.InternetExplorer:
                        txtClearDataBrowserName.Text = "Internet Explorer";
                        break;
                    case AllowedBrowsers.MicrosoftEdge:
                        txtClearDataBrowserName.Text = "Microsoft Edge";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_ClearDataPopup");
            }
        }
        #endregion Constructor

        #region Events   
        /// <summary>
        /// DragMove lets the borderless window be moved by its body; it throws if the left button
        /// is no longer pressed, which is why it is wrapped and logged.
        /// </summary>
        private void ClearDataPopup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_ClearDataPopup => ClearDataPopup_MouseLeftButtonDown");
            }
        }
        /// <summary>
        /// The select-all checkbox drives every item checkbox through ToogleCheckboxSelection,
        /// checked or unchecked.
        /// </summary>
        private void checkboxClearDataToggleSelection_Checked(object sender, RoutedEventArgs e)
        {
            ToogleCheckboxSelection(true);
        }
        private void checkboxClearDataToggleSelection_Unchecked(object sender, RoutedEventArgs e)
        {
            ToogleCheckboxSelection(false);
        }
        private void btnCloseClearDataPopup_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The overlay is collapsed before closing; Window_Closing collapses it as well, so
                // either path leaves the dashboard unshaded.
                dashboard.popupOverlayHelper.Visibility = Visibility.Collapsed;
                this.Close();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_ClearDataPopup => btnCloseClearDataPopup_Click");
            }
        }
        /// <summary>
        /// Entry point for the erase. If no item is ticked, a warning is shown and the popup stays
        /// open. Otherwise the browser must not be running, or the user must agree to close it,
        /// before the background erase and the success notification run.
        /// </summary>
        private void btnClearDataSelected_Click(object sender, RoutedEventArgs e)
        {
            // The storyboards are fetched before the try block so the catch handler can restart
            // the fill animations on failure.
            var board = (System.Windows.Media.Animation.Storyboard)FindResource("cookie_fill");
            var canBoard = (System.Windows.Media.Animation.Storyboard)FindResource("can_fill");
            var finishBoard = (System.Windows.Media.Animation.Storyboard)FindResource("cookie_finish");

            try
            {
                var talneniaHelper = new TalneniaHelper();
                // Any one of the eight item checkboxes is enough; IsChecked is nullable, so only
                // an explicit true counts.
                if (chkCkRmAddressBar.IsChecked == true || chkCkRmAutocomplete.IsChecked == true || chkCkRmBrowserCache.IsChecked == true ||
                    chkCkRmFlashCookie.IsChecked == true || chkCkRmHttpCookies.IsChecked == true || chkCkRmMicrosoftSilverlight.IsChecked == true ||
                    chkCkRmTempInternetFiles.IsChecked == true || chkCkRmWebsiteHistory.IsChecked == true)
                {
                    #region while loop

                    var render = false;
                    var message = string.Empty;
                    string processToKill = string.Empty;
                    var helper = new TalneniaHelper();

                    // The selection is read here on the UI thread, because the worker thread below
                    // cannot touch the checkboxes.
                    var attributes = GetBrowserFingerprintingClearHistoryAttribute();
                    // Returns true when the browser is running, and fills processToKill and
                    // message for the alert branch below.
                    render = helper.IsBrowserAlreadyRunning(_browser, out processToKill, out message);
                    if (render == false)
                    {
                        // Begin with the second argument true makes each storyboard controllable
                        // and starts the fill animations while the erase runs.
                        board.Begin(this, true);
                        canBoard.Begin(this, true);
                        btnClearDataSelected.Cursor = Cursors.Wait;
                        this.Cursor = Cursors.Wait;

                        // we want to continue to update your ui async
                        System.Threading.Thread myWorker = new System.Threading.Thread(() =>
                        {
                            // do your work asych
                            System.Threading.Thread.Sleep(2000);
                            // Runs on the worker thread after a two-second pause; it blocks until
                            // the erase, the finish animation and its own 2.5-second wait are
                            // done.
                            ClearSelectedContent(helper, attributes);
                            // updates the UI after you job well done
                            this.Dispatcher.Invoke(() =>
                            {
                                // Back on the UI thread: the fill storyboards begin again from the
                                // start and the normal cursors are restored.
                                board.Begin(this, true);
                                canBoard.Begin(this, true);
                                this.Cursor = Cursors.Arrow;
                                btnClearDataSelected.Cursor = Cursors.Hand;                              
                                // Closing fires Window_Closing, which collapses the overlay, so
                                // the overlay is made visible again only after the close.
                                this.Close();
                                dashboard.popupOverlayHelper.Visibility = Visibility.Visible;
                                // The message is the browser's display name followed by the
                                // localized cleared text; the dialog is owned by the dashboard
                                // because this window is already closed.
                                Talnenia_Notifications alert = new Talnenia_Notifications(dashboard, Convert.ToString(languageDictionary["WellDone"]), talneniaHelper.GetBrowserDisplayName(_browser) + " " + Convert.ToString(languageDictionary["BrowsingDataCleared"]), NotificationsType.Info, false);
                                alert.Owner = dashboard;
                                alert.ShowDialog();
                                dashboard.popupOverlayHelper.Visibility = Visibility.Collapsed;

                            });
                        });

                        // we can now continue to do other ui activity

                        // dont forget to start the thread
                        myWorker.Start();
                    }
                    else /* Show Alert */
                    {
                        // The message from IsBrowserAlreadyRunning is shown; the popup hides so
                        // only the alert is visible.
                        Talnenia_AlertPopup alert = new Talnenia_AlertPopup(dashboard, Convert.ToString(languageDictionary["Alert"]), message, false);
                        alert.Owner = this;
                        this.Hide();
                        // Only a true dialog result goes ahead; false or null closes the popup
                        // without clearing anything.
                        if (alert.ShowDialog()==true)
                        {
                            this.Show();
                            board.Begin(this, true);
                            canBoard.Begin(this, true);
                            this.Cursor = Cursors.Wait;
                            btnClearDataSelected.Cursor = Cursors.Wait;

                            // Ending the process is awaited with Wait, so the UI thread blocks
                            // until the helper returns and the erase never begins while the
                            // process is still being ended.
                            var task = System.Threading.Tasks.Task.Factory.StartNew(() => helper.KillProcess(processToKill));
                            task.Wait();
                            // Same background sequence as the branch where the browser was not
                            // running, started only after the process kill has returned.
                            System.Threading.Thread myWorker = new System.Threading.Thread(() =>
                            {
                                // do your work asych
                                System.Threading.Thread.Sleep(2000);
                                ClearSelectedContent(helper, attributes);
                                // updates the UI after you job well done
                                this.Dispatcher.Invoke(() =>
                                {
                                    board.Begin(this, true);
                                    canBoard.Begin(this, true);
                                    this.Cursor = Cursors.Arrow;
                                    btnClearDataSelected.Cursor = Cursors.Hand;
                                    this.Close();
                                    dashboard.popupOverlayHelper.Visibility = Visibility.Visible;
                                    Talnenia_Notifications notification = new Talnenia_Notifications(dashboard, Convert.ToString(languageDictionary["WellDone"]), talneniaHelper.GetBrowserDisplayName(_browser) + " " + Convert.ToString(languageDictionary["BrowsingDataCleared"]), NotificationsType.Info, false);
                                    notification.Owner = dashboard;
                                    notification.ShowDialog();
                                    dashboard.popupOverlayHelper.Visibility = Visibility.Collapsed;
                                });
                            });
                            // dont forget to start the thread
                            myWorker.Start();
                        }
                        else
                        {
                            // Cancelling the alert collapses the overlay and closes the popup with
                            // nothing erased.
                            dashboard.popupOverlayHelper.Visibility = Visibility.Collapsed;
                            this.Close();
                        }
                    }

                    #endregion
                }
                else
                {
                    // Shown when nothing is ticked; the popup hides during the warning and
                    // reappears so the user can choose items.
                    Talnenia_Notifications notification = new Talnenia_Notifications(dashboard, Convert.ToString(languageDictionary["SelectOne"]),
                        Convert.ToString(languageDictionary["PleaseSelectAtLeastOneItemToErase"]), NotificationsType.Warning, false);
                    notification.Owner = this;
                    this.Hide();
                    notification.ShowDialog();
                    this.Show();
                }
            }
            catch (Exception ex)
            {
                // On failure the fill storyboards are begun again and the error is logged; the
                // window stays open.
                if (board != null)
                {
                    board.Begin(this, true);
                    canBoard.Begin(this, true);
                }
                Helper.WriteLogEntries(ex, "Talnenia_ClearDataPopup => ButtonClearDataSelected_Click");
            }
        }
        /// <summary>
        /// Any close, by button, by code or by the system, collapses the dashboard overlay.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                dashboard.popupOverlayHelper.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_AlertPopup => Window_Closing");
            }
        }
        #endregion Events

        #region Methods

        /// <summary>
        /// One chained assignment gives all eight item checkboxes the same value, assigned right to
        /// left.
        /// </summary>
        private void ToogleCheckboxSelection(bool value)
        {
            try
            {
                chkCkRmTempInternetFiles.IsChecked =
                chkCkRmWebsiteHistory.IsChecked =
                chkCkRmMicrosoftSilverlight.IsChecked =
                chkCkRmHttpCookies.IsChecked =
                chkCkRmFlashCookie.IsChecked =
                chkCkRmBrowserCache.IsChecked =
                chkCkRmAutocomplete.IsChecked =
                chkCkRmAddressBar.IsChecked =
                 value;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_ClearDataPopup => ToogleCheckboxSelection : " + value);
            }
        }
        /// <summary>
        /// Builds the list in a fixed order, from the address bar through website history, holding
        /// one entry for each ticked box. It is empty when none are ticked, and if a read throws,
        /// the entries added so far are returned.
        /// </summary>
        private List<BrowserAttribute> GetBrowserFingerprintingClearHistoryAttribute()
        {
            var attributes = new List<BrowserAttribute>();
            try
            {
                if (chkCkRmAddressBar.IsChecked == true) attributes.Add(BrowserAttribute.AddressBar);
                if (chkCkRmAutocomplete.IsChecked == true) attributes.Add(BrowserAttribute.Autocomplete);
                if (chkCkRmBrowserCache.IsChecked == true) attributes.Add(BrowserAttribute.BrowserCache);
                if (chkCkRmFlashCookie.IsChecked == true) attributes.Add(BrowserAttribute.FlashCookie);
                if (chkCkRmHttpCookies.IsChecked == true) attributes.Add(BrowserAttribute.HttpCookies);
                if (chkCkRmMicrosoftSilverlight.IsChecked == true) attributes.Add(BrowserAttribute.MicrosoftSilverlight);
                if (chkCkRmTempInternetFiles.IsChecked == true) attributes.Add(BrowserAttribute.TempInternetFiles);
                if (chkCkRmWebsiteHistory.IsChecked == true) attributes.Add(BrowserAttribute.WebsiteHistory);
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_ClearDataPopup =>  GetBrowserFingerprintingClearHistoryAttribute");
            }
            return attributes;
        }
        /// <summary>
        /// Runs on a worker thread, so UI resources and animations go through the Dispatcher, while
        /// the dashboard cookie properties are written directly from this thread.
        /// </summary>
        private void ClearSelectedContent(TalneniaHelper helper, List<BrowserAttribute> attributes)
        {
            try
            {
                // One SDK instance performs the clear for whichever browser is selected.
                var sdk = new BrowserFingerprinting();
                // This runs on the worker thread, so the resource is looked up on the window's thread.
                var finishBoard = (System.Windows.Media.Animation.Storyboard)this.Dispatcher.Invoke(() => FindResource("cookie_finish"));

                bool renderCookie = false;
                int difference = 0;
                int beforeCleanCookieCount = 0;
                var talneniaHelper = new TalneniaHelper();

                // Each case follows one pattern: store the current count on the dashboard, clear,
                // read the count again, compute the drop and store the new count. For example, 120
                // before and 80 after gives a difference of 40 and leaves 80 on the dashboard.
                switch (_browser)
                {
                    case AllowedBrowsers.GoogleChrome:
                        dashboard.ChromeCookieCount = talneniaHelper.GetGoogleChromeCookieCount();
                        renderCookie = sdk.ClearChromeHistoryAndStoredData(attributes);
                        // Despite its name, beforeCleanCookieCount holds the count read after the
                        // clear call.
                        beforeCleanCookieCount = helper.GetGoogleChromeCookieCount();
                        // Positive when cookies were removed; zero or negative values are handled
                        // by the checks further down.
                        difference = dashboard.ChromeCookieCount - beforeCleanCookieCount;
                        dashboard.ChromeCookieCount = beforeCleanCookieCount;
                        break;
                    case AllowedBrowsers.MozillaFirefox:
                        dashboard.FirefoxCookieCount = talneniaHelper.GetMozillaFirefoxCookieCount();
                        renderCookie = sdk.ClearFirefoxHistoryAndStoredData(attributes);
                        beforeCleanCookieCount = helper.GetMozillaFirefoxCookieCount();
                        difference = dashboard.FirefoxCookieCount - beforeCleanCookieCount;
                        dashboard.FirefoxCookieCount = beforeCleanCookieCount;
                        break;
                    case AllowedBrowsers.Opera:
                        dashboard.OperaCookieCount = talneniaHelper.GetOperaCookieCount();
                        renderCookie = sdk.ClearOperaHistoryAndStoredData(attributes);
                        beforeCleanCookieCount = helper.GetOperaCookieCount();
                        difference = dashboard.OperaCookieCount - beforeCleanCookieCount;
                        dashboard.OperaCookieCount = beforeCleanCookieCount;
                        break;
                    case AllowedBrowsers.InternetExplorer:
                        dashboard.IECookieCount = talneniaHelper.GetIECookieCount();
                        renderCookie = sdk.ClearIEHistoryAndStoredData(attributes);
                        beforeCleanCookieCount = helper.GetIECookieCount();
                        difference = dashboard.IECookieCount - beforeCleanCookieCount;
                        dashboard.IECookieCount = beforeCleanCookieCount;
                        break;
                    case AllowedBrowsers.MicrosoftEdge:
                        dashboard.EdgeCookieCount = talneniaHelper.GetEdgeCookieCount();
                        renderCookie = sdk.ClearEdgeHistoryAndStoredData(attributes);
                        beforeCleanCookieCount = helper.GetEdgeCookieCount();
                        difference = dashboard.EdgeCookieCount - beforeCleanCookieCount;
                        dashboard.EdgeCookieCount = beforeCleanCookieCount;
                        break;
                    // An unlisted browser clears nothing and leaves difference at 0, so the stored
                    // total is not touched.
                    default:
                        break;
                }

                // The finish animation has to start on the window's thread; Invoke waits until it
                // has begun.
                this.Dispatcher.Invoke(() =>
                {
                    finishBoard.Begin(this, true);
                });
                // This 2.5-second wait, added to the caller's two-second pause, delays closing and
                // the success notification until the finish animation has had time to play.
                System.Threading.Thread.Sleep(2500);

                #region Update Cookies Count
                // A difference of zero skips the config read entirely; a negative difference reads
                // the config but changes nothing.
                if (difference != 0)
                {
                    ConfigKeyHelper configHelper = new ConfigKeyHelper();

                    int storedTotalCookies = 0;

                    var storedTotalCookiesCleared = configHelper.GetAppValue(ConfigKey.TotalCookiesCleared);
                    // If the stored value is missing or not a number, TryParse leaves
                    // storedTotalCookies at 0, so the new total equals the difference. For
                    // example, a stored "500" plus a difference of 40 gives 540.
                    var result = Int32.TryParse(storedTotalCookiesCleared, out storedTotalCookies);
                    // Only a real drop in cookies raises the total and records the time of the
                    // last clear.
                    if (difference > 0)
                    {
                        dashboard.TotalCookieCleared = storedTotalCookies + difference;
                        configHelper.Update(ConfigKey.TotalCookiesCleared, Convert.ToString(storedTotalCookies + difference));
                        // The time is written with the invariant culture, so its text form does
                        // not depend on the machine's regional settings.
                        configHelper.Update(ConfigKey.CookiesLastCleared, Convert.ToString(DateTime.Now, System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_ClearDataPopup => ClearSelectedContent");
            }
        }
        #endregion Methods

    }
}
