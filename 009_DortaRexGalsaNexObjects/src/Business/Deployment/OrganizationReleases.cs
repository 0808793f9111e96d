/*
 * Editable list of OrganizationRelease objects with lookups by client application and
 * organization, or by single id, both through the DataPortal.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
	[Serializable]
	public class OrganizationReleases : BusinessListBase<OrganizationReleases, OrganizationRelease>
	{
		#region Factory Methods

		/// <summary>
		/// Private, so the static Get methods are the way to obtain a list; the list is opened for
		/// editing and adding new items.
		/// </summary>
		private OrganizationReleases()
		{
			AllowEdit = true;
			AllowNew = true;
		}

		/// <summary>
		/// Overridden to false, so items in this list are not tagged as children.
		/// </summary>
		protected override bool MarkItemsAsChildren
		{
			get { return false; }
		}

		/// <summary>
		/// Filter names have no table prefix, unlike the hold list's SQL filter.
		/// </summary>
		public static OrganizationReleases Get(Guid clientAppId, Guid orgId)
		{
			ListCriteria crit = new ListCriteria(typeof (OrganizationReleases))
			{
				Filter = ExtraFilter.And(
					ExtraFilter.Equals("ClientAppId", clientAppId),
					ExtraFilter.Equals("OrganizationId", orgId))
			};
			return DataPortal.Fetch<OrganizationReleases>(crit);
		}

		/// <summary>
		/// Returns a single OrganizationRelease, not a list, fetched by its identity.
		/// </summary>
		public static OrganizationRelease Get(Guid id)
		{
			//If id is empty return a null.
			if (id == Guid.Empty) return null;
			IdentityCriteria crit = new IdentityCriteria(typeof (OrganizationRelease), id);
			return DataPortal.Fetch<OrganizationRelease>(crit);
		}

		#endregion
	}
}
