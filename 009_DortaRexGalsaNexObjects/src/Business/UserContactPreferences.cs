/*
 * Stores, per contact, which of three mailing lists (newsletter, announcements, technical
 * bulletins) the contact receives, plus an SMS number and provider, keyed by a contact GUID that
 * the caller assigns. Single records are read through UserContactPreferencesList.Get, which
 * fetches rows filtered on ContactGuid; UserContactPreferences.Get then detaches the first row so
 * it can be edited and saved by itself. The Create overloads build a new instance through the
 * DataPortal and set the key, and one of them also picks default subscriptions from the user's
 * roles. The list type adds a bulk opt-in for a set of contact ids and a query for everyone
 * subscribed to any of the requested list types.
 */
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.ReadOnly;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable]
	[MapToDatabase(DBConnectionGroup.Default)]
	[Class(0, Table = "tblUserContactPreferences", Lazy = false, SelectBeforeUpdate = true),]
	public class UserContactPreferences : BusinessBase<UserContactPreferences>
	{
		/// <summary>
		/// The "assigned" generator means the database never produces this key; Create must set it,
		/// and an empty GUID marks a record that has not been saved yet.
		/// </summary>
		[Id(
			Name = "_contactGuid",
			Column = "ContactGUID",
			Type = "Guid",
			UnsavedValue = "{00000000-0000-0000-0000-000000000000}"
			, Access = "field"),
		GeneratorAttribute(1, Class = "assigned")]
		private Guid _contactGuid;

		[Property(
			Column = "ReceiveNewsletter",
			Type = "Boolean"
			, Access = "field"
		)]
		private bool _receiveNewsletter;

		[Property(
			Column = "ReceiveAnnouncements",
			Type = "Boolean"
			, Access = "field"
		)]
		private bool _receiveAnnouncements;

		[Property(
			Column = "ReceiveTechnicalBulletins",
			Type = "Boolean"
			, Access = "field"
		)]
		private bool _receiveTechnicalBulletins;

		[Property(
			Column = "SMSNumber",
			Type = "String",
			Length = 20
			, Access = "field"
		)]
		private string _smsNumber = string.Empty;

		[Property(
			Column = "SMSProvider",
			Type = "String",
			Length = 50
			, Access = "field"
		)]
		private string _smsProvider = string.Empty;

		protected UserContactPreferences() { } // this type is internal. need public access of factory methods

		public Guid ContactGuid
		{
			get { return _contactGuid; }
		}

		public string SMSNumber
		{
			get { return _smsNumber; }
			set { SetPropertyValue(ref _smsNumber, value); }
		}

		public string SMSProvider
		{
			get { return _smsProvider; }
			set { SetPropertyValue(ref _smsProvider, value); }
		}

		public bool ReceiveNewsletter
		{
			get { return _receiveNewsletter; }
			set { SetPropertyValue(ref _receiveNewsletter, value); }
		}

		public bool ReceiveAnnouncements
		{
			get { return _receiveAnnouncements; }
			set { SetPropertyValue(ref _receiveAnnouncements, value); }
		}

		public bool ReceiveTechnicalBulletins
		{
			get { return _receiveTechnicalBulletins; }
			set { SetPropertyValue(ref _receiveTechnicalBulletins, value); }
		}

		/// <summary>
		/// Utility method for online help so that they can quickly identify users that are not set to received any email notifications. 
		/// </summary>
		public bool AnyEmailNotificationSelected
		{
			get { return ReceiveAnnouncements || ReceiveNewsletter || ReceiveTechnicalBulletins; }
		}

		/// <summary>
		/// Returns null when no row matches, which lets callers fall back to Create. If several
		/// rows match, only the first is used. It comes back as a list element, so it is marked as
		/// not a child before being returned on its own.
		/// </summary>
		public static UserContactPreferences Get(Guid contactGuid)
		{
			UserContactPreferencesList list = UserContactPreferencesList.Get(contactGuid);
			if (list.Count == 0)
				return null;
			UserContactPreferences item = list[0];
			item.MarkAsNotChild();
			return item;
		}

		public static UserContactPreferences Create(Guid contactGuid)
		{
			UserContactPreferences contactPreferences = DataPortal.Create<UserContactPreferences>();
			contactPreferences._contactGuid = contactGuid;
			return contactPreferences;
		}

		/// <summary>
		/// Defaults from roles, checked in order: any non-built-in entry flagged IsRole, or any
		/// administrator-type role name, turns on all three lists. Otherwise a plain user role
		/// turns on only the newsletter. Names are compared ignoring case, so "corpadmin" matches
		/// "CorpAdmin". A user holding both "Caregiver" and "ALCSupervisor" gets all three lists,
		/// because the administrator test runs first. With null userRoles, or with no matching
		/// role, all three stay false.
		/// </summary>
		public static UserContactPreferences Create(Guid contactGuid, UserRoleDetails userRoles)
		{
			var userContactPreferences = DataPortal.Create<UserContactPreferences>();
			userContactPreferences._contactGuid = contactGuid;
			if (userRoles == null)
				return userContactPreferences;
			var admin = new[] { "Administrator", "ALCAdmin", "ALCAdminNoReview", "CorpAdmin", "ALCSupervisor", "SupervisorNoReview" };
			var user = new[] { "Caregiver", "CaregiverWithReview", "ReadOnlyUser" };
			if (userRoles.RolesDetails.Any((x => !x.IsBuiltIn && x.IsRole == true)) || admin.Any(x => userRoles.RolesDetails.Any(y => (string.Compare(y.RoleName, x, StringComparison.CurrentCultureIgnoreCase) == 0))))
			{
				userContactPreferences.ReceiveAnnouncements = true;
				userContactPreferences.ReceiveTechnicalBulletins = true;
				userContactPreferences.ReceiveNewsletter = true;
			}
			else if (user.Any(x => userRoles.RolesDetails.Any(y => (string.Compare(y.RoleName, x, StringComparison.CurrentCultureIgnoreCase) == 0)))) 
				userContactPreferences.ReceiveNewsletter = true;
			return userContactPreferences;
		}

		protected override object GetIdValue()
		{
			return ContactGuid;
		}

		protected override void DataPortal_Create() { }

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			// Each field is registered under its own name. A newly mapped field needs an entry
			// here too, or it is not carried in this serialized state.
			GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
			GetOrSet(info, "_smsNumber", ref _smsNumber, getState);
			GetOrSet(info, "_smsProvider", ref _smsProvider, getState);
			GetOrSet(info, "_receiveNewsletter", ref _receiveNewsletter, getState);
			GetOrSet(info, "_receiveAnnouncements", ref _receiveAnnouncements, getState);
			GetOrSet(info, "_receiveTechnicalBulletins", ref _receiveTechnicalBulletins, getState);
		}
	}

	[Serializable]
	public class UserContactPreferencesList : BusinessListBase<UserContactPreferencesList, UserContactPreferences>, INoAuthRequired
	{
		private UserContactPreferencesList() { } // this type is internal. need public access of factory methods

		public static UserContactPreferencesList Get(Guid contactGuid)
		{
			return DataPortal.Fetch<UserContactPreferencesList>(new ListCriteria(typeof(UserContactPreferencesList)) { Filter = ExtraFilter.Equals("ContactGuid", contactGuid) });
		}

		/// <summary>
		/// Loads or creates the preferences for each id and opts it into all three lists. ApplyEdit
		/// runs before Save so that any open edit is committed. Each record is saved on its own, so
		/// a failure partway through leaves the earlier ids already saved.
		/// </summary>
		public static void UpdateNotificationPreferences(OrganizationContactType contactType, Guid guid, IEnumerable<Guid> idForUpdating)
		{
			foreach (var id in idForUpdating)
			{
				var contactPrefs = UserContactPreferences.Get(id) ?? UserContactPreferences.Create(id);
				contactPrefs.ReceiveAnnouncements = true;
				contactPrefs.ReceiveTechnicalBulletins = true;
				contactPrefs.ReceiveNewsletter = true;
				contactPrefs.ApplyEdit();
				contactPrefs.Save();
			}
		}

		public static UserContactPreferencesList GetByMailListTypes(bool marketing, bool productInfo, bool technical, bool system)
		{
			// With no list type requested the method returns null rather than an empty list, so
			// callers must check for null.
			if (!marketing && !productInfo && !technical && !system)
				return null;

			// The preferences keep three lists: marketing goes to the announcements (events,
			// webinars), product information to the newsletter (using the features), and technical
			// and system notices to the technical bulletins (outages, upgrades).
			var filters = new List<IFilterExpression>();
			if (marketing)
				filters.Add(ExtraFilter.Equals("ReceiveAnnouncements", 1));
			if (productInfo)
				filters.Add(ExtraFilter.Equals("ReceiveNewsletter", 1));
			if (technical)
				filters.Add(ExtraFilter.Equals("ReceiveTechnicalBulletins", 1));
			if (system)
				filters.Add(ExtraFilter.Equals("ReceiveTechnicalBulletins", 1));

			// One filter is used as it is. Two or more are OR'ed: the first two are passed
			// directly and the rest through Skip(2). For example, marketing plus technical fetches
			// rows with ReceiveAnnouncements = 1 OR ReceiveTechnicalBulletins = 1.
			return DataPortal.Fetch<UserContactPreferencesList>(new ListCriteria(typeof(UserContactPreferencesList)) { Filter = filters.Count == 0 ? null : (filters.Count == 1 ? filters[0] : ExtraFilter.Or(filters[0], filters[1], filters.Skip(2).ToArray())) });
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
		}
	}
}
