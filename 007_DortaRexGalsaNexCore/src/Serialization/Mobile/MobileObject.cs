using System;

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

        void IMobileObject.GetState(SerializationInfo info)
        {
            RegisterState(info, true);
        }

        void IMobileObject.SetState(SerializationInfo info)
        {
            RegisterState(info, false);
            OnDeserialized();
        }

        /// <summary>
        /// Called once the fields are read back.
        /// </summary>
        protected virtual void OnDeserialized()
        {
        }
    }
}
