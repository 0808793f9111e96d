/*
 * Holds one audit entry: the acting user, the organization, the screen, the object viewed or
 * changed with a readable description, and the action code. It has no logic of its own.
 * UserActivityLogger fills these properties and queues the entry for writing, and RegisterState
 * carries every field through mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate;
using DortaRex.GalsaNex.Objects.Commands;
using NHibernate.Cfg;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity
{
    /// <summary>
    /// Is created for facility only, not on facility GUest
    /// </summary>
    [Serializable()] 
    public class UserActivity : MobileObject
	{
		private Guid _userId;
		public Guid UserId
		{
			get { return _userId; }
			set { _userId = value; }
		}


		/// <summary>
		/// Stays Guid.Empty unless it is set; the logger's LogActivity overloads that take only a
		/// screen, or a screen and an object id, leave it unset.
		/// </summary>
		private Guid _organizationId;
		public Guid OrganizationId
		{
			get { return _organizationId; }
			set { _organizationId = value; }
		}

		private ScreenNames _screenName;
		public ScreenNames ScreenName
		{
			get { return _screenName; }
			set { _screenName = value; }
		}



		private Guid _objectID;

		public Guid ObjectID
		{
			get { return _objectID; }
			set { _objectID = value; }
		}

		private string _objectDescription;
		/// <summary>
		/// Eg. PatientGUID shpould put the patient's full name 
		/// </summary>
		/// <value>The object description.</value>
		public string ObjectDescription
		{
			get { return _objectDescription; }
			set { _objectDescription = value; }
		}


		private ActionCodes _actionCode;

		public ActionCodes ActionCode
		{
			get { return _actionCode; }
			set { _actionCode = value; }
		}





		#region "Implement simple serialization"

		
		/// <summary>
		/// Registers the base state first, then each field under its own name. A new field needs
		/// its own GetOrSet line here to be carried through serialization.
		/// </summary>
		protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_userId", ref _userId, getState);
			GetOrSet(info, "_organizationId", ref _organizationId, getState);
			GetOrSet(info, "_screenName", ref _screenName, getState);
			GetOrSet(info, "_objectID", ref _objectID, getState);
			GetOrSet(info, "_objectDescription", ref _objectDescription, getState);
			GetOrSet(info, "_actionCode", ref _actionCode, getState); 
		}

		#endregion

	}
}
