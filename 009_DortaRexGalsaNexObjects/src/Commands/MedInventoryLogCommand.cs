/*
 * Records medication inventory events and changes the matching inventory row, all through the data
 * portal. MedInventoryLogCommand carries one event's values. The caller sets its properties and
 * calls Log. On the server, ExecuteInTransaction first inserts a log row through
 * ExecuteInventoryLogCommand and then hands over to the base class; InitCommand overrides a base
 * hook to fill an IDbCommand with the inventory update. Each subclass fixes the event type string,
 * and some also replace the SQL, skip or double the log row, or save to an offline local
 * repository instead of calling the base. RegisterState lists the fields carried between client
 * and server, so a new field meant to travel needs an entry there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using Res = DortaRex.GalsaNex.Objects.Properties.Resources;
using ISession = NHibernate.ISession;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using System.Linq;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class MedInventoryLogCommand : SessionCommand
    {
        #region Data Access

        private DateTime? _entryDateTime;
        private Guid? _witnessGUID;
        private Guid? _contactGUID;
        private decimal _amount;
        private Guid? _referenceGUID;
        private string _referenceType;
        private Guid _treatmentGUID;
        private decimal? _currentQuantity;
        private string _eventType;
        private decimal? _remainingQuantity;
        private string _note;

        #endregion

        /// <summary>
        /// Leaves every field at its default, so EventType and ContactGUID stay null.
        /// </summary>
        protected MedInventoryLogCommand() { /* require use of factory methods */ }

        /// <summary>
        /// Stores the event type and, when a user is logged in, that user's contact GUID. With
        /// nobody logged in, ContactGUID stays null and nothing later in this class sets it.
        /// </summary>
        public MedInventoryLogCommand(string eventType)
        {
            _eventType = eventType;
            if (UserIdentity.LoggedInUser != null)
                _contactGUID = UserIdentity.LoggedInUser.ContactGUID;
        }

        public DateTime? EntryDateTime
        {
            get { return _entryDateTime; }
            set { _entryDateTime = value; }
        }

        public Guid? ContactGUID
        { get { return _contactGUID; } }

        public Guid? WitnessGUID
        {
            get { return _witnessGUID; }
            set { _witnessGUID = value; }
        }

        public string EventType
        { get { return _eventType; } }

        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        public Guid? ReferenceGUID
        {
            get { return _referenceGUID; }
            set { _referenceGUID = value; }
        }

        public string ReferenceType
        {
            get { return _referenceType; }
            set { _referenceType = value; }
        }

        public Guid TreatmentGuid
        {
            get { return _treatmentGUID; }
            set { _treatmentGUID = value; }
        }

        public decimal? CurrentQuantity
        {
            get { return _currentQuantity.HasValue ? _currentQuantity.Value : (decimal?)null; }
            set { _currentQuantity = value; }
        }

        public decimal? RemainingQuantity
        {
            get { return _remainingQuantity;}
            set { _remainingQuantity = value; }
        }

        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }

        /// <summary>
        /// Stores the session for the server-side code, then runs the command through
        /// DataPortal.Execute. The parameterless overload passes null, so a session kept from an
        /// earlier call is cleared rather than reused.
        /// </summary>
        public void Log(ISession session)
        {
            Session = session;
            DataPortal.Execute(this);
        }

        public void Log()
        {
            Log(null);
        }

        public static void Log(MedInventoryLogCommand cmd, ISession session)
        {
            cmd.Log(session);
        }

        protected override void InitCommand(IDbCommand command)
        {
            command.CommandType = CommandType.Text;
            command.CommandText = Res.SQLUpdateInventoryLog;

            Database.BuildCommandParameters(command, new object[]
                { "@TreatmentGUID", TreatmentGuid
                , "@LastUpdated", EntryDateTime
                , "@LastUpdateContactGUID", ContactGUID
                , "@Amount", Amount
                }, true);
        }

        #region Server-side Methods

        /// <summary>
        /// Order matters: the log row is written first, on the same session, and only then does the
        /// base class run. If the insert throws, the base call never happens.
        /// </summary>
        public override void ExecuteInTransaction(NHibernate.ISession session)
        {
            this.ExecuteInventoryLogCommand(session);
            base.ExecuteInTransaction(session);
        }

        protected virtual void ExecuteInventoryLogCommand(NHibernate.ISession session)
        {
            // Uses the session's own connection for the log insert. Only the ten listed properties
            // are bound, each under its own parameter name.
            using (var cmd = session.Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Res.SQLExecuteInventoryLog;
                Database.BuildCommandParameters(cmd, new object[]
                    { "@TreatmentGUID", TreatmentGuid
                    , "@EntryDateTime", EntryDateTime
                    , "@ContactGUID", ContactGUID
                    , "@WitnessGUID", WitnessGUID
                    , "@EventType", EventType
                    , "@Amount", Amount
                    , "@CurrentQuantity", CurrentQuantity
                    , "@ReferenceGUID", ReferenceGUID
                    , "@ReferenceType", ReferenceType
                    , "@Note", Note
                    }, true);
                // enlist in session's transaction if exists
                if (session.Transaction != null)
                    session.Transaction.Enlist(cmd);

                // Affected rows are not checked; any database error propagates out of
                // ExecuteInTransaction.
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        /// <summary>
        /// The string keys pair each field with its entry in info, so a key must stay the same on
        /// both ends of the trip.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // Only register state local properties that need to be 
            // passed to the server and back
            GetOrSet(info, "_entryDateTime", ref _entryDateTime, getState);
            GetOrSet(info, "_witnessGUID", ref _witnessGUID, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_amount", ref _amount, getState);
            GetOrSet(info, "_referenceGUID", ref _referenceGUID, getState);
            GetOrSet(info, "_referenceType", ref _referenceType, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            GetOrSet(info, "_currentQuantity", ref _currentQuantity, getState);
            GetOrSet(info, "_eventType", ref _eventType, getState);
            GetOrSet(info, "_remainingQuantity", ref _remainingQuantity, getState);
            GetOrSet(info, "_note", ref _note, getState);
        }
    }

    /// <summary>
    /// OfflineClass here allows update only. The reconciliation and stock-check commands also allow
    /// create and set IncrementCount false, and the other event types in this file carry no
    /// OfflineClass at all.
    /// </summary>
    [Serializable]
    [OfflineClass(CanUpdate = true)]
    public class MedPassMedInventoryLogCommand : MedInventoryLogCommand
    {
        public MedPassMedInventoryLogCommand() : base("MED PASS") { }
    }

    [Serializable]
    public class MedPassEditMedInventoryLogCommand : MedInventoryLogCommand
    {
        public MedPassEditMedInventoryLogCommand() : base("MED PASS EDIT") { }
    }

    [Serializable]
    public class DeliveryMedInventoryLogCommand : MedInventoryLogCommand
    {
        public DeliveryMedInventoryLogCommand() : base("DELIVERY") { }
    }

    [Serializable]
    public class DisposalMedInventoryLogCommand : MedInventoryLogCommand
    {
        public DisposalMedInventoryLogCommand() : base("DISPOSAL") { }
    }

    [Serializable]
    [OfflineClass(CanCreate = true, CanUpdate = true, IncrementCount = false)]
    public class ReconciliationMedInventoryLogCommand : MedInventoryLogCommand
    {
        public ReconciliationMedInventoryLogCommand() : base("RECONCILIATION") { }

        /// <summary>
        /// Replaces the default update with the reconcile statement. Only the treatment and a
        /// reconciled time are bound, and a null EntryDateTime becomes the current local time.
        /// </summary>
        protected override void InitCommand(IDbCommand command)
        {
            command.CommandType = CommandType.Text;
            command.CommandText = Res.SQLReconcileInventoryLog;

            Database.BuildCommandParameters(command
                , "@TreatmentGUID", TreatmentGuid
                , "@LastReconciledDateTime", EntryDateTime ?? DateTime.Now
            );
        }

        #region Server-side Methods

        /// <summary>
        /// Offline path: when a local repository exists and offline mode is on, the reconciliation
        /// is stored locally and the method returns, so the base DataPortal_Execute is skipped.
        /// Otherwise the normal server path runs.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            var localRepo = OfflineMonitor.LocalRepository;
            if (localRepo != null && OfflineMonitor.OfflineEnabled)
            {
                // The dates are reset to DateTimeKind.Unspecified, so the stored values carry no
                // local or UTC tag. LastReconciledDateTime falls back to now exactly as
                // InitCommand does, and UpdateMedInventoryQuantity is set to false for this entry.
                var reconLogData = new MedInventoryLogData
                {
                    GUID = Database.GenerateCombGUID(),
                    TreatmentGuid = TreatmentGuid,
                    EntryDateTime = EntryDateTime == null ? (DateTime?)null : DateTime.SpecifyKind(EntryDateTime.Value, DateTimeKind.Unspecified),
                    ContactGUID = ContactGUID,
                    WitnessGUID = WitnessGUID,
                    EventType = EventType,
                    Amount = Amount,
                    CurrentQuantity = CurrentQuantity,
                    ReferenceGUID = ReferenceGUID,
                    ReferenceType = ReferenceType,
                    LastReconciledDateTime = DateTime.SpecifyKind((EntryDateTime.HasValue ? EntryDateTime.GetValueOrDefault() : DateTime.Now), DateTimeKind.Unspecified),
                    Note = Note,
                    UpdateMedInventoryQuantity = false
                };

                var reconLogWrapper = new MedInventoryLogWrapper(reconLogData);
                // The item is keyed by the same comb GUID that was written into the data.
                localRepo.SaveItem(reconLogWrapper, reconLogData.GUID);

                return;
            }

            base.DataPortal_Execute();
        }

        #endregion
    }

    [Serializable]
    [OfflineClass(CanCreate = true, CanUpdate = true, IncrementCount = false)]
    public class CompleteStockCheckCommand : MedInventoryLogCommand
    {
        #region Data Access

        private MobileList<Guid> _patientGuids;

        #endregion

        public IList<Guid> PatientGuids
        {
            get { return _patientGuids; }
            // Stores the value as a MobileList<Guid>, so the getter returns that wrapper rather
            // than the list object the caller passed.
            set { _patientGuids = new MobileList<Guid>(value); }
        }

        public CompleteStockCheckCommand() : base("STOCKCHECK")
        { }

        internal static void InitializeCommand(IDbCommand command, DateTime stockCheckCompleted, IList<Guid> patientGuids)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            command.CommandType = CommandType.Text;
            var parameters = new List<object> { "@stockCheckCompleted", stockCheckCompleted };

            if (patientGuids != null && patientGuids.Count > 0)
            {
                for (var x = 0; x < patientGuids.Count; x++)
                {
                    parameters.Add(string.Format("@patientGuid_{0}", x));
                    parameters.Add(patientGuids[x]);
                }

                command.CommandText = string.Format(Res.SQLUpdateStockCheck,
                    string.Join(", ", parameters.Where((p) =>
                    {
                        // IndexOf returns the first matching position. Names are unique and sit at
                        // even indexes, while the date and the GUID values sit at odd ones, so
                        // even a repeated patient GUID resolves to an odd index and is dropped.
                        // For two patients the list is [@stockCheckCompleted, date,
                        // @patientGuid_0, g0, @patientGuid_1, g1]; indexes 2 and 4 are kept, and
                        // {0} becomes "@patientGuid_0, @patientGuid_1".
                        var index = parameters.IndexOf(p);
                        return index != 0 && index % 2 == 0;
                    }).ToList()));
            }
            else
            {
                // With a null or empty patient list, {0} is filled with a quoted Guid.Empty
                // literal instead of parameter names, and only @stockCheckCompleted is bound.
                command.CommandText = string.Format(Res.SQLUpdateStockCheck, string.Format("'{0}'", Guid.Empty));
            }

            Database.BuildCommandParameters(command, parameters.ToArray());
        }

        protected override void InitCommand(IDbCommand command)
        {
            // A null EntryDateTime becomes the current time. A null PatientGuids takes the
            // Guid.Empty branch in InitializeCommand.
            InitializeCommand(command, EntryDateTime ?? DateTime.Now, PatientGuids);
        }

        /// <summary>
        /// Because this override does nothing, ExecuteInTransaction writes no inventory log row for
        /// a stock check.
        /// </summary>
        protected override void ExecuteInventoryLogCommand(NHibernate.ISession session)
        {
            // intentionally blank, since we don't want the base behavior
        }

        #region Server-side Methods

        /// <summary>
        /// Mirrors the reconciliation offline path but stores a StockCheckLogData. A null
        /// PatientGuids is saved as an empty list, and the completion time falls back to now.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            var localRepo = OfflineMonitor.LocalRepository;
            if (localRepo != null && OfflineMonitor.OfflineEnabled)
            {
                var stockCheckData = new StockCheckLogData
                {
                    GUID = Database.GenerateCombGUID(),
                    StockCheckCompleted = DateTime.SpecifyKind(EntryDateTime.HasValue ? EntryDateTime.GetValueOrDefault() : DateTime.Now, DateTimeKind.Unspecified),
                    PatientGuids = PatientGuids?.ToList() ?? new List<Guid>()
                };

                var stockCheckWrapper = new StockCheckLogWrapper(stockCheckData);
                localRepo.SaveItem(stockCheckWrapper, stockCheckData.GUID);

                return;
            }
            base.DataPortal_Execute();
        }
        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // Only register state local properties that need to be 
            // passed to the server and back
            GetOrSet(info, "_patientGuids", ref _patientGuids, getState);
        }
    }

    [Serializable]
    public class MergeMedInventoryLogCommand : MedInventoryLogCommand
    {
        public MergeMedInventoryLogCommand() : base("MERGE MED") { }

        /// <summary>
        /// Adds Amount to CurrentQuantity, so a negative Amount lowers it. It also stamps
        /// LastReconciledDateTime, defaulting to now. The inherited ExecuteInventoryLogCommand
        /// still writes a MERGE MED log row first.
        /// </summary>
        protected override void InitCommand(IDbCommand command)
        {
            command.CommandType = CommandType.Text;
            command.CommandText = @"
UPDATE
    tblMedInventory
SET
    LastReconciledDateTime = @LastReconciledDateTime
    ,LastUpdateContactGUID = @LastUpdateContactGUID
    ,CurrentQuantity = CurrentQuantity + @Amount
WHERE
    TreatmentGUID = @TreatmentGUID";
            
            Database.BuildCommandParameters(command
                , "@LastReconciledDateTime", EntryDateTime ?? DateTime.Now
                , "@LastUpdateContactGUID", ContactGUID
                , "@Amount", Amount
                , "@TreatmentGUID", TreatmentGuid
                );
        }
    }

    [Serializable]
    public class InventoryTransferredCommand : MedInventoryLogCommand
    {
        #region Data Access

        /// <summary>
        /// Source treatment, destination treatment and quantity moved. ExecuteInventoryLogCommand
        /// copies them into the base properties, and InitCommand binds the two GUIDs directly.
        /// </summary>
        private Guid _fromGuid;
        private Guid _toGuid;
        private decimal _qty;

        #endregion

        /// <summary>
        /// Leaves all three transfer fields at their defaults until RegisterState sets them.
        /// </summary>
        private InventoryTransferredCommand() { }

        /// <summary>
        /// EntryDateTime is fixed here, so both log rows and the inventory update carry the same
        /// time.
        /// </summary>
        public InventoryTransferredCommand(Guid fromTreatGuid, Guid toTreatGuid, decimal qty) : base("TRANSFER")
        {
            _fromGuid = fromTreatGuid;
            _toGuid = toTreatGuid;
            _qty = qty;
            EntryDateTime = DateTime.Now;
        }

        /// <summary>
        /// Writes two log rows by reusing the base insert with swapped properties. With _qty 5, the
        /// source row gets Amount -5 and references the destination, and the destination row gets
        /// Amount 5 and references the source. The properties stay as set for the second row.
        /// </summary>
        protected override void ExecuteInventoryLogCommand(NHibernate.ISession session)
        {
            TreatmentGuid = _fromGuid;
            ReferenceGUID = _toGuid;
            Amount = 0 - _qty;
            ReferenceType = "Treatment";
            base.ExecuteInventoryLogCommand(session);

            TreatmentGuid = _toGuid;
            ReferenceGUID = _fromGuid;
            Amount = _qty;
            ReferenceType = "Treatment";
            base.ExecuteInventoryLogCommand(session);
        }

        /// <summary>
        /// Reads Amount, which the constructor never sets; it equals _qty only after
        /// ExecuteInventoryLogCommand has run. With 5, the first UPDATE adds 5 to the destination
        /// and the second subtracts 5 from the source, both in one command text.
        /// </summary>
        protected override void InitCommand(IDbCommand command)
        {
            command.CommandType = CommandType.Text;
            command.CommandText = @"
UPDATE
    tblMedInventory
SET
    LastUpdated = @LastUpdatedTime
    ,LastUpdateContactGUID = @LastUpdateContactGUID
    ,CurrentQuantity = CurrentQuantity + @Amount
WHERE
    TreatmentGUID = @ToTreatmentGUID

UPDATE
    tblMedInventory
SET
    LastUpdated = @LastUpdatedTime
    ,LastUpdateContactGUID = @LastUpdateContactGUID
    ,CurrentQuantity = CurrentQuantity - @Amount
WHERE
    TreatmentGUID = @FromTreatmentGUID";

            Database.BuildCommandParameters(command
                , "@LastUpdatedTime", EntryDateTime ?? DateTime.Now
                , "@LastUpdateContactGUID", ContactGUID
                , "@Amount", Amount
                , "@FromTreatmentGUID", _fromGuid
                , "@ToTreatmentGUID", _toGuid
            );
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // The three transfer fields are registered after the base fields so they travel with
            // the command.
            base.RegisterState(info, getState);

            // Only register state local properties that need to be 
            // passed to the server and back
            GetOrSet(info, "_fromGuid", ref _fromGuid, getState);
            GetOrSet(info, "_toGuid", ref _toGuid, getState);
            GetOrSet(info, "_qty", ref _qty, getState);
        }
    }
}
