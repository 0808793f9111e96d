using System;
using System.Linq;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.CSLACore
{
    /// <summary>
    /// An editable list of child business objects: a removed child that is not new moves to
    /// DeletedList (to be deleted at save); the list is dirty when a child is dirty or deleted,
    /// valid when every child is; Save sends it through the data portal; undo spans the children.
    /// </summary>
    [Serializable]
    public abstract class BusinessListBase<T, C> : ExtendedBindingList<C>, IEditableCollection, IParent, ICloneable
        where T : BusinessListBase<T, C>
        where C : BusinessBase
    {
        private MobileList<C> _deletedList;
        private int _editLevel;
        private bool _isChild;
        [NonSerialized]
        private EventHandler<SavedEventArgs> _saved;

        /// <summary>
        /// Raised on this list once Save has sent it through the data portal; NewObject is the
        /// list Save returns.
        /// </summary>
        public event EventHandler<SavedEventArgs> Saved
        {
            add { _saved += value; }
            remove { _saved -= value; }
        }

        /// <summary>
        /// A child list is saved with the object that holds it, not on its own.
        /// </summary>
        public bool IsChild
        {
            get { return _isChild; }
        }

        protected void MarkAsChild()
        {
            _isChild = true;
        }

        protected MobileList<C> DeletedList
        {
            get { return _deletedList ?? (_deletedList = new MobileList<C>()); }
        }

        public bool ContainsDeleted(C item)
        {
            return DeletedList.Contains(item);
        }

        public virtual bool IsDirty
        {
            get { return DeletedList.Count > 0 || this.Any(c => c.IsDirty); }
        }

        public virtual bool IsValid
        {
            get { return this.All(c => c.IsValid); }
        }

        public virtual T Save()
        {
            if (IsChild) throw new NotSupportedException("A child list is saved through its parent.");
            if (!IsValid) throw new Validation.ValidationException("Object is not valid and can not be saved.");
            if (!IsDirty) return (T)this;
            T result = DataPortal.Update((T)this);
            _saved?.Invoke(this, new SavedEventArgs(result));
            return result;
        }

        protected override void InsertItem(int index, C item)
        {
            var child = (IEditableBusinessObject)item;
            child.EditLevelAdded = _editLevel;
            child.SetParent(this);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            C child = this[index];
            base.RemoveItem(index);
            // An item that is no child (a list of items built by its own fetch) is only taken out.
            if (!child.IsChild) return;
            child.CopyStateTo(_editLevel);
            child.DeleteChild();
            if (!child.IsNew || child.EditLevelAdded() < _editLevel)
                DeletedList.Add(child);
        }

        // Clear takes each child out as Remove does, so a stored one is deleted at save.
        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(0);
            base.ClearItems();
        }

        void IParent.RemoveChild(IEditableBusinessObject child)
        {
            int index = IndexOf((C)child);
            if (index >= 0) base.RemoveItem(index);
        }

        void IEditableCollection.RemoveChild(IEditableBusinessObject child)
        {
            ((IParent)this).RemoveChild(child);
        }

        #region Undo

        public void BeginEdit()
        {
            ((IUndoableObject)this).CopyState();
        }

        public void CancelEdit()
        {
            ((IUndoableObject)this).UndoChanges();
        }

        public void ApplyEdit()
        {
            ((IUndoableObject)this).AcceptChanges();
        }

        void IUndoableObject.CopyState()
        {
            _editLevel++;
            foreach (C child in this) child.CopyState();
            foreach (C child in DeletedList) child.CopyState();
        }

        /// <summary>
        /// Children added inside the cancelled edit go; children deleted inside it come back.
        /// </summary>
        void IUndoableObject.UndoChanges()
        {
            if (_editLevel == 0) return;
            _editLevel--;
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            for (int i = Count - 1; i >= 0; i--)
            {
                C child = this[i];
                child.UndoChanges();
                if (child.EditLevelAdded() > _editLevel) Items.RemoveAt(i);
            }
            for (int i = DeletedList.Count - 1; i >= 0; i--)
            {
                C child = DeletedList[i];
                child.UndoChanges();
                if (child.EditLevelAdded() > _editLevel)
                    DeletedList.RemoveAt(i);
                else if (!child.IsDeleted)
                {
                    DeletedList.RemoveAt(i);
                    Items.Add(child);
                }
            }
            RaiseListChangedEvents = raise;
            ResetBindings();
        }

        void IUndoableObject.AcceptChanges()
        {
            if (_editLevel == 0) return;
            _editLevel--;
            foreach (C child in this)
            {
                child.AcceptChanges();
                if (child.EditLevelAdded() > _editLevel) ((IEditableBusinessObject)child).EditLevelAdded = _editLevel;
            }
            for (int i = DeletedList.Count - 1; i >= 0; i--)
            {
                C child = DeletedList[i];
                child.AcceptChanges();
                if (child.IsNew && child.EditLevelAdded() > _editLevel) DeletedList.RemoveAt(i);
            }
        }

        #endregion

        protected virtual void DataPortal_Create()
        {
        }

        protected virtual void DataPortal_Fetch(object criteria)
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_Fetch.");
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_Update.");
        }

        protected virtual void DataPortal_Delete(object criteria)
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_Delete.");
        }

        object ICloneable.Clone()
        {
            return ObjectCloner.Clone(this);
        }

        public T Clone()
        {
            return (T)ObjectCloner.Clone(this);
        }

        protected override void OnSetState(SerializationInfo info)
        {
            base.OnSetState(info);
            foreach (C child in this) ((IEditableBusinessObject)child).SetParent(this);
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            using (info.Prefix = new SerializationInfo.PrefixValue("blb."))
            {
                GetOrSet(info, "_deletedList", ref _deletedList, getState);
                GetOrSet(info, "_isChild", ref _isChild, getState);
            }
        }
    }

    internal static class EditableChildExtensions
    {
        public static int EditLevelAdded(this BusinessBase child)
        {
            return ((IEditableBusinessObject)child).EditLevelAdded;
        }

        /// <summary>
        /// A child removed inside open edits keeps a copy of its state for each of them, so that
        /// cancelling them brings it back as it was.
        /// </summary>
        public static void CopyStateTo(this BusinessBase child, int editLevel)
        {
            for (int level = ((IEditableBusinessObject)child).EditLevel; level < editLevel; level++)
                child.CopyState();
        }
    }
}
