/*
 * Shows a welcome window with tabbed pages; hyperlinks inside it switch between tabs. Two buttons
 * hand off to the dashboard's ABControllerInstance, one to continue with the free version and one
 * to enter an activation key. Both buttons set isUserInteractionDone, and Window_Closing checks
 * that flag to decide whether the dashboard must be shut down through CloseEllaLio.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.IO;
using welsaTra.ModelHelper;
using talnenia.SDK.Helper;
using static welsaTra.ModelHelper.EnumHelper;
using static welsaTra.ModelHelper.Constants;
using welsaTra.Models;
using Microsoft.Win32;

namespace welsaTra
{
    /// <summary>
    /// Interaction logic for Talnenia_WelcomeScreen.xaml
    /// </summary>
    public partial class Talnenia_WelcomeScreen : Window, INotifyPropertyChanged
    {
        #region---Variable---

        TalneniaDashboard _dashboard = null;
        ResourceDictionary languageDictionary = null;
        talnenia.SDK.Helper.ConfigKeyHelper configKeyHelper = new talnenia.SDK.Helper.ConfigKeyHelper();
        TalneniaHelper talneniaHelper = new TalneniaHelper();
        #endregion

        /// <summary>
        /// Set only by the two buttons. If it is still false when the window closes,
        /// dashboard.CloseEllaLio() is called.
        /// </summary>
        public bool isUserInteractionDone = false;

        #region---OnPropertyChanged---

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region---Properties---

        public TalneniaDashboard dashboard
        {
            get
            {
                return this._dashboard;
            }
            set
            {
                this._dashboard = value;
                this.OnPropertyChanged("dashboard");
            }
        }

        #endregion

        #region---Constructor---

        /// <summary>
        /// The dashboard is stored before InitializeComponent, so bindings to the dashboard
        /// property find it at once.
        /// </summary>
        public Talnenia_WelcomeScreen(TalneniaDashboard _dashboard, ResourceDictionary _languageDictionary)
        {
            try
            {
                this.dashboard = _dashboard;
                languageDictionary = _languageDictionary;

                this.DataContext = this;
                InitializeComponent();
                this.ShowInTaskbar = false;

                //Set User Interaction to false.
                this.isUserInteractionDone = false;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_WelcomeScreen");
            }
        }

        #endregion

        #region---Basic window functionality---

        private void Welcome_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_WelcomeScreen => Welcome_MouseLeftButtonDown");
            }
        }

        #endregion

        #region----UI Event Method---

        private void WelcomePageNavigation(object sender, RoutedEventArgs e)
        {
            try
            {
                // Marking the event handled stops it from routing further up the element tree.
                e.Handled = true;
                var hyperLink = e.OriginalSource as Hyperlink;
                // Each hyperlink's NavigateUri holds a tab index as text; for example, "2" selects
                // the third tab. A source that is not a Hyperlink, or a non-numeric value, throws
                // and is only logged.
                var tabIndex = Convert.ToInt32(Convert.ToString(hyperLink.NavigateUri));
                TabControlWelcomeScreen.SelectedIndex = tabIndex;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_WelcomeScreen => WelcomePageNavigation");
            }
        }

        /// <summary>
        /// Uses Path.GetRandomFileName, which gives an 8.3 name, and removes the dot, leaving 11
        /// letters and digits; it returns an empty string if that call throws.
        /// </summary>
        public static string GetRandomString()
        {
            string resultString = string.Empty;
            try
            {
                resultString = System.IO.Path.GetRandomFileName();
                resultString = resultString.Replace(".", "");
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_WelcomeScreen => GetRandomString");
            }
            return resultString;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // CloseEllaLio runs only when neither button has set the flag, that is, when the
                // window is closed in any other way.
                if (!isUserInteractionDone)
                    this.dashboard.CloseEllaLio();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_WelcomeScreen => Window_Closing");
            }
        }

        private void ButtonContinueFreeVersion_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The flag is set before activating, so a later close does not call CloseEllaLio.
                // This handler does not close the window itself.
                isUserInteractionDone = true;

                // A null dashboard or controller makes this a no-op, and the flag stays set
                // anyway.
                dashboard?.ABControllerInstance?.ActivateFree();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_WelcomeScreen => ButtonContinueFreeVersion_Click");
            }
        }

        private void ButtonEnterActivationKey_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                isUserInteractionDone = true;

                // The window closes when the dashboard's version is Elite or Basic, or Trial with
                // the trial active and not expired. Any other version goes to ActivatePaid. With a
                // null dashboard the check fails, and the null-conditional call then does nothing.
                // Because the flag is already true, this Close does not reach CloseEllaLio.
                if ((dashboard?.TalneniaVersion == EnumHelper.TalneniaVersion.Elite.ToString()) || (dashboard?.TalneniaVersion == EnumHelper.TalneniaVersion.Basic.ToString()) || (dashboard?.TalneniaVersion == EnumHelper.TalneniaVersion.Trial.ToString() && TalneniaDashboard.IsTrialActived && !TalneniaDashboard.IsTrialExpired))
                {
                    Close();
                }
                else
                {
                    dashboard?.ABControllerInstance?.ActivatePaid();
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_WelcomeScreen => ButtonEnterActivationKey_Click");
            }
        }

        #endregion
    }
}
