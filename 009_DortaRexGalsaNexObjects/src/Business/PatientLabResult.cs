/*
 * Maps one lab result record that links a treatment to a result, through NHibernate attributes on
 * private fields. Add fills the three linking values of a new object, and afterwards only Notes
 * can be changed through a property. Save stamps creator or modifier data before the base save,
 * and RegisterState carries every mapped field across serialization.
 */
using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable]
	[Class(Table = "PatientLabResult", Lazy = false)]
	public class PatientLabResult : BusinessBase<PatientLabResult>
	{

		#region Business Properties and Methods

		/// <summary>
		/// Stays Guid.Empty from Add until the guid.comb generator assigns it on the first save.
		/// </summary>
		[Id(0, Name = "_id", Column = "Id", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
		private Guid _id;

		[Property(Column = "TreatmentGUID", Type = "Guid", Access = "field")]
		private Guid _treatmentGuid;

		[Property(Column = "ResultGUID", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _resultGuid;

		[Property(Column = "ResultDateTime", Type = "DateTime", Access = "field", NotNull = false)]
		private DateTime? _resultDateTime;

        [Property(Column = "Notes", Type = "String", Length = 2000, Access = "field", NotNull = false)]
		private string _notes;

        [Property(Column = "CreatedByUserId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _createdByUserId;

        [Property(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _createdDateTime;

        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _lastModifiedUserId;

        [Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _lastModifiedDateTime;

		public Guid Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Exposed as nullable although the field is not, so this never returns null; an unset
		/// treatment reads as Guid.Empty.
		/// </summary>
		public Guid? TreatmentGuid
		{
			get { return _treatmentGuid; }
		}

		/// <summary>
		/// The column allows null, but every object built by Add has a value here.
		/// </summary>
		public Guid? ResultGuid
		{
			get { return _resultGuid; }
		}

		public DateTime? ResultDateTime
		{
			get { return _resultDateTime; }
		}

        public string Notes
        {
            get { return _notes; }
            set { this.SetPropertyValue(ref _notes, value, "Notes"); }
        }

        /// <summary>
        /// Sets no id or audit fields; Save fills the creator fields because the object is still
        /// new.
        /// </summary>
        public static PatientLabResult Add(Guid treatmentGuid, Guid resultGuid, DateTime resultDateTime)
        {
            return new PatientLabResult { _treatmentGuid = treatmentGuid, _resultGuid = resultGuid, _resultDateTime = resultDateTime };
        }

        public override PatientLabResult Save()
        {
            // New objects get only creator stamps and existing ones only modifier stamps, in local
            // time, so a result saved once keeps null modifier columns until it is saved again.
            if (IsNew)
            {
                _createdDateTime = DateTime.Now;
                _createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
            }
            else
            {
                _lastModifiedDateTime = DateTime.Now;
                _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            }

            return base.Save();
        }
        #endregion		//Business Properties and Methods

        #region Private Methods

        ///<summary>
        ///Make sure that there is an Id property
        ///</summary>
		protected override object GetIdValue()
		{
			return _id;
		}

		#endregion		//Private Methods


        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Base state is registered before this class's fields, each passed under its field
            // name with the same getState flag.
            base.RegisterState(info, getState);

			GetOrSet(info, "_id", ref _id, getState);
			GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
			GetOrSet(info, "_resultGuid", ref _resultGuid, getState);
			GetOrSet(info, "_resultDateTime", ref _resultDateTime, getState);
			GetOrSet(info, "_notes", ref _notes, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
        }

        /// <summary>
        /// Used by the object initializer in Add.
        /// </summary>
        public PatientLabResult() { }

        #endregion
    }
}
