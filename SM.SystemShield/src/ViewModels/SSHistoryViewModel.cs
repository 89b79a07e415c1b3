/*
 * Shared view model that lists the history rows recorded for the SystemShield tool. It loads
 * nothing on construction. Each SSHistorySelectedEvent rebuilds the history from the user
 * database, filtered to that tool and reversed. NoHistoryAvailable tells the view whether any rows
 * exist. The exit command returns to the anti-malware view and publishes the menu events that the
 * rest of the shell listens for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using talnenia.Common;
using talnenia.Controller;
using talnenia.Controller.SQLite;
using talnenia.Infrastructure;
using talnenia.SDKModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.ViewModel;
using AppContext = talnenia.Infrastructure.AppContext;
using Log = talnenia.SDKModels.Logging;
using System.Windows.Input;

namespace SM.SystemShield.ViewModels
{
    [Export(typeof(SSHistoryViewModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SSHistoryViewModel : NotificationObject
    {
        private IEventAggregator m_EventAggregator;
        private List<HistoryColumns> historyItems;
        private bool noHistoryAvailable;

        public ICommand ExitButtonCommand { get; set; }

        /// <summary>
        /// Any failure here, including the event subscription, is logged and swallowed, so the view
        /// model still exists but may never load its history.
        /// </summary>
        [ImportingConstructor]
        public SSHistoryViewModel(IEventAggregator eventAggregator)
        {
            try
            {
                ExitButtonCommand = new DelegateCommand(ExitButtonCommandClicked);
                m_EventAggregator = eventAggregator;
                eventAggregator.GetEvent<SSHistorySelectedEvent>().Subscribe(OnViewLoadedEvent);
            }
            catch (Exception ex)
            {
                Log.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.Low);
            }
        }

        /// <summary>
        /// The event's id argument is not used; any publish of the event triggers a reload.
        /// </summary>
        private void OnViewLoadedEvent(int id)
        {
            // Without the entitlement, nothing is loaded, and the previous values of HistoryItems
            // and NoHistoryAvailable stay as they were.
            if (!EntitlementController.IsSystemShield)
                return;

            try 
            {
                // PrepareHistory is called before HistoryTable is read, so the table reflects its
                // current contents.
                UserDBController.Instance.PrepareHistory();
                var itemsArray = UserDBController.Instance.HistoryTable.Data.Where(h => h.ToolID == ControllerConstants.SystemShieldToolId).ToArray();
                // When there are no rows for this tool, only the flag is set, and HistoryItems
                // keeps whatever list it held before.
                if (itemsArray == null || itemsArray.Length == 0)
                {
                    NoHistoryAvailable = true;
                    return;
                }

                NoHistoryAvailable = false;

                var histories = new List<HistoryColumns>(itemsArray);
                // The table order is reversed for display; for example, rows A, B, C become C, B,
                // A.
                histories.Reverse();
                HistoryItems = histories;
            }
            catch (Exception ex)
            {
                Log.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.Low);
            }
        }

        /// <summary>
        /// Navigation happens first, then the menu selection and the Back button id are published
        /// to the anti-malware view.
        /// </summary>
        private void ExitButtonCommandClicked()
        {
            AppContext.DisplayView("SSAntiMalwareProControl", AppContext.NavigationCallback);
            m_EventAggregator.GetEvent<MenuSelectedEvent>().Publish((int)MenuButtonId.AntiMalware);
            m_EventAggregator.GetEvent<AntiMalwareProSelectedEvent>().Publish((int)AntiMalwareViewButtonId.Back);
        }

        public List<HistoryColumns> HistoryItems
        {
            get { return historyItems; }
            set
            {
                // Change notification is raised only when a different list reference is assigned,
                // so in-place edits of the same list are not announced.
                if (historyItems != value)
                {
                    historyItems = value;
                    RaisePropertyChanged(() => HistoryItems);
                }
            }
        }

        public bool NoHistoryAvailable
        {
            get { return noHistoryAvailable; }
            set
            {
                // This property raises a change on every set, even when the value is unchanged.
                noHistoryAvailable = value;
                RaisePropertyChanged(() => NoHistoryAvailable);
            }
        }
    }
}
