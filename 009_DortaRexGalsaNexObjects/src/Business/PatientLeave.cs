/*
 * Models one leave period of a patient as an entity that NHibernate maps through field access,
 * with audit stamps for who created it and who last changed it. Create builds a new record: it
 * sets the patient, lets UpdateRecord fill the period, comment and audit stamps, and marks the
 * presence code as out of facility. Later edits go through UpdateRecord again, which refreshes
 * only the last-modified stamps. RegisterState carries every mapped field through the base class's
 * mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable()]
	[Class(0, Table = "PatientLeave", Lazy = false)]
	public class PatientLeave : BusinessBase<PatientLeave>
	{
		/// <summary>
		/// The key is generated by the guid.comb generator when NHibernate first saves the record,
		/// and the class exposes it only through the read-only Id property.
		/// </summary>
		[Id(0, Name = "_ID", Column = "ID", Type = "Guid", Access = "field",
			UnsavedValue = "{00000000-0000-0000-0000-000000000000}" )]
		[Generator(1, Class = "guid.comb")]
		private Guid _ID;
		[Property(Column="PatientId", Access="field")]
		private Guid? _patientId;

		[Property(Column="PresenceCode", Access="field")]
		private string _presenceCode = string.Empty;

        [Property(Column="StartDateTime", Access="field")]
        private DateTime _startDateTime;

		[Property(Column="EndDateTime", Access="field")]
		private DateTime? _endDateTime;

		[Property(Column="CommentText", Access="field")]
		private string _commentText;

		/// <summary>
		/// UpdateRecord fills the creation stamps only while this field still equals Guid.Empty, so
		/// it keeps its initial value until the first update.
		/// </summary>
		[Property(Column="CreatedByUserId", Access="field")]
		private Guid _createdByUserId = Guid.Empty;

		[Property(Column="CreatedDateTime", Access="field")]
		private DateTime _createdDateTime;

		[Property(Column="LastModifiedUserId", Access="field")]
		private Guid _lastModifiedUserId;

		[Property(Column="LastModifiedDateTime", Access="field")]
		private DateTime _lastModifiedDateTime;

        protected PatientLeave()
		{ }

		public Guid? PatientId
		{
			get { return GetPropertyValue(_patientId); }
			// Each property passes its own name as a string to SetPropertyValue, so renaming a
			// property means changing that string as well.
			set { SetPropertyValue(ref _patientId, value, "PatientId"); }
		}

		public string PresenceCode
		{
			get { return GetPropertyValue(_presenceCode); }
			set { SetPropertyValue(ref _presenceCode, value, "PresenceCode"); }
		}

        public DateTime StartDateTime
        {
            get { return GetPropertyValue(_startDateTime); }
            set { SetPropertyValue(ref _startDateTime, value, "StartDateTime"); }
        }

		public DateTime? EndDateTime
		{
			get { return GetPropertyValue(_endDateTime); }
			set { SetPropertyValue(ref _endDateTime, value, "EndDateTime"); }
		}

		public string CommentText
		{
			get { return GetPropertyValue(_commentText); }
			set { SetPropertyValue(ref _commentText, value, "CommentText"); }
		}

		public Guid CreatedByUserId
		{
			get { return GetPropertyValue(_createdByUserId); }
			set { SetPropertyValue(ref _createdByUserId, value, "CreatedByUserId"); }
		}

		public DateTime CreatedDateTime
		{
			get { return GetPropertyValue(_createdDateTime); }
			set { SetPropertyValue(ref _createdDateTime, value, "CreatedDateTime"); }
		}

		public Guid LastModifiedUserId
		{
			get { return GetPropertyValue(_lastModifiedUserId); }
			set { SetPropertyValue(ref _lastModifiedUserId, value, "LastModifiedUserId"); }
		}

		public DateTime LastModifiedDateTime
		{
			get { return GetPropertyValue(_lastModifiedDateTime); }
			set { SetPropertyValue(ref _lastModifiedDateTime, value, "LastModifiedDateTime"); }
		}

		/// <summary>
		/// Hides the base Id with the mapped key and has no setter, so the key changes only through
		/// NHibernate or RegisterState.
		/// </summary>
		public new Guid Id
		{
			get { return _ID; }
		}

        /// <summary>
        /// Overwrites the period and comment, then stamps the local time and the logged-in user as
        /// last modifier. On the first call the same pair also becomes the creation stamp, so a new
        /// record has matching created and modified values, and later calls leave the creation
        /// values alone.
        /// </summary>
        internal void UpdateRecord(DateTime periodStart, DateTime? periodEnd, string reason)
        {
			StartDateTime = periodStart;
			EndDateTime = periodEnd;
			CommentText = reason;

			LastModifiedDateTime = DateTime.Now;
			// Needs UserIdentity.LoggedInUser to be set whenever a record is created or updated.
			LastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
			if(this.CreatedByUserId == Guid.Empty)
			{
				CreatedByUserId = LastModifiedUserId;
				CreatedDateTime = LastModifiedDateTime;
			}
        }

        internal static PatientLeave Create(Patient patient, DateTime periodStart, DateTime? periodEnd, string reason)
        {
            var result = new PatientLeave {PatientId = patient.GUID };
            result.UpdateRecord(periodStart, periodEnd, reason);
            // The presence code is stored as the enum member's name, OutOfFacility.
            result.PresenceCode = PresenceStatusCode.OutOfFacility.ToString();
            return result;
        }

        protected override object GetIdValue()
		{
			return _ID;
		}

		/// <summary>
		/// The same call writes state out or reads it back depending on getState. The string keys
		/// are the field names and must match on both sides, and each new mapped field needs its
		/// own line here.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			this.GetOrSet(info, "_ID", ref _ID, getState);
			this.GetOrSet(info, "_patientId", ref _patientId, getState);
			this.GetOrSet(info, "_presenceCode", ref _presenceCode, getState);
			this.GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
			this.GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
			this.GetOrSet(info, "_commentText", ref _commentText, getState);

			this.GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
			this.GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
			this.GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
			this.GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
		}
	}
}
