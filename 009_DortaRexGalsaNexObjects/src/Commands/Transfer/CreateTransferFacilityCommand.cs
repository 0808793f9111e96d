/*
 * Inserts a new organization to act as the receiving facility of a pharmacy transfer, using the
 * SQL text in Resources.SQLCreateTransferFacility. Create passes its three inputs to the private
 * constructor, which checks them and copies values into fields: the name, runtime type name and
 * address of toFacility, the GUID of fromFacility, and the pharmacy ids and date of the
 * PharmacyTransfer. Only those copies, not the objects, are registered in RegisterState.
 * DataPortal_Execute binds them as parameters together with status New and the logged-in user's
 * ContactGUID, then runs the statement and discards any scalar it returns.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.Transfer;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands.Transfer
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class CreateTransferFacilityCommand : CommandBase
    {
        private string _organizationName;
        private string _organizationClassType;

        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _zipCode;

        private Guid _fromFacilityId;
        private Guid? _toPharmacyId;
        private Guid _fromPharmacyId;
        private DateTime? _transferDateTime;
        private int _toPharmacyIntId;

        private Guid toPharmacyId;
        #region Constructors

        private CreateTransferFacilityCommand()
        {
        }

        /// <summary>
        /// All three arguments are checked before any field is set, so a null input throws
        /// ArgumentNullException and no command reaches DataPortal.Execute.
        /// </summary>
        private CreateTransferFacilityCommand(AssistedLivingCenter fromFacility, AssistedLivingCenter toFacility, PharmacyTransfer pharmacyTransfer)
        {
            if (fromFacility == null)
            {
                throw new ArgumentNullException("fromFacility");
            }
            if (toFacility == null)
            {
                throw new ArgumentNullException("toFacility");
            }

            if (pharmacyTransfer == null)
            {
                throw new ArgumentNullException("pharmacyTransfer");
            }

            _organizationName = toFacility.Name;
            // This is the runtime class name, so a subclass of AssistedLivingCenter passes its own
            // name rather than AssistedLivingCenter.
            _organizationClassType = toFacility.GetType().Name;
            _address1 = toFacility.Address1;
            _address2 = toFacility.Address2;
            _city = toFacility.City;
            _state = toFacility.State;
            _zipCode = toFacility.ZipCode;

            _fromFacilityId = fromFacility.OrganizationGUID;
            // The integer pharmacy id comes from toFacility, while the Guid pharmacy ids below
            // come from the transfer record.
            _toPharmacyIntId = toFacility.PharmacyId;
            _toPharmacyId = pharmacyTransfer.ToPharmacyId;
            _fromPharmacyId = pharmacyTransfer.FromPharmacyId;
            _transferDateTime = pharmacyTransfer.TransferDateTime;
        }


        #endregion

        #region Creating a transfer facility

        /// <summary>
        /// Returns nothing; callers learn of a failure only through exceptions from the constructor
        /// or the execution.
        /// </summary>
        public static void Create(AssistedLivingCenter fromFacility, AssistedLivingCenter toFacility, PharmacyTransfer pharmacyTransfer)
        {
            DataPortal.Execute(new CreateTransferFacilityCommand(fromFacility, toFacility, pharmacyTransfer));
        }

        #endregion

        #region Getting Serialization Data
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // The string keys pair each field with its stored value, so storing and restoring must
            // use the same key list.
            base.RegisterState(info, getState);
            GetOrSet(info, "_organizationName", ref _organizationName, getState);
            GetOrSet(info, "_organizationClassType", ref _organizationClassType, getState);
            GetOrSet(info, "_address1", ref _address1, getState);
            GetOrSet(info, "_address2", ref _address2, getState);
            GetOrSet(info, "_city", ref _city, getState);
            GetOrSet(info, "_state", ref _state, getState);
            GetOrSet(info, "_zipCode", ref _zipCode, getState);
            GetOrSet(info, "_fromFacilityId", ref _fromFacilityId, getState);
            GetOrSet(info, "_toPharmacyId", ref _toPharmacyId, getState);
            GetOrSet(info, "_fromPharmacyId", ref _fromPharmacyId, getState);
            GetOrSet(info, "_transferDateTime", ref _transferDateTime, getState);
            GetOrSet(info, "_toPharmacyIntId", ref _toPharmacyIntId, getState);
            GetOrSet(info, "toPharmacyId", ref toPharmacyId, getState);
        }
        #endregion

        #region Sending transformed data to DB server

        protected override void DataPortal_Execute()
        {
            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = Resources.SQLCreateTransferFacility;

                    // The array alternates parameter name and value, fourteen pairs in all; the
                    // status is passed as the enum name of OrganizationStatus.New rather than a
                    // number, and the user id is read from the logged-in user when this method
                    // runs.
                    Database.BuildCommandParameters(command, new object[] {
                        "@organizationName", _organizationName,
                        "@organizationClassType", _organizationClassType,
                        "@status", OrganizationStatus.New.ToString(),
                        "@address1", _address1,
                        "@address2", _address2,
                        "@city", _city,
                        "@state", _state,
                        "@zipCode", _zipCode,
                        "@fromFacilityId", _fromFacilityId,
                        "@toPharmacyIntId", _toPharmacyIntId,
                        "@toPharmacyId", _toPharmacyId,
                        "@fromPharmacyId", _fromPharmacyId,
                        "@transferDateTime", _transferDateTime,
                        "@userId", UserIdentity.LoggedInUser.ContactGUID
                    }, true);
                    
                    // The scalar the statement returns is not kept, because the command has no
                    // result field.
                    command.ExecuteScalar();
                }
                // The connection is closed explicitly before the using block disposes it.
                DBMgr.CloseConnection(connection);
            }
        }


        #endregion
    }
}
