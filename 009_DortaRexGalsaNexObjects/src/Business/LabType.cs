/*
 * Maps one lab type row through NHibernate attributes on its private fields and exposes it mostly
 * read-only, with the specimen type held as text in the row and as a lazily parsed enum in memory.
 * Add builds new rows, and two factory methods build display-only placeholders that IsStub
 * recognises. Remove flags the row as deleted instead of dropping it, and Save stamps creator or
 * modifier data before handing off to the base class. RegisterState carries every mapped field,
 * plus the parsed specimen cache, across serialization.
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
    [Class(Table = "LabType", Lazy = false)]
    public class LabType : BusinessBase<LabType>
    {

        #region Business Properties and Methods

        /// <summary>
        /// Stays Guid.Empty until the first save, when the guid.comb generator fills it, so an
        /// unsaved object created by Add also reports IsStub as true.
        /// </summary>
        [Id(0, Name = "_id", Column = "ID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private Guid _id;

        [Property(Column = "OrganizationId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _organizationId;


        [Property(Column = "Title", Type = "String", Length = 100, Access = "field")]
        private String _title;

        [Property(Column = "SpecimenType", Type = "String", Length = 100, Access = "field")]
        private string _specimenType;
        /// <summary>
        /// In-memory cache of the parsed _specimenType, where null means not yet parsed; the
        /// SpecimenType setter keeps it in step, and it is serialized along with the string.
        /// </summary>
        private SpecimenTypes? _specType;

        [Property(Column = "CreatedByUserId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _createdByUserId;

        [Property(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _createdDateTime;

        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _lastModifiedUserId;

        [Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _lastModifiedDateTime;

        [Property(Column = "IsDeleted", Type = "Boolean", Access = "field")]
        private bool _isMarkedDeleted;

        [Property(Column = "IsMostUsed", Type = "Boolean", Access = "field")]
        private bool _isMostUsed;

        public Guid Id
        {
            get { return _id; }
        }

        public Guid OrganizationId
        {
            // A row whose OrganizationId column is null reads as Guid.Empty; such rows are the
            // ones LabTypeList.GetForAlcAndDefault fetches alongside a given organization's own.
            get { return _organizationId ?? Guid.Empty; }
        }


        public String Title
        {
            get { return _title; }
            set { SetPropertyValue(ref _title, value, "Title"); }
        }

        /// <summary>
        /// The stored string is parsed case-insensitively on first read. Anything unknown, null or
        /// empty becomes SpecimenTypes.Unknown, and that result is cached. Example: "blood" and
        /// "BLOOD" both read as the same value.
        /// </summary>
        public SpecimenTypes SpecimenType
        {
            get
            {
                if(_specType==null)
                {
                    SpecimenTypes temp;
                    _specType = Enum.TryParse(_specimenType, true, out temp) ? temp : SpecimenTypes.Unknown;
                }
                return _specType.Value;
            }
            set
            {
                // Compares against the cache, not the stored string. If the getter has never run,
                // the cache is null and the first set always writes. Setting the value that was
                // just read skips the write and raises no change.
                if(_specType!=value)
                {
                    _specType = value;
                    // The string column receives the enum member name, so parsing it again after a
                    // fresh load returns the same member.
                    SetPropertyValue(ref _specimenType, value.ToString(), "SpecimenType");
                }
            }
        }

        public bool IsMarkedDeleted
        {
            get { return _isMarkedDeleted; }
        }

        public bool IsMostUsed
        {
            get { return _isMostUsed; }
        }
        public bool IsActive
        {
            get { return !_isMarkedDeleted; }
        }

        /// <summary>
        /// Neither overload sets _id or the audit fields: the id comes from the generator on save,
        /// and Save fills the creator fields because the object is still new.
        /// </summary>
        public static LabType Add(Guid organizationId, String title)
        {
            return new LabType { _organizationId = organizationId, _title = title };
        }
        public static LabType Add(Guid organizationId, String title, string specimentType)
        {
            // The specimen text is stored as given and is only checked when SpecimenType is first
            // read, where anything that does not parse reads as Unknown.
            return new LabType { _organizationId = organizationId, _title = title, _specimenType = specimentType };
        }



        /// <summary>
        /// Returns a "SELECT" labtype object.  This is for display
        /// in the dropdown list only and is never saved to the db
        /// </summary>
        /// <returns></returns>
        public static LabType GetStubForSelectRecord()
        {
            return new LabType { _title = "SELECT", _id = Guid.Empty };
        }


        /// <summary>
        /// Returns an "OTHER TYPES" delimiter labtype object.  This is for display
        /// in the dropdown list only and is never saved to the db
        /// </summary>
        /// <returns></returns>
        public static LabType GetStubForOtherTypesDelimiter()
        {
            return new LabType { _title = "OTHER TYPES", _id = OtherTypeDelimiterGuid };
        }



        public static Guid OtherTypeDelimiterGuid
        {
            // Parsed afresh on every read; both IsStub and the delimiter stub compare against this
            // value.
            get { return Guid.Parse("11111111-1111-aaaa-aaaa-1234567890ab"); }
        }

        public bool IsStub
        {
            get
            {
                // True for both placeholder kinds, and for any object whose id is still
                // Guid.Empty.
                return (this._id == OtherTypeDelimiterGuid || this._id==Guid.Empty);
            }
        }

        public void Remove()
        {
            // Only the IsDeleted flag changes and the row stays. IsActive turns false, so
            // LabTypeList leaves the item out unless its id is the one forced to show.
            SetPropertyValue(ref _isMarkedDeleted, true, "IsDeleted");
        }

        public override LabType Save()
        {
            // A new object gets only creator stamps and an existing one only modifier stamps, both
            // in local time, so a row saved once keeps null modifier columns until it is saved
            // again.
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
        #endregion      //Business Properties and Methods

        #region Private Methods

        ///<summary>
        ///Make sure that there is an Id property
        ///</summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion      //Private Methods


        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Base state is registered first, then every mapped field by name. _specType is
            // included so a parsed or newly set specimen value travels with the object.
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "_specimenType", ref _specimenType, getState);
            GetOrSet(info, "_specType", ref _specType, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
            GetOrSet(info, "_isMarkedDeleted", ref _isMarkedDeleted, getState);
            GetOrSet(info, "_isMostUsed", ref _isMostUsed, getState);
        }

        public LabType() { }

        #endregion
    }
}
