/*
 * Builds the dashboard window control by control and keeps a few helpers next to it.
 * InitializeComponent creates each control, stores it in a field, places it in the header, a tab
 * or the sidebar, attaches its handler, and calls JoinLayout last. Two list boxes each get their
 * own copy-to-clipboard menu from a shared builder. Other helpers check whether the
 * tracking-attempt interval is one of six count-based values, start or stop the filter on a
 * background task and then reread the privacy score, queue a reload of the report list on the
 * dispatcher, and report tracking activity newer than the last shown ID on each timer tick.
 */
using talnenia.SDK;
using talnenia.SDK.Helper;
using welsaTra.CustomControl;
using welsaTra.ModelHelper;
using static welsaTra.ModelHelper.Constants;
using welsaTra.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Threading;

namespace welsaTra
{
    public partial class TalneniaDashboard : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Static and mutable, so every dashboard instance and any other code reading these fields
        /// sees the same trial state. TrialDaysLeft stays at 30 until some other code assigns it.
        /// </summary>
        public static bool IsTrialActived = false;
        public static bool IsTrialExpired = false;
        public static int TrialDaysLeft = 30;

        #region layout

        /// <summary>
        /// InitializeComponent sets this first, so it refers to this same window when the
        /// window-level events are attached through it.
        /// </summary>
        internal TalneniaDashboard MainWindow;
        /// <summary>
        /// Becomes the window's Content. It receives mainContainer first and popupOverlayHelper
        /// last, so the overlay is later in the Grid's child order and draws over the main content
        /// in the shared cell.
        /// </summary>
        internal Grid LayoutRoot;
        internal StackPanel mainContainer;
        internal Button tblckLearnMore;
        internal Button lnkSupport;
        internal Button lnkSettings;
        internal Button btnLanguageHeaderIcon;
        internal Button btnActivationHeaderIcon;
        internal Button btnMinimizeApp;
        /// <summary>
        /// A ToggleButton rather than a Button, so its checked state persists between clicks of the
        /// resize control.
        /// </summary>
        internal ToggleButton ButtonResize;
        internal Button btnCloseApp;
        internal TabControl EllaLio_TabControl;
        internal TabItem tabItmDashboard;
        internal Hyperlink lnkViewAllTrackingActivity;
        internal StackPanel DefaultPotentialTrackingActivitMessage;
        internal ListBox lstPotentialTrackingActivityList;
        internal StackPanel pnlTrackingDetails;
        internal ListBox lstTopFiveTrackingSites;
        internal StackPanel pnlEmptyTrackingDetails;
        internal TextBlock txtTotalTrackingAttempt;
        internal TextBlock txtYearTrackingAttempt;
        internal TextBlock txtMonthTrackingAttempt;
        internal TextBlock txtWeekTrackingAttempt;
        internal TextBlock txtTodayTrackingAttempt;
        internal CircularIndicator privacyActivationIndicator;
        internal TextBlock privacyActivationScore;
        internal Button btnImprovePrivacyCondition;
        /// <summary>
        /// Run fields such as this one, txtLastWeekCookieCleared, txtVPNStatus and
        /// txtSidebarVersion are inline text inside a TextBlock. Setting their Text updates that
        /// block without replacing it.
        /// </summary>
        internal Run txtTotalCookiesCleared;
        internal TabItem tabItmBrowsers;
        internal Hyperlink lnkBrowsersClickHere;
        internal ContentControl cntCntrlBrowserIE;
        internal Label lblBrowsersStatusIE;
        /// <summary>
        /// All five browser toggles share one click handler, so the handler has to tell the browser
        /// apart by its sender.
        /// </summary>
        internal ToggleButton tglBrowsersIE;
        internal ContentControl cntCntrlBrowserCH;
        internal Label lblBrowsersStatusCH;
        internal ToggleButton tglBrowsersCH;
        internal ContentControl cntCntrlBrowserFF;
        internal Label lblBrowsersStatusFF;
        internal ToggleButton tglBrowsersFF;
        internal ContentControl cntCntrlBrowserEdge;
        internal Label lblBrowsersStatusEdge;
        internal ToggleButton tglBrowsersEdge;
        internal ContentControl cntCntrlBrowserOpera;
        internal Label lblBrowsersStatusOpera;
        internal ToggleButton tglBrowsersOpera;
        internal Hyperlink lnkLearnMore;
        internal TabItem tabItmCookieRemoval;
        internal TextBlock TextBlockCookieRemovalClearedByWeek;
        internal Border boardPrivacyScoreUpdated;
        internal ComboBox cmbCookieScheduler;
        internal Button btnAddRemoveCookieWhitelist;
        internal ContentControl ckRmIEBrowser;
        internal TextBlock TextBlockIECookieCount;
        /// <summary>
        /// The five per-browser schedule boxes share cmbCkRmSchedule_SelectionChanged and are told
        /// apart by sender. cmbCookieScheduler has a handler of its own.
        /// </summary>
        internal ComboBox cmbIECkRmSchedule;
        internal Button btnClearDataIE;
        internal ContentControl ckRmChromeBrowser;
        internal TextBlock TextBlockChromeCookieCount;
        internal ComboBox cmbChromeCkRmSchedule;
        internal Button btnClearDataChrome;
        internal ContentControl ckRmFirefoxBrowser;
        internal TextBlock TextBlockFirefoxCookieCount;
        internal ComboBox cmbFirefoxCkRmSchedule;
        internal Button btnClearDataFirefox;
        internal ContentControl ckRmEdgeBrowser;
        internal TextBlock TextBlockEdgeCookieCount;
        internal ComboBox cmbEdgeCkRmSchedule;
        internal Button btnClearDataEdge;
        internal ContentControl ckRmOperaBrowser;
        internal TextBlock TextBlockOperaCookieCount;
        internal ComboBox cmbOperaCkRmSchedule;
        internal Button btnClearDataOpera;
        internal TextBlock TextBlockLastWeekCookieCleared;
        internal Run txtLastWeekCookieCleared;
        internal TabItem tabItmEncryptedBrowsing;
        internal ComboBox cmbVPNLocation;
        internal Button btnVPNDisconnect;
        internal Button btnVPNConnect;
        internal Run txtVPNStatus;
        /// <summary>
        /// Holds ten text blocks and two paths, stacked in the order they are added: textBlock1 to
        /// textBlock5, VpnGeometry, textBlock6 to textBlock10, then WebGeometry.
        /// </summary>
        internal StackPanel graphVPNDisconnect;
        internal TextBlock textBlock1;
        internal TextBlock textBlock2;
        internal TextBlock textBlock3;
        internal TextBlock textBlock4;
        internal TextBlock textBlock5;
        internal System.Windows.Shapes.Path VpnGeometry;
        internal TextBlock textBlock6;
        internal TextBlock textBlock7;
        internal TextBlock textBlock8;
        internal TextBlock textBlock9;
        internal TextBlock textBlock10;
        internal System.Windows.Shapes.Path WebGeometry;
        internal TabItem tabItmPrivateSearch;
        /// <summary>
        /// A watermark text box from the Xceed WPF Toolkit. Its PreviewKeyUp is hooked, so key
        /// releases reach the handler before the box itself processes them.
        /// </summary>
        internal Xceed.Wpf.Toolkit.WatermarkTextBox TextBoxSearchQuery;
        internal Button btnPrivateSearch;
        internal TabItem tabItmReport;
        internal Canvas c1;
        internal TabItem tabReportsTrackingActivity;
        internal ListBox ListBoxTrackingActivityReport;
        internal Button btnClearTrackingActivity;
        internal TabItem tabReportsFingerprintChanges;
        internal ListBox ListBoxFingurePrintChangesReport;
        internal Button btnClearFingerprintChanges;
        internal TabItem tabReportPrivacyScore;
        internal StackPanel PrivacyScorePanel;
        internal System.Windows.Shapes.Rectangle BorderImage;
        internal TextBlock ReportPrivacyStatement;
        internal Button ButtonUnlockFullVersion;
        internal Button btnTestIPM;
        internal Run txtSidebarVersion;
        /// <summary>
        /// Added to LayoutRoot after mainContainer, which places it above all other content.
        /// </summary>
        internal Border popupOverlayHelper;

