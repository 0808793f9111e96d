/*
 * Holds one detail row of an object's change history, read from a data reader, and builds the
 * display strings used to group and sort those rows. The constructor copies columns into fields,
 * taking the contact, witness, version, import-log and UTC columns only when they are not null.
 * GroupExpression and SortExpression both read ChangeDateTime, which prefers the UTC time
 * converted to local. CanGroup decides whether two rows belong under one heading, and
 * RegisterState lists every field because all of them are marked NonSerialized.
 */
using System;
using System.Drawing;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	[Serializable]
	public class ChangeHistoryInfo : ReadOnlyBase<ChangeHistoryInfo>
	{
		#region Business Methods

		/// <summary>
		/// This image is shared by every instance and ImportLogImage returns it, so it must be
		/// assigned before rows are shown for the image to appear.
		/// </summary>
		public static Image ImportLogImageToUse;

        #region State Fields

        [NonSerialized]
        private Guid _guid;
        [NonSerialized]
        private DateTime _changeDateTime;
        [NonSerialized]
        private DateTime? _changeDateTimeUTC;
        [NonSerialized]
        private Guid? _contactGUID;
        [NonSerialized]
        private string _changeType;
        [NonSerialized]
        private string _changeNote;
        [NonSerialized]
        private int? _objectVersion;
        [NonSerialized]
        private string _lastName;
        [NonSerialized]
        private string _firstName;
        [NonSerialized]
        private string _fieldName;
        [NonSerialized]
        private string _fromValue;
        [NonSerialized]
        private string _toValue;
        [NonSerialized]
        private string _organizationClassType;
        [NonSerialized]
        private string _organizationName;
        [NonSerialized]
        private string _childObjectType;
        [NonSerialized]
        private int _changeIndex;
        [NonSerialized]
        private int _detailIndex;
        [NonSerialized]
        private string _witnessLastName;
        [NonSerialized]
        private string _witnessFirstName;
        [NonSerialized]
        private Guid? _importLogGuid;

        #endregion //State Fields

        #region Constructors
        private ChangeHistoryInfo()
        { /* Require use of factory methods */ }

        /// <summary>
        /// changeIdx and detailIdx come from the caller rather than the reader; DetailIndex 1 marks
        /// the row that may carry the import-log image.
        /// </summary>
        internal ChangeHistoryInfo(SafeDataReader dr, int changeIdx, int detailIdx)
        {
            _changeIndex = changeIdx;
            _detailIndex = detailIdx;
            
			// The contact, name and organization columns are read only when ContactGUID is
			// present, so for an unattributed change all five stay null and GroupExpression leaves
			// out the "by" part.
			if (!(dr.GetValue("ContactGUID") is DBNull))
            {
                _contactGUID = dr.GetGuid("ContactGUID");
                _firstName = dr.GetString("FirstName");
                _lastName = dr.GetString("LastName");
                _organizationClassType = dr.GetString("OrganizationClassType");
                _organizationName = dr.GetString("OrganizationName");
            }

            _guid = dr.GetGuid("ChangeGUID");
            _changeType = dr.GetString("ChangeType");
			_changeDateTime = dr.GetDateTime("ChangeDateTime");
            _fieldName = dr.GetString("FieldName");
            _fromValue = dr.GetString("FromValue");
            _toValue = dr.GetString("ToValue");
            _childObjectType = dr.GetString("ChildObjectType");
            _changeNote = dr.GetString("ChangeNote");

            // Only the first name's null check decides here; the witness last name is read under
            // that same check.
            if (!(dr.GetValue("WitnessFirstName") is DBNull))
            {
                _witnessFirstName = dr.GetString("WitnessFirstName");
                _witnessLastName = dr.GetString("WitnessLastName");
            }

			if (!(dr.GetValue("ObjectVersion") is DBNull))
			{
				_objectVersion = dr.GetInt32("ObjectVersion");
			}

			if (!(dr.GetValue("ImportLogGuid") is DBNull))
			{
                _importLogGuid = dr.GetGuid("ImportLogGuid");
			}

            // When a UTC time is present, ChangeDateTime uses it instead of _changeDateTime.
            if (!dr.IsDBNull("ChangeDateTimeUTC"))
            {
                _changeDateTimeUTC = dr.GetDateTime("ChangeDateTimeUTC");
            }
        }

        #endregion //Constructors

        #region Candidates for Serialization

        #region Properties

        public Guid? ContactGUID
        {
            get { return this._contactGUID; }
        }

		/// <summary>
		/// Unlike most properties, ChangeType, FromValue, ToValue and ChangeIndex have setters, so
		/// a caller can rewrite them after loading; GroupExpression reads ChangeType and
		/// ChangeIndex afresh each time.
		/// </summary>
		public string ChangeType
		{
			get { return this._changeType; }
			set { this._changeType = value; }
		}

        public string ChangeNote
        {
            get { return this._changeNote; }
        }

		public int? ObjectVersion
		{
			get { return _objectVersion; }
		}

        public string LastName
        {
            get	{ return this._lastName; }
        }

        public string FirstName
        {
            get { return this._firstName; }
        }

        public string FieldName
        {
            get { return this._fieldName; }
        }

        public string FromValue
        {
			get { return this._fromValue; }
			set { this._fromValue = value; }
        }

        public string ToValue
        {
			get { return this._toValue; }
			set { this._toValue = value; }
        }

        public string OrganizationClassType
        {
            get { return this._organizationClassType; }
        }

        public string OrganizationName
        {
            get	{ return this._organizationName; }
        }

        public string ChildObjectType
        {
            get	{ return this._childObjectType; }
        }

        public int ChangeIndex
        {
            get	{ return this._changeIndex; }
			set { this._changeIndex = value; }
        }

		public int DetailIndex
		{
			get { return this._detailIndex; }
		}

		public string WitnessLastName
		{
			get { return _witnessLastName; }
		}

		public string WitnessFirstName
		{
			get { return _witnessFirstName; }
		}

		public Guid? ImportLogGuid
		{
			get { return _importLogGuid; }
		}

		public Image ImportLogImage
		{
			// The image is shown only on detail row 1 with a non-null, non-empty import-log GUID;
			// every other row returns null.
			get { return DetailIndex == 1 && (ImportLogGuid != null && ImportLogGuid != Guid.Empty) ? ImportLogImageToUse : null; }
		}

        public string GroupExpression
        {
            get
            {
                // The string starts with the zero-padded change index (7 becomes "007"), so
                // headings sort by index as text. With a null or empty ChildObjectType this form
                // ends in a space.
                var retVal = string.Format("{0}) [ {1} ] {2} {3}",
                ChangeIndex.ToString("000"),
                ChangeDateTime.ToString("dd-MMM-yyyy h:mm tt"),
                ChangeType,
                ChildObjectType);
                if (!string.IsNullOrEmpty(ChildObjectType))
                {
                    // For child objects, CREATED reads as ADDED and DELETED as REMOVED, and the
                    // child type is placed before the verb. For example, a CREATED change of child
                    // type X gives "007) [ ... ] X ADDED".
                    var type = ChangeType == "CREATED" ? "ADDED" :
                        ChangeType == "DELETED" ? "REMOVED" : ChangeType;
                    retVal = string.Format("{0}) [ {1} ] {3} {2}",
                    ChangeIndex.ToString("000"),
                    ChangeDateTime.ToString("dd-MMM-yyyy h:mm tt"),
                    type, ChildObjectType);
                }
                // The contact, witness and note suffixes are appended in this order, each only
                // when its value is present.
                if (ContactGUID != null)
                {
                    retVal += String.Format(" by {0} {1} ({2})", FirstName, LastName, OrganizationName);
                }
                if (!String.IsNullOrEmpty(WitnessFirstName))
                {
                    retVal += string.Format(" [Witness: {0} {1}]", WitnessFirstName, WitnessLastName);
                }
                if (!String.IsNullOrEmpty(ChangeNote))
                {
                    retVal += string.Format(" - NOTE: {0}", ChangeNote);
                }
                return retVal;
            }
        }

        internal bool CanGroup(ChangeHistoryInfo otherItem)
        {
            // Two rows group when they share a contact (two null contacts count as equal), lie
            // less than two seconds apart in either direction, and have the same change type and
            // child type. For example, rows 1.5 s apart group, but rows 2.0 s apart do not.
            if (otherItem.ContactGUID == ContactGUID)
            {
                if (Math.Abs(otherItem.ChangeDateTime.Subtract(ChangeDateTime).TotalSeconds) < 2)
                    if (otherItem.ChangeType == ChangeType)
	                    return otherItem.ChildObjectType == ChildObjectType;
            }
            return false;
        }

        public string SortExpression
        {
            get
            {
                // A year-first 24-hour text sorts in the same order as the times it encodes; rows
                // within the same second compare equal.
                return ChangeDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

		#endregion //Properties

        #endregion //Candidates for Serialization

        #region Overrides
        protected override object GetIdValue()
        {
            // The identity is the ChangeGUID column, not the change or detail index.
            return _guid;
        }
        #endregion //Overrides

        #region Additional Methods
		public DateTime ChangeDateTime
		{
            get 
            {
                // A loaded UTC value is converted using the machine's current time zone; otherwise
                // the stored ChangeDateTime is returned unchanged.
                if (!_changeDateTimeUTC.HasValue)
				{
					return this._changeDateTime;
				}
				else
				{
					return TimeZone.CurrentTimeZone.ToLocalTime(_changeDateTimeUTC.Value);
				}
            }
		}
		#endregion //Additional Methods

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			// Each key pairs a field with its stored value in both directions. Because every field
			// is NonSerialized, a field added to the class without a line here is not carried with
			// the object's state.
			base.RegisterState(info, getState);

			GetOrSet(info, "_guid", ref _guid, getState);
			GetOrSet(info, "_changeDateTime", ref _changeDateTime, getState);
			GetOrSet(info, "_changeDateTimeUTC", ref _changeDateTimeUTC, getState);
			GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
			GetOrSet(info, "_changeType", ref _changeType, getState);
			GetOrSet(info, "_changeNote", ref _changeNote, getState);
			GetOrSet(info, "_objectVersion", ref _objectVersion, getState);
			GetOrSet(info, "_lastName", ref _lastName, getState);
			GetOrSet(info, "_firstName", ref _firstName, getState);
			GetOrSet(info, "_fieldName", ref _fieldName, getState);
			GetOrSet(info, "_fromValue", ref _fromValue, getState);
			GetOrSet(info, "_toValue", ref _toValue, getState);
			GetOrSet(info, "_organizationClassType", ref _organizationClassType, getState);
			GetOrSet(info, "_organizationName", ref _organizationName, getState);
			GetOrSet(info, "_childObjectType", ref _childObjectType, getState);
			GetOrSet(info, "_changeIndex", ref _changeIndex, getState);
			GetOrSet(info, "_detailIndex", ref _detailIndex, getState);
			GetOrSet(info, "_witnessLastName", ref _witnessLastName, getState);
			GetOrSet(info, "_witnessFirstName", ref _witnessFirstName, getState);
			GetOrSet(info, "_importLogGuid", ref _importLogGuid, getState);
		}

		#endregion //Business Methods
    }

}
