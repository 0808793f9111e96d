/*
 * Keeps an editable object's new, deleted, dirty and child flags, and gives its property setters
 * one path: PropertyHasChanged checks the rules, marks the object dirty and raises
 * PropertyChanged. Validation rules are added once per concrete class, under a lock, when the
 * first instance is built. BeginEdit, CancelEdit and ApplyEdit open, roll back or keep one level
 * of UndoableBase's state stack, and a flag keeps repeated binding calls from opening more than
 * one. The generic subclass's Save checks child, edit level, validity and dirtiness before calling
 * DataPortal.Update. RegisterState carries the four flags through the MobileFormatter, and
 * OnDeserialized points the rules back at the object that was read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Validation;

namespace DortaRex.GalsaNex.Core.CSLACore
{
    /// <summary>
    /// An editable business object: new/old, dirty, deleted and child state, validation rules
    /// (added once per class in AddBusinessRules), property-change notification, undo
    /// (BeginEdit/CancelEdit/ApplyEdit) and the DataPortal_ methods the data portal runs.
    /// </summary>
    [Serializable]
    public abstract class BusinessBase : UndoableBase, IEditableBusinessObject, IEditableObject, INotifyPropertyChanged, IDataErrorInfo, ICloneable
    {
        /// <summary>
        /// Shared by every thread and every derived class, and keyed by the concrete type, so each
        /// class adds its rules once for the life of the process.
        /// </summary>
        private static readonly HashSet<Type> _rulesAdded = new HashSet<Type>();

        /// <summary>
        /// An object starts new and dirty, so IsSavable becomes true as soon as its rules pass.
        /// </summary>
        private bool _isNew = true;
        private bool _isDeleted;
        private bool _isDirty = true;
        private bool _isChild;
        /// <summary>
        /// Fields marked [NotUndoable] are skipped when state is copied, so CancelEdit leaves them
        /// as they are. A parent list writes this one when it inserts the child and lowers it when
        /// an edit is accepted.
        /// </summary>
        [NotUndoable]
        private int _editLevelAdded;
        /// <summary>
        /// Not undone, so rolling back the state it guards can not set it back to true.
        /// </summary>
        [NotUndoable]
        private bool _bindingEdit;
        /// <summary>
        /// Lost when the object is serialized. A parent list sets it again when it inserts the
        /// child and after the list is read back.
        /// </summary>
        [NotUndoable, NonSerialized]
        private IParent _parent;
        /// <summary>
        /// Not part of undo; UndoChangesComplete checks the rules again instead.
        /// </summary>
        [NotUndoable]
        private ValidationRules _validationRules;
        /// <summary>
        /// Keeping handlers in a [NonSerialized] field keeps subscribers out of serialized copies.
        /// Delegate fields are also skipped when state is copied for undo.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        protected BusinessBase()
        {
            // Every construction goes through the lock, but only the first instance of a class
            // does the work.
            InitializeBusinessRules();
        }

        private void InitializeBusinessRules()
        {
            Type type = GetType();
            // Two threads building the first objects of a class at the same time can not both run
            // AddBusinessRules.
            lock (_rulesAdded)
            {
                if (_rulesAdded.Contains(type)) return;
                _rulesAdded.Add(type);
                SharedValidationRules.GetManager(type, true);
                AddBusinessRules();
            }
        }

        /// <summary>
        /// Adds the class's rules through ValidationRules; runs once per class.
        /// </summary>
        protected virtual void AddBusinessRules()
        {
        }

        public ValidationRules ValidationRules
        {
            // Made on first use, bound to this object.
            get { return _validationRules ?? (_validationRules = new ValidationRules(this)); }
        }

        public virtual BrokenRulesCollection BrokenRulesCollection
        {
            get { return ValidationRules.BrokenRules; }
        }

        #region State

        public bool IsNew
        {
            get { return _isNew; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public virtual bool IsDirty
        {
            get { return _isDirty; }
        }

        public virtual bool IsValid
        {
            get { return ValidationRules.IsValid; }
        }

        public virtual bool IsSavable
        {
            // A new object with a broken rule is dirty but not valid, so this is false until the
            // rule passes.
            get { return IsDirty && IsValid; }
        }

        public bool IsChild
        {
            get { return _isChild; }
        }

        protected IParent Parent
        {
            get { return _parent; }
        }

        protected virtual object GetIdValue()
        {
            return null;
        }

        protected virtual void MarkNew()
        {
            // MarkNew also clears the deleted flag, and it raises a change event through
            // MarkDirty.
            _isNew = true;
            _isDeleted = false;
            MarkDirty();
        }

        protected void MarkOld()
        {
            // Clears dirty without raising an event, because MarkClean raises none.
            _isNew = false;
            MarkClean();
        }

        protected void MarkDeleted()
        {
            _isDeleted = true;
            // Marking dirty as well keeps Save from returning early on an unchanged object that is
            // marked for deletion.
            MarkDirty();
        }

        protected void MarkDirty()
        {
            MarkDirty(false);
        }

        /// <summary>
        /// suppressEvent lets PropertyHasChanged raise its own event instead of the one for all
        /// properties.
        /// </summary>
        protected void MarkDirty(bool suppressEvent)
        {
            _isDirty = true;
            if (!suppressEvent) OnUnknownPropertyChanged();
        }

        protected void MarkClean()
        {
            _isDirty = false;
        }

        protected void MarkAsChild()
        {
            _isChild = true;
        }

        protected void MarkAsNotChild()
        {
            _isChild = false;
        }

        internal void MarkNewInternal() { MarkNew(); }
        internal void MarkOldInternal() { MarkOld(); }
        internal void MarkAsChildInternal() { MarkAsChild(); }
        /// <summary>
        /// Uses the same StreamingContext that OnSetState passes.
        /// </summary>
        internal void OnDeserializedInternal() { OnDeserialized(new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Other)); }

        #endregion

        #region Property changes

        /// <summary>
        /// Explicit add and remove let the delegate live in the [NonSerialized] field.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// The calling property's name is not known here, so every property is reported changed.
        /// </summary>
        protected virtual void PropertyHasChanged()
        {
            ValidationRules.CheckRules();
            // The event is suppressed here so that only one event is raised, by the next line.
            MarkDirty(true);
            OnUnknownPropertyChanged();
        }

        /// <summary>
        /// Runs the property's rules, marks the object dirty and raises PropertyChanged.
        /// </summary>
        protected virtual void PropertyHasChanged(string propertyName)
        {
            ValidationRules.CheckRules(propertyName);
            MarkDirty(true);
            OnPropertyChanged(propertyName);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Handlers run at once, on the thread that changed the property.
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnUnknownPropertyChanged()
        {
            // An empty property name tells bound controls that all properties may have changed.
            OnPropertyChanged(string.Empty);
        }

        #endregion

        #region Edit, delete

        public void BeginEdit()
        {
            // Repeated BeginEdit calls before EndEdit or CancelEdit add no further undo levels.
            if (_bindingEdit) return;
            _bindingEdit = true;
            CopyState();
        }

        /// <summary>
        /// Puts back the values kept by BeginEdit; a new child added inside that edit is taken out
        /// of its parent.
        /// </summary>
        public void CancelEdit()
        {
            // Without an open binding edit nothing is popped, so a level that was opened through
            // another caller stays.
            if (!_bindingEdit) return;
            _bindingEdit = false;
            // Pops one level; UndoChangesComplete then checks the rules again.
            UndoChanges();
            // Example: a list opens an edit (level 1) and a new child is added, so its
            // EditLevelAdded is 1 and its EditLevel 0. The binding's BeginEdit raises the child to
            // level 1, and CancelEdit drops it back to 0. Since 0 < 1, the parent takes the child
            // out.
            if (IsNew && IsChild && _parent != null && EditLevel < _editLevelAdded)
                _parent.RemoveChild(this);
            // Raised after the values are put back, so bound controls read the restored values.
            OnUnknownPropertyChanged();
        }

        /// <summary>
        /// The rules are checked again for the values put back (by CancelEdit, or by the undo of a
        /// list or object holding this one), as they were last checked for the edits undone.
        /// </summary>
        protected override void UndoChangesComplete()
        {
            // Runs before the base hook, so overrides of the base see the rules already checked.
            ValidationRules.CheckRules();
            base.UndoChangesComplete();
        }

        public void ApplyEdit()
        {
            // AcceptChanges does nothing when no level is open.
            _bindingEdit = false;
            AcceptChanges();
        }

        void IEditableObject.EndEdit()
        {
            // Only an edit opened by BeginEdit is closed here.
            if (_bindingEdit) ApplyEdit();
        }

        /// <summary>
        /// Marks a root object for deletion at its next Save.
        /// </summary>
        public virtual void Delete()
        {
            // A child is deleted by its parent list, through DeleteChild.
            if (IsChild) throw new NotSupportedException("Child objects are deleted through their parent collection.");
            MarkDeleted();
        }

        internal void DeleteChild()
        {
            if (!IsChild) throw new NotSupportedException("Only child objects are deleted by their parent.");
            MarkDeleted();
        }

        internal void SetParent(IParent parent)
        {
            _parent = parent;
        }

        bool IEditableBusinessObject.IsNew { get { return IsNew; } }
        /// <summary>
        /// The parent list reads and writes this to know at which of its edit levels the child was
        /// added.
        /// </summary>
        int IEditableBusinessObject.EditLevelAdded { get { return _editLevelAdded; } set { _editLevelAdded = value; } }
        int IEditableBusinessObject.EditLevel { get { return EditLevel; } }
        void IEditableBusinessObject.DeleteChild() { DeleteChild(); }
        void IEditableBusinessObject.SetParent(IParent parent) { SetParent(parent); }

        #endregion

        #region Data portal methods

        protected virtual void DataPortal_Create()
        {
            // A new object shows broken rules for its default values at once.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Operations a derived class does not override throw with its class name.
        /// </summary>
        protected virtual void DataPortal_Fetch(object criteria)
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_Fetch.");
        }

        protected virtual void DataPortal_Insert()
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_Insert.");
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_Update.");
        }

        protected virtual void DataPortal_DeleteSelf()
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_DeleteSelf.");
        }

        protected virtual void DataPortal_Delete(object criteria)
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_Delete.");
        }

        #endregion

        #region IDataErrorInfo, clone, serialization

        string IDataErrorInfo.Error
        {
            // Empty when valid; otherwise the text of all broken rules.
            get { return IsValid ? string.Empty : BrokenRulesCollection.ToString(); }
        }

        string IDataErrorInfo.this[string columnName]
        {
            // The first broken rule of that property, or an empty string when it has none.
            get { return BrokenRulesCollection.GetFirstBrokenRule(columnName)?.Description ?? string.Empty; }
        }

        object ICloneable.Clone()
        {
            return GetClone();
        }

        protected virtual object GetClone()
        {
            // Virtual, so a derived class can change how its clone is made; the generic Clone goes
            // through here too.
            return ObjectCloner.Clone(this);
        }

        protected override void OnSetState(SerializationInfo info)
        {
            // The fields are restored first, so OnDeserialized sees the restored rules object.
            base.OnSetState(info);
            OnDeserialized(new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Other));
        }

        /// <summary>
        /// BinaryFormatter calls this method after it has read the object back.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        private void OnBinaryDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            OnDeserialized(context);
        }

        /// <summary>
        /// Called once the object is read back, by the MobileFormatter or by binary serialization
        /// (a clone).
        /// </summary>
        protected virtual void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // Rules that were never created have nothing to point back; they are created later for
            // this object. Otherwise SetTarget makes the rules object check this instance.
            _validationRules?.SetTarget(this);
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // The base registers first, in the same order on writing (getState true) and on
            // reading (false), so the names line up.
            base.RegisterState(info, getState);
            // The "bb." prefix keeps these four names apart from fields of the same names
            // registered by other classes.
            using (info.Prefix = new SerializationInfo.PrefixValue("bb."))
            {
                GetOrSet(info, "_isNew", ref _isNew, getState);
                GetOrSet(info, "_isDeleted", ref _isDeleted, getState);
                GetOrSet(info, "_isDirty", ref _isDirty, getState);
                GetOrSet(info, "_isChild", ref _isChild, getState);
            }
        }

        #endregion
    }

    /// <summary>
    /// An editable business object of class T: Save sends it through the data portal and returns
    /// the saved object.
    /// </summary>
    [Serializable]
    public abstract class BusinessBase<T> : BusinessBase where T : BusinessBase<T>
    {
        /// <summary>
        /// Kept out of serialization, like the PropertyChanged handlers.
        /// </summary>
        [NonSerialized]
        private EventHandler<SavedEventArgs> _saved;

        /// <summary>
        /// Raised on this object once Save has sent it through the data portal; NewObject is the
        /// object Save returns.
        /// </summary>
        public event EventHandler<SavedEventArgs> Saved
        {
            add { _saved += value; }
            remove { _saved -= value; }
        }

        /// <summary>
        /// Saves a root object that has changes; an invalid object throws, one without changes
        /// comes back as it is.
        /// </summary>
        public virtual T Save()
        {
            if (IsChild) throw new NotSupportedException("Child objects are saved through their parent.");
            // Any open level counts, whether it was opened by BeginEdit or by a list holding the
            // object; after one BeginEdit, EditLevel is 1 and Save throws.
            if (EditLevel > 0) throw new InvalidOperationException("Save can not be called while an edit is open (ApplyEdit or CancelEdit first).");
            // An object marked for deletion is saved even when invalid.
            if (!IsValid && !IsDeleted)
                throw new Validation.ValidationException("Object is not valid and can not be saved: " + BrokenRulesCollection);
            // An unchanged object is returned as it is: no portal call and no Saved event.
            if (!IsDirty) return (T)this;
            T result = DataPortal.Update((T)this);
            // Raised only after Update returns; if Update throws, there is no event.
            _saved?.Invoke(this, new SavedEventArgs(result));
            return result;
        }

        public T Clone()
        {
            // A typed wrapper over the virtual GetClone.
            return (T)GetClone();
        }
    }
}