        /// <summary>
        /// Builds the dashboard controls and wires their events.
        /// </summary>
        public void InitializeComponent()
        {
            MainWindow = this;
            MainWindow.Closing += MainWindow_Closing;
            MainWindow.MouseLeftButtonDown += Window_MouseLeftButtonDown;
            MainWindow.Loaded += TALNENIA_Loaded;
            MainWindow.SizeChanged += MainWindow_SizeChanged;

            LayoutRoot = new Grid();
            Content = LayoutRoot;

            mainContainer = new StackPanel();
            LayoutRoot.Children.Add(mainContainer);

            // header
            tblckLearnMore = new Button();
            tblckLearnMore.Click += tblckLearnMore_Click;
            lnkSupport = new Button();
            lnkSupport.Click += lnkSupport_Click;
            lnkSettings = new Button();
            lnkSettings.Click += lnkSettings_Click;
            btnLanguageHeaderIcon = new Button();
            btnLanguageHeaderIcon.Click += btnLanguageHeaderIcon_Click;
            btnActivationHeaderIcon = new Button();
            btnActivationHeaderIcon.Click += btnActivationHeaderIcon_Click;
            btnMinimizeApp = new Button();
            btnMinimizeApp.Click += btnMinimizeApp_Click;
            ButtonResize = new ToggleButton();
            ButtonResize.Click += ButtonResize_Click;
            btnCloseApp = new Button();
            btnCloseApp.Click += btnCloseApp_Click;

            StackPanel headerPanel = new StackPanel { Orientation = Orientation.Horizontal };
            headerPanel.Children.Add(tblckLearnMore);
            headerPanel.Children.Add(lnkSupport);
            headerPanel.Children.Add(lnkSettings);
            headerPanel.Children.Add(btnLanguageHeaderIcon);
            headerPanel.Children.Add(btnActivationHeaderIcon);
            headerPanel.Children.Add(btnMinimizeApp);
            headerPanel.Children.Add(ButtonResize);
            headerPanel.Children.Add(btnCloseApp);
            mainContainer.Children.Add(headerPanel);

            EllaLio_TabControl = new TabControl();
            EllaLio_TabControl.SelectionChanged += EllaLio_TabControl_SelectionChanged;
            mainContainer.Children.Add(EllaLio_TabControl);

            // dashboard
            tabItmDashboard = new TabItem();
            StackPanel dashboardPanel = new StackPanel();
            lnkViewAllTrackingActivity = new Hyperlink();
            lnkViewAllTrackingActivity.Click += lnkViewAllTrackingActivity_Click;
            dashboardPanel.Children.Add(new TextBlock(lnkViewAllTrackingActivity));
            DefaultPotentialTrackingActivitMessage = new StackPanel();
            dashboardPanel.Children.Add(DefaultPotentialTrackingActivitMessage);
            lstPotentialTrackingActivityList = new ListBox();
            lstPotentialTrackingActivityList.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(lstPotentialTrackingActivityList_ScrollChanged));
            lstPotentialTrackingActivityList.ContextMenu = CreateCopyToClipboardMenu();
            dashboardPanel.Children.Add(lstPotentialTrackingActivityList);
            pnlTrackingDetails = new StackPanel();
            lstTopFiveTrackingSites = new ListBox();
            pnlTrackingDetails.Children.Add(lstTopFiveTrackingSites);
            dashboardPanel.Children.Add(pnlTrackingDetails);
            pnlEmptyTrackingDetails = new StackPanel();
            dashboardPanel.Children.Add(pnlEmptyTrackingDetails);
            txtTotalTrackingAttempt = new TextBlock();
            txtYearTrackingAttempt = new TextBlock();
            txtMonthTrackingAttempt = new TextBlock();
            txtWeekTrackingAttempt = new TextBlock();
            txtTodayTrackingAttempt = new TextBlock();
            dashboardPanel.Children.Add(txtTotalTrackingAttempt);
            dashboardPanel.Children.Add(txtYearTrackingAttempt);
            dashboardPanel.Children.Add(txtMonthTrackingAttempt);
            dashboardPanel.Children.Add(txtWeekTrackingAttempt);
            dashboardPanel.Children.Add(txtTodayTrackingAttempt);
            privacyActivationIndicator = new CircularIndicator();
            dashboardPanel.Children.Add(privacyActivationIndicator);
            privacyActivationScore = new TextBlock();
            dashboardPanel.Children.Add(privacyActivationScore);
            btnImprovePrivacyCondition = new Button();
            btnImprovePrivacyCondition.Click += btnImprovePrivacyCondition_Click;
            dashboardPanel.Children.Add(btnImprovePrivacyCondition);
            txtTotalCookiesCleared = new Run();
            dashboardPanel.Children.Add(new TextBlock(txtTotalCookiesCleared));
            tabItmDashboard.Content = dashboardPanel;
            EllaLio_TabControl.Items.Add(tabItmDashboard);

