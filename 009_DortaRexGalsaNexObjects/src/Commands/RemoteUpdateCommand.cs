/*
 * Saves a business object by sending it inside a command whose OfflineClass is marked
 * PreferSaveRemote. Update wraps the object and a timeout, and DataPortal.Execute runs the
 * command. On the server, DataPortal_Execute calls Save and keeps the object it returns.
 * RegisterState carries both the object to save and the returned one, and Update hands back the
 * returned one.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Core.CSLACore;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(PreferSaveRemote = true)]
    public class RemoteUpdateCommand<T> : CommandBase where T : BusinessBase<T>
    {
        #region Data Access

        private T _objToSave;
        private T _returnObject;

        #endregion

        public static TItem Update<TItem>(TItem objToSave, int timeout) where TItem : BusinessBase<TItem>
        {
            var result = DataPortal.Execute(new RemoteUpdateCommand<TItem>
            {
                _objToSave = objToSave,
                Timeout = timeout
            });

            return result._returnObject;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // Only register state local properties that need to be 
            // passed to the server and back
            GetOrSet(info, "_objToSave", ref _objToSave, getState);
            GetOrSet(info, "_returnObject", ref _returnObject, getState);
        }

        #region Server-side Methods

        protected override void DataPortal_Execute()
        {
            // Save's return value is what Update returns, so the caller should use that instance
            // from then on.
            _returnObject = _objToSave.Save();
        }

        #endregion
    }
}
