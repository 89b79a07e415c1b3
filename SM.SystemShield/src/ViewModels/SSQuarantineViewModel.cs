/*
 * Shared view model for the quarantine list. SSQuarantineSelectedEvent resets the selection count
 * and the row collection, then runs StartAVQuarantine on a worker thread. SelectionHandler keeps a
 * count of selected rows that drives IsItemSelected. An action picked through ActionSelectedIndex
 * goes to ConfirmAction, which either shows a confirmation dialog or, when the saved don't-prompt
 * flag is set, goes straight to the confirm handler. The confirm handlers run TakeAction, which
 * processes the selected rows, writes one history entry and reloads the list. SortHandler flips
 * between ascending and descending order on each call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using talnenia.Common;
using talnenia.Controller;
using talnenia.Controller.SQLite;
using talnenia.Infrastructure;
using talnenia.Resources.Resources;
using talnenia.SDKModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using SMCommon;
using Settings = talnenia.Common.Settings;

using AppContext = talnenia.Infrastructure.AppContext;
using Log = talnenia.SDKModels.Logging;
using Strings = talnenia.Resources.Resources.Resources;

namespace SM.SystemShield.ViewModels
{
    [Export(typeof(SSQuarantineViewModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class SSQuarantineViewModel : BindableBase
    {
        private IEventAggregator m_EventAggregator;
        /// <summary>
        /// This holds the direction the next SortHandler call will use, and it is flipped after
        /// every sort.
        /// </summary>
        private SortDirection m_SortDirection;
        /// <summary>
        /// Count of selected rows as reported through SelectionHandler; it is never allowed below
        /// zero.
        /// </summary>
        private int m_SelectedItemCount;
        /// <summary>
        /// This backing field is replaced on view load (without notification) and by each non-empty
        /// sort (through SSModels).
        /// </summary>
        private ObservableCollection<SSQuarantineModel> ssModels;
        private bool selectAllItems;
        private bool isItemSelected;
        /// <summary>
        /// -1 means no action is selected; it is restored after every set so that picking the same
        /// action twice still reaches the setter.
        /// </summary>
        private int actionSelectedIndex = -1;
        private bool confirmRestoreDialog;
        private bool confirmDeleteDialog;
        /// <summary>
        /// Both don't-prompt flags are written through to Settings.UserData by their setters.
        /// </summary>
        private bool restoreDontPromptAgainChecked;
        private bool deleteDontPromptAgainChecked;

        public ICommand ExitButtonCommand { get; set; }

        public ICommand DeleteConfirmCommand { get; set; }
        public ICommand RestoreConfirmCommand { get; set; }
        public ICommand CancelConfirmCommand { get; set; } 

        /// <summary>
        /// The integer values (Delete 0, Restore 1) are what ActionSelectedIndex receives from the
        /// view; for example, index 1 becomes Restore.
        /// </summary>
        private enum QuarantineActions
        {
            Delete,
            Restore,
            
        }

        /// <summary>
        /// Construction failures are logged and swallowed, which leaves the commands or the load
        /// subscription possibly unset.
        /// </summary>
        [ImportingConstructor]
        public SSQuarantineViewModel(IEventAggregator eventAggregator)
        {
            try
            {
                ExitButtonCommand = new DelegateCommand(ExitButtonCommandClicked);
                DeleteConfirmCommand = new DelegateCommand(DeleteConfirmClicked);
                RestoreConfirmCommand = new DelegateCommand(RestoreConfirmClicked);
                CancelConfirmCommand = new DelegateCommand(CancelConfirmClicked);
                m_EventAggregator = eventAggregator;
                eventAggregator.GetEvent<SSQuarantineSelectedEvent>().Subscribe(OnViewLoadedEvent);
            }
            catch (Exception ex)
            {
                Log.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.Low);
            }
        }

        /// <summary>
        /// Cancel hides both dialogs and takes no action on the selected rows.
        /// </summary>
        private void CancelConfirmClicked()
        {
            ConfirmDeleteDialog = false;
            ConfirmRestoreDialog = false;
        }

        /// <summary>
        /// The dialog is hidden before the action runs. ConfirmAction also calls this directly when
        /// the restore prompt is suppressed.
        /// </summary>
        private void RestoreConfirmClicked()
        {
            ConfirmRestoreDialog = false;
            TakeAction(QuarantineActions.Restore);
        }

        /// <summary>
        /// Same order as restore: hide the delete dialog, then delete. ConfirmAction also calls
        /// this directly when the prompt is suppressed.
        /// </summary>
        private void DeleteConfirmClicked()
        {
            ConfirmDeleteDialog = false;
            TakeAction(QuarantineActions.Delete);
        }

        /// <summary>
        /// The id argument is unused. Because the method is async void, awaiting the task is what
        /// brings a StartAVQuarantine exception back here to be logged instead of going unobserved.
        /// </summary>
        private async void OnViewLoadedEvent(int id)
        {
            if (!EntitlementController.IsSystemShield)
                return;

            m_SelectedItemCount = 0;

            // The field is assigned directly rather than through SSModels, so no SSModels change
            // is raised at this point.
            ssModels = new ObservableCollection<SSQuarantineModel>();

            try
            {
                await Task.Run(() => StartAVQuarantine());
            }
            catch (Exception ex)
            {
                Log.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.Low);
            }
        }

        /// <summary>
        /// Example: selecting two rows gives a count of 2 and IsItemSelected true; clearing both
        /// gives 0 and false; a further deselect stays at 0.
        /// </summary>
        private void SelectionHandler(bool isSelected)
        {
            if (isSelected)
            {
                m_SelectedItemCount++;
            }
            else
            {
                m_SelectedItemCount--;
                if (m_SelectedItemCount < 0)
                    m_SelectedItemCount = 0;
            }

            if (m_SelectedItemCount > 0)
            {
                IsItemSelected = true;
            }
            else
            {
                IsItemSelected = false;
            }
        }

        private void ExitButtonCommandClicked()
        {
            AppContext.DisplayView("SSAntiMalwareProControl", AppContext.NavigationCallback);
            m_EventAggregator.GetEvent<MenuSelectedEvent>().Publish((int)MenuButtonId.AntiMalware);
            m_EventAggregator.GetEvent<AntiMalwareProSelectedEvent>().Publish((int)AntiMalwareViewButtonId.Back);
        }

        /// <summary>
        /// The value is cast without a range check, but ConfirmAction matches only Delete and
        /// Restore, so -1 or any other index does nothing. The index is then reset to -1 and
        /// announced, so a bound selector clears and the getter reads -1 again.
        /// </summary>
        public int ActionSelectedIndex
        {
            get { return actionSelectedIndex; }
            set
            {
                ConfirmAction((QuarantineActions)value);
                actionSelectedIndex = -1;
                OnPropertyChanged(() => ActionSelectedIndex);
            }
        }

        /// <summary>
        /// The saved flag is reloaded from settings on each call, so a change made elsewhere takes
        /// effect at the next action. If the flag is false, the dialog is shown; otherwise the
        /// matching confirm handler runs at once.
        /// </summary>
        private void ConfirmAction(QuarantineActions actionId)
        {
            // Delete
            if (actionId == QuarantineActions.Delete)
            {
                DeleteDontPromptAgainChecked = Settings.UserData.DeleteDontPromptAgainChecked;
                if (!DeleteDontPromptAgainChecked)
                    ConfirmDeleteDialog = true;
                else
                    DeleteConfirmClicked();
            }

            // Restore
            else if (actionId == QuarantineActions.Restore)
            {
                RestoreDontPromptAgainChecked = Settings.UserData.RestoreDontPromptAgainChecked;
                if (!RestoreDontPromptAgainChecked)
                    ConfirmRestoreDialog = true;
                else
                    RestoreConfirmClicked();
            }
        }

        public ObservableCollection<SSQuarantineModel> SSModels
        {
            get { return ssModels; } 
            set
            {
                SetProperty(ref ssModels, value, "SSModels");
            }
        }

        /// <summary>
        /// Because &amp;&amp; short-circuits, QuarantineItem is called only for selected rows, and
        /// only rows where it returns true are counted. For example, with three rows selected and
        /// two succeeding, the count is 2.
        /// </summary>
        private void TakeAction(QuarantineActions actionId)
        {
            int numberActioned = 0;

            foreach (var ssModel in SSModels)
            {
                if (ssModel.IsSelected && QuarantineItem(ssModel, actionId))
                {
                    numberActioned++;
                }
            }

            // A history entry is written only if at least one row succeeded; its count and tick
            // timestamp are stored as strings.
            if (numberActioned > 0)
            {
                var historyType = (actionId == QuarantineActions.Delete ? Strings.SS_Action_Deleted : Strings.SS_Action_Restored);
                var timeStamp = Utils.DateTimeNow.Ticks.ToString();
                UserDBController.Instance.InsertHistory(ControllerConstants.SystemShieldToolId, historyType,
                    numberActioned.ToString(), Strings.SS_Action_ProcessQuarantine, timeStamp, historyType);
            }

            // Unlike the view-load path, the reload here runs on the calling thread, and it runs
            // even when nothing succeeded.
            StartAVQuarantine();
        }

        public bool SelectAllItems
        {
            get { return selectAllItems; }
            set
            {
                // Setting each row's IsSelected also fires that row's SelectionEvent, so any
                // attached counter is updated row by row.
                SetProperty(ref selectAllItems, value, "SelectAllItems");
                // Message all rows to change their selection state.
                foreach (var ssModel in ssModels)
                {
                    ssModel.IsSelected = value;
                }
                // The same collection is assigned back through SSModels after the rows have been
                // updated.
                SSModels = ssModels;
            }
        }

        /// <summary>
        /// Sort the collection for the specified entity, alternating between ascending and descending order.
        /// </summary>
        /// <param name="sortBy">The field name to sort the collection by.</param>
        public void SortHandler(string sortBy)
        {
            // The direction is shared across all columns. For example, sorting by Name and then by
            // Size gives ascending and then descending order.
            if (m_SortDirection == SortDirection.Ascending)
            {
               SortAscending(sortBy);
                m_SortDirection = SortDirection.Descending;
            }
            else
            {
                SortDescending(sortBy);
                m_SortDirection = SortDirection.Ascending;
            }
        }

        /// <summary>
        /// Header names map to fields: Name sorts by Reason, and Path sorts by Name. An unknown
        /// header or an empty list leaves sortedModels empty, so SSModels is not replaced and the
        /// direction still flips. Size is a string, so it sorts as text; for example, "10" comes
        /// before "9".
        /// </summary>
        private void SortAscending(string sortBy)
        {
            try
            {
                var sortedModels = new List<SSQuarantineModel>();
                var models = ssModels.ToList();
                if (sortBy.Equals(Strings.Name))
                {
                    sortedModels = models.OrderBy(o => o.Reason).ToList();
                }
                else if (sortBy.Equals(Strings.Path))
                {
                    sortedModels = models.OrderBy(o => o.Name).ToList();
                }
                else if (sortBy.Equals(Strings.Size))
                {
                    sortedModels = models.OrderBy(o => o.Size).ToList();
                }
                else if (sortBy.Equals(Strings.Quarantined))
                {
                    sortedModels = models.OrderBy(o => o.Date).ToList();
                }
                else if (sortBy.Equals(Strings.Discovered_by))
                {
                    sortedModels = models.OrderBy(o => o.Owner).ToList();
                }

                if (sortedModels.Count > 0)
                {
                    SSModels = new ObservableCollection<SSQuarantineModel>(sortedModels);
                }
            }
            catch (Exception ex)
            {
                Log.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.None);
            }
        }

        /// <summary>
        /// This mirrors SortAscending with descending order and uses the same mapping from header
        /// to field and the same empty-list rule.
        /// </summary>
        private void SortDescending(string sortBy)
        {
            try
            {
                var sortedModels = new List<SSQuarantineModel>();
                var models = ssModels.ToList();
                if (sortBy.Equals(Strings.Name))
                {
                    sortedModels = models.OrderByDescending(o => o.Reason).ToList();
                }
                else if (sortBy.Equals(Strings.Path))
                {
                    sortedModels = models.OrderByDescending(o => o.Name).ToList();
                }
                else if (sortBy.Equals(Strings.Size))
                {
                    sortedModels = models.OrderByDescending(o => o.Size).ToList();
                }
                else if (sortBy.Equals(Strings.Quarantined))
                {
                    sortedModels = models.OrderByDescending(o => o.Date).ToList();
                }
                else if (sortBy.Equals(Strings.Discovered_by))
                {
                    sortedModels = models.OrderByDescending(o => o.Owner).ToList();
                }

                if (sortedModels.Count > 0)
                {
                    SSModels = new ObservableCollection<SSQuarantineModel>(sortedModels);
                }
            }
            catch (Exception ex)
            {
                Log.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.None);
            }
        }

        /// <summary>
        /// Set by SelectionHandler from the selected-row count.
        /// </summary>
        public bool IsItemSelected
        {
            get { return isItemSelected; }
            set
            {
                SetProperty(ref isItemSelected, value, "IsItemSelected");
            }
        }

        public bool ConfirmRestoreDialog
        {
            get { return confirmRestoreDialog; }
            set
            {
                SetProperty(ref confirmRestoreDialog, value, "ConfirmRestoreDialog");
            }
        }

        public bool ConfirmDeleteDialog
        {
            get { return confirmDeleteDialog; }
            set
            {
                SetProperty(ref confirmDeleteDialog, value, "ConfirmDeleteDialog");
            }
        }

        /// <summary>
        /// The value is written to Settings.UserData on every set, including when ConfirmAction
        /// reloads the same value from settings.
        /// </summary>
        public bool RestoreDontPromptAgainChecked
        {
            get { return restoreDontPromptAgainChecked; }
            set
            {
                SetProperty(ref restoreDontPromptAgainChecked, value, "RestoreDontPromptAgainChecked");
                Settings.UserData.RestoreDontPromptAgainChecked = value;
            }
        }

        public bool DeleteDontPromptAgainChecked
        {
            get { return deleteDontPromptAgainChecked; }
            set
            {
                SetProperty(ref deleteDontPromptAgainChecked, value, "DeleteDontPromptAgainChecked");
                Settings.UserData.DeleteDontPromptAgainChecked = value;
            }
        }
    }
}
