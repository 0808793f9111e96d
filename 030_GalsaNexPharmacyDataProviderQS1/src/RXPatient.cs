/*
 * Holds one patient's identity and contact details as read from an RX line, with most string
 * fields starting empty. PatientHash joins the group and patient code with "|" in the same form as
 * RXTreatment.PatientHash. RXFile uses it as the key of its patient dictionary, so a treatment can
 * be matched to its patient by that string.
 */
using System;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.QS1
{
    public class RXPatient
    {
        #region Internal Pharmacy PatientId (this was introduced for data entry verification)

        /// <summary>
        /// Backed by _patientId, which stays at -1 until an id is assigned.
        /// </summary>
        internal int PatientId { get { return _patientId; } set { _patientId = value; } }

        #endregion Internal Pharmacy PatientId

        internal string Physician
        {
            get;
            set;
        }

        #region"QS1 Patient Keys"

        /// <summary>
        /// Starts null, unlike the other strings. A null group joins as empty text, so the hash
        /// becomes "|" followed by the code.
        /// </summary>
        private string _qs1PatientGroupCode;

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

        /// <summary>
        /// For example, group "G1" and code "1042" give "G1|1042".
        /// </summary>
        public string PatientHash
        {
            get { return _qs1PatientGroupCode + "|" + _qs1PatientCode; }
        }


        #endregion


        #region Private Variables guarded against null

        private string _qs1PatientCode = string.Empty;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        private string _sex = string.Empty;
        private string _alergies = string.Empty;
        private string _phone = string.Empty;
        private string _fax = string.Empty;
        private string _room = string.Empty;
        private string _wing = string.Empty;
        private DateTime? _birthDate;

        #endregion

        #region Public Properties guarded against null

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        public DateTime? BirthDate
        {
            get { return _birthDate; }
            set { _birthDate = value; }
        }

        public string Sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        /// <summary>
        /// RXRecord fills this by joining the allergy description columns with spaces and trimming
        /// the result.
        /// </summary>
        public string Alergies
        {
            get { return _alergies; }
            set { _alergies = value; }
        }

        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }

        public string Room
        {
            get { return _room; }
            set { _room = value; }
        }

        public string Wing
        {
            get { return _wing; }
            set { _wing = value; }
        }

        #endregion

        #region Private Variables not guarded against null

        private int _patientId = -1;

        #endregion
    }
}
