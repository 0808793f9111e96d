/*
 * Builds the read-only list of treatments shown for one pharmacy transfer of one patient.
 * DataPortal_Fetch loads the patient's treatments, the transfer's flags, the cached drug
 * identifiers and the transfer's treatment mappings. It keeps the treatments that still matter to
 * the transfer, matches each to a drug identifier and wraps it with its flag.
 * TransferTreatmentListCriteria carries the transfer id, patient id and review switch through the
 * data portal, and its RegisterState serializes all three.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Transfer;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Transfer
{
    [Serializable]
    public class TransferTreatmentList : ValmenexHibernateROBusinessListBase<TransferTreatmentList, TransferTreatmentInfo>
    {
        #region Factory Methods

        public static TransferTreatmentList Get(Guid pharmacyTransferId, Guid patientId, bool reviewEnabled)
        {
            return DataPortal.Fetch<TransferTreatmentList>(new TransferTreatmentListCriteria(pharmacyTransferId, patientId, reviewEnabled));
        }

        #endregion //end Factory Methods

        public TransferTreatmentList()
        {

        }

        protected override void DataPortal_Fetch(object criteria)
        {
            var crit = (TransferTreatmentListCriteria)criteria;
            var treatments = TreatmentList.Get(crit.PatientId, true);
            var flags = PharmacyTransferTreatmentFlags.Get(crit.PharmacyTransferId);
            var dicts = DataCache.GetDrugIdentifiers(false);

            // Some transfers map multiple transfer treatments to a reconciled order.
            // All of these transfer treatments are considered reconciled.
            var reconciledOrders = new HashSet<Guid>(
                PharmacyTransferTreatments.Get(crit.PharmacyTransferId)
                    .SelectMany(x => new Guid?[] {x.FromTreatmentId, x.ToTreatmentId})
                    .Where(x => x.HasValue)
                    .Select(x => x.Value)
                    .Distinct()
                );

            try
            {
                // Change notifications are off while items are added in bulk and are switched back
                // on in the finally block, even when loading throws.
                RaiseListChangedEvents = false;
                IsReadOnly = false;
                // A treatment is kept when any of these holds: it is not discontinued, it appears
                // in a transfer mapping, it needs review, or review is enabled and it is pending.
                // Only a discontinued, unmapped treatment with no review pending is dropped.
                foreach (var treatmentInfo in treatments.Where(t => !t.IsDiscontinued || reconciledOrders.Contains(t.GUID) || t.NeedsReview || (crit.ReviewEnabled && t.ReviewStatus == DortaRex.GalsaNex.Objects.Business.TreatmentReview.ReviewStatus.Pending)))
                {
                    DrugIdentifier d = null;
                    var treatment = treatmentInfo.GetItem();

                    if (treatment != null)
                    {
                        // The drug id is tried first. The NDC is a fallback used only when that
                        // finds nothing and the NDC is not blank; otherwise the entry has no
                        // identifier and sorts after identified drugs.
                        if (treatment.DrugId.HasValue)
                        {
                            d = dicts.FirstOrDefault(di => di.DispensableDrugId == treatment.DrugId.Value);
                        }
                        if (d == null && !String.IsNullOrWhiteSpace(treatment.NDC))
                        {
                            d = dicts.FirstOrDefault(di => di.Ndc == treatment.NDC);
                        }
                    }
                    // A treatment with no flag gets null, which leaves it without a note until a
                    // flag is saved.
                    Add(new TransferTreatmentInfo(crit.PharmacyTransferId, treatmentInfo, flags.FirstOrDefault(fi => fi.TreatmentId == treatmentInfo.GUID) , d));
                }
                IsReadOnly = true;
            }
            finally
            {
                RaiseListChangedEvents = true;
            }
        }

        #region state handling

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        [Serializable]
        internal class TransferTreatmentListCriteria : CriteriaBase
        {
            private Guid _patientId;
            private Guid _pharmacyTransferId;
            private bool _reviewEnabled;

            private TransferTreatmentListCriteria()
                : base(typeof(TransferTreatmentList))
            {
            }

            public TransferTreatmentListCriteria(Guid pharmacyTransferId, Guid patientId, bool reviewEnabled)
                : base(typeof(TransferTreatmentList))
            {
                _pharmacyTransferId = pharmacyTransferId;
                _patientId = patientId;
                _reviewEnabled = reviewEnabled;
            }

            public Guid PatientId => _patientId;

            public Guid PharmacyTransferId => _pharmacyTransferId;

            public bool ReviewEnabled => _reviewEnabled;

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_patientId", ref _patientId, getState);
                GetOrSet(info, "_pharmacyTransferId", ref _pharmacyTransferId, getState);
                GetOrSet(info, "_reviewEnabled", ref _reviewEnabled, getState);
            }
        }

        #endregion //end state handling
    }
}
