using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace DortaRex.GalsaNex.Core.Serialization.Mobile
{
    /// <summary>
    /// Base for objects that travel through the MobileFormatter. Each class registers its own
    /// fields in RegisterState and calls the base first.
    /// </summary>
    [Serializable]
    public abstract class MobileObject : IMobileObject
    {
        /// <summary>
        /// Writes (getState true) or reads (getState false) the fields of this object.
        /// </summary>
        protected virtual void RegisterState(SerializationInfo info, bool getState = false)
        {
        }

        protected void GetOrSet<T>(SerializationInfo info, string name, ref T field, bool getState)
        {
            SerializationInfo.GetOrSet(info, name, ref field, getState);
        }

        /// <summary>
        /// The same for a field named by an expression such as () => _id: the name written is the
        /// field's own; set receives the value read. With required, reading a name that was not
        /// written throws.
        /// </summary>
        protected void GetOrSet<T>(SerializationInfo info, Expression<Func<T>> field, Action<T> set, bool getState, bool required)
        {
            var member = field.Body as MemberExpression;
            if (member == null) throw new ArgumentException("The expression must name a field or property.", nameof(field));
            string name = member.Member.Name;
            if (!getState && required && !info.State.ContainsKey(info.Prefix.Value + name))
                throw new SerializationException("No value was written for " + name + ".");
            T value = getState ? field.Compile()() : default(T);
            SerializationInfo.GetOrSet(info, name, ref value, getState);
            if (!getState && info.State.ContainsKey(info.Prefix.Value + name)) set(value);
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

        /// <summary>
        /// Called once the fields are read back from info.
        /// </summary>
        protected virtual void OnSetState(SerializationInfo info)
        {
        }
    }
}
