/*
 * Maps one wound assessment onto the PatientWoundAssessment table through NHibernate attributes
 * and registers it for change tracking by its id, parent wound id, notes and version fields. Enum
 * and enum-list properties are stored as text columns and exposed through typed properties, which
 * parse the text and keep a non-serialized cache that is rebuilt whenever it no longer matches the
 * text. Create goes through the data portal, whose DataPortal_Create stamps creator and modifier,
 * and then sets the parent wound id. DataPortal_Update stamps the modifier again before the base
 * update, and RegisterState copies the persisted fields for mobile serialization.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using NHibernate;
using System.Data.Common;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using System.IO;
using DortaRex.GalsaNex.Objects.Attributes;
using NHibernate.Mapping.Attributes;
using NHibernate.SqlCommand;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable()]
    [Class(0, Table = "PatientWoundAssessment", Lazy = false, SelectBeforeUpdate = true)]
    [ChangeTracking(TypeName = "PatientWoundAssessment"
               , Enabled = true
               , GUIDMember = "_id"
               , ParentGUIDMember = "_patientWoundId"
               , NoteMember = "_notes"
               , VersionMember = "_version")]
	public class PatientWoundAssessment : BusinessBase<PatientWoundAssessment>
	{
		#region Properties

        /// <summary>
        /// Filled in by the guid.comb generator on insert and written by NHibernate through field
        /// access; the class exposes it read-only.
        /// </summary>
        [Id(Name = "_id"
            , Column = "Id"
            , Type = "Guid"
            , UnsavedValue = "{00000000-0000-0000-0000-000000000000}"
            , Access = "field")]
        [Generator(1, Class = "guid.comb")]
        protected Guid _id;

		public Guid Id
		{
			get { return _id; }
		}

        /// <summary>
        /// Set only by Create; with no setter, an assessment cannot be moved to another wound
        /// through this class.
        /// </summary>
        [Property(Column = "PatientWoundId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _patientWoundId;

		public Guid WoundId
		{
			get { return _patientWoundId; }
		}

        [Property(Access = "field", Column = "WoundStatus", Type = "String", Length = 100)]
        private string _woundStatusStr;

		/// <summary>
		/// Marked NonSerialized and NotUndoable, so it comes back null after deserialization, and
		/// the getter then rebuilds it from _woundStatusStr.
		/// </summary>
		[NonSerialized, NotUndoable]
		private WoundStatus? _woundStatus;
		/// <summary>
		/// Unreadable or empty stored text reads as Undefined. The parsed value is cached while it
		/// still matches the stored text.
		/// </summary>
		public WoundStatus WoundStatus
		{
			get
			{
				// Re-parses when the cache is empty or its name no longer equals the stored text,
				// as happens after NHibernate loads the field or an undo restores older text.
				if (!_woundStatus.HasValue || _woundStatus.Value.ToString() != _woundStatusStr)
					return (_woundStatus = _woundStatusStr.TryParse(WoundStatus.Undefined)).Value;

				return _woundStatus.Value;

			}
			set
			{
				_woundStatus = value;
				// The cache is set first so the getter's name comparison matches on the next read;
				// only the text goes through SetPropertyValue and is persisted.
				SetPropertyValue(ref _woundStatusStr, value.ToString());
			}
		}

        [Property(Column = "CompletedDateTime", Type = "Timestamp", Access = "field", NotNull = true)]
        private DateTime _completedDateTime;
		public DateTime CompletedDateTime
		{
			get { return _completedDateTime; }
			set
			{
				SetPropertyValue(ref _completedDateTime, value);
			}
		}

        [Property(Column = "NextDueDateTime", Type = "Timestamp", Access = "field", NotNull = false)]
        private DateTime? _nextDueDateTime;
		public DateTime? NextDueDateTime
		{
			get { return _nextDueDateTime; }
			set
			{
				SetPropertyValue(ref _nextDueDateTime, value);
			}
		}

        [Property(Column = "CompletedByDescription", Type = "String", Length = 300, Access = "field")]
        private string _completedByDescription;
		public string CompletedByDescription
		{
			get { return _completedByDescription; }
			set
			{
				SetPropertyValue(ref _completedByDescription, value);
			}
		}

        [Property(Column = "SizeDescription", Type = "String", Length = 50, Access = "field")]
        private string _sizeDescription;
		public string SizeDescription
		{
			get { return _sizeDescription; }
			set
			{
				SetPropertyValue(ref _sizeDescription, value);
			}
		}

        [Property(Column = "DrainageAmount", Type = "String", Length = 50, Access = "field")]
        private string _drainageAmountStr;

		[NonSerialized, NotUndoable]
		private DrainageAmount? _drainageAmount;
		public DrainageAmount DrainageAmount
		{
			get
			{
				// Same cache check as WoundStatus, except that text which cannot be parsed falls
				// back to DrainageAmount.None.
				if (!_drainageAmount.HasValue || _drainageAmount.Value.ToString() != _drainageAmountStr)
					return (_drainageAmount = _drainageAmountStr.TryParse(DrainageAmount.None)).Value;

				return _drainageAmount.Value;

			}
			set
			{
				_drainageAmount = value;
				SetPropertyValue(ref _drainageAmountStr, value.ToString());
			}
		}

        [Property(Column = "DrainageType", Type = "String", Length = 50, Access = "field")]
        private string _drainageTypeStr;

        [NonSerialized, NotUndoable]
        private IEnumerable<DrainageType> _drainageTypes;
		public IEnumerable<DrainageType> DrainageTypes
		{
			get
			{
				// The cache is compared with the stored text by joining it with commas, the same
				// separator used to split the text and to write it.
				if (_drainageTypes == null || _drainageTypes.ToString(",") != _drainageTypeStr)
					_drainageTypes = _drainageTypeStr.TryParseList<DrainageType>(',');

				return _drainageTypes;
			}
			set
			{
				_drainageTypes = value;
				// The explicit name passed is the column name DrainageType, not the property name
				// DrainageTypes; the WoundDressingTypes setter does the same with WoundDressing.
				SetPropertyValue(ref _drainageTypeStr, value.ToString(","), "DrainageType");
			}
		}

        [Property(Column = "Stage", Type = "String", Length = 50, Access = "field")]
        private string _stageStr;
		/// <summary>
		/// Has no cache and parses on every read; setting null stores null text, and text that
		/// cannot be parsed reads back as null.
		/// </summary>
		public Stage? Stage
		{
			get
			{
				return _stageStr.TryParse<Stage>();
			}
			set
			{
				SetPropertyValue(ref _stageStr, value.HasValue ? value.ToString() : null);
			}
		}

        [Property(Column = "WoundBed", Type = "String", Length = 300, Access = "field")]
        private string _woundBed;
		public string WoundBed
		{
			get { return _woundBed; }
			set
			{
				SetPropertyValue(ref _woundBed, value);
			}
		}

        [Property(Column = "WoundDressing", Type = "String", Length = 500, Access = "field")]
        private string _woundDressingStr;

        [NonSerialized, NotUndoable]
        private IEnumerable<WoundDressingType> _dressingTypes;
		public IEnumerable<WoundDressingType> WoundDressingTypes
		{
			get
			{
				if (_dressingTypes == null || _dressingTypes.ToString(",") != _woundDressingStr)
					_dressingTypes = _woundDressingStr.TryParseList<WoundDressingType>(',');

				return _dressingTypes;
			}
			set
			{
				_dressingTypes = value;
				SetPropertyValue(ref _woundDressingStr, value.ToString(","), "WoundDressing");
			}
		}

        [Property(Column = "WoundDressingOther", Type = "String", Length = 100, Access = "field")]
        private string _woundDressingOther;
		public string WoundDressingOther
		{
			get { return _woundDressingOther; }
			set
			{
				SetPropertyValue(ref _woundDressingOther, value);
			}
		}

        [Property(Column = "Notes", Type = "String", Length = 1000, Access = "field")]
        private string _notes;
		public string Notes
		{
			get { return _notes; }
			set
			{
				SetPropertyValue(ref _notes, value);
			}
		}

        #endregion //Properties

        #region Business Methods

        #region Factory Methods

        protected override void DataPortal_Create()
		{
			// Creator and modifier start out as the same user and time, which fills all four
			// NotNull audit columns before the first save.
			_createdByUserId = _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
			_createdDateTime = _lastModifiedDateTime = DateTime.Now;
		}

        [Property(Access = "field", Column = "CreatedByUserId", Type = "Guid", NotNull = true)]
        private Guid _createdByUserId;
        [Property(Access = "field", Column = "CreatedDateTime", Type = "Timestamp", NotNull = true)]
        private DateTime _createdDateTime;
        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _lastModifiedUserId;
        [Property(Access = "field", Column = "LastModifiedDateTime", Type = "Timestamp", NotNull = true)]
        private DateTime _lastModifiedDateTime;
        /// <summary>
        /// Named as the VersionMember for change tracking; nothing in this class changes it.
        /// </summary>
        [Property(Access = "field", Column = "Version", Type = "Int32", NotNull = true)]
        private int _version;

		#endregion //Factory Methods

		protected override void DataPortal_Update()
		{
			// Stamped before base.DataPortal_Update so the persisted row carries the current user
			// and time.
			_lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
			_lastModifiedDateTime = DateTime.Now;

			base.DataPortal_Update();
		}

		public override PatientWoundAssessment Save()
		{
			// Runs on every Save, before the call is handed to the base Save.
			this.MarkAsNotChild();
			return base.Save();
		}
        #endregion //Business Methods

        #region Data Access

        protected override object GetIdValue()
		{
			return _id;
		}

		public static PatientWoundAssessment Create(Guid patientWoundId)
		{
			var result = DataPortal.Create<PatientWoundAssessment>();

			// Assigned after the portal returns, so DataPortal_Create never sees the parent wound
			// id.
			result._patientWoundId = patientWoundId;

			return result;
		}

		public static PatientWoundAssessment Get(Guid id)
		{
			if (id == Guid.Empty)
				return null;

			return DataPortal.Fetch<PatientWoundAssessment>(new IdentityCriteria(typeof(PatientWoundAssessment), id));
		}
		#endregion //Data Access

        /// <summary>
        /// Registers the text fields, not the parsed caches; a new persisted field has to be added
        /// here as well or it is lost in mobile serialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_patientWoundId", ref _patientWoundId, getState);
            GetOrSet(info, "_woundStatusStr", ref _woundStatusStr, getState);
            GetOrSet(info, "_completedDateTime", ref _completedDateTime, getState);
            GetOrSet(info, "_nextDueDateTime", ref _nextDueDateTime, getState);
            GetOrSet(info, "_completedByDescription", ref _completedByDescription, getState);
            GetOrSet(info, "_sizeDescription", ref _sizeDescription, getState);
            GetOrSet(info, "_drainageAmountStr", ref _drainageAmountStr, getState);
            GetOrSet(info, "_drainageTypeStr", ref _drainageTypeStr, getState);
            GetOrSet(info, "_stageStr", ref _stageStr, getState);
            GetOrSet(info, "_woundBed", ref _woundBed, getState);
            GetOrSet(info, "_woundDressingStr", ref _woundDressingStr, getState);
            GetOrSet(info, "_woundDressingOther", ref _woundDressingOther, getState);
            GetOrSet(info, "_notes", ref _notes, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_version", ref _version, getState);
        }

	}
}
