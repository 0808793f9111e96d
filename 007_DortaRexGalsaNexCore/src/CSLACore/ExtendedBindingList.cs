using System;
using System.Collections.Generic;
using System.ComponentModel;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.CSLACore
{
    /// <summary>
    /// A BindingList that travels through the MobileFormatter (items plus the fields registered in
    /// RegisterState), tells before an item is removed, and adds ranges.
    /// </summary>
    [Serializable]
    public abstract class ExtendedBindingList<T> : BindingList<T>, IMobileObject, IMobileList
    {
        [NonSerialized]
        private EventHandler<RemovingItemEventArgs> _removingItem;

        public event EventHandler<RemovingItemEventArgs> RemovingItem
        {
            add { _removingItem += value; }
            remove { _removingItem -= value; }
        }

        protected override void RemoveItem(int index)
        {
            _removingItem?.Invoke(this, new RemovingItemEventArgs(this[index]));
            base.RemoveItem(index);
        }

        public void AddRange(IEnumerable<T> range)
        {
            foreach (T item in range)
                Add(item);
        }

        protected virtual void RegisterState(SerializationInfo info, bool getState = false)
        {
        }

        protected void GetOrSet<TField>(SerializationInfo info, string name, ref TField field, bool getState)
        {
            SerializationInfo.GetOrSet(info, name, ref field, getState);
        }

        /// <summary>
        /// Called once the list and its items are read back from info.
        /// </summary>
        protected virtual void OnSetState(SerializationInfo info)
        {
        }

        void IMobileObject.GetState(SerializationInfo info)
        {
            RegisterState(info, true);
        }

        void IMobileObject.SetState(SerializationInfo info)
        {
            RegisterState(info, false);
            OnSetState(info);
        }

        void IMobileList.LoadItem(object item)
        {
            Items.Add((T)item);
        }
    }
}