            // browsers
            tabItmBrowsers = new TabItem();
            StackPanel browsersPanel = new StackPanel();
            lnkBrowsersClickHere = new Hyperlink();
            lnkBrowsersClickHere.Click += lnkBrowsersClickHere_Click;
            browsersPanel.Children.Add(new TextBlock(lnkBrowsersClickHere));
            cntCntrlBrowserIE = new ContentControl();
            lblBrowsersStatusIE = new Label();
            tglBrowsersIE = new ToggleButton();
            tglBrowsersIE.Click += tglBrowsersObfuscation_Click;
            browsersPanel.Children.Add(cntCntrlBrowserIE);
            browsersPanel.Children.Add(lblBrowsersStatusIE);
            browsersPanel.Children.Add(tglBrowsersIE);
            cntCntrlBrowserCH = new ContentControl();
            lblBrowsersStatusCH = new Label();
            tglBrowsersCH = new ToggleButton();
            tglBrowsersCH.Click += tglBrowsersObfuscation_Click;
            browsersPanel.Children.Add(cntCntrlBrowserCH);
            browsersPanel.Children.Add(lblBrowsersStatusCH);
            browsersPanel.Children.Add(tglBrowsersCH);
            cntCntrlBrowserFF = new ContentControl();
            lblBrowsersStatusFF = new Label();
            tglBrowsersFF = new ToggleButton();
            tglBrowsersFF.Click += tglBrowsersObfuscation_Click;
            browsersPanel.Children.Add(cntCntrlBrowserFF);
            browsersPanel.Children.Add(lblBrowsersStatusFF);
            browsersPanel.Children.Add(tglBrowsersFF);
            cntCntrlBrowserEdge = new ContentControl();
            lblBrowsersStatusEdge = new Label();
            tglBrowsersEdge = new ToggleButton();
            tglBrowsersEdge.Click += tglBrowsersObfuscation_Click;
            browsersPanel.Children.Add(cntCntrlBrowserEdge);
            browsersPanel.Children.Add(lblBrowsersStatusEdge);
            browsersPanel.Children.Add(tglBrowsersEdge);
            cntCntrlBrowserOpera = new ContentControl();
            lblBrowsersStatusOpera = new Label();
            tglBrowsersOpera = new ToggleButton();
            tglBrowsersOpera.Click += tglBrowsersObfuscation_Click;
            browsersPanel.Children.Add(cntCntrlBrowserOpera);
            browsersPanel.Children.Add(lblBrowsersStatusOpera);
            browsersPanel.Children.Add(tglBrowsersOpera);
            lnkLearnMore = new Hyperlink();
            lnkLearnMore.Click += lnkLearnMore_Click;
            browsersPanel.Children.Add(new TextBlock(lnkLearnMore));
            tabItmBrowsers.Content = browsersPanel;
            EllaLio_TabControl.Items.Add(tabItmBrowsers);

