/*
 * Records one dated observation of a wound, linked to it by _patientWoundId, with its observation
 * code stored as text and parsed lazily. Saving and loading have an offline path. While
 * OfflineMonitor reports offline, Save hands the object to the local repository. ToLocalItemCache
 * and the private cache constructor convert to and from PatientWoundObservationData, and Get falls
 * back to the local repository when the data portal finds nothing. Audit fields are stamped in
 * DataPortal_Create and refreshed in DataPortal_Update.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{

    /// <summary>
    /// Represents a single observation of a Patient's Wound, when used in the context of saving changes back to the database. 
    /// </summary>
    [Serializable]
    [Class(0, Lazy = false, SelectBeforeUpdate = true, Table = "PatientWoundObservation")]
    [OfflineClass(CanCreate = true, PreferSaveLocal = false)]
    [ChangeTracking(TypeName = "PatientWoundObservation", Enabled = true, GUIDMember = "_id", ParentGUIDMember = "_patientWoundId", NoteMember = "_notes")]
    public class PatientWoundObservation : BusinessBase<PatientWoundObservation>, ISaveLocal<PatientWoundObservation>
    {


        #region Business Properties

        [Id(Name = "_id", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Type = "Guid", Access = "field", Column = "Id")]
        [GeneratorAttribute(1, Class = "guid.comb")]
        protected Guid _id;


        /// <summary>
        /// Required column, set only by Create or by the cache constructor; ChangeTracking uses it
        /// as the parent GUID.
        /// </summary>
        [Property(Column = "PatientWoundId", NotNull = true, Type = "Guid", Access = "field")]
        private Guid _patientWoundId;


        [Property(Column = "ObservedDateTime", NotNull = true, Type = "Timestamp", Access = "field")]
        private DateTime _observedDateTime;


        [Property(Column = "EnteredDateTime", NotNull = true, Type = "Timestamp", Access = "field")]
        private DateTime _enteredDateTime;

        /// <summary>
        /// Unmapped cache of the parsed code; null means Code has not been read or set since the
        /// text last changed.
        /// </summary>
        private WoundObservationCode? _woundObservCode;

        [Property(Column = "ObservationCode", Length = 20, Type = "String", Access = "field")]
        private string _observationCode;


        [Property(Column = "Notes", Length = 1000, Type = "String", Access = "field")]
        private string _notes;


        [Property(Column = "CreatedByUserId", NotNull = true, Type = "Guid", Access = "field")]
        private Guid _createdByUserId;


        [Property(Column = "CreatedDateTime", NotNull = true, Type = "Timestamp", Access = "field")]
        private DateTime _createdDateTime;


        [Property(Column = "LastModifiedUserId", NotNull = true, Type = "Guid", Access = "field")]
        private Guid _lastModifiedUserId;


        [Property(Column = "LastModifiedDateTime", NotNull = true, Type = "Timestamp", Access = "field")]
        private DateTime _lastModifiedDateTime;
        #endregion

        #region Database Constructors



        /// <summary>
        /// Initializes a new instance of the <see cref="PatientWoundObservation"/> class.
        /// </summary>
        private PatientWoundObservation()
        {
            // The id is generated when the object is built, so it exists before any save and can
            // key the local repository entry in Save.
            _id = Database.GenerateCombGUID();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="PatientWoundObservation"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        private PatientWoundObservation(ICachedItem item)
        {
            // Only PatientWoundObservationData is understood; any other item leaves every field at
            // its default.
            if (item is PatientWoundObservationData)
            {
                var p = (PatientWoundObservationData)item;
                _id = p.Id;
                _patientWoundId = p.PatientWoundId;
                _observedDateTime = p.ObservedDateTime;
                _enteredDateTime = p.EnteredDateTime;
                // The code goes back to text while _woundObservCode stays null, so Code reparses
                // it on first read.
                _observationCode = p.WoundObservCode.ToString();
                _notes = p.Notes;
                _createdByUserId = p.CreatedByUserId;
                _createdDateTime = p.CreatedDateTime;
                _lastModifiedUserId = p.LastModifiedUserId;
                _lastModifiedDateTime = p.LastModifiedDateTime;
                // The rebuilt object is treated as already existing unless it was cached as new.
                if (!p.IsNew)
                    MarkOld();
            }
        }


        #endregion

        #region Public BLL Members

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public Guid Id { get { return _id; } }

        /// <summary>
        /// Gets the patient WoundId.
        /// </summary>
        /// <value>The patient WoundId.</value>
        public Guid WoundId { get { return _patientWoundId; } }

        /// <summary>
        /// Gets or sets the WoundObservCode.
        /// </summary>
        /// <value>The WoundObservCode.</value>
        public WoundObservationCode Code
        {
            get
            {
                // Parsed once through EnumExtensions.TryParse with WoundObservationCode.Undefined
                // as the fallback, then cached.
                if (_woundObservCode == null)
                    _woundObservCode = EnumExtensions.TryParse(_observationCode, WoundObservationCode.Undefined);
                return _woundObservCode.Value;
            }
            set
            {
                // The cache is updated before the text, and the change is reported under
                // "ObservationCode", the mapped name.
                _woundObservCode = value;
                SetPropertyValue(ref _observationCode, value.ToString(), "ObservationCode");
            }
        }



        /// <summary>
        /// Gets or sets the Notes.
        /// </summary>
        /// <value>The Notes.</value>
        public string Notes
        {
            get { return _notes; }
            set { SetPropertyValue(ref _notes, value); }
        }


        /// <summary>
        /// Gets or sets the date and time the observation was entered.
        /// </summary>
        /// <value>The entered date and time.</value>
        public DateTime EnteredDateTime
        {
            get { return _enteredDateTime; }
            set { SetPropertyValue(ref _enteredDateTime, value); }
        }


        /// <summary>
        /// Gets or sets the date and time the observation was made.
        /// </summary>
        /// <value>The observed date and time.</value>
        public DateTime ObservedDateTime
        {
            get { return _observedDateTime; }
            set { SetPropertyValue(ref _observedDateTime, value); }
        }

        #endregion

        #region Behavior
        protected override void DataPortal_Create()
        {
            // Creator and modifier get the same ContactGUID and the same local DateTime.Now
            // reading.
            _createdByUserId = _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            _createdDateTime = _lastModifiedDateTime = DateTime.Now;
        }


        protected override void DataPortal_Update()
        {
            // Last-modified values are refreshed before the base update runs, so the saved row
            // carries them; creation fields are left as they were.
            _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            _lastModifiedDateTime = DateTime.Now;
            base.DataPortal_Update();
        }

        public override PatientWoundObservation Save()
        {
            if (OfflineMonitor.CurrentlyOffline)
            {
                // Offline, the local repository's SaveItem result is returned as is, and the child
                // flag is left unchanged.
                return OfflineMonitor.LocalRepository.SaveItem(this, Id);
            }

            //we are using this in a parent-child relationship, and the base class sets the parent entity, preventing us from saving only this, so mark it a root again!
            MarkAsNotChild();
            return base.Save();
        }

        protected override object GetIdValue()
        {
            return _id;
        }


        #endregion

        #region Database Factory Methods

        /// <summary>
        /// Creates a new observation for the specified wound.
        /// </summary>
        /// <param name="patientWoundId">The patient wound id.</param>
        /// <returns>PatientWoundObservation.</returns>
        public static PatientWoundObservation Create(Guid patientWoundId)
        {
            // Unlike a child-created wound, the result is not marked as a child.
            var toRetun = DataPortal.Create<PatientWoundObservation>();
            toRetun._patientWoundId = patientWoundId;
            return toRetun;
        }

        /// <summary>
        /// Gets the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>PatientWoundObservation.</returns>
        public static PatientWoundObservation Get(Guid id)
        {
            if (id == Guid.Empty)
                return null;

            // The database result wins; the local repository is consulted only when the fetch
            // returns null and offline mode is enabled.
            var obs = DataPortal.Fetch<PatientWoundObservation>(new IdentityCriteria(typeof(PatientWoundObservation), id));
            if (obs != null)
                return obs;

            if (OfflineMonitor.OfflineEnabled)
            {
                // Takes the first cached item whose GUID matches, then rebuilds it through the
                // cache constructor.
                var o = ((ISplitRepository)OfflineMonitor.LocalRepository).GetItems<PatientWoundObservationData>().FirstOrDefault(x => x.GUID == id);
                if (o != null)
                    return new PatientWoundObservation(o);
            }
            return null;
        }
	#endregion

	#region ISaveLocal<PatientWoundObservation> Members

	public ICachedItem[] ToLocalItemCache()
	{
		// SpecifyKind retags each DateTime as Unspecified without shifting its clock value. IsNew
		// is carried so the cache constructor knows whether to mark the rebuilt object old.
		PatientWoundObservationData obs = new PatientWoundObservationData
		{
                Id = this.Id,
                PatientWoundId = this.WoundId,
                ObservedDateTime = DateTime.SpecifyKind(this.ObservedDateTime, DateTimeKind.Unspecified),
                EnteredDateTime = DateTime.SpecifyKind(this.EnteredDateTime, DateTimeKind.Unspecified),
                Notes = this.Notes,
                WoundObservCode = this.Code,
            CreatedByUserId = _createdByUserId,
   CreatedDateTime = DateTime.SpecifyKind(_createdDateTime, DateTimeKind.Unspecified),
      LastModifiedUserId = _lastModifiedUserId,
 LastModifiedDateTime = DateTime.SpecifyKind(_lastModifiedDateTime, DateTimeKind.Unspecified),
            IsNew = this.IsNew

		};
		// An observation always caches as exactly one item.
		return new ICachedItem[] { obs } ;
	}

	public PatientWoundObservation SaveNormal()
	{
		// Calls the base save directly, skipping both the offline check and the MarkAsNotChild
		// step in Save.
		return base.Save();
	}

	public PatientWoundObservation FromLocalItemCache(ICachedItem item)
	{
		// Returns null for any item that is not PatientWoundObservationData.
		if (item is PatientWoundObservationData)
			return new PatientWoundObservation(item);
		return null;
	}

	#endregion

	/// <summary>
	/// The parsed code cache travels alongside its text, so a restored object need not reparse;
	/// keys must match between the write and read passes.
	/// </summary>
	protected override void RegisterState(SerializationInfo info, bool getState = false)
	{
		base.RegisterState(info, getState);
		GetOrSet(info, "_id", ref _id, getState);
		GetOrSet(info, "_patientWoundId", ref _patientWoundId, getState);
		GetOrSet(info, "_observedDateTime", ref _observedDateTime, getState);
		GetOrSet(info, "_enteredDateTime", ref _enteredDateTime, getState);
		GetOrSet(info, "_woundObservCode", ref _woundObservCode, getState);
		GetOrSet(info, "_observationCode", ref _observationCode, getState);
		GetOrSet(info, "_notes", ref _notes, getState);
		GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
		GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
		GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState );
		GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
	}




    }
}
