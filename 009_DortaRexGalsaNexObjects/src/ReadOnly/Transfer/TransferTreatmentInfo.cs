/*
 * Wraps one patient treatment in a pharmacy transfer and adds the transfer's flag for it and a
 * matched drug identifier. Display values are taken from the treatment's item, with
 * medication-specific text when the item is a MedicationTreatment, and each one falls back to null
 * when no treatment is held. SaveFlag creates or updates the transfer flag and persists it.
 * IsMatch compares two entries by drug GPI. RegisterState carries all four fields across mobile
 * serialization.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Transfer;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Transfer
{
    [Serializable]
    public class TransferTreatmentInfo : ReadOnlyBase<TransferTreatmentInfo>
    {
        private DrugIdentifier _drugIdentifier;
        private Guid _pharmacyTransferId;
        private TreatmentInfo _treatment;
        private PharmacyTransferTreatmentFlag _flagInfo;

        private TransferTreatmentInfo()
        {

        }

        /// <summary>
        /// Internal, so instances are built by the list's fetch, which supplies the flag and drug
        /// identifier it found for this treatment; either may be null.
        /// </summary>
        internal TransferTreatmentInfo(Guid pharmacyTransferId, TreatmentInfo treatment, PharmacyTransferTreatmentFlag flagInfo, DrugIdentifier drugIdentifier)
        {
            _pharmacyTransferId = pharmacyTransferId;
            _treatment = treatment;
            _flagInfo = flagInfo;
            _drugIdentifier = drugIdentifier;
        }

        public bool CanBeFlagged => _treatment != null;

        public virtual string Description
        {
            get
            {
                var medication = _treatment?.GetItem() as MedicationTreatment;
                // A medication gives "description strength form", joined with single spaces. A
                // non-medication item gives the treatment's own description, and a missing
                // treatment gives null.
                return medication == null ? _treatment?.Description : medication.Description + " " + medication.DrugStrength + " " + medication.DrugForm;
            }
        }
        public string DrugForm => (_treatment?.GetItem() as MedicationTreatment)?.DrugForm;

        public string DrugStrength => (_treatment?.GetItem() as MedicationTreatment)?.DrugStrength;

        /// <summary>
        /// A flag that has been cleared hides its text, and so does a missing flag, so Note and
        /// HasNote always agree.
        /// </summary>
        public string Note => _flagInfo == null || _flagInfo.IsCleared ? null : _flagInfo?.FlagText;

        public virtual Guid Id => _treatment?.GUID ?? Guid.Empty;

        public string Instructions => _treatment?.GetItem()?.InstructionsActual;

        public bool HasNote => _flagInfo != null && !_flagInfo.IsCleared;

        public virtual bool IsStub => false;

        public string Schedule
        {
            get
            {
                var item = _treatment?.GetItem();
                // Joins the description of each schedule entry on the item with spaces. No item
                // gives null.
                return item == null ? null : String.Join(" ", item.TreatmentSchedule.Select(x => x.Description));
            }
        }
        public string ShortDescription => _treatment?.Description;

        /// <summary>
        /// The "0-" and "1-" prefixes sort every entry with a known drug (by name, then NDC) ahead
        /// of the unidentified ones, which are ordered by Description.
        /// </summary>
        public string SortValue => _drugIdentifier != null ? 
            "0-" + _drugIdentifier.Name + "-" + _drugIdentifier.Ndc : 
            "1-" + Description;

        public TreatmentInfo Treatment => _treatment;

        protected override object GetIdValue()
        {
            return _treatment?.GUID ?? Guid.Empty;
        }

        /// <summary>
        /// Two entries match only when both have a drug identifier with equal Gpi values. A null
        /// argument, a missing identifier on either side, or any exception during the comparison
        /// gives false.
        /// </summary>
        public bool IsMatch(TransferTreatmentInfo treatmentInfo)
        {
            try
            {
                DrugIdentifier drugIdentifier = this._drugIdentifier;
                DrugIdentifier otherDrugIdentifier = ((treatmentInfo != null) ? treatmentInfo._drugIdentifier : null);
                if (drugIdentifier == null || otherDrugIdentifier == null)
                {
                    return false;
                }
                if (drugIdentifier.Gpi != otherDrugIdentifier.Gpi)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void SaveFlag(string reason, bool isCleared)
        {
            // Can't flag non transferable treatments.
            if (!CanBeFlagged)
            {
                return;
            }

            // The first save on a treatment creates its flag record for this transfer and
            // treatment.
            if (_flagInfo == null)
            {
                _flagInfo = PharmacyTransferTreatmentFlag.Create(_pharmacyTransferId, _treatment.GUID);
            }
            // A null reason keeps the existing text, so a caller can change only the cleared
            // state.
            _flagInfo.FlagText = reason ?? _flagInfo.FlagText;
            _flagInfo.IsCleared = isCleared;
            _flagInfo.ApplyEdit();
            // Save's return value replaces the field, so later edits act on the saved instance.
            _flagInfo = _flagInfo.Save();
        }

        public override string ToString()
        {
            return Description;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_drugIdentifier", ref _drugIdentifier, getState);
            GetOrSet(info, "_pharmacyTransferId", ref _pharmacyTransferId, getState);
            GetOrSet(info, "_treatment", ref _treatment, getState);
            GetOrSet(info, "_flagInfo", ref _flagInfo, getState);
        }

    }
}
