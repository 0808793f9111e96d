/*
 * Gives objects n-level undo. Each CopyState reads the undoable fields by reflection into a
 * dictionary and pushes it, so EditLevel is the depth of the stack. UndoChanges pops the last
 * dictionary and writes its values back. AcceptChanges pops it and keeps the current values. Both
 * also pass the call to field values that are undoable themselves, then call a hook that derived
 * classes override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.CSLACore
{
    /// <summary>
    /// n-level undo: CopyState keeps the values of the object's fields (those not marked
    /// [NotUndoable] or [NonSerialized]) and passes the call to child objects; UndoChanges puts
    /// the last kept values back; AcceptChanges drops them.
    /// </summary>
    [Serializable]
    public abstract class UndoableBase : MobileObject, IUndoableObject
    {
        /// <summary>
        /// Marked so the stack is not itself copied into its own snapshots.
        /// </summary>
        [NotUndoable]
        private Stack<Dictionary<FieldInfo, object>> _stateStack = new Stack<Dictionary<FieldInfo, object>>();

        protected int EditLevel
        {
            get { return _stateStack.Count; }
        }

        private IEnumerable<FieldInfo> UndoableFields()
        {
            // Walks from the concrete type up to, but not including, UndoableBase. DeclaredOnly
            // reads each class's own private fields once; delegate fields, such as event handlers,
            // are left out.
            for (Type t = GetType(); t != typeof(UndoableBase); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsDefined(typeof(NotUndoableAttribute), false) &&
                        !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
        }

        protected internal void CopyState()
        {
            var state = new Dictionary<FieldInfo, object>();
            foreach (FieldInfo f in UndoableFields())
            {
                object value = f.GetValue(this);
                // A value object kept by reference would come back with the edits made in it since (CSLA keeps a copy).
                state[f] = value is MobileObject && !(value is IUndoableObject) ? ObjectCloner.Clone(value) : value;
                (value as IUndoableObject)?.CopyState();
            }
            _stateStack.Push(state);
        }

        protected internal void UndoChanges()
        {
            // With no open level it returns at once, without calling the hook.
            if (_stateStack.Count == 0) return;
            Dictionary<FieldInfo, object> state = _stateStack.Pop();
            foreach (var pair in state)
            {
                (pair.Value as IUndoableObject)?.UndoChanges();
                pair.Key.SetValue(this, pair.Value);
            }
            UndoChangesComplete();
        }

        protected internal void AcceptChanges()
        {
            if (_stateStack.Count == 0) return;
            Dictionary<FieldInfo, object> state = _stateStack.Pop();
            foreach (FieldInfo f in state.Keys)
                (f.GetValue(this) as IUndoableObject)?.AcceptChanges();
            AcceptChangesComplete();
        }

        protected virtual void UndoChangesComplete()
        {
        }

        protected virtual void AcceptChangesComplete()
        {
        }

        void IUndoableObject.CopyState() { CopyState(); }
        void IUndoableObject.UndoChanges() { UndoChanges(); }
        void IUndoableObject.AcceptChanges() { AcceptChanges(); }

        protected override void OnSetState(Serialization.Mobile.SerializationInfo info)
        {
            base.OnSetState(info);
            // A null stack after read-back is replaced by an empty one, so EditLevel reads 0 and
            // CopyState can push.
            if (_stateStack == null) _stateStack = new Stack<Dictionary<FieldInfo, object>>();
        }
    }
}
