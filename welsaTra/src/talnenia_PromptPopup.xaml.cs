/*
 * Shows a prompt window with three header lines, a text input with placeholder text and one action
 * button, all bound to properties of the window itself. The Functionality string given to the
 * constructor chooses what the OK button does. Only "ValidateActivationKeyForVPN" is handled: the
 * key is checked for being empty or containing a space, then validated with VPNHelper, then stored
 * in the current user's registry and through ConfigKeyHelper. Each outcome is reported in a
 * Talnenia_Notifications dialog, shown modally while this prompt is hidden. If the constructor
 * asked for it, the parent dashboard is shown again when the prompt closes.
 */
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using welsaTra.ModelHelper;
using talnenia.SDK.Helper;
using welsaTra.Models;
using static welsaTra.ModelHelper.EnumHelper;
using static welsaTra.ModelHelper.Constants;

namespace welsaTra
{
    /// <summary>
    /// Interaction logic for talnenia_PromptPopup.xaml
    /// </summary>
    public partial class Talnenia_PromptPopup : Window, INotifyPropertyChanged
    {
        #region--Variables

        private string _Header1;
        private string _Header2;
        private string _Header3;
        private string _InputGhost;
        private string _ButtonContent;
        /// <summary>
        /// When true, closing the prompt shows ParentPopup again; both btnClose_Click and
        /// Window_Closing do this.
        /// </summary>
        private bool IsParentToShowAgain;
        /// <summary>
        /// Supplies the localized titles and messages passed to the notification dialogs.
        /// </summary>
        private ResourceDictionary languageDictionary;

        #endregion

        #region--PropertyChanged with OnPropertyChanged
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

        public string Header1
        {
            get
            {
                return _Header1;
            }
            set
            {
                _Header1 = value;
                OnPropertyChanged("Header1");
            }
        }
        public string Header2
        {
            get
            {
                return _Header2;
            }
            set
            {
                _Header2 = value;
                OnPropertyChanged("Header2");
            }
        }
        public string Header3
        {
            get
            {
                return _Header3;
            }
            set
            {
                _Header3 = value;
                OnPropertyChanged("Header3");
            }
        }
        public string InputGhost
        {
            get
            {
                return _InputGhost;
            }
            set
            {
                _InputGhost = value;
                OnPropertyChanged("InputGhost");
            }
        }
        public string ButtonContent
        {
            get
            {
                return _ButtonContent;
            }
            set
            {
                _ButtonContent = value;
                OnPropertyChanged("ButtonContent");
            }
        }
        //Parent Dashboard
        public TalneniaDashboard ParentPopup { get; set; }

        #endregion

        /// <summary>
        /// Chooses the branch in btnOK_Click; it is matched as an exact, case-sensitive string.
        /// </summary>
        string Functionality = string.Empty;

        #region---Constructor---
        /// <summary>
        /// InitializeComponent runs before the header properties are set; because DataContext is
        /// already this window and each setter raises PropertyChanged, the bound elements still
        /// receive the values.
        /// </summary>
        public Talnenia_PromptPopup(string _Functionality, TalneniaDashboard _ParentPopup, ResourceDictionary _languageDictionary,
                                string _Header1Text, string _Header2Text, string _Header3Text,
                                string _InputGhostText, string _ButtonContentText, bool isParentToShowAgain)
        {
            try
            {
                this.DataContext = this;
                InitializeComponent();
                this.ShowInTaskbar = false;

                ParentPopup = _ParentPopup;
                languageDictionary = _languageDictionary;

                this.Header1 = _Header1Text;
                this.Header2 = _Header2Text;
                this.Header3 = _Header3Text;
                this.InputGhost = _InputGhostText;
                this.ButtonContent = _ButtonContentText;
                this.Functionality = _Functionality;
                this.IsParentToShowAgain = isParentToShowAgain;

            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_PromptPopup");
            }
        }

        #endregion

        #region---Basic window functionality---

