using System;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// A read-only business object, fetched through the data portal.
    /// </summary>
    [Serializable]
    public abstract class ReadOnlyBase<T> : MobileObject, IBusinessObject, ICloneable where T : ReadOnlyBase<T>
    {
        /// <summary>
        /// The object's id; null for an object without one.
        /// </summary>
        protected virtual object GetIdValue()
        {
            return null;
        }

        public object IdValue
        {
            get { return GetIdValue(); }
        }

        public override string ToString()
        {
            object id = GetIdValue();
            return id == null ? base.ToString() : id.ToString();
        }

        protected virtual void DataPortal_Fetch(object criteria)
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_Fetch.");
        }

        object ICloneable.Clone()
        {
            return ObjectCloner.Clone(this);
        }

        public T Clone()
        {
            return (T)ObjectCloner.Clone(this);
        }
    }

    /// <summary>
    /// A read-only list of read-only objects, fetched through the data portal; the fetch code
    /// lifts IsReadOnly while it fills the list.
    /// </summary>
    [Serializable]
    public abstract class ReadOnlyListBase<T, C> : ReadOnlyBindingList<C>, ICloneable where T : ReadOnlyListBase<T, C>
    {
        protected virtual void DataPortal_Fetch(object criteria)
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_Fetch.");
        }

        object ICloneable.Clone()
        {
            return ObjectCloner.Clone(this);
        }

        public T Clone()
        {
            return (T)ObjectCloner.Clone(this);
        }
    }

    /// <summary>
    /// A command run through the data portal: DataPortal.Execute runs its DataPortal_Execute
    /// where the data is and returns the command with its results.
    /// </summary>
    [Serializable]
    public abstract class CommandBase : MobileObject, IBusinessObject
    {
        private int _timeout;

        /// <summary>
        /// The longest a remote data portal may take to execute the command, in milliseconds
        /// (0: no limit). It stays on the client.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        protected virtual void DataPortal_Execute()
        {
            throw new NotSupportedException(GetType().Name + " does not implement DataPortal_Execute.");
        }
    }
}