            // cookie removal
            tabItmCookieRemoval = new TabItem();
            StackPanel cookieRemovalPanel = new StackPanel();
            TextBlockCookieRemovalClearedByWeek = new TextBlock();
            cookieRemovalPanel.Children.Add(TextBlockCookieRemovalClearedByWeek);
            boardPrivacyScoreUpdated = new Border();
            cookieRemovalPanel.Children.Add(boardPrivacyScoreUpdated);
            cmbCookieScheduler = new ComboBox();
            cmbCookieScheduler.SelectionChanged += cmbCookieScheduler_SelectionChanged;
            cookieRemovalPanel.Children.Add(cmbCookieScheduler);
            btnAddRemoveCookieWhitelist = new Button();
            btnAddRemoveCookieWhitelist.Click += btnAddRemoveCookieWhitelist_Click;
            cookieRemovalPanel.Children.Add(btnAddRemoveCookieWhitelist);
            ckRmIEBrowser = new ContentControl();
            TextBlockIECookieCount = new TextBlock();
            cmbIECkRmSchedule = new ComboBox();
            cmbIECkRmSchedule.SelectionChanged += cmbCkRmSchedule_SelectionChanged;
            btnClearDataIE = new Button();
            btnClearDataIE.Click += btnClearDataIE_Click;
            cookieRemovalPanel.Children.Add(ckRmIEBrowser);
            cookieRemovalPanel.Children.Add(TextBlockIECookieCount);
            cookieRemovalPanel.Children.Add(cmbIECkRmSchedule);
            cookieRemovalPanel.Children.Add(btnClearDataIE);
            ckRmChromeBrowser = new ContentControl();
            TextBlockChromeCookieCount = new TextBlock();
            cmbChromeCkRmSchedule = new ComboBox();
            cmbChromeCkRmSchedule.SelectionChanged += cmbCkRmSchedule_SelectionChanged;
            btnClearDataChrome = new Button();
            btnClearDataChrome.Click += btnClearDataChrome_Click;
            cookieRemovalPanel.Children.Add(ckRmChromeBrowser);
            cookieRemovalPanel.Children.Add(TextBlockChromeCookieCount);
            cookieRemovalPanel.Children.Add(cmbChromeCkRmSchedule);
            cookieRemovalPanel.Children.Add(btnClearDataChrome);
            ckRmFirefoxBrowser = new ContentControl();
            TextBlockFirefoxCookieCount = new TextBlock();
            cmbFirefoxCkRmSchedule = new ComboBox();
            cmbFirefoxCkRmSchedule.SelectionChanged += cmbCkRmSchedule_SelectionChanged;
            btnClearDataFirefox = new Button();
            btnClearDataFirefox.Click += btnClearDataFirefox_Click;
            cookieRemovalPanel.Children.Add(ckRmFirefoxBrowser);
            cookieRemovalPanel.Children.Add(TextBlockFirefoxCookieCount);
            cookieRemovalPanel.Children.Add(cmbFirefoxCkRmSchedule);
            cookieRemovalPanel.Children.Add(btnClearDataFirefox);
            ckRmEdgeBrowser = new ContentControl();
            TextBlockEdgeCookieCount = new TextBlock();
            cmbEdgeCkRmSchedule = new ComboBox();
            cmbEdgeCkRmSchedule.SelectionChanged += cmbCkRmSchedule_SelectionChanged;
            btnClearDataEdge = new Button();
            btnClearDataEdge.Click += btnClearDataEdge_Click;
            cookieRemovalPanel.Children.Add(ckRmEdgeBrowser);
            cookieRemovalPanel.Children.Add(TextBlockEdgeCookieCount);
            cookieRemovalPanel.Children.Add(cmbEdgeCkRmSchedule);
            cookieRemovalPanel.Children.Add(btnClearDataEdge);
            ckRmOperaBrowser = new ContentControl();
            TextBlockOperaCookieCount = new TextBlock();
            cmbOperaCkRmSchedule = new ComboBox();
            cmbOperaCkRmSchedule.SelectionChanged += cmbCkRmSchedule_SelectionChanged;
            btnClearDataOpera = new Button();
            btnClearDataOpera.Click += btnClearDataOpera_Click;
            cookieRemovalPanel.Children.Add(ckRmOperaBrowser);
            cookieRemovalPanel.Children.Add(TextBlockOperaCookieCount);
            cookieRemovalPanel.Children.Add(cmbOperaCkRmSchedule);
            cookieRemovalPanel.Children.Add(btnClearDataOpera);
            TextBlockLastWeekCookieCleared = new TextBlock();
            txtLastWeekCookieCleared = new Run();
            TextBlockLastWeekCookieCleared.Inlines.Add(txtLastWeekCookieCleared);
            cookieRemovalPanel.Children.Add(TextBlockLastWeekCookieCleared);
            tabItmCookieRemoval.Content = cookieRemovalPanel;
            EllaLio_TabControl.Items.Add(tabItmCookieRemoval);

