/*
 * Loads the patients of one assisted living center, optionally narrowed by active status or by an
 * extra filter, and exposes their guids for upload. The factory turns the Filter value into an
 * IsActive condition and combines it with the center id using AND. The fetch checks that the
 * logged-in user is allowed for the criteria's organization before the base fetch runs, and the
 * items are not marked as children.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable()]
    public class Patients : BusinessListBase<Patients, Patient>
    {
        public enum Filter
        {
            Active,
            Inactive,
            All
        }

        #region Factory Methods

        private Patients() { }

        public static Patients GetForALC(int alcId, Filter filter, Core.Sql.Filtration.IFilterExpression additionalFilter = null)
        {
            Core.Sql.Filtration.IFilterExpression sqlFilter = ConvertToSqlFilter(filter);
            // The extra filter is used only when the status filter yields none, that is for
            // Filter.All; with Active or Inactive it is not applied.
            if (sqlFilter == null && additionalFilter != null)
                sqlFilter = additionalFilter;

            // Example: Filter.Active gives AssistedLivingCenterId = alcId AND IsActive = "Y",
            // while Filter.All with no extra filter gives only the center condition.
            return DataPortal.Fetch<Patients>(new SecureListCriteria(typeof(Patients), alcId) { Filter = sqlFilter != null ? ExtraFilter.And(ExtraFilter.Equals("AssistedLivingCenterId", alcId), sqlFilter) : ExtraFilter.Equals("AssistedLivingCenterId", alcId) });
        }

        protected override bool MarkItemsAsChildren
        {
            get { return false; }
        }

        private static Core.Sql.Filtration.IFilterExpression ConvertToSqlFilter(Filter filter)
        {
            Core.Sql.Filtration.IFilterExpression result = null;

            switch (filter)
            {
                case Filter.Active:
                    result = ExtraFilter.Equals("IsActive", "Y");
                    break;
                case Filter.Inactive:
                    result = ExtraFilter.Equals("IsActive", "N");
                    break;
                case Filter.All:
                    break;
                // Any undefined enum value falls back to active patients.
                default:
                    result = ExtraFilter.Equals("IsActive", "Y");
                    break;
            }
            return result;
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// Grab the guids of all the patients allowed to be uploaded.
        /// </summary>
        /// <returns>Returns a list of patient GUIDs</returns>
        public IList<Guid> GetPatientGuidListForUpload()
        {
            return GetPatientGuidListForUpload(false);
        }

        /// <summary>
        /// Grab the guids of all the patients allowed to be uploaded.
        /// </summary>
        /// <param name="includeAll">Denotes whether or not to include all patients or only those marked for upload.</param>
        /// <returns>Returns a list of patient GUIDs</returns>
        public IList<Guid> GetPatientGuidListForUpload(bool includeAll)
        {
            List<Guid> pList = new List<Guid>();
            foreach (Patient patient in this)
            {
                // The non-short-circuit | evaluates both sides; when includeAll is true, every
                // patient is added whatever its UploadEnabled value.
                if (patient.UploadEnabled | includeAll)
                    pList.Add(patient.GUID);
            }
            return pList;
        }

        #endregion

        #region Data Access

        protected override void DataPortal_Fetch(object criteria)
        {
            SecureListCriteria secureListCriteria = (SecureListCriteria)criteria;
            // Runs before base.DataPortal_Fetch so that the permission check comes ahead of any
            // data being read.
            ServerSecurityHelper.CheckUserAllowed(Security.UserIdentity.LoggedInUser, secureListCriteria.OrganizationId);

            base.DataPortal_Fetch(criteria);
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion
    }
}
