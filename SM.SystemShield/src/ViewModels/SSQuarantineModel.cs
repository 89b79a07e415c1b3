/*
 * One row of the quarantine list, exposing name, reason, date, owner and size as bindable
 * properties through SetProperty. Changing IsSelected also reports the new value to whoever is
 * attached to SelectionEvent, which lets a parent keep a count of selected rows.
 */
using System;
using talnenia.Controller;
using talnenia.Controller.SQLite;
using talnenia.Resources.Resources;
using SMCommon;

namespace SM.SystemShield.ViewModels
{
    public class SSQuarantineModel : BindableBase
    {
        /// <summary>
        /// This is a public field, so a listener is attached by direct assignment and at most one
        /// is kept.
        /// </summary>
        public Action<bool> SelectionEvent;

        private string name;
        public string Name 
        {
            get { return name; } 
            set
            {
                SetProperty(ref name, value, "Name");
            }
        }

        private string reason;
        public string Reason
        {
            get { return reason; }
            set
            {
                SetProperty(ref reason, value, "Reason");
            }
        }

        private DateTime date;
        public DateTime Date
        {
            get { return date; }
            set
            {
                SetProperty(ref date, value, "Date");
            }
        }

        private string owner;
        public string Owner
        {
            get { return owner; }
            set
            {
                SetProperty(ref owner, value, "Owner");
            }
        }

        private string size;
        public string Size
        {
            get { return size;}
            set
            {
                SetProperty(ref size, value, "Size");
            }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                SetProperty(ref isSelected, value, "IsSelected");
                // The callback runs on every assignment, whether or not the value actually
                // changed, and after the property change has been raised.
                if (SelectionEvent != null)
                    SelectionEvent(value);
            }
        }
    }
}
