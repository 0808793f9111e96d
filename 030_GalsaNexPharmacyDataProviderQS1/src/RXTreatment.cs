/*
 * Holds one prescription as read from an RX line: identifiers, drug details, dates, dosing, the
 * patient keys and any sig splits. RXRecord fills it, and PatientHash uses the same "group|code"
 * form as RXPatient.PatientHash. That lets each treatment be matched to its patient in
 * RXFile.Patients. Most string fields start empty.
 */
using System;
using System.Collections.Generic;

namespace GalsaNex.Pharmacy.DataProvider.QS1
{
    public class RXTreatment
    {
        #region Properties guarded against null

        private string _rxNDC = string.Empty;
        private string _RXNumber = string.Empty;
        private string _RXMNed = string.Empty;
        /// <summary>
        /// Not nullable, so this stays DateTime.MinValue when the original date cell is empty. An
        /// unparsable date gives 1/1/1900 instead.
        /// </summary>
        private DateTime _startDate;
        /// <summary>
        /// Stays null unless the RX file has a start date column holding a date after 1900.
        /// </summary>
        private DateTime? _rxStartDate;
        /// <summary>
        /// Follows the same rules as StartDate, using the stop date column.
        /// </summary>
        private DateTime _endDate;
        private string _drugName = string.Empty;
        private string _unitType = string.Empty;
        private string _unitSize = string.Empty;
        private string _brandNameEquiv = string.Empty;
        private string _wing = string.Empty;
        /// <summary>
        /// Empty when only the main sig is used. Otherwise the main split comes first, followed by
        /// each extra split that carries an HOA code or sig text.
        /// </summary>
        private List<RXSplit> _splits = new List<RXSplit>();

        public string RXNumber
        {
            get { return _RXNumber; }
            set { _RXNumber = value; }
        }

        public string RXMNed
        {
            get { return _RXMNed; }
            set { _RXMNed = value; }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public DateTime? RXStartDate
        {
            get { return _rxStartDate; }
            set { _rxStartDate = value; }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public string DrugName
        {
            get { return _drugName; }
            set { _drugName = value; }
        }

        public string UnitType
        {
            get { return _unitType; }
            set { _unitType = value; }
        }

        public string UnitSize
        {
            get { return _unitSize; }
            set { _unitSize = value; }
        }

        public string BrandNameEquivalent
        {
            get { return _brandNameEquiv; }
            set { _brandNameEquiv = value; }
        }

        public string Wing
        {
            get { return _wing; }
            set { _wing = value; }
        }

        internal List<RXSplit> Splits { get { return _splits; } set { _splits = value; } }

        /// <summary>
        /// Set by RXRecord from the two-character drug class test.
        /// </summary>
        public bool IsControlled { get; set; }
        #endregion

        #region Properties not guarded against null
        /// <summary>
        /// RXRecord only ever sets IsTreatment to true, so it stays null when no kept extra split
        /// has frequency "T".
        /// </summary>
        public bool? IsTreatment { get; internal set; }
        public bool? IsPRN { get; internal set; }
        /// <summary>
        /// Taken from the main split's quantity per dose, which is 1.0 when that column is absent.
        /// </summary>
        public decimal Dosage { get; internal set; }
        #endregion

        #region Variables guarded against null
        private string _barCode = string.Empty;
        private string _instructions = string.Empty;
        /// <summary>
        /// Starts null, unlike the patient code, so an unset group makes PatientHash begin with
        /// "|".
        /// </summary>
        private string _qs1PatientGroupCode;
        private string _qs1PatientCode = string.Empty;
        #endregion

        #region Properties guarded against null
        public string BarCode
        {
            get { return _barCode; }
            set { _barCode = value; }
        }

        public string Instructions
        {
            get { return _instructions; }
            set { _instructions = value; }
        }
        #endregion

        #region"Foreign Key Data"
        public string QS1PatientGroupCode
        {
            get { return _qs1PatientGroupCode; }
            set { _qs1PatientGroupCode = value; }
        }

        public string QS1PatientCode
        {
            get { return _qs1PatientCode; }
            set { _qs1PatientCode = value; }
        }

        public string PatientHash
        {
            get { return _qs1PatientGroupCode + "|" + _qs1PatientCode; }
        }


        public string HOACode
        {
            get { return _hoaCode; }
            set { _hoaCode = value; }
        }
        #endregion

        #region Individual Fields
        /// <summary>
        /// Backs HOACode, which RXRecord fills from the "RX-HOA Code" column; it starts null.
        /// </summary>
        private string _hoaCode;
        private DateTime _RXUpdateDate;


        public DateTime RXUpdateDate
        {
            get { return _RXUpdateDate; }
            set { _RXUpdateDate = value; }
        }

        public string RXNDC
        {
            get { return _rxNDC; }
            set { _rxNDC = value; }
        }
        #endregion
    }
}