        private void PromptPopup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_PromptPopup => PromptPopup_MouseLeftButtonDown");
            }
        }

        #endregion

        #region---UI Events---

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Close below also raises Window_Closing, which makes the same Show call on the
                // parent again.
                if (IsParentToShowAgain)
                {
                    ParentPopup.Show();
                }
                // False tells the code that opened the prompt that it was cancelled.
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_PromptPopup => btnClose_Click");
            }
        }
        void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any Functionality value other than the single case leaves the OK button without
                // effect.
                switch (Functionality)
                {
                    // Add custom functionality here for each button to open specific Popup/view.
                    case "ValidateActivationKeyForVPN":
                        {
                            // The wait cursor stays on while the key is checked; both the passing
                            // and the failing paths below set it back to Arrow.
                            this.Cursor = Cursors.Wait;
                            var key = txtUserInput.Text;

                            // modelFlag becomes false if either format check fails. The checks run
                            // one after the other: an empty key fails only the first, since an
                            // empty string contains no space, and "AB 12" fails only the second.
                            bool modelFlag = true;

                            //check for empty textbox and spaces in textbox.
                            if (string.IsNullOrEmpty(key))
                            {
                                modelFlag = false;
                                DialogResult = false;
                                Talnenia_Notifications customNotification = new Talnenia_Notifications(ParentPopup, Convert.ToString(languageDictionary["ALERTActionRequired"]), Convert.ToString(languageDictionary["PleaseEnterAValidActivationKey"]), NotificationsType.Warning, false);
                                customNotification.Owner = ParentPopup;
                                // The prompt is hidden while the warning is shown modally, owned
                                // by the dashboard, and is shown again afterwards so the user can
                                // retry.
                                this.Hide();
                                customNotification.ShowDialog();
                                this.Show();
                            }

                            if (key.Contains(" "))
                            {
                                modelFlag = false;
                                DialogResult = false;
                                Talnenia_Notifications customNotification = new Talnenia_Notifications(ParentPopup, Convert.ToString(languageDictionary["ALERTActionRequired"]), Convert.ToString(languageDictionary["OopsItAppearsYouHaveASpaceInTheTextBox"]), NotificationsType.Warning, false);
                                customNotification.Owner = ParentPopup;
                                this.Hide();
                                customNotification.ShowDialog();
                                this.Show();
                            }

                            if (modelFlag)
                            {
                                ConfigKeyHelper configKeyHelper = new ConfigKeyHelper();

                                // Only a key that passed both format checks reaches VPNHelper.
                                bool validationResult = VPNHelper.IsActivationKeyValid(key);

                                if (validationResult)
                                {
                                    // The subkey is opened writable (second argument true) so the
                                    // key can be stored; if it does not exist, it is created under
                                    // HKEY_CURRENT_USER.
                                    RegistryKey installTalneniaVPN = Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath, true);
                                    if (installTalneniaVPN == null)
                                    {
                                        installTalneniaVPN = Registry.CurrentUser.CreateSubKey(RegistryPath.UninstallTalneniaTimeVersionPath);
                                    }

                                    if (installTalneniaVPN != null)
                                    {
                                        // The key is written as the ActivationKey value, and the
                                        // registry handle is closed right after.
                                        installTalneniaVPN.SetValue(ConfigKey.ActivationKey, key);
                                        installTalneniaVPN.Close();
                                    }
                                    // The key is also saved through ConfigKeyHelper; this runs
                                    // even when neither opening nor creating the subkey returned a
                                    // handle.
                                    configKeyHelper.Update(ConfigKey.ActivationKey, key);

                                    // True marks success for the code that opened the prompt; the
                                    // success notice is shown next, with the prompt hidden.
                                    DialogResult = true;

                                    Talnenia_Notifications customNotification = new Talnenia_Notifications(ParentPopup, Convert.ToString(languageDictionary["VPNActivated"]), Convert.ToString(languageDictionary["YourVPNServiceIsNowActivated"]), NotificationsType.Info, false);
                                    customNotification.Owner = ParentPopup;
                                    this.Hide();
                                    customNotification.ShowDialog();

                                    this.Show();
                                }
                                else
                                {
                                    DialogResult = false;

                                    Talnenia_Notifications customNotification = new Talnenia_Notifications(ParentPopup, Convert.ToString(languageDictionary["ALERTActionRequired"]), Convert.ToString(languageDictionary["PleaseEnterAValidActivationKey"]), NotificationsType.Warning, false);
                                    customNotification.Owner = ParentPopup;
                                    this.Hide();
                                    customNotification.ShowDialog();
                                    this.Show();
                                }
                                this.Cursor = Cursors.Arrow;
                            }
                            else
                            {
                                this.Cursor = Cursors.Arrow;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_PromptPopup => btnOK_Click");
            }
        }

        /// <summary>
        /// Runs on every close, including the one started by btnClose_Click, so the parent is shown
        /// again whenever IsParentToShowAgain is set.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (IsParentToShowAgain)
                {
                    ParentPopup.Show();
                }
                // A result already given (a valid key) stands; any other close is a cancel.
                if (DialogResult == null)
                    DialogResult = false;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_PromptPopup => Window_Closing");
            }
        }

        #endregion
    }
}
