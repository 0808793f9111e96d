/*
 * Holds the entries of one or more med checks as a list that allows editing, adding and removing.
 * Create returns an empty list. Get fetches every entry whose MedCheckGUID is in the given set and
 * attaches to each one the matching MedTreatmentInfo loaded for the same checks. Add appends a
 * bare child entry, while AddFirst fills a new entry from its arguments and places it at the top.
 */
using System;
using System.Collections.Generic;
using NHibernate.Mapping.Attributes;
using VSS = DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.ReadOnly;
using NHibernate.Criterion;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business {
	[Serializable]
	public class MedCheckEntries : BusinessListBase<MedCheckEntries, MedCheckEntry> {
		#region Public Methods
		public MedCheckEntry Add() {
			MedCheckEntry item = MedCheckEntry.CreateChild();
			
			Items.Add(item);
			return item;
		}

		public MedCheckEntry AddFirst(string description, string code, Guid treatmentGUID, MedTreatmentInfo medInfo, Guid patientGUID, decimal quantity,
			bool flag, string flagNotes, int packageCount, decimal adjustInventoryAmt, int? expectedPkgCount, string adjustNote) {
			MedCheckEntry item = MedCheckEntry.CreateChild();
			item.TreatmentInfo = medInfo;
			item.MedicationTitle = description;
			item.ReferenceNo = code;
			item.TreatmentGuid = treatmentGUID;
			item.PatientGuid = patientGUID;
			item.Flag = flag;
			item.FlagNotes = flagNotes;
			item.PackageCount = packageCount;
			// The logging person comes from the currently logged-in user, not from an argument.
			item.LoggedByPerson = UserIdentity.LoggedInUser.ContactGUID;
			// A quantity of exactly -1 is stored as 1, so -1.0 gives TotalQuantity 1.0, while 0 or
			// 2.5 pass through unchanged.
			item.TotalQuantity = quantity == -1.0m ? 1.0m : quantity;
			item.NewInventoryAdjustment = adjustInventoryAmt;
			item.ExpectedPackageCount = expectedPkgCount;
			item.AdjustNote = adjustNote;

			// Inserting at index 0 puts the new entry ahead of existing ones, unlike Add, which
			// appends.
			Items.Insert(0, item);

			return item;
		}
		#endregion

		#region Constructors
		private MedCheckEntries() {
			this.AllowEdit = true;
			this.AllowNew = true;
			this.AllowRemove = true;
		}
		#endregion

		#region Create and Get
		public static MedCheckEntries Create() {
			return new MedCheckEntries();
		}

		public static MedCheckEntries Get(List<Guid> checkGuids) {
			
			// Treatments for all the given checks are loaded in one call and matched to entries in
			// memory below.
			MedTreatmentList tlist = MedTreatmentList.GetByMedCheckGUID(checkGuids);

			ListCriteria lc = new ListCriteria(typeof(MedCheckEntries));
			lc.Filter = ExtraFilter.In("MedCheckGUID", checkGuids);
			MedCheckEntries ents = DataPortal.Fetch<MedCheckEntries>(lc);

			foreach (MedCheckEntry entry in ents) {
				MedTreatmentInfo ti = null;
				// Scans the treatments for each entry and takes the first whose GUID matches the
				// entry's TreatmentGuid; when none matches, ti stays null and the entry is given a
				// null treatment info.
				foreach (MedTreatmentInfo treatment in tlist) {
					if (entry.TreatmentGuid.Equals(treatment.GUID)) {
						ti = treatment;
						break;
					}
				}

				entry.SetTreatmentInfo(ti);
			}

			return ents;
		}
		#endregion

		#region DataPortal
		protected override void DataPortal_Create() {
		}
		#endregion

		#region Serialization
		protected override void RegisterState(VSS.SerializationInfo info, bool getState = false) {
			base.RegisterState(info, getState);
		}
		#endregion
	}
}
