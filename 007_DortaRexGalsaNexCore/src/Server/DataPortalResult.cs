/*
 * Holds either the object an operation returned or an ErrorInfo describing its failure, and sends
 * both fields through MobileFormatter via RegisterState.
 */
using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.Server
{
    /// <summary>
    /// What the server sends back: the object the call made or changed, or the error it met.
    /// </summary>
    [Serializable]
    public class DataPortalResult : MobileObject
    {
        private object _returnObject;
        private ErrorInfo _errorData;

        /// <summary>
        /// Leaves both fields null; SimpleDataPortal.Delete returns this, and MobileFormatter uses
        /// it when reading back.
        /// </summary>
        public DataPortalResult() { }

        public DataPortalResult(object returnObject)
        {
            _returnObject = returnObject;
        }

        public DataPortalResult(ErrorInfo errorData)
        {
            _errorData = errorData;
        }

        public object ReturnObject
        {
            get { return _returnObject; }
        }

        public ErrorInfo ErrorData
        {
            get { return _errorData; }
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // A null field is written as null and read back as null, so a result with only one
            // field set keeps the other empty.
            GetOrSet(info, "_returnObject", ref _returnObject, getState);
            GetOrSet(info, "_errorData", ref _errorData, getState);
        }
    }
}
