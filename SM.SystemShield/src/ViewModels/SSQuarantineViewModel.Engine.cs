using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Logging;
using talnenia.Common;
using talnenia.Controller;
using vsecapi;
using Log = talnenia.SDKModels.Logging;

namespace SM.SystemShield.ViewModels
{
    public partial class SSQuarantineViewModel
    {
        /// <summary>
        /// The engine's item behind each row of the last listing.
        /// </summary>
        private Dictionary<SSQuarantineModel, CVSEQuarantineObject> quarantinedItems = new Dictionary<SSQuarantineModel, CVSEQuarantineObject>();

        /// <summary>
        /// Lists the engine's quarantine into SSModels, with no row selected.
        /// </summary>
        private void StartAVQuarantine()
        {
            var models = new ObservableCollection<SSQuarantineModel>();
            var items = new Dictionary<SSQuarantineModel, CVSEQuarantineObject>();
            foreach (CVSEQuarantineObject item in new CVSEScannerClass().GetQuarantine())
            {
                var model = new SSQuarantineModel
                {
                    Name = item.Name,
                    Reason = item.DetectionName,
                    Date = item.QuarantineDate,
                    Owner = item.DetectedBy,
                    Size = Utils.FormatBytes(item.Size)
                };
                model.SelectionEvent = SelectionHandler;
                models.Add(model);
                items[model] = item;
            }
            quarantinedItems = items;
            SSModels = models;
            // A new listing has nothing selected.
            m_SelectedItemCount = 0;
            IsItemSelected = false;
            SelectAllItems = false;
        }

        /// <summary>
        /// Deletes the row's item from the quarantine or restores it to its path; true on success.
        /// </summary>
        private bool QuarantineItem(SSQuarantineModel model, QuarantineActions action)
        {
            CVSEQuarantineObject item;
            if (!quarantinedItems.TryGetValue(model, out item))
                return false;
            try
            {
                var scanner = new CVSEScannerClass();
                if (action == QuarantineActions.Delete)
                    scanner.QuarantineDelete(item);
                else
                    scanner.QuarantineRestore(item);
                return true;
            }
            catch (Exception ex)
            {
                Log.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.Low);
                return false;
            }
        }
    }
}
