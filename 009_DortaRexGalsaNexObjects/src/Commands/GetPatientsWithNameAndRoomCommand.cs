/*
 * Returns active patients with a display name, room and cart, selected either by organization id
 * or by cart GUID, and then sets review flags on each row. PatientNameAndRoom is the serializable
 * row carried back in the command's MobileList. Each static Get overload sets one selector, runs
 * the command through DataPortal.Execute and returns the filled list. DataPortal_Execute checks
 * the logged-in user's access for that selector, compiles a filter expression into parameterized
 * SQL and reads the rows. FillReviewData then hands those same row objects, as IPatientReviewInfo,
 * to PatientListReviewInfo.UpdateReviewState.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using static DortaRex.GalsaNex.Objects.ReadOnly.PatientList;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Commands
{
	/// <summary>
	/// Row type filled by GetPatientsWithNameAndRoomCommand. The query sets only the GUID, name,
	/// room and cart; the six boolean flags stay false unless something sets them through
	/// IPatientReviewInfo.
	/// </summary>
	[Serializable]
	public class PatientNameAndRoom : MobileObject, IPatientReviewInfo
	{
		private System.Guid _patientGUID;
		private string _patientFullName;
		private string _roomNumber;
		private System.Guid _cartGuid;
        private bool _needsReview;
        private bool _patientRedFlagged;
        private bool _needsAcknowledgement;
        private bool _hasOrdersNeedsReview;
        private bool _hasNewOrders;
        private bool _reviewEnabled;

		public System.Guid PatientGUID
		{
			get { return _patientGUID; }
			set { _patientGUID = value; }
		}

		public string PatientFullName
		{
			get { return _patientFullName; }
			set { _patientFullName = value; }
		}

		public string RoomNumber
		{
			get { return _roomNumber; }
			set { _roomNumber = value; }
		}

		public System.Guid CartGuid
		{
			get { return _cartGuid; }
			set { _cartGuid = value; }
		}

        public bool NeedsReview
        {
            get { return _needsReview; }
            set { _needsReview = value; }
        }

        public bool PatientRedFlagged
        {
            get { return _patientRedFlagged; }
            set { _patientRedFlagged = value; }
        }

        public bool NeedsAcknowledgement
        {
            get { return _needsAcknowledgement; }
            set { _needsAcknowledgement = value; }
        }

        public bool HasOrdersNeedsReview
        {
            get { return _hasOrdersNeedsReview; }
            set { _hasOrdersNeedsReview = value; }
        }

        public bool HasNewOrders
        {
            get { return _hasNewOrders; }
            set { _hasNewOrders = value; }
        }

        public bool ReviewEnabled
        {
            get { return _reviewEnabled; }
            set { _reviewEnabled = value; }
        }

		#region SetReview Methods

        /// <summary>
        /// No needs to handle this method
        /// If it is needed, it should be added into the interface <see cref="IPatientReviewInfo"/>  
        /// </summary>
        public void SetReviewNotes(string notes)
        {
        }


		#endregion

		#region Serialization

		/// <summary>
		/// All ten fields are registered by name; a field added to this class without a GetOrSet
		/// line here is lost when the row is serialized.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
			GetOrSet(info, "_patientFullName", ref _patientFullName, getState);
			GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
			GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
            GetOrSet(info, "_needsReview", ref _needsReview, getState);
            GetOrSet(info, "_patientRedFlagged", ref _patientRedFlagged, getState);
            GetOrSet(info, "_needsAcknowledgement", ref _needsAcknowledgement, getState);
            GetOrSet(info, "_hasOrdersNeedsReview", ref _hasOrdersNeedsReview, getState);
            GetOrSet(info, "_hasNewOrders", ref _hasNewOrders, getState);
            GetOrSet(info, "_reviewEnabled", ref _reviewEnabled, getState);
        }


		#endregion
	}

	[Serializable]
	public class GetPatientsWithNameAndRoomCommand : CommandBase
	{
		/// <summary>
		/// Zero means no organization selector; only a non-zero value adds the
		/// AssistedLivingCenterId condition and its access check.
		/// </summary>
		private int _organizationId = 0;
		/// <summary>
		/// Guid.Empty means no cart selector; any other value adds the CartGuid condition and its
		/// access check.
		/// </summary>
		private System.Guid _medCartGuid = System.Guid.Empty;
        /// <summary>
        /// Created with the command, so the list is never null, even when no patient matches or
        /// FillReviewData returns early.
        /// </summary>
        private MobileList<PatientNameAndRoom> _list = new MobileList<PatientNameAndRoom>();

		private GetPatientsWithNameAndRoomCommand() {}
		private GetPatientsWithNameAndRoomCommand(System.Guid medCartGuid){
			_medCartGuid = medCartGuid;
		}
		private GetPatientsWithNameAndRoomCommand(int orgId){
			_organizationId = orgId;			
		}

		public static List<PatientNameAndRoom> Get(System.Guid medCartGuid)
		{
			return DataPortal.Execute(new GetPatientsWithNameAndRoomCommand(medCartGuid))._list;
		}
		public static List<PatientNameAndRoom> Get(int orgId)
		{
			return DataPortal.Execute(new GetPatientsWithNameAndRoomCommand(orgId))._list;
		}
		protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_medCartGuid", ref _medCartGuid, getState);
			GetOrSet(info, "_organizationId", ref _organizationId, getState);
			GetOrSet(info, "_list", ref _list, getState);			
		}


		protected override void DataPortal_Execute()
		{
            // Base condition kept by both branches: only rows whose IsActive column equals 'Y' are
            // returned.
            var filter = ExtraFilter.Equals("IsActive", "Y");
			IFilterExpression filterExp = filter;
			if (!(_organizationId == 0))
			{
				// The access check runs before any database work for this selector.
				ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, _organizationId);
			    filterExp = ExtraFilter.And(
			        ExtraFilter.Equals("AssistedLivingCenterId", _organizationId),
			        filter);
            }
            // Each branch joins its condition to the base filter, not to filterExp. If both
            // selectors were set, the cart condition would replace the organization one; each Get
            // overload sets only one of them.
            if (_medCartGuid != System.Guid.Empty)
			{
				ServerSecurityHelper.CheckUserAllowedByCartGUID(UserIdentity.LoggedInUser, _medCartGuid);
                filterExp = ExtraFilter.And(
                    ExtraFilter.Equals("CartGuid", _medCartGuid),
                    filter);
            }
			using (IDbConnection conn = DBMgr.GetDBConnection())
			{
				using (IDbCommand cmd = conn.CreateCommand())
				{
					cmd.CommandType = CommandType.Text;
                    List<IFilterParameter> parms = new List<IFilterParameter>();
					// CompileToMsSqlQuery adds its values to parms, so it has to run before
					// BuildCommandParameters reads that list. The name is built as last name,
					// comma, first name: LName 'Smith' and FName 'Ann' give 'Smith, Ann'. With SQL
					// Server's default NULL handling, a NULL in either column makes the whole name
					// NULL. Rows are ordered by last name only.
					cmd.CommandText = "SELECT PatientGuid, LName + ', ' + FName AS PatientFullName, RoomNumber, CartGuid FROM dbo.tblPatient p WHERE " + filterExp.CompileToMsSqlQuery(parms) + " ORDER BY LName";
					Database.BuildCommandParameters(cmd, parms, false);
					using (SafeDataReader reader = new SafeDataReader(cmd.ExecuteReader()))
					{
						// The IsClosed test ends the loop without calling Read on a closed reader.
						while (!reader.IsClosed && reader.Read())
						{
							PatientNameAndRoom p = new PatientNameAndRoom();
							p.PatientGUID = reader.GetGuid("PatientGuid");
							p.PatientFullName = reader.GetString("PatientFullName");
							p.RoomNumber = reader.GetString("RoomNumber");
							p.CartGuid = reader.GetGuid("CartGuid");
							_list.Add(p);
						}
					}
				}
			}
			// Runs after the connection is disposed, so the review lookup does its own database
			// work.
			FillReviewData();
		}

		private void FillReviewData()
		{
            // With no rows there is nothing to flag, so the review lookup is skipped.
            if (_list.Count == 0)
            {
                return;
            }
            // The criteria reuse the same organization id and cart GUID that selected the rows,
            // together with Filter.Active.
            var criteria = new PatientListCriteria(
                _organizationId,
                _medCartGuid,
                Filter.Active,
                false, 
                false, 
                true, 
                false);
            // Cast and ToList build a new list that holds the same PatientNameAndRoom objects, so
            // any flags UpdateReviewState sets show up in _list.
            PatientListReviewInfo.UpdateReviewState(criteria, _list.Cast<IPatientReviewInfo>().ToList());
		}
	}
}
