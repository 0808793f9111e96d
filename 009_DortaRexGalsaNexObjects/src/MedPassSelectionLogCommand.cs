using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

using System.Data;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// Updates either a med-pass selection status or a selected item's result; ForceRemoteCall
    /// keeps it from running against the offline cache.
    /// </summary>
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class MedPassSelectionLogCommand : CommandBase
    {
        private Guid _selectionGUID;
        private string _newStatus;
        private Guid _itemGUID;
        private Guid? _resultGUID;
        private DateTime _dateTime;

        /// <summary>
        /// Not serialized, so a session given to Log is only used when execution stays in the same
        /// process; otherwise a new connection is opened.
        /// </summary>
        [NonSerialized]
        private ISession _session;

        #region Constructors
        private MedPassSelectionLogCommand() { }

        /// <summary>
        /// This constructor leaves the status null, which selects the item-result update.
        /// </summary>
        public MedPassSelectionLogCommand(Guid itemGUID)
        {
            _itemGUID = itemGUID;
            _dateTime = DateTime.Now;
        }

        /// <summary>
        /// A non-null status selects the selection-status update; passing null would fall through
        /// to the item update with an empty item GUID.
        /// </summary>
        public MedPassSelectionLogCommand(Guid selectionGUID, string newStatus)
        {
            _selectionGUID = selectionGUID;
            _newStatus = newStatus;
            _dateTime = DateTime.Now;
        }
        #endregion


        public Guid GUID
        {
            get
            {
                return _itemGUID;
            }
        }

        public Guid SelectionGUID
        {
            get
            {
                return _selectionGUID;
            }
        }

        public string NewStatus
        {
            get
            {
                return _newStatus;
            }
        }

        public Guid? ResultGUID
        {
            get
            {
                return _resultGUID;
            }
            internal set
            {
                _resultGUID = value;
            }
        }

        /// <summary>
        /// Passing the caller's session lets the update join its open transaction; a null session
        /// uses its own connection.
        /// </summary>
        public void Log(ISession session)
        {
            _session = session;
            DataPortal.Execute(this);
        }


        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_selectionGUID", ref _selectionGUID, getState);
            GetOrSet(info, "_newStatus", ref _newStatus, getState);
            GetOrSet(info, "_itemGUID", ref _itemGUID, getState);
            GetOrSet(info, "_resultGUID", ref _resultGUID, getState);
            GetOrSet(info, "_dateTime", ref _dateTime, getState);
        }

        protected override void DataPortal_Execute()
        {
            if (_session != null)
            {
                using (var cm = _session.Connection.CreateCommand())
                {
                    BuildCommandParameters(cm);

                    // Enlisting makes the update commit or roll back with the caller's NHibernate
                    // transaction.
                    if (_session.Transaction != null)
                    {
                        _session.Transaction.Enlist(cm);
                    }

                    cm.ExecuteNonQuery();
                }
            }
            else
            {
                using (IDbConnection connection = DortaRex.GalsaNex.Core.NHibernate.DBMgr.GetDBConnection())
                {
                    using (IDbCommand cm = connection.CreateCommand())
                    {
                        BuildCommandParameters(cm);
                        cm.ExecuteNonQuery();
                    }
                }
            }
        }

        private void BuildCommandParameters(IDbCommand cm)
        {
            // The status being null or not is the only thing that decides which table is updated.
            if (_newStatus != null)
            {
                cm.CommandType = CommandType.Text;
                cm.CommandText = @"UPDATE tblMedPassSelection 
                           SET StatusCode = @StatusCode
                               ,UpdatedDateTime = @UpdatedDateTime
                            WHERE GUID = @SelectionGUID ";

                Database.BuildCommandParameters(cm
                    , new object[] {
                      "@SelectionGUID", _selectionGUID
                    , "@StatusCode", _newStatus
                    , "@UpdatedDateTime", _dateTime }
                    , true);
            }
            else
            {
                cm.CommandType = CommandType.Text;
                cm.CommandText = @"UPDATE tblMedPassSelectedItem 
                           SET ResultGUID = @ResultGUID
                                ,TimeStamp = @TimeStamp
                            WHERE GUID = @GUID";


                // A null ResultGUID clears the result on the item.
                Database.BuildCommandParameters(cm
                    , new object[] {
                      "@GUID", _itemGUID
                    , "@ResultGUID", _resultGUID
                    , "@TimeStamp", _dateTime }
                    , true);
            }
        }
    }

}
