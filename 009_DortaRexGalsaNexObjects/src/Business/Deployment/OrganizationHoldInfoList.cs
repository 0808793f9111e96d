/*
 * Loads the read-only list of organization holds for one client application by building a filter,
 * compiling it into the WHERE clause of a fixed SQL query, and wrapping each returned row in an
 * OrganizationHoldInfo. Get chooses the filter and DataPortal_Fetch runs the query, opening the
 * list for adds only while it fills.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Data;

namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
	[Serializable]
	public class OrganizationHoldInfoList : ValmenexHibernateROBusinessListBase<OrganizationHoldInfoList, OrganizationHoldInfo>
	{
		#region Object Factory Methods
		/// <summary>
		/// Filter field names carry the "h." prefix because they refer to the hold table alias in
		/// the query. With activeOnly, rows whose IsDeleted is true are also excluded.
		/// </summary>
		public static OrganizationHoldInfoList Get(Guid clientAppId, bool activeOnly)
		{
			return DataPortal.Fetch<OrganizationHoldInfoList>(new ListCriteria(typeof(OrganizationHoldInfoList))
			{
				Filter = activeOnly
				         	? ExtraFilter.And(
				         		ExtraFilter.Equals("h.IsDeleted", false),
				         		ExtraFilter.Equals("h.ClientAppId", clientAppId))
				         	: ExtraFilter.Equals("h.ClientAppId", clientAppId),
			});
		}
		#endregion

		public OrganizationHoldInfoList()
		{
		}

		protected override void DataPortal_Fetch(object criteria)
		{
			ListCriteria crit = (ListCriteria) criteria;
			try
			{
				// The list is opened for adding only during the fetch; the finally block closes it
				// again even when the query or a row read throws.
				IsReadOnly = false;

				// Filled by CompileToMsSqlQuery with the values the compiled WHERE text refers to,
				// then passed with the SQL to GetSqlData.
				List<IFilterParameter> parameters = new List<IFilterParameter>();
				
				// Inner joins drop any hold whose organization, release or user contact has no
				// matching row. NOLOCK reads without taking shared locks, so uncommitted rows may
				// appear. UserName is built as "Last, First" from the last modifier, or the
				// creator when there is none.
				string sql = @"SELECT
    h.Id,
    h.ClientAppId,
    h.OrganizationId,
    o.OrganizationId AS OrganizationIntId,
    o.OrganizationClassType AS OrganizationType,
    o.OrganizationName,
    ISNULL(h.LastModifiedDateTime, h.CreatedDateTime) AS Added,
    cr.Version AS ReleaseVersion,
    c.LastName + ', ' + c.FirstName AS UserName,
    h.IsDeleted,
    h.Notes
FROM dbo.ClientAppOrganizationHold AS h WITH (NOLOCK)
INNER JOIN dbo.tblOrganization AS o WITH (NOLOCK) ON h.OrganizationId = o.GUID
INNER JOIN dbo.ClientAppRelease AS cr WITH (NOLOCK) ON h.ClientAppReleaseId = cr.Id
INNER JOIN dbo.tblContact AS c WITH (NOLOCK) ON ISNULL(h.LastModifiedUserId, h.CreatedByUserId) = c.GUID
WHERE " + crit.Filter.CompileToMsSqlQuery(parameters);

				// Each row becomes one OrganizationHoldInfo, in the order the database returns
				// them, since the query has no ORDER BY.
				foreach (SafeDataReader dr in Database.GetSqlData(DBConnectionGroup.Default, sql, parameters))
				{
					Add(new OrganizationHoldInfo(dr));
				}
			}
			finally
			{
				IsReadOnly = true;
			}
		}

		/// <summary>
		/// The list adds no state of its own, so it only passes on to the base.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
		}
	}
}
