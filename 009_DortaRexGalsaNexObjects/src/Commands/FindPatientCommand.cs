/*
 * Looks up a single patient by organization, pharmacy code and names, and optionally by date of
 * birth, an identifier and a pharmacy. The constructor clips each text input to a fixed length.
 * FindBy sends the command through DataPortal.Execute and returns _foundPatient.
 * DataPortal_Execute calls the stored procedure app_rx_GetPatient and takes the scalar it returns.
 * It loads the patient with Patient.Get only when that value is a Guid; otherwise _foundPatient
 * stays null.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class FindPatientCommand : CommandBase
    {
        #region Properties

        private int _pharmacyId;
        private string _patientPharmacyCode;
        private int _orgId;
        private string _firstName;
        private string _lastName;
        private DateTime? _patientDoB;
        private string _ssn;
        private Patient _foundPatient;

        /// <summary>
        /// Upper bounds, in characters, applied to the text inputs before they are sent to the
        /// stored procedure.
        /// </summary>
        private const int MaxhSSNLength = 11;
        private const int MaxNameLength = 50;
        private const int MaxCodeLength = 50;

        #endregion Properties

        #region Constructors

        private FindPatientCommand()
        {
        }

        private FindPatientCommand(int organizationId, string patientPharmacyCode, int pharmacyId, string firstName,
            string lastName,
            DateTime? patientDoB = null, string ssn = null)
        {
            _orgId = organizationId;
            // Text inputs are clipped, not rejected: a 60-character pharmacy code keeps its first
            // 50 characters. A null input stays null, which guards Substring against a null
            // reference.
            _patientPharmacyCode = patientPharmacyCode != null ? patientPharmacyCode.Substring(0, Math.Min(patientPharmacyCode.Length, MaxCodeLength)) : null;
            _pharmacyId = pharmacyId;
            _firstName = firstName != null ? firstName.Substring(0, Math.Min(firstName.Length, MaxNameLength)) : null;
            _lastName = lastName != null ? lastName.Substring(0, Math.Min(lastName.Length, MaxNameLength)) : null;
            _patientDoB = patientDoB;
            _ssn = ssn != null ? ssn.Substring(0, Math.Min(ssn.Length, MaxhSSNLength)) : null;
        }

        #endregion Constructors

        #region Factory Methods

        public static Patient FindBy(int organizationId, string patientPharmacyCode, string firstName, string lastName,
            DateTime? patientDoB = null, string ssn = null, int? pharmacyId = null)
        {
            // A missing pharmacyId is sent as -1 because the field is a non-nullable int.
            return DataPortal.Execute(new FindPatientCommand(organizationId, patientPharmacyCode, pharmacyId ?? -1, firstName, lastName,
                 patientDoB, ssn))._foundPatient;
        }

        #endregion Factory Methods

        #region Data Access

        protected override void DataPortal_Execute()
        {
            using (var cn = DBMgr.GetDBConnection())
            {
                using (var cm = cn.CreateCommand())
                {
                    // The procedure takes all seven inputs at once; any that were left null are
                    // passed as null values in the parameter list.
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "app_rx_GetPatient";

                    cm.BuildCommandParameters(new object[]
                    {
                        "@OrganizationId", _orgId, "@PatientPharmacyCode", _patientPharmacyCode, "@PharmacyId",
                        _pharmacyId, "@FirstName", _firstName, "@LastName", _lastName, "@DateOfBirth", _patientDoB, "@SSN", _ssn
                    });

                    // ExecuteScalar yields the first column of the first row. When no row comes
                    // back, or when the value is DBNull or is not a Guid, _foundPatient is left
                    // null.
                    var resId = cm.ExecuteScalar();
                    if (resId is Guid)
                    {
                        var guid = (Guid) resId;
                        // Patient.Get makes a second fetch, loading the full patient from the
                        // returned id.
                        _foundPatient = Patient.Get(guid);
                    }
                }
            }
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_pharmacyId", ref _pharmacyId, getState);
            GetOrSet(info, "_patientPharmacyCode", ref _patientPharmacyCode, getState);
            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_patientDoB", ref _patientDoB, getState);
            GetOrSet(info, "_ssn", ref _ssn, getState);
            // The found patient is registered with the inputs so FindBy can read it from the
            // returned command.
            GetOrSet(info, "_foundPatient", ref _foundPatient, getState);
        }

        #endregion Data Access
    }
}