            // encrypted browsing
            tabItmEncryptedBrowsing = new TabItem();
            StackPanel encryptedBrowsingPanel = new StackPanel();
            cmbVPNLocation = new ComboBox();
            encryptedBrowsingPanel.Children.Add(cmbVPNLocation);
            btnVPNDisconnect = new Button();
            btnVPNDisconnect.Click += btnVPNDisconnect_Click;
            encryptedBrowsingPanel.Children.Add(btnVPNDisconnect);
            btnVPNConnect = new Button();
            btnVPNConnect.Click += btnVPNConnect_Click;
            encryptedBrowsingPanel.Children.Add(btnVPNConnect);
            txtVPNStatus = new Run();
            encryptedBrowsingPanel.Children.Add(new TextBlock(txtVPNStatus));
            graphVPNDisconnect = new StackPanel();
            textBlock1 = new TextBlock();
            textBlock2 = new TextBlock();
            textBlock3 = new TextBlock();
            textBlock4 = new TextBlock();
            textBlock5 = new TextBlock();
            VpnGeometry = new System.Windows.Shapes.Path();
            textBlock6 = new TextBlock();
            textBlock7 = new TextBlock();
            textBlock8 = new TextBlock();
            textBlock9 = new TextBlock();
            textBlock10 = new TextBlock();
            WebGeometry = new System.Windows.Shapes.Path();
            graphVPNDisconnect.Children.Add(textBlock1);
            graphVPNDisconnect.Children.Add(textBlock2);
            graphVPNDisconnect.Children.Add(textBlock3);
            graphVPNDisconnect.Children.Add(textBlock4);
            graphVPNDisconnect.Children.Add(textBlock5);
            graphVPNDisconnect.Children.Add(VpnGeometry);
            graphVPNDisconnect.Children.Add(textBlock6);
            graphVPNDisconnect.Children.Add(textBlock7);
            graphVPNDisconnect.Children.Add(textBlock8);
            graphVPNDisconnect.Children.Add(textBlock9);
            graphVPNDisconnect.Children.Add(textBlock10);
            graphVPNDisconnect.Children.Add(WebGeometry);
            encryptedBrowsingPanel.Children.Add(graphVPNDisconnect);
            tabItmEncryptedBrowsing.Content = encryptedBrowsingPanel;
            EllaLio_TabControl.Items.Add(tabItmEncryptedBrowsing);

