/*
 * Holds one read-only reconciliation row for a shift change: resident, medication, pharmacy
 * prescription code, a count and a PRN value. The reader constructor copies the named columns
 * through private setters. RegisterState carries those backing fields across mobile serialization,
 * together with _guid, which GetIdValue returns.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using System;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class ShiftChangeReconciliationDetails : ReadOnlyBase<ShiftChangeReconciliationDetails>
    {
        private Guid _guid;
        private string _resident;
        private string _pRN;
        private string _medication;
        private Decimal _count;
        private string _pharmacyRXCode;

        private ShiftChangeReconciliationDetails() { }

        public ShiftChangeReconciliationDetails(SafeDataReader dr)
        {
            Resident = dr.GetString("Resident");
            Medication = dr.GetString("Medication");
            PharmacyRXCode = dr.GetString("PharmacyRXCode");
            // Read as decimal, so a fractional count such as 0.5 is kept as is.
            Count = dr.GetDecimal("Count");
            // PRN is kept as the column's string and is not converted to a flag.
            PRN = dr.GetString("PRN");
        }

        public string Resident { get { return _resident; } private set { _resident = value; } }
        public string PRN { get { return _pRN; } private set { _pRN = value; } }
        public string Medication { get { return _medication; } private set { _medication = value; } }
        public Decimal Count { get { return _count; } private set { _count = value; } }
        public string PharmacyRXCode { get { return _pharmacyRXCode; } private set { _pharmacyRXCode = value; } }

        /// <summary>
        /// Registers _guid along with the row fields, so GetIdValue returns the same value after
        /// transfer.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_resident", ref _resident, getState);
            GetOrSet(info, "_pRN", ref _pRN, getState);
            GetOrSet(info, "_medication", ref _medication, getState);
            GetOrSet(info, "_count", ref _count, getState);
            GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
        }

        protected override object GetIdValue()
        {
            return _guid;
        }
    }
}
