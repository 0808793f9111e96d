/*
 * Holds the drug-interaction result for one patient as a serializable mobile object: the drug
 * being checked, the interactions found, the drugs it was compared with, and any error.
 * DrugNamesNotCompared is computed on first read from the patient's treatment list. The result is
 * cached in a field that RegisterState also serializes, so a value computed before the object is
 * transferred travels with it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using Newtonsoft.Json;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	public class DrugInteraction : MobileObject
	{
		private string[] _drugNamesNotCompared;
		private ErrorInfo _error;
		private Guid _patientGuid;
		private int _dispensableDrugID;
		private string _nDC;
		private string _drugName;
		private MobileList<DrugInteraction_Info> _interactions;
		private MobileList<DrugComparedForInteraction_Info> _drugsCompared;

		/// <summary>
		/// Both lists start empty, so callers, and the Where in DrugNamesNotCompared, never meet a
		/// null list on a new instance.
		/// </summary>
		public DrugInteraction()
		{
			this.Interactions = new MobileList<DrugInteraction_Info>();
			this.DrugsCompared = new MobileList<DrugComparedForInteraction_Info>();
		}

		public string[] DrugNamesNotCompared
		{
			get
			{
				if (_drugNamesNotCompared == null)
				{
					// The treatment list is fetched on every read while the cache is null. That
					// includes reads where no unreconciled entry turns up and the cache stays
					// null.
					var treatmentList = TreatmentList.Get(PatientGuid, true, true, false, false);
					// An entry counts as not reconciled when its KDrugCompoundId is null or empty.
					var notReconciled = this.DrugsCompared.Where(i => string.IsNullOrEmpty(i.KDrugCompoundId)).ToArray();
					if (notReconciled.Any())
					{
						// Keeps active medication treatments whose Description exactly and
						// case-sensitively equals the DrugName of an unreconciled entry. For
						// example, an entry named "Aspirin" with no compound id and a
						// non-discontinued "Aspirin" medication yield ["Aspirin"].
						_drugNamesNotCompared = treatmentList
							.Where(x => !x.IsDiscontinued && x.TreatmentType.Contains("Medication"))
							.Where(item => notReconciled.FirstOrDefault(n => n.DrugName.Equals(item.Description)) != null)
							.Select(item => item.Description)
							.ToArray();

					}
				}

				// The empty fallback is not stored, so callers always get an array and never null.
				return _drugNamesNotCompared ?? new string[0];
			}
		}

		public ErrorInfo Error { get => _error; set => _error = value; }
		public Guid PatientGuid { get => _patientGuid; set => _patientGuid = value; }
		public int DispensableDrugID { get => _dispensableDrugID; set => _dispensableDrugID = value; }
		public string NDC { get => _nDC; set => _nDC = value; }
		public string DrugName { get => _drugName; set => _drugName = value; }
		public MobileList<DrugInteraction_Info> Interactions { get => _interactions; set => _interactions = value; }
		public MobileList<DrugComparedForInteraction_Info> DrugsCompared { get => _drugsCompared; set => _drugsCompared = value; }

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			base.GetOrSet<string[]>(info, "_drugNamesNotCompared", ref _drugNamesNotCompared, getState);
			base.GetOrSet<ErrorInfo>(info, "_error", ref _error, getState);
			base.GetOrSet<Guid>(info, "_patientGuid", ref _patientGuid, getState);
			base.GetOrSet<int>(info, "_dispensableDrugID", ref _dispensableDrugID, getState);
			base.GetOrSet<string>(info, "_nDC", ref _nDC, getState);
			base.GetOrSet<string>(info, "_drugName", ref _drugName, getState);
			base.GetOrSet<MobileList<DrugInteraction_Info>>(info, "_interactions", ref _interactions, getState);
			base.GetOrSet<MobileList<DrugComparedForInteraction_Info>>(info, "_drugsCompared", ref _drugsCompared, getState);
		}
	}
}
