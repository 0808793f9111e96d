/*
 * Exposes a Patient XML element as typed properties, each of which reads and writes a named value
 * through the base class helpers, with PatientId as the key. OnValidate requires an ID and both
 * names, trims over-long text fields and insists on a gender of M or F. Treatments live in a
 * TreatmentList child, which Treatments wraps lazily and which InitTreatmentsNode and
 * ClearTreatments create and reset. PatientDataList creates a PatientData for each Patient child,
 * and ValidateAll walks down from the patient into each treatment.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class PatientData : DataItemBase
    {
        private TreatmentDataList _treatmentList;

        public PatientData(XmlNode patientNode)
            : base(patientNode, "PatientId")
        { 
        }
        
        public string FirstName
        {
            get { return GetPropertyString("FirstName", ""); }
            set { SetProperty("FirstName", value); }
        }

        public string LastName
        {
            get { return GetPropertyString("LastName", ""); }
            set { SetProperty("LastName", value); }
        }

        public string Nickname
        {
            get { return GetPropertyString("Nickname"); }
            set { SetProperty("Nickname", value); }
        }

        public string PatientID
        {
            get { return GetPropertyString("PatientId", ""); }
            set 
            { 
                SetProperty("PatientId", value);
            }
        }

        public bool IsPatientIDUnique
        {
            get { return GetPropertyBool("IsPatientIDUnique", false); }
            set { SetPropertyBool("IsPatientIDUnique", value);}
        }

        public override string ToString()
        {
            // Formats as "ID - Last, First", e.g. "P17 - Smith, Ann".
            return string.Format("{0} - {1}, {2}", this.PatientID, this.LastName, this.FirstName);
        }

        public DateTime? DOB
        {
            get { return GetPropertyDateTime("DOB"); }
            set { SetPropertyDate("DOB", value); }
        }

        public string SSNLast4
        {
            get { return GetPropertyString("SSNLast4"); }
            set {
                string ssn = value;
                // Only the last four characters of a longer input are kept; for example, "12345"
                // becomes "2345".
                if (!String.IsNullOrEmpty(ssn) && ssn.Length > 4)
                    ssn = ssn.Substring(ssn.Length - 4);

                // A value that ProviderUtils.IsValidSSNLast4Digits rejects is stored as null
                // instead.
                if (!ProviderUtils.IsValidSSNLast4Digits(ssn,false))
                    ssn = null;

                SetProperty("SSNLast4", ssn); }
        }

        public DateTime? AdminDate
        {
            get { return GetPropertyDateTime("AdminDate"); }
            set { SetPropertyDate("AdminDate", value); }
        }

        public DateTime? DepartureDate
        {
            get { return GetPropertyDateTime("DepartureDate"); }
            set { SetPropertyDate("DepartureDate", value); }
        }

        public string CartExternalId
        {
            get { return GetPropertyString("CartExternalId", ""); }
            set { SetProperty("CartExternalId", value); }
        }

        public string Room
        {
            get { return GetPropertyString("Room"); }
            set { SetProperty("Room", value); }
        }

        public string Gender
        {
            get { return GetPropertyString("Gender", ""); }
            set { SetProperty("Gender", value); }
        }

        public string Allergies
        {
            get { return GetPropertyString("Allergies", ""); }
            set { SetProperty("Allergies", value); }
        }

        public int? AllergiesSeqNo 
        {
            get { return GetPropertyInt("AllergiesSeqNo"); }
            set { SetProperty("AllergiesSeqNo", value); }
        }

        public bool IsActive
        {
            // IsActive and the support flags below default to true when absent, while
            // IsPatientIDUnique, FlagIfNoMatch and IsPseudoPatient default to false.
            get { return GetPropertyBool("IsActive", true); }
            set { SetPropertyBool("IsActive", value); }
        }

        public bool IsActiveIsAuthoritative
        {
            get { return GetPropertyBool("IsActiveIsAuthoritative", true); }
            set { SetPropertyBool("IsActiveIsAuthoritative", value); }
        }
        public bool IsAllergySupported
        {
            get { return GetPropertyBool("IsAllergySupported", true); }
            set { SetPropertyBool("IsAllergySupported", value); }
        }

        public bool IsDietSupported
        {
            get { return GetPropertyBool("IsDietSupported", true); }
            set { SetPropertyBool("IsDietSupported", value); }
        }

        public string Diet
        {
            get { return GetPropertyString("Diet"); }
            set { SetProperty("Diet", value); }
        }

        public bool IsDiagnosesSupported
        {
            get { return GetPropertyBool("IsDiagnosesSupported", true); }
            set { SetPropertyBool("IsDiagnosesSupported", value); }
        }

        public string Diagnosis
        {
            // The read passes both "Diagnosis" and "Diagnoses" to GetPropertyString, while the
            // setter writes only "Diagnosis".
            get { return GetPropertyString("Diagnosis", "Diagnoses", null); }
            set { SetProperty("Diagnosis", value); }
        }

        public int? DiagnosesSeqNo
        {
            get { return GetPropertyInt("DiagnosesSeqNo"); }
            set { SetProperty("DiagnosesSeqNo", value); }
        }

        public string Physician
        {
            get { return GetPropertyString("Physician"); }
            set { SetProperty("Physician", value); }
        }

        public string MedicalRecordNo
        {
            get { return GetPropertyString("MedicalRecordNo"); }
            set { SetProperty("MedicalRecordNo", value); }
        }

        public string PhysicianDeaNumber
        {
            get { return GetPropertyString("PhysicanDeaNumber"); }
            set { SetProperty("PhysicanDeaNumber", value); }
        }

        public string PhysicianFirstName
        {
            get { return GetPropertyString("PhysicianFirstName"); }
            set { SetProperty("PhysicianFirstName", value); }
        }

        public string PhysicianLastName
        {
            get { return GetPropertyString("PhysicianLastName"); }
            set { SetProperty("PhysicianLastName", value); }
        }

        public string PhysicianNpi
        {
            get { return GetPropertyString("PhysicianNpi"); }
            set { SetProperty("PhysicianNpi", value); }
        }

        public bool FlagIfNoMatch
        {
            get { return GetPropertyBool("FlagIfNoMatch", false); }
            set { SetPropertyBool("FlagIfNoMatch", value); }
        }

        public bool IsPseudoPatient
        {
            get { return GetPropertyBool("IsPseudoPatient", false); }
            set { SetPropertyBool("IsPseudoPatient", value); }
        }

        public string PhysicalId
        {
            get { return GetPropertyString("PhysicalId"); }
            set { SetProperty("PhysicalId", value); }
        }

        public string MessageType
        {
            get { return GetPropertyString("MessageType"); }
            set { SetProperty("MessageType", value); }
        }

        /// <summary>
        /// A missing PatientId is raised as Critical and missing names as Error; all of these
        /// checks run before any truncation.
        /// </summary>
        protected override void OnValidate()
        {
            CheckForMissingValues(ValidationIssueLevel.Critical,
                "PatientId", this.PatientID, "");

            CheckForMissingValues(ValidationIssueLevel.Error,
                "FirstName", this.FirstName, "",
                "LastName", this.LastName, "");

            // Over-long display fields are cut and reported only as Warning; the limits run from
            // 20 for Room up to 1000 for Diagnosis.
            CheckAndTruncateStrings(ValidationIssueLevel.Warning,
                "FirstName", 50, "LastName", 50,
                "Nickname", 30,
                "Room", 20,
                "Allergies", 250,
                "Diagnosis", 1000);

            // A truncated PatientId is reported as Error because it changes the value that Key
            // returns.
            CheckAndTruncateStrings(ValidationIssueLevel.Error,
                "PatientId", 50);

            // Anything other than exactly "M" or "F" is an error, including the empty default and
            // lower-case letters.
            if (this.Gender != "M" && this.Gender != "F")
            {
                this.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Gender not specified.");
            }
        }

        /// <summary>
        /// Replaces the cached list with one over the TreatmentList child that XMLUtil.GetChildNode
        /// returns with its flag set to true, so later Treatments reads return this new wrapper.
        /// </summary>
        public void InitTreatmentsNode()
        {
            this._treatmentList = new TreatmentDataList(
                XMLUtil.GetChildNode(_node, "TreatmentList", true));
        }

        public void ClearTreatments()
        {
            XmlNode treatmentListNode = XMLUtil.GetChildNode(_node, "TreatmentList", false);

            // XmlNode.RemoveAll drops the children and the attributes of TreatmentList, but the
            // element itself stays.
            if (treatmentListNode != null && treatmentListNode.HasChildNodes)
            {
                treatmentListNode.RemoveAll();
            }

            // The wrapper has to be rebuilt, because the previously cached list still holds items
            // for the removed elements.
            this.InitTreatmentsNode();
        }

        public TreatmentDataList Treatments
        {
            get 
            {
                // Cached after the first read that finds the element; null while there is no
                // TreatmentList child and InitTreatmentsNode has not run.
                if (_treatmentList == null && _node.SelectSingleNode("TreatmentList") != null)
                {
                    _treatmentList = new TreatmentDataList(_node.SelectSingleNode("TreatmentList"));
                }
                return _treatmentList;

            }
        }

        /// <summary>
        /// Indicates if any treatments on this patient have valid orders
        /// </summary>
        internal bool HasActiveOrders
        {
            get
            {
                if (this.Treatments == null)
                    return false;

                foreach (TreatmentData td in this.Treatments)
                {
                    // A treatment counts as active when its EndDate is strictly later than the
                    // local DateTime.Now.
                    if (td.EndDate > DateTime.Now)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Validate this Patient, and all of its treatments
        /// </summary>
        public void ValidateAll()
        {
            // The Validate result is discarded; the outcome is read afterwards from each item's
            // ValidationIssues or IsValid.
            this.Validate();
            if (this.Treatments != null)
            {
                foreach (TreatmentData td in this.Treatments)
                {
                    td.ValidateAll();
                }
            }
        }
    }

    public class PatientDataList : DataListBase<PatientData>
    {

        public PatientDataList(XmlNode patientListNode)
            : base(patientListNode, "Patient")
        { }

        public PatientDataList()
            : base("Patient")
        { }

        protected override PatientData OnCreateObject(XmlNode node)
        {
            return new PatientData(node);
        }
    }

}
