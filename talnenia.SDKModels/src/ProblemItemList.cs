/*
 * Aggregates a collection of problem items into totals of found items, selected items and occupied
 * space. It also holds a sort direction that SortData applies to whatever collection is passed to
 * it. Each total is recomputed from the current items every time it is read.
 */
using talnenia.Common;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace talnenia.SDKModels
{
    public sealed class ProblemItemList : ObservableCollection<BaseProblemItem>
    {
        #region Variables

        private SortDirection sortingDirection = SortDirection.Desc;

        #endregion

        public long ItemsSelected
        {
            get
            {
                // Items whose IsSelected is null count as selected, so only an explicit false
                // excludes an item from the sum.
                return this.Where(x => x.IsSelected ?? true).Select(x => x.ItemsFound).Sum();
            }
        }

        public long ItemsFound
        {
            get
            {
                long itemsFound = this.Select(x => x.ItemsFound).Sum();
                // When the items report zero found in total, or the list is empty, the item count
                // is used instead; e.g. three items that each have ItemsFound 0 yield 3.
                if (itemsFound == 0)
                {
                    itemsFound = this.Count;
                }
                return itemsFound;
            }
        }

        public long SizeSelected
        {
            get
            {
                return this.Where(x => x.IsSelected ?? true).Select(x => x.SpaceOccupied).Sum();
            }
        }

        public SortDirection SortingDirection { get => sortingDirection; set => sortingDirection = value; }

        #region Methods

        /// <summary>
        /// Sorts the given source rather than this list, copying it into a new collection ordered
        /// by keySelector in the current SortingDirection; a direction matching neither case
        /// returns an empty collection.
        /// </summary>
        public ObservableCollection<TItem> SortData<TItem, TKey>(ObservableCollection<TItem> source, Func<TItem, TKey> keySelector)
        {
            ObservableCollection<TItem> sortableList = new ObservableCollection<TItem>();
            switch (this.SortingDirection)
            {
                case SortDirection.Asc:
                    foreach (TItem item in source.OrderBy(keySelector).ToList())
                        sortableList.Add(item);
                    break;
                case SortDirection.Desc:
                    foreach (TItem item in source.OrderByDescending(keySelector).ToList())
                        sortableList.Add(item);
                    break;
            }
            return sortableList;
        }
        #endregion
    }
}