            // private search
            tabItmPrivateSearch = new TabItem();
            StackPanel privateSearchPanel = new StackPanel();
            TextBoxSearchQuery = new Xceed.Wpf.Toolkit.WatermarkTextBox();
            TextBoxSearchQuery.PreviewKeyUp += TextBoxSearchQuery_PreviewKeyUp;
            privateSearchPanel.Children.Add(TextBoxSearchQuery);
            btnPrivateSearch = new Button();
            btnPrivateSearch.Click += btnPrivateSearch_Click;
            privateSearchPanel.Children.Add(btnPrivateSearch);
            Hyperlink lnkDuckDuckGo = new Hyperlink(new Run(LayoutText("PrivateSearchDuckDuckGo"))) { NavigateUri = new Uri("https://duckduckgo.com") };
            lnkDuckDuckGo.RequestNavigate += lnkDuckDuckGo_RequestNavigate;
            privateSearchPanel.Children.Add(new TextBlock(lnkDuckDuckGo));
            tabItmPrivateSearch.Content = privateSearchPanel;
            EllaLio_TabControl.Items.Add(tabItmPrivateSearch);

            // report
            tabItmReport = new TabItem();
            StackPanel reportPanel = new StackPanel();
            c1 = new Canvas();
            reportPanel.Children.Add(c1);
            TabControl reportTabs = new TabControl();

