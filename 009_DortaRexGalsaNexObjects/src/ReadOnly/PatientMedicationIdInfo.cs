/*
 * Holds the identifiers of a patient's medication rows (patient, treatment, dispensable drug ID,
 * NDC and GPI) as read-only items, and loads them as a list for one patient.
 * PatientMedicationIdList.Get wraps the patient ID in a Criteria and sends it through
 * DataPortal.Fetch, which reaches DataPortal_Fetch. That method runs the query stored in the
 * SQLPatientMedicationIds resource with the ID bound as @PatientId and builds one
 * PatientMedicationIdInfo per returned row. Each class names its fields in RegisterState so their
 * values can pass through a SerializationInfo.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	[Serializable]
	public class PatientMedicationIdInfo : ReadOnlyBase<PatientMedicationIdInfo>
	{
		private Guid _patientId;
		private Guid _treatmentGuid;
		private int _dispensableDrugId;
		private string _ndc;
		private string _gpi;

		#region Constructor

		private PatientMedicationIdInfo()
		{}

		/// <summary>
		/// Each column is cast directly to its field type, so the row must supply PatientGuid,
		/// TreatmentGuid, DispensableDrugId, NDC and GPI with matching types for the casts to
		/// succeed.
		/// </summary>
		public PatientMedicationIdInfo(SafeDataReader row)
		{
			_patientId = (Guid)row["PatientGuid"];
			_treatmentGuid = (Guid)row["TreatmentGuid"];
			_dispensableDrugId = (int)row["DispensableDrugId"];
			_ndc = (string)row["NDC"];
			_gpi = (string)row["GPI"];
		}
		#endregion

		#region Public Properties

		public Guid PatientId
		{
			get { return _patientId; }
		}

		public Guid TreatmentGuid
		{
			get { return _treatmentGuid; }
		}

		public int DispensableDrugId
		{
			get { return _dispensableDrugId; }
		}

		public string Ndc
		{
			get { return _ndc; }
		}

		public string Gpi
		{
			get { return _gpi; }
		}
		#endregion

		/// <summary>
		/// Identity is the treatment GUID alone, so two rows for the same treatment with different
		/// drug codes share one ID.
		/// </summary>
		protected override object GetIdValue()
		{
			return _treatmentGuid;
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

			GetOrSet(info, "_patientId", ref _patientId, getState);
			GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
			GetOrSet(info, "_dispensableDrugId", ref _dispensableDrugId, getState);
			GetOrSet(info, "_ndc", ref _ndc, getState);
			GetOrSet(info, "_gpi", ref _gpi, getState);
		}

	}

	[Serializable]
	[OfflineClass(ForceRemoteCall = true)]
	public class PatientMedicationIdList : ValmenexHibernateROBusinessListBase<PatientMedicationIdList, PatientMedicationIdInfo>
	{
		private Guid _patientGuid;

		public PatientMedicationIdList() { }

		public static PatientMedicationIdList Get(Guid patientId)
		{
			return DataPortal.Fetch<PatientMedicationIdList>(new Criteria(patientId));
		}
		protected override void DataPortal_Fetch(object criteria)
		{
			string query = Properties.Resources.SQLPatientMedicationIds;
			using (var cn = DBMgr.GetDBConnection())
			{
				using (var cmd = cn.CreateCommand())
				{
					cmd.CommandType = CommandType.Text;
					cmd.CommandText = query;
					// The criteria arrives as object and is cast to this list's Criteria, so a
					// fetch made with any other criteria type throws InvalidCastException here.
					Database.BuildCommandParameters(cmd, "@PatientId", ((Criteria)criteria).PatientId);

					using (var dr = new SafeDataReader(cmd.ExecuteReader()))
					{
						// The list is opened for writing only while rows are added, and is closed
						// again once the reader has no more rows.
						IsReadOnly = false;
                        while (dr.Read())
                            Add(new PatientMedicationIdInfo(dr));
                        IsReadOnly = true;
					}
				}
			}
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

			GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
		}

		[Serializable]
		internal class Criteria : MobileObject
		{
			private Guid _patientId;

            private Criteria() { }

			public Criteria(Guid patientId)
			{
				_patientId = patientId;
			}

			public Guid PatientId
			{
				get { return _patientId; }
			}

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);

				GetOrSet(info, "_patientId", ref _patientId, getState);
			}
		}
	}
}
