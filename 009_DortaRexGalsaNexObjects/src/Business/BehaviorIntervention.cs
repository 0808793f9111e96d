/*
 * Represents one persisted intervention row under a behavior treatment: a treatment GUID, an
 * optional intervention GUID, a description, a medication flag and a sequence number. NHibernate
 * reads and writes the private fields directly through the mapping attributes. The public and
 * internal properties go through the base class's GetPropertyValue_Fast and SetPropertyValue
 * helpers. New instances come only from CreateChild, which marks them as children for a parent
 * list such as BehaviorInterventions. RegisterState carries the same six fields across mobile
 * serialization.
 */
using System;
using NHibernate;
using NHibernate.Mapping;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Security;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    [Class(Lazy = false, Table = "tblBehaviorTreatmentIntervention")]

    public class BehaviorIntervention : BusinessBase<BehaviorIntervention> 
    {
        #region Internal Properties

        /// <summary>
        /// The key is filled by the guid.comb generator when NHibernate saves the row, and
        /// GetIdValue and MarkAsNew both work on this field.
        /// </summary>
        [Id(0, Name = "_GUID", Column = "GUID", Access = "field", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        Guid _GUID = Guid.Empty;


        [Property(Column = "TreatmentGUID", Type = "Guid", Access = "field")]
        Guid _treatmentGuid = Guid.Empty;

        /// <summary>
        /// This is nullable and starts as null, unlike the treatment GUID, so a row can exist
        /// without an intervention link.
        /// </summary>
        [Property(Column = "InterventionGUID", Type = "Guid", Access = "field")]
        Guid? _interventionGuid = null;

        #endregion Internal Properties

        #region Internal Initialization
        protected BehaviorIntervention() { }

        internal Guid TreatmentGuid
        {
            get { return GetPropertyValue_Fast(_treatmentGuid); }
            set { SetPropertyValue(ref _treatmentGuid, value, "TreatmentGUID", false); }
        }



        /// <summary>
        /// The setter passes false as a fourth argument, as TreatmentGuid does, whereas Description
        /// and IsMedication use the shorter overload.
        /// </summary>
        internal Guid? InterventionGUID
        {
            get { return GetPropertyValue_Fast(_interventionGuid); }
            set { SetPropertyValue(ref _interventionGuid, value, "InterventionGUID", false); }
        }


        #endregion Internal Initialization

        #region Public Properties

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [Property(Column = "Description", Type = "String", Access = "field")]
        string _description = string.Empty;
        public string Description
        {
            get { return GetPropertyValue_Fast(_description); }
            set { SetPropertyValue(ref _description, value, "Description"); }
        }

        [Property(Column = "IsMedication", Type = "Boolean", Access = "field")]
        bool _isMedication = false;
        public bool IsMedication
        {
            get { return GetPropertyValue_Fast(_isMedication); }
            set { SetPropertyValue(ref _isMedication, value, "IsMedication"); }
        }

        /// <summary>
        /// The sequence number starts at -1, and nothing in this class assigns another value; any
        /// ordering must come from a caller.
        /// </summary>
        [Property(Column = "SeqNo", Type = "Int32", Access = "field")]
        int _seqNo = -1;
        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        /// <value>The sequence number.</value>
        public int SeqNo
        {
            get { return GetPropertyValue_Fast(_seqNo); }
            set { SetPropertyValue(ref _seqNo, value, "SeqNo"); }
        }

        #endregion

        /// <summary>
        /// Only the key and the treatment link are cleared before MarkNew. Description,
        /// IsMedication, SeqNo and InterventionGUID keep their current values.
        /// </summary>
        internal void MarkAsNew()
        {
            _GUID       = Guid.Empty;
            _treatmentGuid = Guid.Empty;

            MarkNew();
        }

        /// <summary>
        /// The identity the base class sees is the database GUID, so two objects that both hold an
        /// unassigned key report the same id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _GUID;
        }

        protected override void AddBusinessRules()
        {

        }
        #region Factory Methods
        /// <summary>
        /// Factory method. Creates a new <see cref="BehaviorIntervention" /> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="BehaviorIntervention" />.</returns>
        internal static BehaviorIntervention CreateChild()
        {
            // MarkAsChild runs right after creation, so the object is a child before
            // BehaviorInterventions.AddNewCore inserts it into the list.
            BehaviorIntervention obj = DataPortal.Create<BehaviorIntervention>();
            obj.MarkAsChild();
            return obj;
        }

        #endregion // Factory Methods

        #region Root Data Access

        /// <summary>
        /// This body is empty, so a created object keeps its field initializers: an empty
        /// description, false for the medication flag, -1 for SeqNo and a null intervention GUID.
        /// </summary>
        protected override void DataPortal_Create()
        {
        }
        #endregion

        /// <summary>
        /// Saves the behavior intervention.
        /// </summary>
        public override BehaviorIntervention Save()
        {
            return base.Save();
        }

        #region Serialization
        /// <summary>
        /// Gets or restores the object's state when serializing.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" />.</param>
        /// <param name="getState">Whether the object should get or set its state.</param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // One method both writes and reads the state depending on getState, so each key string
            // must stay identical for the round trip. The base state is handled before this
            // class's fields.
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_interventionGuid", ref _interventionGuid, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_isMedication", ref _isMedication, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
        }

        #endregion // Serialization
    }
}