            tabReportsTrackingActivity = new TabItem();
            StackPanel trackingActivityPanel = new StackPanel();
            ListBoxTrackingActivityReport = new ListBox();
            ListBoxTrackingActivityReport.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(ListBoxTrackingActivityReport_ScrollChanged));
            ListBoxTrackingActivityReport.ContextMenu = CreateCopyToClipboardMenu();
            trackingActivityPanel.Children.Add(ListBoxTrackingActivityReport);
            btnClearTrackingActivity = new Button();
            btnClearTrackingActivity.Click += btnClearTrackingActivity_Click;
            trackingActivityPanel.Children.Add(btnClearTrackingActivity);
            tabReportsTrackingActivity.Content = trackingActivityPanel;
            reportTabs.Items.Add(tabReportsTrackingActivity);

            tabReportsFingerprintChanges = new TabItem();
            StackPanel fingerprintChangesPanel = new StackPanel();
            ListBoxFingurePrintChangesReport = new ListBox();
            ListBoxFingurePrintChangesReport.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(ListBoxFingurePrintChangesReport_ScrollChanged));
            fingerprintChangesPanel.Children.Add(ListBoxFingurePrintChangesReport);
            btnClearFingerprintChanges = new Button();
            btnClearFingerprintChanges.Click += btnClearFingerprintChanges_Click;
            fingerprintChangesPanel.Children.Add(btnClearFingerprintChanges);
            tabReportsFingerprintChanges.Content = fingerprintChangesPanel;
            reportTabs.Items.Add(tabReportsFingerprintChanges);

            tabReportPrivacyScore = new TabItem();
            PrivacyScorePanel = new StackPanel();
            BorderImage = new System.Windows.Shapes.Rectangle();
            PrivacyScorePanel.Children.Add(BorderImage);
            ReportPrivacyStatement = new TextBlock();
            PrivacyScorePanel.Children.Add(ReportPrivacyStatement);
            tabReportPrivacyScore.Content = PrivacyScorePanel;
            reportTabs.Items.Add(tabReportPrivacyScore);

            reportPanel.Children.Add(reportTabs);
            tabItmReport.Content = reportPanel;
            EllaLio_TabControl.Items.Add(tabItmReport);

            // sidebar
            ButtonUnlockFullVersion = new Button();
            ButtonUnlockFullVersion.Click += ButtonUnlockFullVersion_Click;
            mainContainer.Children.Add(ButtonUnlockFullVersion);
            btnTestIPM = new Button();
            btnTestIPM.Click += btnTestIPM_Click;
            mainContainer.Children.Add(btnTestIPM);
            txtSidebarVersion = new Run();
            mainContainer.Children.Add(new TextBlock(txtSidebarVersion));

            popupOverlayHelper = new Border();
            LayoutRoot.Children.Add(popupOverlayHelper);
            JoinLayout();
        }

        /// <summary>
        /// Context menu whose entries copy the selected link to the clipboard.
        /// </summary>
        private ContextMenu CreateCopyToClipboardMenu()
        {
            // Each call builds a new menu, so the two list boxes that use it never share menu
            // items.
            ContextMenu menu = new ContextMenu();

            // The header text comes from LayoutText by key, so the labels follow whatever text
            // source LayoutText reads.
            MenuItem firstItem = new MenuItem { Header = LayoutText("CopyLink") };
            firstItem.Click += LinkClickCopyToClipboard;
            menu.Items.Add(firstItem);

            // Both items share one handler, so the difference in what they copy (the link or its
            // website) comes from the sender.
            MenuItem secondItem = new MenuItem { Header = LayoutText("CopyWebsite") };
            secondItem.Click += LinkClickCopyToClipboard;
            menu.Items.Add(secondItem);

            // The caller assigns the result to one list box's ContextMenu.
            return menu;
        }

        #endregion layout

        #region ui events

        /// <summary>
        /// Runs ipmHelper.IpmExecute directly with a null sender and null arguments. Any exception
        /// is logged and not rethrown.
        /// </summary>
        private void btnTestIPM_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ipmHelper.IpmExecute(null, null);
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => btnTestIPM_Click");
            }
        }

        #endregion ui events

        #region common methods

        /// <summary>
        /// Returns true only for the six count-based frequencies listed. For example,
        /// EveryTenAttempts gives true, and any other value of TrackingAttemptInterval gives false.
        /// </summary>
        private Boolean CheckIfFilterOnAttemptCount()
        {
            try
            {
                switch (TrackingAttemptInterval)
                {
                    case TrackingAttemptFrequency.EveryOneAttempt:
                    case TrackingAttemptFrequency.EveryTenAttempts:
                    case TrackingAttemptFrequency.EveryTwentyAttempts:
                    case TrackingAttemptFrequency.EveryThirtyAttempts:
                    case TrackingAttemptFrequency.EveryFiftyAttempts:
                    case TrackingAttemptFrequency.EveryHundredAttempts:
                        return true;
                    default:
                        return false; ;
                }
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => CheckIfFilterOnAttemptCount");
                // A failure counts as "not count-based", so the caller gets false instead of an
                // exception.
                return false;
            }
        }

        /// <summary>
        /// Update privacy score 
        /// </summary>
        private void UpdatePrivacyScoreAndTrackingDetectionStatus(bool value)
        {
            try
            {
                // True starts the filter and false stops it. Either way the privacy score is
                // reread once the filter call has returned.
                if (value)
                {
                    // The filter starts on a thread-pool task and the score is read only in its
                    // continuation, so it is taken after RunTalneniaFilter returns. This
                    // continuation does not run on the UI thread. If the filter task faults,
                    // prev.Result rethrows inside the continuation, and the surrounding catch
                    // never sees it, because that catch only covers scheduling the task.
                    _ = Task.Factory.StartNew(bfp.RunTalneniaFilter).ContinueWith<bool>((prev) =>
                    {
                        PrivacyScoreValue = talneniaHelper.GetPrivacyScore();

                        // Passes the filter call's bool through as the continuation's own result.
                        return prev.Result;
                    });
                }
                else
                {
                    // Stopping follows the same pattern. The config key is written only after
                    // StopTalneniaFilter has returned and before the score is read again.
                    _ = Task.Factory.StartNew(bfp.StopTalneniaFilter).ContinueWith<bool>((prev) =>
                    {
                        configKeyHelper.Update("GlobalFGChangesNetFilter", "false");
                        PrivacyScoreValue = talneniaHelper.GetPrivacyScore();

                        return prev.Result;
                    });
                }
            }
            catch (Exception e)
            {
                // Only failures raised while scheduling the tasks land here.
                Helper.WriteLogEntries(e, "TalneniaDashboard => UpdatePrivacyScoreAndTrackingDetectionStatus");
            }
        }

        /// <summary>
        /// Update the tracking activity in reporting tab
        /// </summary>
        private void UpdateReportTabTrackingActivity()
        {
            try
            {
                // BeginInvoke queues the reload on the window's dispatcher and returns at once.
                // This catch covers only the queuing, so an exception inside
                // GetReportTrackingActivityDetils is raised later on the dispatcher thread, not
                // here.
                this.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    GetReportTrackingActivityDetils();
                }));
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard =>  UpdateReportTabTrackingActivity");
            }
        }

        /// <summary>
        /// Timer handler that shows a notification when tracking activity newer than the stored
        /// last-shown ID exists.
        /// </summary>
        private void dTTrackingAttempt_Tick(object sender, EventArgs e)
        {
            try
            {
                // Both keys are seeded with empty strings, and the dictionary is passed by ref so
                // the config helper can supply their stored values. Only
                // LastShownTrackingActivityID is read below.
                Dictionary<string, string> appConfigItems = new Dictionary<string, string>()
                {
                    { ConfigKey.LastShownTrackingActivityID, "" },
                    { ConfigKey.TrackingAttemptInterval, "" },
                };

                configKeyHelper.GetAppConfigItemValues(ref appConfigItems);

                // Convert.ToInt32 throws a FormatException on an empty string. If the stored ID is
                // still "", the catch logs the error and no notification is shown.
                int latestTrackingActivityCount = talneniaEntriesHelper.GetLatestTrackingActivityCount(Convert.ToInt32(appConfigItems[ConfigKey.LastShownTrackingActivityID]));

                // A count of zero means nothing new since the last shown ID. Only a positive
                // count, such as 3, triggers the notification with that number.
                if (latestTrackingActivityCount > 0)
                {
                    ShowCustomTrackingAttemptNotification(latestTrackingActivityCount);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the tick ends, so the next tick tries again.
                Helper.WriteLogEntries(ex, "TalneniaDashboard => dTTrackingAttempt_Tick");
            }
        }

        #endregion common methods
    }
}
