/*
 * Provides a list view group whose check box reflects and drives the check states of its items.
 * Reading CheckState folds the items' states into one value. Setting it pushes a single state to
 * every item inside one BeginUpdate/EndUpdate batch on the owner, and mutes each
 * CustomListViewDataItem's own notifications while doing so. It then raises
 * GroupItemsCheckedChanged once with the whole item set.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Util
{
    internal class CustomListViewGroupItem : ListViewDataItemGroup
    {
        /// <summary>
        /// Raised once per CheckState assignment; the payload is the group's Items collection, not
        /// only the items that changed.
        /// </summary>
        public event EventHandler<IEnumerable<ListViewDataItem>> GroupItemsCheckedChanged;

        public CustomListViewGroupItem(string text)
            : base(text)
        {
        }

        public override Telerik.WinControls.Enumerations.ToggleState CheckState
        {
            // The first item sets the running state, and any later item that differs returns
            // Indeterminate at once. For example, On, On, Off gives Indeterminate at the third
            // item. An empty group gives Off.
            get
            {
                bool firstPass = false;
                Telerik.WinControls.Enumerations.ToggleState state = Telerik.WinControls.Enumerations.ToggleState.Off;
                foreach (ListViewDataItem item in this.Items)
                {
                    if (!firstPass)
                    {
                        firstPass = true;
                    }
                    else if (item.CheckState != state)
                    {
                        return Telerik.WinControls.Enumerations.ToggleState.Indeterminate;
                    }

                    state = item.CheckState;
                }

                return state;
            }
            set
            {
                // Only On is kept as On; Off and Indeterminate both become Off, so items are never
                // set to Indeterminate.
                Telerik.WinControls.Enumerations.ToggleState state = value == Telerik.WinControls.Enumerations.ToggleState.On ? 
                    Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;

                this.Owner.BeginUpdate();
                foreach (ListViewDataItem item in this.Items)
                {
                    CustomListViewDataItem customListViewDataItem = item as CustomListViewDataItem;
                    if (customListViewDataItem != null)
                    {
                        // Mutes this item's notifications for the one assignment, so the batch
                        // does not fire a property notification per item.
                        customListViewDataItem.SuspendPropertyNotifications();
                    }

                    item.CheckState = state;

                    if (customListViewDataItem != null)
                    {
                        customListViewDataItem.ResumePropertyNotifications();
                    }
                }

                this.Owner.EndUpdate();
                // Runs after EndUpdate, so handlers see every item already set to the new state.
                this.OnGroupItemsCheckedChanged();
            }
        }

        protected internal virtual void OnGroupItemsCheckedChanged()
        {
            this.GroupItemsCheckedChanged?.Invoke(this, this.Items);
        }
    }
}
