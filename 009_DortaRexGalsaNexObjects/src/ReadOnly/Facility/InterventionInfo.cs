/*
 * Represents one behavior intervention from tblBehaviorIntervention, mapped by NHibernate
 * attributes with direct field access. Through IKeyValueItem it offers its id as a string Key and
 * its description as DisplayTitle. GetStabItemForNone builds an extra in-memory entry with a fixed
 * id and the text <None>. RegisterState moves the four mapped fields.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    [Class(Table = "tblBehaviorIntervention", Lazy = false)]
    public class InterventionInfo : ReadOnlyBase<InterventionInfo>, IKeyValueItem
    {
        #region Business Properties

        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid;

        [Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Access="field")]
        private Guid _alcGUID;

        [Property(4, Column = "Description", Type = "String", Length = 100, Access = "field")]
        private string _description;

        [Property(5, Column = "IsMed", Type = "Boolean", Access = "field")]
        private bool _isMed;

        /// <summary>
        /// This fixed id string is used by GetStabItemForNone, which parses it into a Guid, so it
        /// must stay in valid GUID format.
        /// </summary>
        public const string GUID_FOR_NO_INTERVENTIONS_STR = "11111111-1111-1111-1111-111111111111";
        public const string GUID_FOR_CUSTOM_INTERVENTIONS_STR = "00000000-0000-0000-0000-000000000000";

        #region BusinessRelated Properties

        public Guid Guid
        {
            get
            {
                return _guid;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        public bool IsMed
        {
            get
            {
                return _isMed;
            }
        }

        #region Implemention of IKeyValueItem

        /// <summary>
        /// Key is the GUID in its default string form, so for the &lt;None&gt; entry it equals the
        /// text of GUID_FOR_NO_INTERVENTIONS_STR.
        /// </summary>
        public string Key
        {
            get { return Guid.ToString(); }
        }

        public string DisplayTitle
        {
            get { return Description; }
        }

        #endregion

        #endregion

        #endregion
        #region Base Overrides

        protected override object GetIdValue()
        {
            return this._guid;
        }

        /// <summary>
        /// The entry is built in memory only: its center id stays at its default and IsMed stays
        /// false.
        /// </summary>
        public static InterventionInfo GetStabItemForNone()
        {
            return new InterventionInfo { _guid = new Guid(GUID_FOR_NO_INTERVENTIONS_STR), _description = "<None>" };
        }

        #endregion
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_guid", ref this._guid, getState);
            this.GetOrSet(info, "_alcGUID", ref this._alcGUID, getState);
            this.GetOrSet(info, "_description", ref this._description, getState);
            this.GetOrSet(info, "_isMed", ref this._isMed, getState);
        }
    }
}
