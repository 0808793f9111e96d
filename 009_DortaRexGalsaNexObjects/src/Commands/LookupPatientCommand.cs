/*
 * Resolves a pharmacy's own patient code to the matching patient and facility records.
 * LookupPharmPatientId checks the code and sends the command through DataPortal.Execute.
 * DataPortal_Execute then fills the public result fields from the first matching row. The caller
 * reads PatientGUID, FacilityGUID, FacilityId and PharmacyALCCode from the returned command, and
 * RegisterState carries both the inputs and these results.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;


namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	[OfflineClass(ForceRemoteCall = true)] //the csla object for this command class was based on NonMobileObject ,so added the ForceRemoteCall = true
	public class LookupPatientCommand : CommandBase
	{

		#region Properties

		// ReSharper disable FieldCanBeMadeReadOnly.Local

		private string _patientPharmId;
		private int _pharmacyId;

		/// <summary>
		/// Stays null when no patient matches. In that case FacilityId stays 0 and PharmacyALCCode
		/// stays null, so callers should test PatientGUID.HasValue.
		/// </summary>
		public Guid? PatientGUID;
		public Guid? FacilityGUID;
		public int FacilityId;
		public string PharmacyALCCode;

		// ReSharper restore FieldCanBeMadeReadOnly.Local

		#endregion

		#region Constructors

		// ReSharper disable UnusedMember.Local
		public LookupPatientCommand() { /* require use of factory methods */ }
		// ReSharper restore UnusedMember.Local

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Looks up the patient by pharmacy data
		/// </summary>
		/// <param name="pharmacyId">the unique ID of the pharmacy</param>
		/// <param name="pharmPatId">the pharmacy assigned patient ID</param>
		/// <returns>the unique ID of the patient</returns>
		public static LookupPatientCommand LookupPharmPatientId(int pharmacyId, string pharmPatId)
		{
			// A null or empty code throws before any database call. A code made only of whitespace
			// is not rejected here.
			if (String.IsNullOrEmpty(pharmPatId))
			{
				throw new ArgumentException("Patient Pharmacy ID must not be blank.");
			}
			return DataPortal.Execute(new LookupPatientCommand {_patientPharmId = pharmPatId, _pharmacyId = pharmacyId});
		}

		#endregion

		#region Serialization
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_patientPharmId", ref _patientPharmId, getState);
			GetOrSet(info, "_pharmacyId", ref _pharmacyId, getState);
			GetOrSet(info, "PatientGUID", ref PatientGUID, getState);
			GetOrSet(info, "FacilityGUID", ref FacilityGUID, getState);
			GetOrSet(info, "FacilityId", ref FacilityId, getState);
			GetOrSet(info, "PharmacyALCCode", ref PharmacyALCCode, getState);
		}
		#endregion

		#region DataPortal

		protected override void DataPortal_Execute()
		{
			// The patient's facility is found through AssistedLivingCenterID. The center must
			// belong to the given pharmacy and carry the same PharmacyALCCode as the patient.
			// NOLOCK reads without taking shared locks, so rows from uncommitted transactions can
			// be returned.
			string sql = @"
SELECT o.GUID, o.OrganizationId,p.PatientGUID ,p.PharmacyALCCode
FROM tblPatient p WITH (NOLOCK) 
  INNER JOIN tblOrganization o WITH (NOLOCK) ON o.OrganizationId = p.AssistedLivingCenterID
  INNER JOIN tblAssistedLivingCenter alc WITH (NOLOCK) ON alc.AssistedLivingCenterGUID = o.GUID
WHERE p.PharmacyPatientCode = @PharmPatCode
    AND alc.PharmacyALCCode = p.PharmacyALCCode
    AND alc.PharmacyId = @PharmacyId";

			using (var conn = DBMgr.GetDBConnection())
			{
				using (var command = conn.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = sql;
					Database.BuildCommandParameters(command,
						                                "@PharmPatCode", _patientPharmId,
						                                "@PharmacyId", _pharmacyId);

					using (var dr = new SafeDataReader(command.ExecuteReader()))
					{
						// Only the first row is read. If several patients match, which one is used
						// depends on the order SQL Server returns them in, since the query has no
						// ORDER BY.
						if (dr.Read())
						{
							FacilityGUID = dr.GetGuid("GUID");
							PatientGUID = dr.GetGuid("PatientGUID");
							PharmacyALCCode = dr.GetString("PharmacyALCCode");
							FacilityId = dr.GetInt32("OrganizationId");
						}
					}
				}
			}
		}

		#endregion
	}
}
