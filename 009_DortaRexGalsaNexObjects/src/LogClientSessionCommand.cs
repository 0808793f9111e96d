/*
 * Records a client session through a data portal command and stores the server's assembly version
 * it brings back in EnvironmentInfo. When offline mode is enabled with an upload-cache repository,
 * the session data is merged with any cached copy under the same GUID and stored locally instead.
 * In that case the version comes back null.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    [OfflineClass(CanUpdate = true)]
    public class LogClientSessionCommand : CommandBase
    {
        public LogClientSessionCommand()
        { }

        private ClientSessionData _sessionData;
        private string _serverAssmVersion;

        /// <summary>
        /// Any exception from Log is swallowed and reported as false.
        /// </summary>
        public static bool TryLog()
        {
            try
            {
                Log();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void Log()
        {
            EnvironmentInfo.ServerAssemblyVersion
                = DataPortal.Execute(new LogClientSessionCommand
                {
                    _sessionData = new ClientSessionData(true)
                })._serverAssmVersion;
        }

        protected override void DataPortal_Execute()
        {
            // Both conditions must hold: the local repository must be the upload-cache kind and
            // offline mode must be on. Otherwise the data is logged directly and this assembly's
            // version is returned.
            if (OfflineMonitor.LocalRepository is Core.Offline.UploadCache.IRepository localRepo
                && OfflineMonitor.OfflineEnabled)
            {
                var old = localRepo.GetItem<ClientSessionDataObjectWrapper, ClientSessionData>(_sessionData.GUID, null);
                _sessionData.Merge(old?.Data);
                localRepo.SaveItem(new ClientSessionDataObjectWrapper(_sessionData), _sessionData.GUID);
                _serverAssmVersion = null;
            }
            else
            {
                _sessionData.LogData();
                _serverAssmVersion = RemoteServerPingCommand.GetThisAssemblyVersion();
            }
        }

        #region State Registration
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_sessionData", ref _sessionData, getState);
            GetOrSet(info, "_serverAssmVersion", ref _serverAssmVersion, getState);
        }
        #endregion
    }
}
