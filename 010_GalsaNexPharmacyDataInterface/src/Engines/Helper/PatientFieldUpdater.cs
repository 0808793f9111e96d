/*
 * Applies incoming import values to an existing or new Patient one field at a time. Each setter
 * asks one of three ShouldChange helpers whether the ownership configured for that field in
 * ImportSettings lets the pharmacy value replace the stored one. Pharmacy ownership always
 * overwrites, Facility never does, PharmUploadOnly fills new patients or blank fields, and
 * PharmIfExists writes whenever a usable value arrives. One instance wraps one patient, and
 * setters can be called in any order because newness is fixed at construction.
 */
using System;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects;
using static DortaRex.GalsaNex.Objects.Business.ImportSettings;

namespace GalsaNex.Pharmacy.DataInterface.Engines.Helper
{
    /// <summary>
    /// Writes straight onto the wrapped Patient; nothing is saved here, so the caller persists the
    /// patient after calling the setters it needs.
    /// </summary>
    internal class PatientFieldUpdater
    {
        #region Variables

        private Patient _patient;
        private ImportSettings _settings;
        private bool _isNew;
        #endregion
        #region Constructors

        public PatientFieldUpdater(DortaRex.GalsaNex.Objects.Business.Patient patient, ImportSettings settings)
        {
            // IsNew is captured once here, so PharmUploadOnly keeps treating this patient as new for
            // every field even after earlier setters have filled values in.
            _isNew = patient.IsNew;
            _patient = patient;
            _settings = settings;
        }
        #endregion

        #region Functions

        /// <summary>
        /// The ownership check runs first, then new patients get a fallback, so a new patient never
        /// leaves here without an arrival date. For example, with Facility ownership and a null
        /// incoming date, ArrivalDate becomes today's local date at midnight.
        /// </summary>
        public void SetAdmitDate(DateTime? newValue)
        {
            if (ShouldChangeDateValue(_patient.ArrivalDate, newValue, ImportSettings.PatientFields.AdmitDate))
            {
                _patient.ArrivalDate = newValue;
            }
            if (_isNew)
            {
                if (!_patient.ArrivalDate.HasValue)
                {
                    _patient.ArrivalDate = DateTime.Today;
                }
            }
        }
        public void SetGender(string newValue)
        {
            GenderType gt;

            // Gender is compared through its enum name, so PharmUploadOnly only applies to new patients:
            // the stored name is never null or empty.
            if (ShouldChangeStringValue(_patient.Gender.ToString(), newValue, ImportSettings.PatientFields.Gender, 1))
            {
                // A value that neither parses nor starts with an upper-case M or F, such as "male"
                // or "U", leaves Gender unchanged even when the ownership check passed.
                if (Enum.TryParse<GenderType>(newValue, out gt))
                {
                    _patient.Gender = gt;
                }
                else if (newValue != null && newValue.StartsWith("M")) _patient.Gender = GenderType.Male;
                else if (newValue != null && newValue.StartsWith("F")) _patient.Gender = GenderType.Female;
            }
        }
        public void SetFirstName(String newValue)
        {
            if(ShouldChangeStringValue(_patient.FirstName, newValue, PatientFields.FirstName, 1))
            {
                _patient.FirstName = newValue;
            }
        }
        public void SetLastName(String newValue)
        {
            if(ShouldChangeStringValue(_patient.LastName,newValue,PatientFields.LastName,1))
            {
                _patient.LastName = newValue;
            }
        }
        public void SetNickname(String newValue)
        {
            if (ShouldChangeStringValue(_patient.NickName, newValue, PatientFields.Nickname, 1))
            {
                _patient.NickName = newValue;
            }
        }
        public void SetRoomNumber(String newValue)
        {
            if (ShouldChangeStringValue(_patient.RoomNumber, newValue, ImportSettings.PatientFields.Room,1))
            {
                _patient.RoomNumber = newValue;
            }
        }
        /// <summary>
        /// The minimum length of 2 only matters under PharmIfExists. For example, " A " trims to
        /// length 1 and is rejected, while "Dr" is accepted.
        /// </summary>
        public void SetPhysician(String newValue)
        {
            if (ShouldChangeStringValue(_patient.Physician, newValue, ImportSettings.PatientFields.Physician,2))
            {
                _patient.Physician = newValue;
            }
        }
        /// <summary>
        /// The Guid shares the Physician ownership setting with the physician name, so both follow
        /// the same rule.
        /// </summary>
        public void SetPhysicianId(Guid newValue)
        {
            if (ShouldChangeGuidValue(_patient.PhysicianId, newValue, ImportSettings.PatientFields.Physician))
            {
                _patient.PhysicianId = newValue;
            }
        }
        public void SetMedRecNo(String newValue)
        {
            if (ShouldChangeStringValue(_patient.MedicalRecordNo, newValue, ImportSettings.PatientFields.MedicalRecNo,2))
            {
                _patient.MedicalRecordNo = newValue;
            }
        }
        public void SetAllergies(String newValue)
        {
            if (ShouldChangeStringValue(_patient.Allergies, newValue, ImportSettings.PatientFields.Allergies, 1))
            {
                _patient.Allergies = newValue;
            }
        }
        public void SetDiagnoses(String newValue)
        {
            if (ShouldChangeStringValue(_patient.Diagnoses, newValue, ImportSettings.PatientFields.Diagnoses, 1))
            {
                _patient.Diagnoses = newValue;
            }
        }
        public void SetDiet(String newValue)
        {
            // The extra guard means a null or empty diet is never written, not even for a new
            // patient or under Pharmacy ownership.
            if (!String.IsNullOrEmpty(newValue) && ShouldChangeStringValue(_patient.Diet, newValue, ImportSettings.PatientFields.Diet, 1))
            {
                _patient.Diet = newValue;
            }
        }
        public void SetDateOfBirth(DateTime? newValue)
        {
            if (ShouldChangeDateValue(_patient.DateOfBirth, newValue, ImportSettings.PatientFields.DOB))
            {
                _patient.DateOfBirth = newValue;
            }
        }

