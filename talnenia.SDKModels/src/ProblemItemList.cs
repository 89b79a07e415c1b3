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
                // Sums ItemsFound of the selected items, with a null IsSelected counted as
                // selected.
                return this.Where(x => x.IsSelected ?? true).Select(x => x.ItemsFound).Sum();
            }
        }

        public long ItemsFound
        {
            get
            {
                long ItemsFound = this.Select(x => x.ItemsFound).Sum();
                // When every item reports zero found, each item counts as one, so three such items
                // give 3.
                if (ItemsFound == 0)
                {
                    ItemsFound = this.Count;
                }
                return ItemsFound;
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
        /// Sorts the given source, not this list, into a new collection and leaves the source as it
        /// was. Items with equal keys keep their input order.
        /// </summary>
        public ObservableCollection<BaseProblemItem> SortData<BaseProblemItem, TKey>(ObservableCollection<BaseProblemItem> source, Func<BaseProblemItem, TKey> keySelector)
        {
            ObservableCollection<BaseProblemItem> sortableList = new ObservableCollection<BaseProblemItem>();
            SortDirection sortingDirection = this.SortingDirection;
            switch (sortingDirection)
            {
                case SortDirection.Asc:
                    foreach (BaseProblemItem item in source.OrderBy(keySelector).ToList())
                        sortableList.Add(item);
                    break;
                case SortDirection.Desc:
                    foreach (BaseProblemItem item in source.OrderByDescending(keySelector).ToList())
                        sortableList.Add(item);
                    break;
            }
            return sortableList;
        }
        #endregion
    }
}
