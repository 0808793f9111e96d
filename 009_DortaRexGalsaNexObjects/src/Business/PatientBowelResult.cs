/*
 * Records one bowel-movement observation for a patient, mapped to its table through NHibernate
 * attributes and registered for change tracking and offline use. The enum-typed properties store
 * their member names as strings and parse them back on read, and IsBMOccurred is derived from the
 * activity and mirrored into its own column. Save sends the object to the local repository while
 * offline and to the base save otherwise. ToLocalItemCache and the ICachedItem constructor convert
 * to and from the cached data record, and the static BowelMovement class holds the enums, their
 * descriptions and two helpers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using System.ComponentModel;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    [Class(0, Table = "PatientBowelResult", Lazy = false, SelectBeforeUpdate = true)]
    [OfflineClass(CanCreate = true, PreferSaveLocal = false)]
    [ChangeTracking(TypeName = "PatientBowelResult", Enabled = true, GUIDMember = "_id", ParentGUIDMember = "_patientId", NoteMember = "_note", VersionMember = "_version")]
    public class PatientBowelResult : BusinessBase<PatientBowelResult>, ISaveLocal<PatientBowelResult>
    {
        #region Business Properties and Methods

        #region Properties

        [Id(Name = "_id", Column = "Id", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        protected Guid _id;

        [Property(Column = "PatientId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _patientId;

        [Property(Column = "UserId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _userId; //The userid of the user who instantiated the block.

        [Property(Column = "EventDateTime", Type = "Timestamp", Access = "field", NotNull = true)]
        private DateTime _eventDateTime;

        [Property(Column = "ActivityCode", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _activityCode; // { InToilet, InDiaper, InBag, SoiledSelf, NoBMToileted, NoBMInquired }

        [Property(Column = "ConsistencyCode", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _consistencyCode; // { Formed, Mushy, Liquidy, Hard }

        [Property(Column = "WitnessCode", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _witnessCode; // { Witnessed; Self-reported; 3rd party report}

        [Property(Column = "SizeCode", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _sizeCode; // { Small; Medium; Large }

        [Property(Column = "Note", Type = "String", Length = 1000, Access = "field", NotNull = false)]
        private string _note;

        [Property(Access = "field", Column = "IsBMOccurred", Type = "Boolean", NotNull = true)]
        private bool _isBMOccurred;

        [Property(Access = "field", Column = "CreatedDateTime", Type = "Timestamp", NotNull = true)]
        private DateTime _createdDateTime;

        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid _lastModifiedUserId;

        [Property(Access = "field", Column = "LastModifiedDateTime", Type = "Timestamp", NotNull = true)]
        private DateTime _lastModifiedDateTime;

        [Property(Column = "Version", Access = "field", Type = "Int32", NotNull = true)]
        private int _version;

        #endregion

        #region Derived Properties

        /// <summary>
        /// Has no column. The data-reader constructor fills it when the result set carries
        /// UserInitials, the cache constructor sets it empty, and serialization carries it.
        /// </summary>
        private string _userInitials;
        #endregion

        #endregion

        #region Private Methods
        ///<summary>
        ///Make sure that there is an Id property
        ///</summary>
        protected override object GetIdValue()
        {
            return Id;
        }

        #endregion

        #region DataPortal methods
        /// <summary>
        /// The id is generated at construction, so a new object already has its final id before the
        /// first save; Save passes that id to the local repository when offline.
        /// </summary>
        private PatientBowelResult()
        {   /* Prevent direct creation */
            _id = Database.GenerateCombGUID();
        }

        /// <summary>
        /// Marked old at the end so that a later save updates the existing row instead of inserting
        /// one. Version, LastModifiedUserId and LastModifiedDateTime are not read here and keep
        /// their defaults.
        /// </summary>
        public PatientBowelResult(SafeDataReader dr)
        {   //Constructor used by the hibernate mapper
            _id = dr.GetGuid("Id");
            _patientId = dr.GetGuid("PatientId");
            _userId = dr.GetGuid("UserId");
            _eventDateTime = dr.GetDateTime("EventDateTime");
            _createdDateTime = dr.GetDateTime("CreatedDateTime");

            _activityCode = dr.GetString("ActivityCode");
            // The empty check comes first because IsBMOccurred parses _activityCode with
            // Enum.Parse, which throws on null or empty text; a missing activity therefore reads
            // as no movement.
            _isBMOccurred = !string.IsNullOrEmpty(_activityCode) && IsBMOccurred;

            _consistencyCode = dr.GetString("ConsistencyCode");
            _witnessCode = dr.GetString("WitnessCode");
            _sizeCode = dr.GetString("SizeCode");
            _note = dr.GetString("Note");
            if(dr.IsDBNull("UserInitials")==false)
                _userInitials = dr.GetString("UserInitials");

            this.MarkOld();
        }

        public PatientBowelResult(ICachedItem item)
        {
            // Any other item type leaves every field at its default, including an empty id.
            if (item is PatientBowelResultData)
            {
                _id = ((PatientBowelResultData)item).Id;
                _patientId = ((PatientBowelResultData)item).PatientId;
                _userId = ((PatientBowelResultData)item).UserId;
                _eventDateTime = ((PatientBowelResultData)item).EventDateTime;
                _createdDateTime = ((PatientBowelResultData)item).CreatedDateTime;
            
                _activityCode = ((PatientBowelResultData)item).ActivityCode;
                // Derived from the activity code just copied, not taken from the cached
                // IsBMOccurred value.
                _isBMOccurred = IsBMOccurred;

                _consistencyCode = ((PatientBowelResultData)item).ConsistencyCode;
                _witnessCode = ((PatientBowelResultData)item).WitnessCode;
                _sizeCode = ((PatientBowelResultData)item).SizeCode;
                _note = ((PatientBowelResultData)item).Note;
                // Initials are not restored from the cache, although ToLocalItemCache writes them.
                _userInitials = string.Empty;
                _lastModifiedUserId = ((PatientBowelResultData)item).LastModifiedUserId;
                _lastModifiedDateTime = ((PatientBowelResultData)item).LastModifiedDateTime;

                // Kept new when cached as new, so a later save inserts the row it never stored.
                if (!((PatientBowelResultData)item).IsNew)
                    this.MarkOld();
            }
        }        //Used by the OfflineUploadCache to restore a cached item

        public static PatientBowelResult Create()
        {
            // New objects come through the data portal, which runs DataPortal_Create to set the
            // creating user and times.
            return DataPortal.Create<PatientBowelResult>();
        }

        protected override void DataPortal_Create()
        {
            // The creating user doubles as the first modifier, and both timestamps share a single
            // local-time reading.
            _userId = _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            _createdDateTime = _lastModifiedDateTime = DateTime.Now;
        }

        protected override void DataPortal_Update()
        {
            // Stamped before the base update runs, so the new values go out with that same update.
            _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            _lastModifiedDateTime = DateTime.Now;

            base.DataPortal_Update();
        }

        #endregion

        #region ISave Implementation
        public override PatientBowelResult Save()
        {
            // If we're offline then ignore the request to save and construct a local copy of this object
            if (OfflineMonitor.CurrentlyOffline)
            {
                // The local repository is keyed by this object's Id; the object it returns is
                // handed back in place of a database-saved one.
                PatientBowelResult s = OfflineMonitor.LocalRepository.SaveItem<PatientBowelResult>(this, Id);
                return s;
            }
            else
            {
                this.MarkAsNotChild();

                // Otherwise, people are back online - so save the data to the database.
                return base.Save();
            }
        }

        #endregion

        #region Properties
        public Guid Id { get { return _id; } }
        public Guid PatientId { get { return _patientId; } set { SetPropertyValue(ref _patientId, value, "PatientId"); } }
        public Guid UserId  { get { return _userId; } }
        public DateTime EventDateTime { get { return _eventDateTime; } set { SetPropertyValue(ref _eventDateTime, value, "EventDateTime"); } }

        public string UserInitials  { get { return _userInitials; } }

        public bool IsBMOccurred
        {
            get
            {
                // Four of the six activity types count as a movement; NoBMToileted and
                // NoBMInquired, the pair that IsNoBMActivityType tests, do not.
                return (ActivityCode == BowelMovement.ActivityType.InToilet || ActivityCode == BowelMovement.ActivityType.InDiaper || ActivityCode == BowelMovement.ActivityType.SoiledSelf || ActivityCode == BowelMovement.ActivityType.InBag);
            }
        }
        public BowelMovement.ActivityType ActivityCode
        {
            get
            {
                // A case-sensitive parse of the stored member name; a null, empty or unknown name
                // throws, whereas the other three codes fall back to None.
                return (BowelMovement.ActivityType)System.Enum.Parse(typeof(BowelMovement.ActivityType), this._activityCode);
            }
            set
            {
                this.SetPropertyValue(ref _activityCode, value.ToString(), "ActivityCode");
                // The derived flag is set after the code, so it is computed from the new activity
                // and its column stays in step.
                this.SetPropertyValue(ref _isBMOccurred, IsBMOccurred, "IsBMOccurred");
            }
        }
        public string ActivityStr { get { return ActivityCode.Description(); } }

        
        public BowelMovement.Witness WitnessCode
        {
            get
            {
                // Reads through a string TryParse extension, with None passed as the fallback
                // value.
                return _witnessCode.TryParse<BowelMovement.Witness>(BowelMovement.Witness.None);
            }
            set
            {
                this.SetPropertyValue(ref _witnessCode, value.ToString(), "WitnessCode");
            }
        }
        /// <summary>
        /// None yields an empty string instead of a description.
        /// </summary>
        public string WitnessStr { get { return (WitnessCode != BowelMovement.Witness.None) ? WitnessCode.Description() : string.Empty; } }

        public BowelMovement.ConsistencyType ConsistencyCode
        {
            get
            {
                return _consistencyCode.TryParse<BowelMovement.ConsistencyType>(BowelMovement.ConsistencyType.None);
            }
            set
            {
                this.SetPropertyValue(ref _consistencyCode, value.ToString(), "ConsistencyCode");
            }
        }
        /// <summary>
        /// Unlike WitnessStr, this shows the enum name, such as Mushy, rather than a description;
        /// SizeStr works the same way.
        /// </summary>
        public string ConsistencyStr { get { return (ConsistencyCode != BowelMovement.ConsistencyType.None) ? ConsistencyCode.ToString() : string.Empty; } }

        public BowelMovement.SizeType SizeCode
        {
            get
            {
                return _sizeCode.TryParse<BowelMovement.SizeType>(BowelMovement.SizeType.None);
            }
            set
            {
                this.SetPropertyValue(ref _sizeCode, value.ToString(), "SizeCode");
            }
        }
        public string SizeStr { get { return (SizeCode != BowelMovement.SizeType.None) ? SizeCode.ToString() : string.Empty; } }

        public string Note
        {
            get { return _note; }
            set { this.SetPropertyValue(ref _note, value.ToString(), "Note"); }
        }
        #endregion

        #region ISaveLocal<PatientBowelResult> Members


        public ICachedItem[] ToLocalItemCache()
        {
            // Each call wraps this object in a one-element array of data records. GUID is a fresh
            // comb id for the record itself while Id keeps the object's identity, and IsNew lets
            // the restore constructor decide whether to mark the object old. SpecifyKind relabels
            // the three times as Unspecified without changing their ticks, and a None value for
            // consistency, size or witness is written as the text None.
            return new PatientBowelResultData[]
            {   new PatientBowelResultData()
                {   ActivityCode = ActivityCode.ToString(),
                    ConsistencyCode = ConsistencyCode.ToString(),
                    EventDateTime = DateTime.SpecifyKind(EventDateTime, DateTimeKind.Unspecified),
                    GUID = Database.GenerateCombGUID(),
                    Id = Id,
                    IsBMOccurred = IsBMOccurred,
                    IsNew = this.IsNew,
                    Note = Note,
                    PatientId = PatientId,
                    SizeCode = SizeCode.ToString(),
                    WitnessCode = WitnessCode.ToString(),
                    UserInitials = UserInitials,
                    UserId = this._userId,
                    CreatedDateTime = DateTime.SpecifyKind(this._createdDateTime, DateTimeKind.Unspecified),
                    LastModifiedUserId = this._lastModifiedUserId,
                    LastModifiedDateTime = DateTime.SpecifyKind(this._lastModifiedDateTime, DateTimeKind.Unspecified)
                }
            };
        }

        /// <summary>
        /// Skips the offline check in Save and always goes to the base save; MarkAsNotChild is not
        /// called on this path.
        /// </summary>
        public PatientBowelResult SaveNormal()
        {
            //This is just here to ensure the correct implementation of the Save() method.
            return base.Save();
        }

        public PatientBowelResult FromLocalItemCache(ICachedItem item)
        {
            // Returns null for any other item type instead of throwing.
            if (item is PatientBowelResultData)
                return (new PatientBowelResult(item));
            else
                return null;
            
        }

        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Base state comes first, then each field under its own name, including _version and
            // the column-less _userInitials.
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
            GetOrSet(info, "_eventDateTime", ref _eventDateTime, getState);
            GetOrSet(info, "_activityCode", ref _activityCode, getState);
            GetOrSet(info, "_consistencyCode", ref _consistencyCode, getState);
            GetOrSet(info, "_witnessCode", ref _witnessCode, getState);
            GetOrSet(info, "_sizeCode", ref _sizeCode, getState);
            GetOrSet(info, "_note", ref _note, getState);
            GetOrSet(info, "_isBMOccurred", ref _isBMOccurred, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_version", ref _version, getState);
            GetOrSet(info, "_userInitials", ref _userInitials, getState);
        }
        #endregion
    }


    public static class BowelMovement
    {
        /// <summary>
        /// Rows store member names, so renaming a member makes old rows fail ActivityCode's parse.
        /// </summary>
        public enum ActivityType
        {
            [Description("BM in Toilet")]
            InToilet,
            [Description("BM in Brief")]
            InDiaper, 
            [Description("BM in Bag")]
            InBag, 
            [Description("BM-Soiled Self")]
            SoiledSelf, 
            [Description("Toilet Sit-No BM")]
            NoBMToileted, 
            [Description("Inquired-No BM")]
            NoBMInquired 
        };


        /// <summary>
        /// None is the first member and the fallback for an unset witness; it has no description
        /// and is left out of GetWitnessCodes.
        /// </summary>
        public enum Witness {None, [Description("Witnessed")]Witnessed, [Description("Self Reported")]SelfReported, [Description("3rd Party Report")]ThirdPartyReport };
        
        /// <summary>
        /// None carries the -Select One- description here, while ConsistencyStr and SizeStr return
        /// empty text for None.
        /// </summary>
        public enum ConsistencyType { [Description("-Select One-")] None, Hard, Formed, Mushy, Liquidy };
        public enum SizeType { [Description("-Select One-")] None, Small, Medium, Large };        
                
        public static List<Witness> GetWitnessCodes()
        {
            List<Witness> output = new List<Witness>();
            // Enum.GetValues returns members in value order, so the list is Witnessed,
            // SelfReported, ThirdPartyReport.
            foreach(Witness r in Enum.GetValues(typeof(Witness)))
                if(r!=Witness.None)
                    output.Add(r);

            return output;
        }

        /// <summary>
        /// An extension on ActivityType that is true only for the two no-movement codes, the
        /// complement of IsBMOccurred's four.
        /// </summary>
        public static bool IsNoBMActivityType(this ActivityType activityType)
        {
            return (activityType == ActivityType.NoBMInquired || activityType == ActivityType.NoBMToileted);
        }
    }
}
