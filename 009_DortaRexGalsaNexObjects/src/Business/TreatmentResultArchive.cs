/*
 * Persists a snapshot of a treatment result in the archive table, with change tracking keyed on
 * its Guid, its version and its parent treatment Guid. The class carries data only. Every column
 * is an internal field that NHibernate reads and writes directly, and the internal constructor and
 * fields let other code in this assembly fill and read a record. RegisterState copies every field
 * for mobile serialization, GetIdValue exposes the Guid as identity, and MarkAsDirty lets code in
 * the assembly flag the record as changed.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Core.Sql;
using System.Data.SqlServerCe;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// The ChangeTracking attribute names its members by string, so renaming _guid, _recordVersion
    /// or _treatmentGuid means updating the attribute too.
    /// </summary>
    [Serializable]
    [Class(0, Table = "qm_archive_tblTreatmentResult", Lazy = false)]
    [ChangeTracking(TypeName="TreatmentResult", Enabled=true, GUIDMember="_guid", VersionMember="_recordVersion", ParentGUIDMember="_treatmentGuid", NoteMember="_reasonOfChanges")]
    public class TreatmentResultArchive : BusinessBase<TreatmentResultArchive>
    {
        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(2, Class = "guid.comb")]
        internal Guid _guid;

        /// <summary>
        /// Drives NHibernate's optimistic version check on update, and is also the VersionMember
        /// that change tracking reads.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        internal int _recordVersion;

        [Property(4, Column = "TreatmentGUID", Type = "Guid", Access = "field")]
        internal Guid _treatmentGuid;

        [Property(5, Column = "ScheduledTime", Type = "DateTime", Access = "field")]
        internal DateTime _scheduledTime;

        [Property(6, Column = "AdministeredTime", Type = "DateTime", Access = "field")]
        internal DateTime _administeredTime;

        /// <summary>
        /// Stored as StringClob with Length 255. It starts as an empty string, unlike the nullable
        /// text columns below, which start null, so a fresh object gives "" here but null there.
        /// </summary>
        [Property(8, Column = "AdditionalComments", Type = "StringClob", Length = 255, Access = "field")]
        internal string _additionalComments = string.Empty;

        [Property(9, Column = "Exception", Type = "String", Access = "field")]
        internal string _exception = string.Empty;

        /// <summary>
        /// Nullable, so a result without a schedule stores NULL, while ScheduledTime itself is a
        /// plain DateTime.
        /// </summary>
        [Property(11, Column = "ScheduleGUID", Type = "Guid", Access = "field")]
        internal Guid? _scheduleGuid;

        [Property(Column = "BodyLocationCode", Type = "String", Length = 20, Access = "field", NotNull = false)]
        internal string _bodyLocationCode = null;

        [Property(Column = "IsModified", Type = "Boolean", Access = "field")]
        internal bool _isModified;

        [Property(Column = "ContactGUID", Type = "Guid", Access = "field")]
        internal Guid _contactGUID;

        [Property(Column = "ScheduledTimeEnd", Type = "DateTime", Access = "field")]
        internal DateTime _scheduledTimeEnd;

        [Property(Column = "SplitGUID", Type = "Guid", Access = "field")]
        internal Guid? _splitGuid = null;

        [Property(Column = "FromEBox", Type = "Boolean", Access = "field")]
        internal bool _fromEBox;

        [Property(Column = "Reason", Type = "String", Length = 255, Access = "field", NotNull = false)]
        internal string _reasonGiven = null;

        /// <summary>
        /// Decimal and nullable, so when no dose is recorded the value stays null rather than 0.
        /// </summary>
        [Property(Column = "Doses", Type = "Decimal", Access = "field", NotNull = false)]
        internal decimal? _dosesGiven = null;

        /// <summary>
        /// One of six vital result strings of up to 255 characters each; VitalSignTreatment reports
        /// a DataToRecordCount of 6.
        /// </summary>
        [Property(Column = "VitalResult1", Type = "String", Length = 255, Access = "field", NotNull = false)]
        internal string _vital1 = null;

        [Property(Column = "VitalResult2", Type = "String", Length = 255, Access = "field", NotNull = false)]
        internal string _vital2 = null;

        [Property(Column = "VitalResult3", Type = "String", Length = 255, Access = "field", NotNull = false)]
        internal string _vital3 = null;

        [Property(Column = "VitalResult4", Type = "String", Length = 255, Access = "field", NotNull = false)]
        internal string _vital4 = null;

        [Property(Column = "VitalResult5", Type = "String", Length = 255, Access = "field", NotNull = false)]
        internal string _vital5 = null;

        [Property(Column = "VitalResult6", Type = "String", Length = 255, Access = "field", NotNull = false)]
        internal string _vital6 = null;

        [Property(Column = "ResultTypeCode", Type = "String", Length = 2, Access = "field", NotNull = false)]
        internal string _resultTypeCode = null;

        [Property(Column = "WitnessGUID", Type = "Guid", Access = "field", NotNull = false)]
        internal Guid? _witnessGuid = null;

        /// <summary>
        /// Int16, so it holds at most 32767 seconds, a little over nine hours.
        /// </summary>
        [Property(Column = "ElapsedSeconds", Type = "Int16", Access = "field", NotNull = false)]
        internal short _elapsedSeconds;

        /// <summary>
        /// Three-state: null means the flag was never set, which is distinct from false.
        /// </summary>
        [Property(Column = "ScannedFlag", Type = "Boolean", Access = "field", NotNull = false)]
        internal bool? _scannedFlag = null;

        [Property(Column = "PatientGUID", Type = "Guid", Access = "field", NotNull = false)]
        internal Guid? _patientGuid = null;

        [Property(Column = "IsStockItem", Type = "Boolean", Access = "field", NotNull = false)]
        internal bool? _stockItem = null;


        /// <summary>
        /// Internal, so only code in this assembly can create a record.
        /// </summary>
        internal TreatmentResultArchive()
        { /* Require use of factory method */ }

        /// <summary>
        /// Base state goes first, then all 28 fields, each under a key equal to its field name. The
        /// same calls write or read depending on getState, so a field added to the mapping also
        /// needs a line here, or it is not carried.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_scheduledTime", ref _scheduledTime, getState);
            GetOrSet(info, "_administeredTime", ref _administeredTime, getState);
            GetOrSet(info, "_additionalComments", ref _additionalComments, getState);
            GetOrSet(info, "_exception", ref _exception, getState);
            GetOrSet(info, "_scheduleGuid", ref _scheduleGuid, getState);
            GetOrSet(info, "_bodyLocationCode", ref _bodyLocationCode, getState);
            GetOrSet(info, "_isModified", ref _isModified, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_scheduledTimeEnd", ref _scheduledTimeEnd, getState);
            GetOrSet(info, "_splitGuid", ref _splitGuid, getState);
            GetOrSet(info, "_fromEBox", ref _fromEBox, getState);
            GetOrSet(info, "_reasonGiven", ref _reasonGiven, getState);
            GetOrSet(info, "_dosesGiven", ref _dosesGiven, getState);
            GetOrSet(info, "_vital1", ref _vital1, getState);
            GetOrSet(info, "_vital2", ref _vital2, getState);
            GetOrSet(info, "_vital3", ref _vital3, getState);
            GetOrSet(info, "_vital4", ref _vital4, getState);
            GetOrSet(info, "_vital5", ref _vital5, getState);
            GetOrSet(info, "_vital6", ref _vital6, getState);
            GetOrSet(info, "_resultTypeCode", ref _resultTypeCode, getState);
            GetOrSet(info, "_witnessGuid", ref _witnessGuid, getState);
            GetOrSet(info, "_elapsedSeconds", ref _elapsedSeconds, getState);
            GetOrSet(info, "_scannedFlag", ref _scannedFlag, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_stockItem", ref _stockItem, getState);
        }

        protected override object GetIdValue()
        {
            return (_guid);
        }

        /// <summary>
        /// Makes the protected MarkDirty, called with true, reachable from other code in this
        /// assembly.
        /// </summary>
        internal void MarkAsDirty()
        {
            MarkDirty(true);
        }
    }
}
