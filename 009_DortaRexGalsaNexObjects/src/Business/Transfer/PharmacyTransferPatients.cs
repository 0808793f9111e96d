/*
 * Loads and edits the patient rows of one pharmacy transfer together with lookup data an editor
 * needs: active patients at the source and destination facilities and the transfer's treatment
 * list. Get passes a criteria object through DataPortal.Fetch. DataPortal_Fetch checks the
 * logged-in user against both facilities, loads rows filtered by transfer id, runs a SQL query
 * listing source patients whose completion must be cleared, saves those changes, then fills the
 * lookups. Add creates rows tied to the transfer id that Get stores after the fetch returns.
 * SaveTreatments saves the treatment list on its own and keeps the returned instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Transfer;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.Business.Transfer
{
	[Serializable]
	public class PharmacyTransferPatients : Base.BusinessListBase<PharmacyTransferPatients, PharmacyTransferPatient>
	{
        /// <summary>
        /// Copied in by Get after the fetch returns and carried by RegisterState; AddNewCore stamps
        /// it on every new row.
        /// </summary>
        private Guid _pharmacyTransferId;
        /// <summary>
        /// Held as MobileList so the lookup lists go through the mobile serializer with the rest of
        /// the object.
        /// </summary>
        private MobileList<BasePatientInfo> _fromFacilityPatients;
        private MobileList<BasePatientInfo> _toFacilityPatients;
        private PharmacyTransferTreatments _transferTreatments;

        #region Static Methods
        /// <summary>
        /// Takes the integer organisation id, not the facility Guid, fetches that facility's active
        /// patients and projects each one into a BasePatientInfo; the result is pre-sized to the
        /// source count and is empty when the facility has no active patients.
        /// </summary>
        static IList<BasePatientInfo> InitializePatientList(int facilityId)
        {
            var patientInfos = PatientList.GetForALC(facilityId, PatientList.Filter.Active);
            var results = new List<BasePatientInfo>(patientInfos.Count);
            foreach (var patientInfo in patientInfos)
                results.Add(new BasePatientInfo
                {
                    Id = patientInfo.PatientGUID,
                    FirstName = patientInfo.FirstName,
                    LastName = patientInfo.LastName,
                    DateOfBirth = patientInfo.DateOfBirth,
                    RoomNumber = patientInfo.RoomNumber,
                    CartId = patientInfo.CartGuid,
                    AltCartId = patientInfo.AltCartGuid,
                });
            return results;
        }
        #endregion

		#region Constructors

		/// <summary>
		/// Editing, adding and removing rows are all enabled; instances are obtained through Get.
		/// </summary>
		PharmacyTransferPatients() 
        {
			this.AllowEdit = true;
			this.AllowNew = true;
			this.AllowRemove = true;
		}

		#endregion

        #region Properties

        public IList<BasePatientInfo> FromFacilityPatients
        {
            get { return _fromFacilityPatients; }
            // The private setter wraps whatever list it receives in a new MobileList so the
            // backing field keeps a serializable type.
            private set { _fromFacilityPatients = new MobileList<BasePatientInfo>(value); }
        }

        public IList<BasePatientInfo> ToFacilityPatients
        {
            get { return _toFacilityPatients; }
            private set { _toFacilityPatients = new MobileList<BasePatientInfo>(value); }
        }

        public PharmacyTransferTreatments TransferTreatments
        {
            get { return _transferTreatments; }
            private set { _transferTreatments = value; }
        }

        #endregion

        #region Factory Methods

        public static PharmacyTransferPatients Get(Guid pharmacyTransferId, Guid fromFacilityId, Guid toFacilityId)
        {
            var list = DataPortal.Fetch<PharmacyTransferPatients>(new PharmacyTransferPatientsCriteria(pharmacyTransferId, fromFacilityId, toFacilityId));
            list._pharmacyTransferId = pharmacyTransferId;
            return list;
        }

		public PharmacyTransferPatient Add()
		{
            return (PharmacyTransferPatient)AddNewCore();
		}

		/// <summary>
		/// New rows are always appended, since the insert index is the current item count.
		/// </summary>
		protected override object AddNewCore()
		{
            var next = PharmacyTransferPatient.CreateChild(_pharmacyTransferId);
            var count = Items.Count;
			InsertItem(count, next);
			return next;
		}

        protected override void DataPortal_Fetch(object criteria)
        {
            var crit = (PharmacyTransferPatientsCriteria) criteria;

            // Both facilities are checked against the logged-in user before any row is loaded.
            ServerSecurityHelper.CheckUserAllowedByGUID(UserIdentity.LoggedInUser, crit.FromFacilityId);
            ServerSecurityHelper.CheckUserAllowedByGUID(UserIdentity.LoggedInUser, crit.ToFacilityId);

            // The base fetch fills this list with rows whose PharmacyTransferId equals the
            // requested transfer.
            base.DataPortal_Fetch(
                new ListCriteria(typeof(PharmacyTransferPatients))
                {
                    Filter = ExtraFilter.Equals("PharmacyTransferId", crit.PharmacyTransferId)
                }
            );

            // Resolves each facility Guid to an object whose ReviewEnabled flag feeds the query
            // below and whose Id feeds InitializePatientList.
            var fromFacility = GetOrIdAndReviewStateCommand.GetOrgID(crit.FromFacilityId);
            var toFacility = GetOrIdAndReviewStateCommand.GetOrgID(crit.ToFacilityId);
            //fix any problems with loaded data
            var patientIds = LoadPatientsWithUnreconciledStatus(crit.PharmacyTransferId, fromFacility.ReviewEnabled);
            // Edit and save happen only when the query returned at least one patient id; otherwise
            // the loaded rows are left untouched.
            if (patientIds.Count > 0)
            {
                foreach (var patientId in patientIds)
                {
                    // First throws InvalidOperationException when a returned id matches no loaded
                    // row's FromPatientId, and only the first matching row is changed.
                    var transferPatient = this.First(p => p.FromPatientId == patientId);
                    // Clearing IsCompleted also clears the completion time and user, so a later
                    // completion stamps its own.
                    transferPatient.IsCompleted = false;
                }
                // The cleared flags are committed inside the fetch, so the caller receives rows
                // already saved before the lookup lists are loaded.
                ApplyEdit();
                Save();
            }

            FromFacilityPatients = InitializePatientList(fromFacility.Id);
            ToFacilityPatients = InitializePatientList(toFacility.Id);
            TransferTreatments = PharmacyTransferTreatments.Get(crit.PharmacyTransferId);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Save returns a list instance that replaces the held one, so callers should read
        /// TransferTreatments again afterwards rather than keep an earlier reference.
        /// </summary>
        public void SaveTreatments()
        {
            TransferTreatments.ApplyEdit();
            TransferTreatments = TransferTreatments.Save();
        }

        /// <summary>
        /// Runs the query text stored in resources with the transfer id and review flag as
        /// parameters and collects the PatientId column of every returned row; no rows gives an
        /// empty list, and the cast throws if a PatientId is DBNull.
        /// </summary>
        private IList<Guid> LoadPatientsWithUnreconciledStatus(Guid pharmacyTransferId, bool reviewEnabled)
        {
            var result = new List<Guid>();

            using (var cn = DBMgr.GetDBConnection(true))
            {
                using (var cmd = cn.CreateCommand())
                {
                    cmd.CommandText = Resources.SQLGetPatientsNeedToBeUnreconciled;
                    cmd.CommandType = CommandType.Text;
                    Database.BuildCommandParameters(cmd, 
                        "@pharmacyTransferId", pharmacyTransferId,
                        "@reviewEnabled", reviewEnabled);
                    var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        result.Add((Guid)reader["PatientId"]);
                    }
                }
                // The connection is closed through DBMgr inside the using block, before it is
                // disposed.
                DBMgr.CloseConnection(cn);
            }

            return result;
        }

        #endregion

		#region MobileObject Overrides

		/// <summary>
		/// The loaded rows are handled by the base call; this adds the transfer id, both lookup
		/// lists and the treatment list.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
            GetOrSet(info, "_pharmacyTransferId", ref _pharmacyTransferId, getState);
            GetOrSet(info, "_fromFacilityPatients", ref _fromFacilityPatients, getState);
            GetOrSet(info, "_toFacilityPatients", ref _toFacilityPatients, getState);
            GetOrSet(info, "_transferTreatments", ref _transferTreatments, getState);
		}

		#endregion
        #region Criteria
        /// <summary>
        /// Carries the three ids from Get to DataPortal_Fetch; RegisterState writes and reads them
        /// with the criteria object.
        /// </summary>
        [Serializable]
        internal class PharmacyTransferPatientsCriteria
            : CriteriaBase
        {
            private PharmacyTransferPatientsCriteria()
                : base(typeof(PharmacyTransferPatients))
            {
            }

            public PharmacyTransferPatientsCriteria
                (Guid pharmacyTransferId,
                    Guid fromFacilityId,
                    Guid toFacilityId)
                : base(typeof(PharmacyTransferPatients))
            {
                _pharmacyTransferId = pharmacyTransferId;
                _fromFacilityId = fromFacilityId;
                _toFacilityId = toFacilityId;
            }

            private Guid _fromFacilityId;
            public Guid FromFacilityId
            {
                get { return _fromFacilityId; }
            }
            private Guid _pharmacyTransferId;
            public Guid PharmacyTransferId
            {
                get { return _pharmacyTransferId; }
            }
            private Guid _toFacilityId;
            public Guid ToFacilityId
            {
                get { return _toFacilityId; }
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_fromFacilityId", ref _fromFacilityId, getState);
                GetOrSet(info, "_pharmacyTransferId", ref _pharmacyTransferId, getState);
                GetOrSet(info, "_toFacilityId", ref _toFacilityId, getState);
            }
        }

        #endregion
    }
}
