/*
 * Holds tool results and sums their found items, selected items and occupied space. An indexer
 * looks up a result by its tool ID.
 */
using talnenia.SDK.Interop;
using System.Collections.ObjectModel;
using System.Linq;

namespace talnenia.SDKModels
{
    public sealed class ToolResultList : ObservableCollection<ToolResultModelBase>
    {
        #region Public Properties

        public long ItemsFound
        {
            get
            {
                return this.Select(x => x.ItemsFound).Sum();
            }
        }
        public long ItemsSelected
        {
            get
            {
                // A null IsSelected counts as selected, and each included result adds its own
                // ItemsSelected rather than its ItemsFound.
                return this.Where(x => x.IsSelected ?? true).Select(x => x.ItemsSelected).Sum();
            }
        }
        public long SizeSelected
        {
            get
            {
                return this.Where(x => x.IsSelected ?? true).Select(x => x.SpaceOccupied).Sum();
            }
        }

        /// <summary>
        /// Returns the first result whose ToolID matches, skipping null entries, or null when no
        /// result matches.
        /// </summary>
        public ToolResultModelBase this[ToolEnum toolID]
        {
            get
            {
                foreach(ToolResultModelBase obj in this.Items)
                {
                    if(obj?.ToolID == toolID)
                    {
                        return obj;
                    }
                }
                return null;
            }
        }
        #endregion
    }
}
