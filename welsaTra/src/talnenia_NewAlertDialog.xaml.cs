/*
 * Shows an alert window whose title, description, button labels and button visibility come from an
 * AlertDialogRequest and are exposed as change-notifying properties, with the window itself as
 * DataContext. The constructor copies the request, builds the purchase-link text when a
 * PurchaseURL key is present, and sizes the window to its parent's current size. The close and
 * secondary buttons record an AlertDialogResult and close the window, and so does the primary
 * button when no OperationType was given. When an operation is given, the primary button goes
 * through ExecuteOperation, which for CopyErrorCode copies the error code and keeps the window
 * open. CreateInline looks up the link target in the registry under the PurchaseURL key, and
 * Hyperlink_Click opens it on a background task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using talnenia.SDK.Helper;
using welsaTra.Models;
using static welsaTra.ModelHelper.EnumHelper;
using static welsaTra.ModelHelper.Constants;
using welsaTra.ModelHelper;
using static welsaTra.ModelHelper.TalneniaHelper;
using System.Windows.Threading;

namespace welsaTra
{
    /// <summary>
    /// Interaction logic for talnenia_NewAlertDialog.xaml
    /// </summary>
    public partial class Talnenia_NewAlertDialog : Window, INotifyPropertyChanged
    {
        #region---VARIABLES---

        /// <summary>
        /// Backing field for Dashboard; it stays null until the last step of the constructor.
        /// </summary>
        TalneniaDashboard dashboard = null;
        private string titleStr = string.Empty;
        private string descriptionStr = string.Empty;
        /// <summary>
        /// Holds a key name rather than the link itself: CreateInline compares it with literal
        /// names and passes it to Helper.ReadRegistryKey to get the actual link.
        /// </summary>
        private string purchaseURL = string.Empty;
        /// <summary>
        /// Put on the clipboard by ExecuteOperation when the operation is CopyErrorCode.
        /// </summary>
        private string errorCode = string.Empty;

        private bool closeVisible = false;

        private bool primaryBtnVisible = false;
        private string primaryBtnContent = string.Empty;

        private bool secondaryBtnVisible = false;
        private string secondaryBtnContent = string.Empty;

        /// <summary>
        /// Filled by CreateInline from the registry; while it is empty or blank, Hyperlink_Click
        /// does nothing.
        /// </summary>
        private string clickHereForPurchaseLink = string.Empty;
        /// <summary>
        /// Set in this class only by ExecuteOperation, to report that the error code was copied.
        /// </summary>
        private string labelContent = string.Empty;

        /// <summary>
        /// Null means the primary button closes the window with PrimaryButtonClicked; a value sends
        /// the click through ExecuteOperation instead.
        /// </summary>
        public AlertDialogOperationType? OperationType { private set; get; } = null;
        /// <summary>
        /// Read by the caller after the window closes; it stays None if the window is closed
        /// without using one of the three buttons, or after a CopyErrorCode click.
        /// </summary>
        public AlertDialogResult Result { private set; get; } = AlertDialogResult.None;

        #endregion

        #region--OnProperty Changed--

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged so the bindings to this window refresh. Copying the delegate to a
        /// local first means a handler removed between the null check and the call cannot make the
        /// call fail.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
        public TalneniaDashboard Dashboard
        {
            get
            {
                return this.dashboard;
            }
            set
            {
                this.dashboard = value;
                this.OnPropertyChanged("Dashboard");
            }
        }


        public string TitleStr
        {
            get
            {
                return titleStr;
            }

            set
            {
                titleStr = value;
                OnPropertyChanged("TitleStr");
            }
        }

        public string DescriptionStr
        {
            get
            {
                return descriptionStr;
            }

            set
            {
                descriptionStr = value;
                OnPropertyChanged("DescriptionStr");
            }
        }

        public string PurchaseURL
        {
            get
            {
                return purchaseURL;
            }

            set
            {
                purchaseURL = value;
                OnPropertyChanged("PurchaseURL");
            }
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }

            set
            {
                errorCode = value;
                OnPropertyChanged("ErrorCode");
            }
        }

        public bool CloseVisible
        {
            get
            {
                return closeVisible;
            }

            set
            {
                closeVisible = value;
                OnPropertyChanged("CloseVisible");
            }
        }

        public bool PrimaryBtnVisible
        {
            get
            {
                return primaryBtnVisible;
            }

            set
            {
                primaryBtnVisible = value;
                OnPropertyChanged("PrimaryBtnVisible");
            }
        }

        public string PrimaryBtnContent
        {
            get
            {
                return primaryBtnContent;
            }

            set
            {
                primaryBtnContent = value;
                OnPropertyChanged("PrimaryBtnContent");
            }
        }

        public bool SecondaryBtnVisible
        {
            get
            {
                return secondaryBtnVisible;
            }

            set
            {
                secondaryBtnVisible = value;
                OnPropertyChanged("SecondaryBtnVisible");
            }
        }

        public string SecondaryBtnContent
        {
            get
            {
                return secondaryBtnContent;
            }

            set
            {
                secondaryBtnContent = value;
                OnPropertyChanged("SecondaryBtnContent");
            }
        }


        public string ClickHereForPurchaseLink
        {
            get
            {
                return clickHereForPurchaseLink;
            }

            set
            {
                clickHereForPurchaseLink = value;
                OnPropertyChanged("ClickHereForPurchaseLink");
            }
        }

        public string LabelContent
        {
            get
            {
                return labelContent;
            }

            set
            {
                labelContent = value;
                OnPropertyChanged("LabelContent");
            }
        }
        /// <summary>
        /// Used by Hyperlink_Click to open the purchase link.
        /// </summary>
        public TalneniaHelper talneniaHelper = new TalneniaHelper();
        #region--Constructor--

        /// <summary>
        /// _parent must be a Window, because its ActualWidth and ActualHeight size the dialog.
        /// _request is read without a null check in the first assignments, so a null request throws
        /// there; the catch logs it and InitializeComponent is never reached.
        /// </summary>
        public Talnenia_NewAlertDialog(object _parent, TalneniaDashboard _dashboard, AlertDialogRequest _request)
        {
            try
            {
                // DataContext is set before InitializeComponent, so the XAML bindings resolve
                // against these properties as soon as the elements are created.
                DataContext = this;
                TitleStr = _request.Title;
                DescriptionStr = _request.Description;
                PurchaseURL = _request.PurchaseURL;
                CloseVisible = _request.CloseVisible;
                PrimaryBtnContent = _request.PrimaryBtnContent;
                PrimaryBtnVisible = _request.PrimaryBtnVisible;
                SecondaryBtnContent = _request.SecondaryBtnContent;
                SecondaryBtnVisible = _request.SecondaryBtnVisible;
                ErrorCode = _request?.ErrorCode;
                OperationType = _request?.Operation;

                // InitializeComponent must run before CreateInline, because PurchaseLink is an
                // element created by it.
                InitializeComponent();

                if (!string.IsNullOrWhiteSpace(PurchaseURL))
                {
                    // Clearing first drops any inlines already in the block, so only the ones
                    // CreateInline builds remain.
                    PurchaseLink.Inlines.Clear();
                    CreateInline(PurchaseLink);
                }

                // The dialog takes its parent's current size; for example, a 900 by 600 parent
                // gives a 900 by 600 dialog.
                Width = ((Window)_parent).ActualWidth;
                Height = ((Window)_parent).ActualHeight;
                Dashboard = _dashboard;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_NewAlertDialog");
            }
        }

        #endregion

        #region---Basic window functionality---

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove lets the user move the window by dragging it. It throws if the left
                // button is no longer pressed, and the catch only logs that.
                DragMove();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_NewAlertDialog => Window_MouseLeftButtonDown");
            }
        }

        #endregion

        #region--UI Events

        void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Result = AlertDialogResult.CloseClicked;
                Close();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_NewAlertDialog -> btnClose_Click");
            }
        }

        private void btnPrimary_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without an operation, the primary button behaves like the other two buttons: it
                // records its result and closes.
                if (!OperationType.HasValue)
                {
                    Result = AlertDialogResult.PrimaryButtonClicked;
                    Close();
                }
                else
                {
                    ExecuteOperation();
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_NewAlertDialog -> btnPrimary_Click");
            }
        }

        private void btnSecondary_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Result = AlertDialogResult.SecondaryButtonClicked;
                Close();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_NewAlertDialog -> btnSecondary_Click");
            }
        }

        #endregion

        #region--Private methods

        /// <summary>
        /// Only CopyErrorCode has its own branch; any other operation value falls back to a plain
        /// close with PrimaryButtonClicked.
        /// </summary>
        private void ExecuteOperation()
        {
            try
            {
                switch (OperationType)
                {
                    case AlertDialogOperationType.CopyErrorCode:
                        // After the copy the window stays open, so the confirmation text set below
                        // can be seen.
                        System.Windows.Clipboard.SetDataObject(ErrorCode);
                        // Hiding both action buttons stops the primary click from running again;
                        // the label text comes from the language dictionary.
                        PrimaryBtnVisible = false;
                        SecondaryBtnVisible = false;
                        LabelContent = Convert.ToString(Dictionary.LanguageDictionary["ErrorCodeCopied"]);
                        break;
                    default:
                        Result = AlertDialogResult.PrimaryButtonClicked;
                        Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_NewAlertDialog -> ExecuteOperation");
            }
        }

        /// <summary>
        /// Fills the given TextBlock; the parameter hides the field of the same name, so the key is
        /// read through this.PurchaseURL. For "PurchaseURL3" the localized message is split on '~';
        /// the piece containing the key becomes a hyperlink and the other pieces become plain runs.
        /// For "PurchaseURL5" a single localized hyperlink is added, and any other key adds no
        /// inlines.
        /// </summary>
        private void CreateInline(TextBlock purchaseURL)
        {
            try
            {
                if (this.PurchaseURL == "PurchaseURL3")
                {
                    string msg = Convert.ToString(Dictionary.LanguageDictionary["YouCanAlsoBuyNewKeyByClickingHere"]);
                    // For example, a message "Buy a key ~PurchaseURL3~." splits into "Buy a key ",
                    // "PurchaseURL3" and ".", which become a run, a hyperlink and a run.
                    string[] msgArr = msg.Split('~');
                    for (int i = 0; i < msgArr.Count(); i++)
                    {
                        // Blank pieces are dropped, and the piece holding the key is never shown
                        // as plain text.
                        if (!string.IsNullOrWhiteSpace(msgArr[i]) && !msgArr[i].Contains(this.PurchaseURL))
                        {
                            var run = new Run();
                            run.Text = string.Format("{0}", msgArr[i]);
                            purchaseURL.Inlines.Add(run);
                        }

                        if (msgArr[i].Contains(this.PurchaseURL))
                        {
                            Run run = new Run();
                            // Periods are removed from the localized text, so "here." is shown as
                            // "here".
                            run.Text = Convert.ToString(Dictionary.LanguageDictionary["Here"]).Replace(".", "");
                            // Setting TextDecorations to null removes the hyperlink's default
                            // underline; every hyperlink built here shares the same click handler.
                            var linkForHel = new Hyperlink(run) { TextDecorations = null };
                            linkForHel.Click += Hyperlink_Click;
                            purchaseURL.Inlines.Add(linkForHel);
                        }
                    }
                }
                else if (this.PurchaseURL == "PurchaseURL5")
                {
                    Run run = new Run();
                    run.Text = Convert.ToString(Dictionary.LanguageDictionary["ClickHereForHelp"]);
                    var linkForHel = new Hyperlink(run) { TextDecorations = null };
                    linkForHel.Click += Hyperlink_Click;
                    purchaseURL.Inlines.Add(linkForHel);
                }

                // The registry value stored under the key name becomes the link opened on click;
                // if that value is missing or blank, ClickHereForPurchaseLink keeps its previous
                // value.
                if (!string.IsNullOrWhiteSpace(PurchaseURL))
                {
                    string value = Helper.ReadRegistryKey(this.PurchaseURL);
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        ClickHereForPurchaseLink = value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_NewAlertDialog -> CreateInline");
            }
        }

        /// <summary>
        /// Starts the browser on a thread-pool task so the UI thread is not held while it opens;
        /// exceptions thrown inside the task are not caught by this try block.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(ClickHereForPurchaseLink))
                    Task.Factory.StartNew(() =>
                    {
                        talneniaHelper.LaunchBrowserForSearch(ClickHereForPurchaseLink);
                    });
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "Talnenia_NewAlertDialog => Hyperlink_Click");
            }
        }
        #endregion
    }
}
