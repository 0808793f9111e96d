/*
 * Defines a persisted PPE requirement tied to an AlcId, holding a level and instructions, along
 * with a list type that fills in defaults. The level is stored as text in the PpeLevel column,
 * turned into the PPERequired enum on first read, and then cached. Both Save overloads stamp audit
 * fields before handing off to the base class. PpeRequirements.GetForAlcAndDefault loads the saved
 * rows for one AlcId and appends an unsaved default for each of four standard levels that has no
 * row yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;

using NHibernate;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// PpeRequirement BusinessObject
    /// </summary>
    [Serializable]
    [Class(Table = @"PpeRequirements", Lazy = false)]
    public class PpeRequirement : BusinessBase<PpeRequirement>
    {
        /// <summary>
        /// Serves as the primary key, generated by NHibernate's guid.comb generator. The empty Guid
        /// marks an unsaved object.
        /// </summary>
        [Id(0, Name = "_id", Column = "ID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private Guid _id;

        /// <summary>
        /// Gets the Id value (read only accessor)
        /// </summary>
        public Guid Id => _id;


        [Property(Column = "AlcId", Type = "Guid", Access = "field")]
        private Guid _alcId;

        /// <summary>
        /// Gets the AlcId value (read only accessor)
        /// </summary>
        public Guid AlcId => _alcId;


        [Property(Column = "PpeLevel", Type = "String", Length = 50, Access = "field")]
        private string _ppeLevel;

        /// <summary>
        /// Caches the parsed level and stays null until the first read or set. RegisterState
        /// serializes it alongside the text.
        /// </summary>
        private PPERequired? _ppeLevelValue;

        /// <summary>
        /// Gets the PpeLevel value (read only accessor)
        /// </summary>
        public PPERequired PpeLevel
        {
            get
            {
                // Parses the stored text once, with NotSpecific passed as the fallback, and caches
                // whatever comes back.
                if (!_ppeLevelValue.HasValue)
                {
                    _ppeLevelValue = _ppeLevel.TryParse<PPERequired>(PPERequired.NotSpecific);
                }

                return _ppeLevelValue.Value;
            }

            // The setter is private, so the level is set only through Add. The column receives the
            // Description() text of the value, not the raw enum.
            private set
            {
                _ppeLevelValue = value;
                _ppeLevel = _ppeLevelValue.Description();
                this.SetPropertyValue(ref _ppeLevel, _ppeLevelValue.Description()); //This includes the rise of register watching
            }
        }

        [Property(Column = "PpeInstructions", Type = "String", Length = 500, Access = "field")]
        private string _ppeInstructions;

        /// <summary>
        /// Gets or sets the PpeInstructions value
        /// </summary>
        public string PpeInstructions
        {
            get => _ppeInstructions;
            set => this.SetPropertyValue(ref _ppeInstructions, value);
        }

        /// <summary>
        /// Builds a new unsaved requirement without writing anything to the database. _alcId is
        /// assigned directly because AlcId has no setter, while the level and instructions go
        /// through their setters.
        /// </summary>
        public static PpeRequirement Add(Guid aldId, PPERequired required, string instruction)
        {
            var newPpe = new PpeRequirement
            {
                _alcId = aldId,
                PpeLevel = required,
                PpeInstructions = instruction
            };

            return newPpe;
        }

        /// <summary>
        /// Audit columns that only the Save overrides fill in.
        /// </summary>
        [Property(Column = "CreatedByUserId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid? _createdByUserId;

        [Property(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = true)]
        private DateTime? _createdDateTime;

        [Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = true)]
        private Guid? _lastModifiedUserId;

        [Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = "field", NotNull = true)]
        private DateTime? _lastModifiedDateTime;

        /// <summary>
        /// Stamps the creation user and time only while IsNew, and refreshes the last-modified user
        /// and time on every save. Times come from the local DateTime.Now and the user is the
        /// logged-in user's ContactGUID. The parameterless Save overload follows the same steps.
        /// </summary>
        public override void Save(ISession session)
        {
            if (IsNew)
            {
                _createdDateTime = System.DateTime.Now;
                _createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
            }

            _lastModifiedDateTime = System.DateTime.Now;
            _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            base.Save(session);
        }

        public override PpeRequirement Save()
        {
            if (IsNew)
            {
                _createdDateTime = System.DateTime.Now;
                _createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
            }
            _lastModifiedDateTime = System.DateTime.Now;
            _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            return base.Save();
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Registers each field under its own name for mobile serialization, and reading and
        /// writing share these names. A new persisted field needs a line here too.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // Register any instance  and static member variables here
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_alcId", ref _alcId, getState);
            GetOrSet(info, "_ppeLevel", ref _ppeLevel, getState);
            GetOrSet(info, "_ppeLevelValue", ref _ppeLevelValue, getState);
            GetOrSet(info, "_ppeInstructions", ref _ppeInstructions, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
        }
    }

    /// <summary>
    /// PpeRequirements Business Object List
    /// </summary>
    [Serializable]
    public class PpeRequirements : BusinessListBase<PpeRequirements, PpeRequirement>
    {
        /// <summary>
        /// Fetches every saved requirement for the given AlcId, then adds a default for each of
        /// Standard, Contact, Droplet and Airborne that is missing from the result. Saved levels
        /// outside those four stay in the list. Example: if only a Droplet row exists, three new
        /// unsaved items are appended for Standard, Contact and Airborne.
        /// </summary>
        public static PpeRequirements GetForAlcAndDefault(Guid alcGuid)
        {
            var lst = DataPortal.Fetch<PpeRequirements>(
                new ListCriteria(typeof(PpeRequirement))
                {
                    Filter = ExtraFilter.Equals(@"AlcId", alcGuid)
                });

            var o = new Dictionary<PPERequired, string>
            {
                {PPERequired.Standard, "No PPE required when interacting with resident."},
                {PPERequired.Contact, "Wear face mask and use disposable gloves when interacting with resident."},
                {PPERequired.Droplet, "Wear face mask, goggles, gown, and gloves when interacting with resident."},
                {PPERequired.Airborne, "Wear respirator, face shield, gown, and gloves when interacting with resident"},
            };

            // Each dictionary key is checked against lst and added at most once, so a level that
            // is already present never gets a default.
            foreach (var item in o.Where(x => !lst.Any(y => y.PpeLevel == x.Key)))
            {
                lst.Add(PpeRequirement.Add(alcGuid, item.Key, item.Value));
            }

            return lst;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Register any instance  and static member variables here
        }
    }
}