        /// <summary>
        /// Returns true whenever the assignment happens, including when the new Guid equals the
        /// current one. It does not report an actual change of nursing station.
        /// </summary>
        public bool SetCartId(Guid newValue)
        {
            if (ShouldChangeGuidValue(_patient.CartGuid, newValue, ImportSettings.PatientFields.NursingStation))
            {
                _patient.CartGuid = newValue;
                return true;
            }
            return false;

        }

        /// <summary>
        /// Only null counts as missing here. Under PharmIfExists an incoming Guid.Empty is treated
        /// like no value and is not written.
        /// </summary>
        public bool ShouldChangeGuidValue(Guid? curValue, Guid? newValue, ImportSettings.PatientFields field)
        {
            switch (_settings.GetPatientFieldOwnership(field))
            {
                // Pharmacy ownership ignores both values, so a null incoming value clears the
                // stored one.
                case FieldOwnership.Pharmacy:
                    return true;
                case FieldOwnership.Facility:
                    return false;
                case FieldOwnership.PharmUploadOnly:
                    // For a new patient PharmUploadOnly allows any incoming value, including null; for
                    // an existing one only a missing current value replaced by a present one.
                    return _isNew || (curValue == null && newValue.HasValue) ;
                case FieldOwnership.PharmIfExists:
                    if (!newValue.HasValue) return false;
                    else    return (newValue.Value != Guid.Empty);
                // Ownership values that these cases do not cover leave the field untouched.
                default:
                    return false;
            }
        }
        public bool ShouldChangeDateValue(DateTime? curValue, DateTime? newValue, ImportSettings.PatientFields field)
        {
            switch (_settings.GetPatientFieldOwnership(field))
            {
                case ImportSettings.FieldOwnership.Pharmacy:
                    return true;
                case ImportSettings.FieldOwnership.Facility:
                    return false;
                case ImportSettings.FieldOwnership.PharmUploadOnly:
                    return _isNew || (curValue == null && newValue != null);
                case ImportSettings.FieldOwnership.PharmIfExists:
                    if (!newValue.HasValue)
                        return false;
                    // Dates have no emptiness check beyond null, so any supplied date, however
                    // old, replaces the stored one under PharmIfExists.
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// minLen is used only by PharmIfExists. In the other cases whitespace-only input is
        /// treated as real text.
        /// </summary>
        public bool ShouldChangeStringValue(String curValue, String newValue, ImportSettings.PatientFields field, int minLen)
        {
            switch (_settings.GetPatientFieldOwnership(field))
            {
                case ImportSettings.FieldOwnership.Pharmacy:
                    return true;
                case ImportSettings.FieldOwnership.Facility:
                    return false;
                case ImportSettings.FieldOwnership.PharmUploadOnly:
                    // A stored value of only spaces counts as present, so an existing patient
                    // keeps it. An incoming "   " does fill a null or empty field.
                    return _isNew || (String.IsNullOrEmpty(curValue) && !String.IsNullOrEmpty(newValue));
                case ImportSettings.FieldOwnership.PharmIfExists:
                    if (String.IsNullOrEmpty(newValue))
                        return false;
                    // Trimming only affects the length test; the untrimmed newValue is what the
                    // setter stores. For example, "   " trims to length 0 and is rejected with
                    // minLen 1.
                    return newValue.Trim().Length >= minLen;
                default:
                    return false;
            }
        }
        #endregion
    }
}
