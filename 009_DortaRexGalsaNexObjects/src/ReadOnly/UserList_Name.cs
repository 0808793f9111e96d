/*
 * Builds read-only lists of UserInfo_Name in two ways. A SecureListCriteria drives a direct SQL
 * query over contacts joined to users for one organization, optionally restricted to users with no
 * termination date. An AllowedUsersCriteria drives a permission-based path: the action type is
 * turned into a SecurityRight, the treatment is resolved to its patient and cart, candidate
 * contacts are loaded from the organization and an optional corporate organization, and only those
 * whose IsAllowed check passes are added. Both fetch paths unlock the list with IsReadOnly, add
 * items and relock it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;


namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class UserList_Name : ValmenexHibernateROBusinessListBase<UserList_Name, UserInfo_Name>
    {
        #region Factory Methods

        /// <summary>
        /// Active caregivers for an organization
        /// </summary>
        public static UserList_Name Get(int orgId, bool activeOnly)
        {
            // With activeOnly true the extra filter is "u.TerminationDate IS NULL"; with false it
            // is null, so only the organization filter applies.
            return DataPortal.Fetch<UserList_Name>(
                new SecureListCriteria(typeof(UserList_Name), orgId) { Filter = (activeOnly ? ExtraFilter.IsNull("u.TerminationDate") : null) }
            );
        }

        /// <summary>
        /// The caller-built criteria reaches the AllowedUsersCriteria overload of DataPortal_Fetch.
        /// </summary>
        public static UserList_Name Get(AllowedUsersCriteria crit)
        {
            return DataPortal.Fetch<UserList_Name>(crit);
        }

        #endregion

        #region Constructors

        private UserList_Name()
        { }

        #endregion

        #region Data Access

        //Fetch default for non-med specific security acl
        protected override void DataPortal_Fetch(object criteria)
        {
            // This overload casts to SecureListCriteria, so it handles only that criteria type.
            SecureListCriteria crit = (SecureListCriteria)criteria;
            // The logged-in user is checked against the organization before any SQL is built.
            Business.Security.ServerSecurityHelper.CheckUserAllowed(Business.Security.UserIdentity.LoggedInUser, crit.OrganizationId);

            IFilterExpression orgFilter = ExtraFilter.Equals("u.OrganizationId", crit.OrganizationId);

            IFilterExpression filter = orgFilter;
            // With no extra filter the WHERE clause is the organization test alone; otherwise both
            // are joined with And.
            if (crit.Filter != null)
                filter = ExtraFilter.And(orgFilter, crit.Filter);

            try
            {
                // Add needs the list writable. The finally block restores read-only even when the
                // query throws.
                IsReadOnly = false;

                List<IFilterParameter> parameters = new List<IFilterParameter>();
                // Compiling the filter appends the WHERE text and fills the parameters list that
                // is passed with the SQL below.
                string sql = @"SELECT
    c.LastName,
    c.FirstName,
    c.Guid,
    u.TerminationDate
FROM tblContact AS c WITH (NOLOCK) 
INNER JOIN Users AS u WITH (NOLOCK) ON u.ContactGuid = c.Guid 
WHERE " + filter.CompileToMsSqlQuery(parameters);

                foreach (SafeDataReader dr in Utils.Database.GetSqlData(DBConnectionGroup.Default, sql, parameters))
                {
                    // Here any termination date, even a future one, marks the user inactive,
                    // because IsActive only tests for a database null.
                    Add(new UserInfo_Name
                    {
                        FirstName = dr.GetString("FirstName"),
                        LastName = dr.GetString("LastName"),
                        UserId = dr.GetGuid("GUID"),
                        IsActive = dr.IsDBNull("TerminationDate"),
                        TerminationDate = dr.GetDateTimeOrNull("TerminationDate"),
                    });
                }
            }
            finally
            {
                IsReadOnly = true;
            }
        }

        /// <summary>
        /// Used for medication specific user list
        /// </summary>
        protected void DataPortal_Fetch(AllowedUsersCriteria criteria)
        {
            // If neither an explicit Right nor a mapped result type applies, the method returns
            // and the list stays empty.
            SecurityRight right;
            if (!ConvertAccessRight(criteria, out right))
                return;

            Guid patientId, cartId;
            ICartXref cartXref;
            // The patient, cart and patient-to-cart lookup are resolved once, then reused for
            // every candidate.
            GetPatienAndPatiensInfo(criteria, out patientId, out cartId, out cartXref);

            // The list can hold one contact twice if both the organization and corporate lists
            // return it, and each occurrence is checked and added separately.
            var users = LoadUsers(criteria);

            try
            {
                IsReadOnly = false;
                foreach (ContactInfo user in users)
                {
                    // Whether a contact qualifies is decided entirely by ContactInfo.IsAllowed
                    // using the right, cart, patient and cross-reference.
                    if (user.IsAllowed(cartXref, right, cartId, patientId))
                    {
                        Add(new UserInfo_Name
                        {
                            FirstName = user.FirstName,
                            LastName = user.LastName,
                            UserId = user.ContactGUID,
                            IsActive = user.IsActive,
                            TerminationDate = user.TerminationDate,
                        });
                    }
                }
            }
            finally
            {
                // Runs even when IsAllowed or Add throws, so the list is never left writable.
                IsReadOnly = true;
            }
        }

        /// <summary>
        /// Get detail about the patient including cartId and List(Patient,Cart) for specific organization.
        /// </summary>
        private static void GetPatienAndPatiensInfo(AllowedUsersCriteria criteria, out Guid patientId, out Guid cartId, out ICartXref cartXref)
        {
            // The treatment found by TreatmentGuid gives the patient Guid, the patient gives the
            // cart Guid, and the organization's active patients build the CartXref.
            TreatmentInfo treatment = TreatmentList.GetByID(criteria.TreatmentGuid);
            patientId = treatment.GetItem().PatientGuid;

            Patient patient = Patient.Get(patientId);
            
            // Find cartid for patient
            cartId = patient.CartGuid;
           
            // Get list that will translate patientId to cartId,
            // cartId must be specific to organization.
            PatientList alcs = PatientList.GetForALC(criteria.OrgId, PatientList.Filter.Active, false);
            // The cross-reference is built only from active patients of criteria.OrgId, so cart
            // lookups are limited to that organization.
            cartXref = new CartXref(alcs);
        }


        /// <summary>
        /// Map TreatmentResult Type (what actions user is doing) to the right
        /// </summary>
        private bool ConvertAccessRight(AllowedUsersCriteria criteria, out SecurityRight right)
        {
            // An explicit Right on the criteria takes precedence and skips the result-type
            // mapping.
            if (criteria.Right.HasValue)
            {
                right = criteria.Right.Value;
                return true;
            }
            // The out parameter needs a value before the default branch returns false.
            right = default(SecurityRight);
            // Routine and PRN variants share one right: for example, PrnVital and RoutineVital
            // both give RecordVitals, and an unlisted type returns false.
            switch (criteria.Type)
            {
                case TreatmentResult.ResultType.RoutineMed:
                case TreatmentResult.ResultType.PrnMed:
                case TreatmentResult.ResultType.SlidingScaleMed:
                    right = SecurityRight.RecordMedications;
                    break;
                case TreatmentResult.ResultType.RoutineTreatment:
                case TreatmentResult.ResultType.PrnTreatment:
                    right = SecurityRight.RecordTreatments;
                    break;
                case TreatmentResult.ResultType.RoutineVital:
                case TreatmentResult.ResultType.PrnVital:
                    right = SecurityRight.RecordVitals;
                    break;
                case TreatmentResult.ResultType.RoutineBehavior:
                case TreatmentResult.ResultType.PrnBehavior:
                    right = SecurityRight.RecordBehaviors;
                    break;
                case TreatmentResult.ResultType.RoutineADL:
                case TreatmentResult.ResultType.PrnADL:
                    right = SecurityRight.RecordADLs;
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Load the list of users that are allowed to perform specific action
        /// How that is checked is delegated. We just load potential candidates from various sources
        /// </summary>
        private static List<ContactInfo> LoadUsers(AllowedUsersCriteria criteria)
        {
            List<ContactInfo> users = new List<ContactInfo>();
            
            // Organization contacts come first; corporate contacts are appended only when CorpId
            // has a value.
            users.AddRange(ContactList.GetListForOrganizationWithSecurityRight(criteria.OrgId, criteria.ActiveOnly));

            if (criteria.CorpId.HasValue)
            {
                users.AddRange(ContactList.GetListForOrganizationWithSecurityRight(criteria.CorpId.Value, criteria.ActiveOnly));
            }
            return users;
        }

        #endregion        

        #region Mobile Object

        /// <summary>
        /// The list adds no fields of its own, so only the base state is registered.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion
    }

    /// <summary>
    /// Carries the organization, optional corporate id, treatment, result type, active flag and
    /// optional right used by the permission-based fetch, all tied to UserList_Name.
    /// </summary>
    [Serializable]
    public class AllowedUsersCriteria : CriteriaBase
    {
        private AllowedUsersCriteria()
            : base(typeof(UserList_Name))
        {
        }

        /// <summary>
        /// Chains to the private constructor so the base is set to UserList_Name before the fields
        /// are assigned.
        /// </summary>
        public AllowedUsersCriteria(int orgId, int? corpId, Guid treatmentGuid, TreatmentResult.ResultType type, bool activeOnly)
            : this()
        {
             _orgId = orgId;
            _corpId = corpId;
            _treatmentGuid = treatmentGuid;
            _type = type;
            _activeOnly = activeOnly;
        }

        /// <summary>
        /// This form leaves CorpId null, TreatmentGuid as Guid.Empty and Type at its default value.
        /// </summary>
        public AllowedUsersCriteria(int orgId, bool activeOnly)
            : base(typeof(UserList_Name))
        {
            _orgId = orgId;
            _activeOnly = activeOnly;
        }

        int _orgId;

        public int OrgId
        {
            get { return _orgId; }
        }

        private int? _corpId;

        public int? CorpId
        {
            get { return _corpId; }
        }

        private Guid _treatmentGuid;

        public Guid TreatmentGuid
        {
            get { return _treatmentGuid; }
        }

        private TreatmentResult.ResultType _type;

        public TreatmentResult.ResultType Type
        {
            get { return _type; }
        }

        private bool _activeOnly;

        public bool ActiveOnly
        {
            get { return _activeOnly; }
        }

        private SecurityRight? _right;

        public SecurityRight? Right
        {
            get { return _right; }
        }

        public override string ToString()
        {
            // The values are joined with no separators, and a null CorpId prints as 0. For
            // example, activeOnly true, org 12 and no corp give the treatment Guid followed by
            // "True120", plus the right name only when Right is set.
            return TreatmentGuid.ToString() +
                ActiveOnly.ToString() +
                OrgId.ToString() +
                CorpId.GetValueOrDefault().ToString() +
                (Right.HasValue ? Right.ToString() : "");
        }

        #region Mobile Objects

        /// <summary>
        /// All six fields are registered, including the nullable _corpId and _right.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_corpId", ref _corpId, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_type", ref _type, getState);
            GetOrSet(info, "_activeOnly", ref _activeOnly, getState);
            GetOrSet(info, "_right", ref _right, getState);
        }

        #endregion
    }
}
