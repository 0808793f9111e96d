using System;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using System.Data;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class MergePatientsCommand : CommandBase
    {
        private Guid _fromPatientGUID;
        private Guid _toPatientGUID;
        private bool _copyPatientId;
        private bool _copyPicture;
        private bool _copyCart;
        private bool _reAdmit;
        private Guid _contactGUID;
        private bool _copyFacilityId;
        private DateTime _clientDateTime = DateTime.Now;
        private bool _keepExistingOrders = true;
        private bool _keepNewOrders = true;
       
        /// <summary>
        /// Merge all orders of a patient
        /// </summary>
        /// <param name="fromPatientGuid">Existing patient with all current orders</param>
        /// <param name="toPatientGuid">Patient that all orders will be added to</param>
        /// <param name="keepExisingOrders">Determine if existing orders should be end dated or kept</param>
        /// <param name="keepNewOrders">Determines if new orders should be end dated or kept</param>
        /// <param name="copyPatientId">Determines if patientID should be copied</param>
        /// <param name="copyPhoto">Determines if Picture should be copied</param>
        /// <param name="copyCart">Determines if Cart should be copied</param>
        /// <param name="reAdmit">Determines if patient should be re-admitted</param>
        /// <param name="copyFacilityId">Determines if facility ID should be copied</param>
        public static MergePatientsCommand Merge(Guid fromPatientGuid, Guid toPatientGuid, bool keepExisingOrders,
                                                 bool keepNewOrders, bool copyPatientId, bool copyPhoto, 
                                                 bool copyCart, bool reAdmit, bool copyFacilityId)
        {
            var cmd = new MergePatientsCommand
                {
                    _fromPatientGUID = fromPatientGuid,
                    _toPatientGUID = toPatientGuid,
                    _keepExistingOrders = keepExisingOrders,
                    _keepNewOrders = keepNewOrders,
                    _copyCart = copyCart,
                    _copyPicture = copyPhoto,
                    _copyPatientId = copyPatientId,
                    _reAdmit = reAdmit,
                    _contactGUID = UserIdentity.LoggedInUser.ContactGUID,
                    _copyFacilityId = copyFacilityId
                };

            return DataPortal.Execute(cmd);
        }

        /// <summary>
        /// Private constructor to prevent direct creation
        /// </summary>
        private MergePatientsCommand() { }

        /// <summary>
        /// Save the state for Offline
        /// </summary>
        /// <param name="info">Holds ObjectState</param>
        /// <param name="getState">Indicates the operation</param>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_fromPatientGUID", ref _fromPatientGUID, getState);
            GetOrSet(info, "_toPatientGUID", ref _toPatientGUID, getState);
            GetOrSet(info, "_keepExistingOrders", ref _keepExistingOrders, getState);
            GetOrSet(info, "_keepNewOrders", ref _keepNewOrders, getState);
            GetOrSet(info, "_copyPatientId", ref _copyPatientId, getState);
            GetOrSet(info, "_copyPicture", ref _copyPicture, getState);
            GetOrSet(info, "_copyCart", ref _copyCart, getState);
            GetOrSet(info, "_reAdmit", ref _reAdmit, getState);
            GetOrSet(info, "_clientDateTime", ref _clientDateTime, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_copyFacilityId", ref _copyFacilityId, getState);
        }
        protected override void DataPortal_Execute()
        {
            using (IDbConnection dbConnection = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = dbConnection.CreateCommand())
                {
                    string query = "EXEC app_MergePatients @ContactGUID, @ClientDateTime, @FromPatientGUID, @ToPatientGUID, @KeepExistingOrders, @KeepNewOrders, @CopyPatientId, @CopyPicture, @CopyCart, @ReAdmit, @CopyFacilityId";
                    cmd.CommandText = query;

                    Database.BuildCommandParameters(cmd, 
                        "@ContactGUID", _contactGUID,
                        "@ClientDateTime", _clientDateTime,
                        "@FromPatientGUID", _fromPatientGUID,
                        "@ToPatientGUID", _toPatientGUID,
                        "@KeepExistingOrders", _keepExistingOrders,
                        "@KeepNewOrders", _keepNewOrders,
                        "@CopyPatientId", _copyPatientId,
                        "@CopyPicture", _copyPicture,
                        "@CopyCart", _copyCart,
                        "@ReAdmit", _reAdmit,
                        "@CopyFacilityId", _copyFacilityId);

                    cmd.ExecuteNonQuery();
                }
                dbConnection.Close();
            }
        }

       

    }
}
