/*
 * Represents one persisted intervention recorded in a behavior treatment result. It links a result
 * GUID with optional intervention, side-effect and treatment GUIDs, and stores a medication name
 * and flag, a description, an outcome, side-effect text and a sequence number. Outcome is stored
 * in the database as the enum member's name and parsed back on read. Instances come from
 * CreateChild and are collected by BehaviorTreatmentResultInterventions, whose Add assigns SeqNo.
 * RegisterState carries all eleven mapped fields across mobile serialization.
 */
using System;
using NHibernate;
using NHibernate.Mapping;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Security;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Runtime.CompilerServices;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    [DortaRex.GalsaNex.Core.Offline.OfflineClass(PreferSaveLocal = true, CanCreate = true)]
    [Class(Lazy = false, Table = "tblTreatmentResultIntervention")]

    public class BehaviorTreatmentResultIntervention : BusinessBase<BehaviorTreatmentResultIntervention> 
    {
        #region Sorting Reference Numbers

        /// <summary>
        /// Outcome is saved as one of these member names through ToString. Renaming a member would
        /// make Enum.Parse throw on rows that still hold the old name.
        /// </summary>
        public enum OutcomeType
        {

            NoChange,
            Improved,
            Worsened,
            NotProvided
        }
        #endregion Sorting Reference Numbers

        #region Internal Properties

        /// <summary>
        /// The key is filled by the guid.comb generator when NHibernate saves the row, and
        /// GetIdValue returns it as the object's identity.
        /// </summary>
        [Id(0, Name = "_GUID", Column = "GUID", Access = "field", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        Guid _GUID = Guid.Empty;

        [Property(Column = "ResultGUID", Type = "Guid", Access = "field")]
        Guid _resultGUID = Guid.Empty;

        [Property(Column = "SideEffectGUID", Type = "Guid", Access = "field")]
        Guid? _sideEffectGUID = null;

        [Property(Column = "InterventionGUID", Type = "Guid", Access = "field")]
        Guid? _interventionGUID = null;

        /// <summary>
        /// The medication name has no initializer, so it stays null until set, and the IsMed flag
        /// defaults to false.
        /// </summary>
        [Property(Column = "MedicationName", Type = "String", Access = "field")]
        string _medName;

        [Property(Column = "IsMed", Type = "Boolean", Access = "field")]
        bool _isMed;

        [Property(Column = "InterventionDescription", Type = "String", Access = "field")]
        string _interventionDescription = string.Empty;

        [Property(Column = "TreatmentGUID", Type = "Guid", Access = "field")]
        Guid? _treatmentGuid;

        /// <summary>
        /// The outcome is stored as text and starts as the name of NotProvided, so a new object
        /// parses to OutcomeType.NotProvided.
        /// </summary>
        [Property(Column = "Outcome", Type = "String", Access = "field")]
        string _outcome = OutcomeType.NotProvided.ToString();

        [Property(Column = "SideEffects", Type = "String", Access = "field")]
        string _sideEffect = string.Empty;

        /// <summary>
        /// The sequence number stays at -1 until BehaviorTreatmentResultInterventions.Add
        /// overwrites it with its running counter.
        /// </summary>
        [Property(Column = "SeqNo", Type = "Int32", Access = "field")]
        int _seqNo = -1;

        #endregion Internal Properties

        #region Internal Initialization
        protected BehaviorTreatmentResultIntervention() { }
        #endregion Internal Initialization

        #region Public Properties

        /// <summary>
        /// The getter reads the field directly instead of going through GetPropertyValue, while the
        /// setter still uses SetPropertyValue with false as a fourth argument.
        /// </summary>
        public Guid ResultGUID
        {
            get { return _resultGUID; }
            set { SetPropertyValue(ref _resultGUID, value, "ResultGUID", false); }
        }

        public Guid? InterventionGUID
        {
            // Both accessors here, and those of TreatmentGUID, are kept out of inlining so each
            // runs as its own stack frame. Their setters pass no property name to
            // SetPropertyValue.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue<Guid?>(_interventionGUID); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetPropertyValue(ref _interventionGUID, value); }
        }

        public Guid? TreatmentGUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue<Guid?>(_treatmentGuid); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetPropertyValue(ref _treatmentGuid, value); }
        }

        public string MedicationName
        {
            get { return GetPropertyValue<string>(_medName); }
            // The property name passed here is "MedicationName".
            set { SetPropertyValue(ref _medName, value, "MedicationName"); }
        }

        public bool IsMed
        {
            get { return GetPropertyValue<bool>(_isMed); }
            set { SetPropertyValue(ref _isMed, value, "IsMed"); }
        }


        /// <summary>
        /// Gets the description of the intervention recorded in the behavior analysis result
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            // The value comes from the InterventionDescription column, yet the setter reports the
            // change under the name Description.
            get { return _interventionDescription; }
            set { SetPropertyValue(ref _interventionDescription, value, "Description"); }
        }

        public OutcomeType Outcome
        {
            // The getter parses the stored text on every read: "Improved" yields
            // OutcomeType.Improved. Setting Worsened stores "Worsened", and any text that is not a
            // member name makes Enum.Parse throw.
            get { return (OutcomeType)Enum.Parse(typeof(OutcomeType), _outcome); }
            set { SetPropertyValue(ref _outcome, value.ToString(), "Outcome"); }
        }

        public string SideEffect
        {
            // This is free text, kept separately from SideEffectGUID; neither one is derived from
            // the other.
            get { return _sideEffect; }
            set { SetPropertyValue(ref _sideEffect, value, "SideEffect"); }
        }

        public Guid? SideEffectGUID
        {
            get { return GetPropertyValue_Fast(_sideEffectGUID); }
            set { SetPropertyValue(ref _sideEffectGUID, value, "SideEffectGUID", false); }
        }

        public int SeqNo
        {
            get { return _seqNo; }
            set { SetPropertyValue(ref _seqNo, value, "SeqNo"); }
        }

        #endregion Public Properties

        #region Business Methods

        protected override object GetIdValue()
        {
            return _GUID;
        }

        #endregion Business Methods

        #region Factory Methods
        /// <summary>
        /// Factory method. Creates a new <see cref="BehaviorTreatmentResultIntervention" /> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="BehaviorTreatmentResultIntervention" />.</returns>
        internal static BehaviorTreatmentResultIntervention CreateChild()
        {
            // MarkAsChild runs right after creation, so the object is already a child when
            // AddNewCore inserts it.
            BehaviorTreatmentResultIntervention obj = DataPortal.Create<BehaviorTreatmentResultIntervention>();
            obj.MarkAsChild();
            return obj;
        }

        #endregion // Factory Methods

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // One method both writes and reads the state depending on getState, so each key string
            // must stay identical for the round trip. The order here differs from the field
            // declarations.
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_resultGUID", ref _resultGUID, getState);
            GetOrSet(info, "_interventionDescription", ref _interventionDescription, getState);
            GetOrSet(info, "_outcome", ref _outcome, getState);
            GetOrSet(info, "_sideEffect", ref _sideEffect, getState);
            GetOrSet(info, "_sideEffectGUID", ref _sideEffectGUID, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
            GetOrSet(info, "_interventionGUID", ref _interventionGUID, getState);
            GetOrSet(info, "_medName", ref _medName, getState);
            GetOrSet(info, "_isMed", ref _isMed, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
        }
        #region Root Data Access

        /// <summary>
        /// This body is empty, so a created object keeps its initializers: Outcome NotProvided,
        /// SeqNo -1, an empty description and side-effect text, and a null medication name.
        /// </summary>
        protected override void DataPortal_Create()
        {
        }
        #endregion
    }
}
