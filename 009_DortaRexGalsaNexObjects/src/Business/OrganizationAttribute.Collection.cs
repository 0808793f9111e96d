/*
 * Holds the name/value attributes of one organization and reads or writes them by name. A lookup
 * collects every attribute with a matching name, orders them by Index and uses the lowest-indexed
 * one. Setting a missing name adds a new child bound to the organization guid that was stored at
 * fetch time. The static helpers fetch the list and interpret the MigrationMode and
 * MigrationDeadlineDate attributes, and each call does its own fetch.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using System.Linq;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable()]
    public class OrganizationAttributeList : BusinessListBase<OrganizationAttributeList, OrganizationAttribute>
    {
        /// <summary>
        /// Set by Get after the fetch and carried through RegisterState; every child created by
        /// AddNewCore takes this value as its organization.
        /// </summary>
        private Guid _orgGUID;

        #region Factory Methods

        public OrganizationAttribute Add()
        { return (OrganizationAttribute)AddNewCore(); }

        /// <summary>
        /// Serves both Add() and the list's own add-new path; the item joins the list before it is
        /// returned.
        /// </summary>
        protected override object AddNewCore()
        {
            OrganizationAttribute item = OrganizationAttribute.CreateChild(_orgGUID);
            Add(item);
            return item;
        }

        /// <summary>
        /// Retrieve a string value from the organization attribute list.
        /// Follows the same grouping rules as the ATTRIBUTE flags for EL scripts.
        /// </summary>
        /// <param name="attrName">The attribute name to retrieve</param>
        /// <param name="defaultValue">The value to return if the attribute cannot be found.</param>
        /// <returns>The attribute value if found, otherwise the default value.</returns>
        public string GetValue(string attrName, string defaultValue)
        {
            IList<OrganizationAttribute> attrs = FindAttributes(attrName);
            if (attrs.Count > 0)
            {
                // The list is ordered by ascending Index, so the lowest-indexed attribute wins;
                // name matching is exact and case-sensitive.
                return attrs[0].Value;
            }
            return defaultValue;
        }

        public void SetValue(string attrName, string newValue)
        {
            IList<OrganizationAttribute> attrs = FindAttributes(attrName);
            if (attrs.Count > 0)
            {
                attrs[0].Value = newValue;
            }
            else
            {
                // A newly added attribute gets index 0, the first position under its name.
                OrganizationAttribute newAttr = this.Add();
                newAttr.Name = attrName;
                newAttr.Value = newValue;
                newAttr.Index = 0;
            }
        }

        private IList<OrganizationAttribute> FindAttributes(string attrName)
        {
            // SortedList rejects duplicate keys, so two attributes with the same name and the same
            // Index make Add throw ArgumentException.
            SortedList<int, OrganizationAttribute> attributeList = new SortedList<int, OrganizationAttribute>();
            foreach (OrganizationAttribute orgAttribute in this)
            {
                if (orgAttribute.Name == attrName)
                {
                    // Create a list based on the index and return it
                    attributeList.Add(orgAttribute.Index, orgAttribute);
                }
            }
            return attributeList.Values;
        }

        private OrganizationAttributeList()
        {
            /* require use of factory methods */
            this.AllowEdit = true;
            this.AllowNew = true;
            this.AllowRemove = true;
        }

        public static OrganizationAttributeList Get(Guid organizationGuid)
        {
            ListCriteria criteria = new ListCriteria(typeof(OrganizationAttributeList));
            criteria.Filter = ExtraFilter.Equals("OrganizationGuid", organizationGuid);
            OrganizationAttributeList result = DataPortal.Fetch<OrganizationAttributeList>(criteria);
            // Assigned after the fetch so that AddNewCore on the returned list binds new
            // attributes to this organization.
            result._orgGUID = organizationGuid;
            return result;
        }

        public static bool IsInWorkspaceMigrationMode(Guid organisationId)
        {
            bool inMigrationMode = false;

            // An empty or non-boolean value fails TryParse and leaves false; bool.TryParse accepts
            // "true" or "false" in any letter case.
            bool.TryParse(Get(organisationId).GetValue("MigrationMode", ""), out inMigrationMode);

            return inMigrationMode;
        }

        public static bool IsMigrationDeadlineDateExceded(Guid organisationId)
        {
            string deadLineDate = Get(organisationId).GetValue("MigrationDeadlineDate", "");

            if (!deadLineDate.IsNullOrEmpty())
            {
                DateTime attributeDate = GetDateTimeFromString(deadLineDate);
                // The comparison includes today, so a deadline of today already counts as
                // exceeded. A value that cannot be parsed becomes DateTime.MinValue and therefore
                // also counts as exceeded.
                return attributeDate.Date <= DateTime.Today.Date;
            }

            return false;
        }

        private static DateTime GetDateTimeFromString(string value)
        {
            try
            {
                // Expects day/month/year separated by slashes, and parts after the third are
                // ignored. Fewer than three parts throws on indexing, and a part that fails to
                // parse leaves 0, which the DateTime constructor rejects; both cases are caught
                // and return DateTime.MinValue.
                string[] values = value.Split('/');

                Int32.TryParse(values[0], out int day);
                Int32.TryParse(values[1], out int month);
                Int32.TryParse(values[2], out int year);

                return new DateTime(year, month, day, 0, 0, 0, DateTimeKind.Utc);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        #endregion

        #region Data Access

        /// <summary>
        /// The organization guid is serialized so that a list moved through the data portal still
        /// binds new attributes to the right organization.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_orgGUID", ref _orgGUID, getState);
        }

        #endregion


    }
}
