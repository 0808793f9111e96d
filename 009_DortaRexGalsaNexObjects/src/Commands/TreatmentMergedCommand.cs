/*
 * Prepares the database work for merging a manually entered medication treatment into an imported
 * one, with one merge step per command instance. Each factory method checks its arguments and
 * calls a constructor that sets a MergedCommandType and fills only the fields that step uses.
 * InitCommand later switches on that type to turn the same object into either a text SQL statement
 * or a stored procedure call on the IDbCommand it is given. The Log step also serializes a
 * MergeData snapshot of both orders to XML and writes a change-log entry for the imported
 * treatment. RegisterState carries every field, so any variant can be rebuilt after mobile
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class TreatmentMergedCommand : SessionCommand
    {
        #region Members
        /// <summary>
        /// Chooses which branch of InitCommand runs. It is set by every constructor except the
        /// deserialization one, and otherwise only restored by RegisterState.
        /// </summary>
        private MergedCommandType
            _commandType;

        /// <summary>
        /// _commandGuid stays empty until the Log branch of InitCommand assigns a new comb GUID.
        /// The other branches never set it.
        /// </summary>
        private Guid
            _commandGuid,
            _importedTreatmentGUID,
            _manuallyEnteredTreatmentGUID,
            _mergedContactGUID;

        private DateTime
            _mergingDateTime;

        private Guid _sourceTreatmentGuid,
                     _destTreatmentGuid,
                     _updatecontactguid;

        /// <summary>
        /// Keys are manually entered schedule GUIDs and values are the imported schedule GUIDs they
        /// map to, as bound in the CopyTreatmentResults branch. It is null for every other command
        /// type.
        /// </summary>
        private MobileDictionary<Guid, Guid> _schedulesMap;

        private int _selectedValue;

        /// <summary>
        /// Descriptions written into the change log by the Log branch. Each one is added as an item
        /// only when it is non-null.
        /// </summary>
        private string
            _importedName,
            _manuallyEnteredName;

        private Guid _patientGuid;
        private MergeType _mergeType;
        private MergeData _mergeData;

        /// <summary>
        /// GUIDs sent by the DeleteTreatmentResults step. Null for every other command type.
        /// </summary>
        private MobileList<Guid> _deleteTreatmentResults;
        #endregion


        #region Properties
        /// <summary>
        /// Gets the guid that represents the result of executing the command.
        /// </summary>
        public Guid CommandGuid
        {
            get { return _commandGuid; }
        }


        public Guid ManuallyEnteredTreatmentGUID
        {
            get { return _manuallyEnteredTreatmentGUID; }
        }

        public Guid ImportedTreatmentGUID
        {
            get { return _importedTreatmentGUID; }
        }

        public Guid MergedContactGUID
        {
            get { return _mergedContactGUID; }
        }

        public DateTime MergingDateTime
        {
            get
            {
                return _mergingDateTime;
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Deserialization Constructor.
        /// </summary>
        private TreatmentMergedCommand()
        {
        }

        /// <summary>
        /// For non Log commands to see whether the command is a duplicate of something already processed, typically a Merge.
        /// </summary>
        /// <param name="manuallyEnteredTreatmentGUID"></param>
        /// <param name="importedTreatmentGUID"></param>
        /// <param name="cmdType"></param>
        internal TreatmentMergedCommand(Guid manuallyEnteredTreatmentGUID, Guid importedTreatmentGUID, MergedCommandType cmdType)
        {
            // In this class only ReAssignRequests and ReAssignDocuments call this constructor,
            // passing MoveRequests or MoveDocuments. Names, dates, maps and the merge data stay at
            // their defaults.
            _manuallyEnteredTreatmentGUID = manuallyEnteredTreatmentGUID;
            _importedTreatmentGUID = importedTreatmentGUID;
            _commandType = cmdType;
        }

        /// <summary>
        /// Log command constructor
        /// </summary>
        /// <param name="manuallyEnteredTreatmentGUID">GUID of the treatment that was manually created by the user.</param>
        /// <param name="manuallyEnteredName">The description of the manually created medication.</param>
        /// <param name="importedTreatmentGUID">GUID of the imported treatment.</param>
        /// <param name="importedName">The description of the imported medication.</param>
        /// <param name="mergedContactGUID">GUID of the contact which did the merging. Same as session contactGuid.</param>
        /// <param name="mergingDateTime">Timestamp of when the actual merging was perfomed on the server in the historical log.</param>
        /// <param name="patientGuid">GUID of the patient this merge pertains to.</param>
        internal TreatmentMergedCommand(Guid manuallyEnteredTreatmentGUID, string manuallyEnteredName, Guid importedTreatmentGUID, string importedName, Guid mergedContactGUID, DateTime mergingDateTime, Guid patientGuid, MergeType typeOfMerge, MergeData data)
        {
            // The timestamp is stored exactly as passed in, so a caller can record a merge time
            // other than now. The Log factory passes DateTime.Now.
            _commandType = MergedCommandType.Log;
            _manuallyEnteredTreatmentGUID = manuallyEnteredTreatmentGUID;
            _manuallyEnteredName = manuallyEnteredName;
            _importedTreatmentGUID = importedTreatmentGUID;
            _importedName = importedName;
            _mergedContactGUID = mergedContactGUID;
            _mergingDateTime = mergingDateTime;
            _patientGuid = patientGuid;
            // _mergeData may be null. In that case mergeDataXml stays null when InitCommand builds
            // the MergeData parameter.
            _mergeData = data;
            _mergeType = typeOfMerge;
        }

        internal TreatmentMergedCommand(Guid sourceTreatmentGuid, Guid destTreatmentGuid, Guid updatecontactguid)
        {
            _commandType = MergedCommandType.CopyTreatmentInventory;
            _sourceTreatmentGuid = sourceTreatmentGuid;
            _destTreatmentGuid = destTreatmentGuid;
            _updatecontactguid = updatecontactguid;
        }

        internal TreatmentMergedCommand(Guid manuallyEnteredTreatmentGuid, Guid importedTreatmentGuid,
                                        IDictionary<Guid, Guid> schedulesMap, int selectedMedPassResults)
        {
            _commandType = MergedCommandType.CopyTreatmentResults;
            _manuallyEnteredTreatmentGUID = manuallyEnteredTreatmentGuid;
            _importedTreatmentGUID = importedTreatmentGuid;

            // The caller's dictionary is copied entry by entry into a MobileDictionary. This makes
            // the map part of this command's own serialized state, and later changes to the
            // caller's dictionary do not affect it.
            _schedulesMap = new MobileDictionary<Guid, Guid>();
            foreach (var manualSchedGuid in schedulesMap)
                _schedulesMap.Add(manualSchedGuid.Key, manualSchedGuid.Value);

            _selectedValue = selectedMedPassResults;
        }

        internal TreatmentMergedCommand(Guid treatmentGuid, Guid dummyPatientGuid)
        {
            // The treatment to move is kept in _importedTreatmentGUID and the dummy patient GUID
            // in _updatecontactguid. InitCommand reads them back from those same fields.
            _commandType = MergedCommandType.MoveToDummyPatient;
            _importedTreatmentGUID = treatmentGuid;
            _updatecontactguid = dummyPatientGuid;
        }

        internal TreatmentMergedCommand(IEnumerable<Guid> deleteMedPassResults)
        {
            _commandType = MergedCommandType.DeleteTreatmentResults;
            // The input is copied here, so a lazily evaluated sequence is enumerated a second time
            // after the Any check in the factory.
            _deleteTreatmentResults = new MobileList<Guid>(deleteMedPassResults);
        }
        #endregion
        #region Factory Methods

        /// <summary>
        /// Static method to perform command execution in a mof way.
        /// </summary>
        /// <param name="manuallyEnteredTreatmentGUID">GUID of the treatment that was manually created by the user.</param>
        /// <param name="manuallyEnteredName">The description of the manually created medication.</param>
        /// <param name="importedTreatmentGUID">GUID of the imported treatment.</param>
        /// <param name="importedName">The description of the imported medication.</param>
        /// <param name="mergedContactGUID">GUID of the contact which did the merging. Same as session contactGuid.</param>
        /// <param name="patientGuid">GUID of the patient this merge pertains to.</param>
        /// <returns>The command for this merge.</returns>
        public static TreatmentMergedCommand Log(Guid manuallyEnteredTreatmentGUID, string manuallyEnteredName, Guid importedTreatmentGUID, string importedName, Guid mergedContactGUID, Guid patientGuid, MergeType typeOfMerge, MergeData data)
        {
            // The merge time is the local clock at the moment the command object is created, not
            // when it is prepared or executed.
            return new TreatmentMergedCommand(manuallyEnteredTreatmentGUID, manuallyEnteredName,
                                              importedTreatmentGUID, importedName, mergedContactGUID, DateTime.Now, patientGuid, typeOfMerge, data);
        }

        public static TreatmentMergedCommand CopyTreatmentInventoryTransactions(Guid sourceTreatmentGuid, Guid destTreatmentGuid, Guid updatecontactguid)
        {
            // Each GUID must be non-empty. The string passed to ArgumentException is used as the
            // exception message.
            if (sourceTreatmentGuid == Guid.Empty)
                throw new ArgumentException("sourceTreatmentGuid");
            if (destTreatmentGuid == Guid.Empty)
                throw new ArgumentException("destTreatmentGuid");
            if (updatecontactguid == Guid.Empty)
                throw new ArgumentException("updatecontactguid");
            return new TreatmentMergedCommand(sourceTreatmentGuid, destTreatmentGuid, updatecontactguid);
        }

        public static TreatmentMergedCommand CopyTreatmentResults(Guid manuallyEnteredTreatmentGuid, Guid importedTreatmentGuid, IDictionary<Guid, Guid> schedulesMap, int selectedMedPassResults)
        {
            if (manuallyEnteredTreatmentGuid == Guid.Empty)
                throw new ArgumentException("manuallyEnteredTreatmentGuid");
            if (importedTreatmentGuid == Guid.Empty)
                throw new ArgumentException("importedTreatmentGuid");
            // Only null is rejected. An empty map passes, and then both schedule parameters are
            // sent as empty strings.
            if (schedulesMap == null)
                throw new ArgumentNullException("schedulesMap");

            return new TreatmentMergedCommand(manuallyEnteredTreatmentGuid, importedTreatmentGuid, schedulesMap, selectedMedPassResults);
        }

        public static TreatmentMergedCommand ReAssignRequests(Guid manuallyEnteredTreatmentGuid, Guid importedTreatmentGuid)
        {
            // Only emptiness is checked; the two GUIDs are allowed to be equal.
            if (manuallyEnteredTreatmentGuid == Guid.Empty)
                throw new ArgumentException("manuallyEnteredTreatmentGuid");
            if (importedTreatmentGuid == Guid.Empty)
                throw new ArgumentException("importedTreatmentGuid");

            return new TreatmentMergedCommand(manuallyEnteredTreatmentGuid, importedTreatmentGuid, MergedCommandType.MoveRequests);
        }

        public static TreatmentMergedCommand ReAssignDocuments(Guid manuallyEnteredTreatmentGuid, Guid importedTreatmentGuid)
        {
            if (manuallyEnteredTreatmentGuid == Guid.Empty)
                throw new ArgumentException("manuallyEnteredTreatmentGuid");
            if (importedTreatmentGuid == Guid.Empty)
                throw new ArgumentException("importedTreatmentGuid");

            return new TreatmentMergedCommand(manuallyEnteredTreatmentGuid, importedTreatmentGuid, MergedCommandType.MoveDocuments);
        }

        public static TreatmentMergedCommand MoveTreatmentToDummyPatient(Guid treatmentGuid, Guid dummyPatientGuid)
        {
            // Both GUIDs must be non-empty. The patient GUID is later written straight into
            // tblTreatment.PatientGuid.
            if (treatmentGuid == Guid.Empty)
                throw new ArgumentException("treatmentGuid");
            if (dummyPatientGuid == Guid.Empty)
                throw new ArgumentException("dummyPatientGuid");

            return new TreatmentMergedCommand(treatmentGuid, dummyPatientGuid);
        }

        public static TreatmentMergedCommand DeleteTreatmentResults(IEnumerable<Guid> deleteMedPassResults)
        {
            // Null and empty input both raise ArgumentException, so this path never sends an empty
            // list to app_DeleteMedPassResults.
            if (deleteMedPassResults == null || !deleteMedPassResults.Any())
                throw new ArgumentException("deleteMedPassResults");

            return new TreatmentMergedCommand(deleteMedPassResults);
        }

        /// <summary>
        /// Joins the GUIDs in enumeration order with commas and no spaces, each in the default
        /// hyphenated 36-character form. For two GUIDs a and b the result is "a,b", a single GUID
        /// produces no comma, and both null and empty input produce an empty string.
        /// </summary>
        private static string CreateCsvDelimiterString(IEnumerable<Guid> guids)
        {
            if (guids == null)
                return string.Empty;
            return 
                string.Join(",", guids.Select(g => g.ToString()));
        }
        #endregion
        /// <summary>
        /// Fills in the supplied IDbCommand for the step chosen by _commandType. There is no
        /// default branch, so an unrecognised type leaves the command untouched.
        /// </summary>
        protected override void InitCommand(IDbCommand command)
        {
            switch (_commandType)
            {
                case MergedCommandType.Log:
                    command.CommandType = CommandType.Text;
                    // A new comb GUID is generated every time this branch runs, so preparing the
                    // same Log command twice yields two different row GUIDs. CommandGuid returns
                    // the most recent one.
                    _commandGuid = Database.GenerateCombGUID();

                    //Store the MergeData of the Orders as xml in the database.
                    string mergeDataXml = null;
                    // XmlSerializer writes the public read/write properties of MergeData and of
                    // its two MergeOrder objects. That is why the get/set pairs on those classes
                    // decide what ends up in the MergeData column.
                    if (_mergeData != null)
                    {
                        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(MergeData));
                        using (var tw = new System.IO.StringWriter())
                        {
                            using (var xmlWriter = System.Xml.XmlWriter.Create(tw))
                            {
                                serializer.Serialize(xmlWriter, _mergeData);
                                mergeDataXml = tw.ToString();
                            }
                        }
                    }

                    command.CommandText =
                        @"
Insert tblTreatmentMerged 
(GUID, ImportedTreatmentGUID, ManuallyEnteredTreatmentGUID, MergedContactGUID, MergingDateTime, PatientGuid, MergeType, MergeData)
Values
(@GUID, @ImportedTreatmentGUID, @ManuallyEnteredTreatmentGUID, @MergedContactGUID, @MergingDateTime, @PatientGuid, @MergeType, @MergeData)";
                    // MergeType is stored by its enum member name, for example "FlipImported".
                    // Renaming a member therefore changes the text written to the database.
                    Database.BuildCommandParameters(command, "@GUID", _commandGuid, "@ImportedTreatmentGUID", _importedTreatmentGUID, "@ManuallyEnteredTreatmentGUID", _manuallyEnteredTreatmentGUID, "@MergedContactGUID", _mergedContactGUID, "@MergingDateTime", _mergingDateTime, "@PatientGuid", _patientGuid, "@MergeType", _mergeType.ToString(), "@MergeData", mergeDataXml);

                    // The change log is written while the command is being prepared. Any exception
                    // from it is swallowed, so a logging failure never prevents the merge row's
                    // command from being set up.
                    try
                    {
                        //Log changes to the imported treatment showing that this treatment was merged with another manually entered medication.
                        LogChangesCommand logChanges = new LogChangesCommand(_importedTreatmentGUID, null, "Treatment", "M",
                                                                             null, _mergedContactGUID, null, _mergingDateTime, null, null);

                        //write the actual description out to the MUI
                        if (_manuallyEnteredName != null)
                            logChanges.AddItem("Other Order", _manuallyEnteredName, "");
                        // The items are labelled "Other Order" for the manually entered name and
                        // "Kept Order" for the imported name, because the log entry is attached to
                        // the imported treatment.
                        if (_importedName != null)
                            logChanges.AddItem("Kept Order", _importedName, "");
                        logChanges.Log();
                    }
                    catch (Exception)
                    {
                        //Ignore if there is a failure to log changes.                        
                    }
                    break;

                case MergedCommandType.CopyTreatmentInventory:
                    command.CommandType = CommandType.StoredProcedure;
                    // The source, destination and contact GUIDs were all checked as non-empty by
                    // CopyTreatmentInventoryTransactions.
                    command.CommandText = "CopyTreatmentInventoryTransactions";
                    Database.BuildCommandParameters(command, new object[] { "@sourceTreatmentGuid", _sourceTreatmentGuid, "@destTreatmentGuid", _destTreatmentGuid, "@updatecontactguid", _updatecontactguid }, true);
                    break;

                case MergedCommandType.CopyTreatmentResults:
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "app_CopyMedPassResults";
                    // The two schedule lists are sent as separate comma-separated strings, so the
                    // procedure can pair a manual schedule with its imported one only by position.
                    // This depends on the Keys and Values of _schedulesMap enumerating in the same
                    // order.
                    Database.BuildCommandParameters(command, new object[] { "@manuallyEnteredTreatmentGuid", _manuallyEnteredTreatmentGUID, "@importedTreatmentGuid", _importedTreatmentGUID,
                                                     "@manuallyEnteredSchedulesGuids", CreateCsvDelimiterString(_schedulesMap.Keys), "@importedSchedulesGuids", 
                                                     CreateCsvDelimiterString(_schedulesMap.Values), "@selectedMedPassResults", _selectedValue }, true);
                    break;

                case MergedCommandType.MoveToDummyPatient:
                    // Moves the treatment row itself to the dummy patient by overwriting its
                    // PatientGuid.
                    command.CommandType = CommandType.Text;
                    command.CommandText =
                        @"
Update  tblTreatment
Set     PatientGuid = @PatientGuid
Where   Guid = @Guid";

                    Database.BuildCommandParameters(command, new object[] { "@PatientGuid", _updatecontactguid, "@Guid", _importedTreatmentGUID }, true);
                    break;

                case MergedCommandType.MoveRequests:
                    // Repoints every request that references the manually entered treatment to the
                    // imported treatment, leaving none on the manual one.
                    command.CommandType = CommandType.Text;
                    command.CommandText =
                        @"
Update  tblTreatmentRequest
Set     TreatmentGuid = @NewTreatGuid
Where   TreatmentGuid = @OldTreatGuid";

                    Database.BuildCommandParameters(command, new object[] { "@NewTreatGuid", _importedTreatmentGUID, "@OldTreatGuid", _manuallyEnteredTreatmentGUID }, true);
                    break;

                case MergedCommandType.MoveDocuments:
                    // Does the same for document attachment references, matching rows whose
                    // ReferenceId equals the manual treatment GUID.
                    command.CommandType = CommandType.Text;
                    command.CommandText =
                        @"
UPDATE    tblDocumentAttachmentReference
SET        ReferenceId = @NewTreatGuid
WHERE    ReferenceId = @OldTreatGuid";

                    Database.BuildCommandParameters(command, new object[] { "@NewTreatGuid", _importedTreatmentGUID, "@OldTreatGuid", _manuallyEnteredTreatmentGUID }, true);
                    break;

                case MergedCommandType.DeleteTreatmentResults:
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "app_DeleteMedPassResults";
                    // The factory guarantees at least one GUID, so this parameter is always a
                    // non-empty comma-separated string.
                    Database.BuildCommandParameters(command, new object[] { "@deleteMedPassResults", CreateCsvDelimiterString(_deleteTreatmentResults) }, true);
                    break;
            }
        }


        #region Mobile Serialization
        /// <summary>
        /// Used by MobileFormatter to serialize/deserialize this object.
        /// </summary>
        /// <param name="info"></param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // The key strings are what serialized state is matched on, so each must stay identical
            // on both sides. Every field is registered, whichever variant is in use, so any
            // command type survives transfer.
            base.RegisterState(info, getState);
            GetOrSet(info, "_commandType", ref _commandType, getState);
            GetOrSet(info, "_commandGuid", ref _commandGuid, getState);
            GetOrSet(info, "_importedTreatmentGUID", ref _importedTreatmentGUID, getState);
            GetOrSet(info, "_manuallyEnteredTreatmentGUID", ref _manuallyEnteredTreatmentGUID, getState);
            GetOrSet(info, "_mergedContactGUID", ref _mergedContactGUID, getState);
            GetOrSet(info, "_mergingDateTime", ref _mergingDateTime, getState);
            GetOrSet(info, "_sourceTreatmentGuid", ref _sourceTreatmentGuid, getState);
            GetOrSet(info, "_destTreatmentGuid", ref _destTreatmentGuid, getState);
            GetOrSet(info, "_updatecontactguid", ref _updatecontactguid, getState);
            GetOrSet(info, "_schedulesMap", ref _schedulesMap, getState);
            GetOrSet(info, "_selectedValue", ref _selectedValue, getState);
            GetOrSet(info, "_importedName", ref _importedName, getState);
            GetOrSet(info, "_manuallyEnteredName", ref _manuallyEnteredName, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_mergeType", ref _mergeType, getState);
            GetOrSet(info, "_mergeData", ref _mergeData, getState);
            GetOrSet(info, "_deleteTreatmentResults", ref _deleteTreatmentResults, getState);
        }
        #endregion

        #region Merge Types

        /// <summary>
        /// Written to tblTreatmentMerged.MergeType by name in the Log branch, and serialized with
        /// the command through _mergeType.
        /// </summary>
        public enum MergeType
        {
            ManualToImported, //Merge existing order to new order.
            FlipImported, //Merge new order to manual order.
            CycleFlip, //Undo Merge and cycle.
        }

        /// <summary>
        /// Holds a snapshot of one medication order's identifying fields, filled by FromTreatment.
        /// It travels inside MergeData both through mobile serialization and into the XML column
        /// written by the Log branch.
        /// </summary>
        [Serializable]
        public class MergeOrder : MobileObject
        {
            private Guid _gUID;
            private string _descripition;
            private string _instructions;
            private string _uniqueId;
            private string _rXNumber;
            private string _altRXNumber;
            private string _barCode;
            private string _altBarCode;
            private DateTime _startDate;
            private DateTime _endDate;
            private string _drugForm;
            private string _drugStrength;

            public Guid GUID { get { return _gUID; } set { _gUID = value; } }
            public string Descripition { get { return _descripition; } set { _descripition = value; } }
            public string Instructions { get { return _instructions; } set { _instructions = value; } }
            public string UniqueId { get { return _uniqueId; } set { _uniqueId = value; } } //PharmacyUniqueId
            public string RXNumber { get { return _rXNumber; } set { _rXNumber = value; } } //PharmacyRXCode
            public string AltRXNumber { get { return _altRXNumber; } set { _altRXNumber = value; } } //AltPharmacyRXCode
            public string BarCode { get { return _barCode; } set { _barCode = value; } }
            public string AltBarCode { get { return _altBarCode; } set { _altBarCode = value; } }
            public DateTime StartDate { get { return _startDate; } set { _startDate = value; } }
            public DateTime EndDate { get { return _endDate; } set { _endDate = value; } }
            public string DrugForm { get { return _drugForm; } set { _drugForm = value; } }
            public string DrugStrength { get { return _drugStrength; } set { _drugStrength = value; } }

            /// <summary>
            /// Copies the treatment's values at call time, so later edits to the treatment are not
            /// reflected. StartDate and EndDate come from the actual start and end dates. A null
            /// treatment throws NullReferenceException when the first property is read.
            /// </summary>
            public static MergeOrder FromTreatment(MedicationTreatment treat)
            {
                return new MergeOrder
                           {
                               GUID = treat.GUID,
                               AltRXNumber = treat.AltPharmacyRXCode,
                               Descripition = treat.Description,
                               Instructions = treat.Instructions,
                               RXNumber = treat.PharmacyRXCode,
                               UniqueId = treat.PharmacyUniqueId,
                               BarCode = treat.BarCode,
                               AltBarCode = treat.AltBarCode,
                               StartDate = treat.StartDateActual,
                               EndDate = treat.EndDateActual,
                               DrugForm = treat.DrugForm,
                               DrugStrength = treat.DrugStrength
                           };
            }

            #region Mobile Serialization
            /// <summary>
            /// Used by MobileFormatter to serialize/deserialize this object.
            /// </summary>
            /// <param name="info"></param>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                // Serialized state is matched on these key strings, spelling included, so they
                // must not change.
                base.RegisterState(info, getState);
                GetOrSet(info, "_gUID", ref _gUID, getState);
                GetOrSet(info, "_descripition", ref _descripition, getState);
                GetOrSet(info, "_instructions", ref _instructions, getState);
                GetOrSet(info, "_uniqueId", ref _uniqueId, getState);
                GetOrSet(info, "_rXNumber", ref _rXNumber, getState);
                GetOrSet(info, "_altRXNumber", ref _altRXNumber, getState);
                GetOrSet(info, "_barCode", ref _barCode, getState);
                GetOrSet(info, "_altBarCode", ref _altBarCode, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
                GetOrSet(info, "_endDate", ref _endDate, getState);
                GetOrSet(info, "_drugForm", ref _drugForm, getState);
                GetOrSet(info, "_drugStrength", ref _drugStrength, getState);
            }
            #endregion
        }

        /// <summary>
        /// Pairs the imported order with the manually entered one. The Log branch serializes this
        /// whole object to XML for the MergeData column.
        /// </summary>
        [Serializable]
        public class MergeData : MobileObject
        {
            private MergeOrder _importedOrder;
            private MergeOrder _manuallyEnteredOrder;

            public MergeOrder ImportedOrder { get { return _importedOrder; } set { _importedOrder = value; } }
            public MergeOrder ManuallyEnteredOrder { get { return _manuallyEnteredOrder; } set { _manuallyEnteredOrder = value; } }

            #region Mobile Serialization
            /// <summary>
            /// Used by MobileFormatter to serialize/deserialize this object.
            /// </summary>
            /// <param name="info"></param>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_importedOrder", ref _importedOrder, getState);
                GetOrSet(info, "_manuallyEnteredOrder", ref _manuallyEnteredOrder, getState);
            }
            #endregion
        }
        #endregion

        #region Command Types
        /// <summary>
        /// Internal selector for the branches of InitCommand. Each value is produced by its own
        /// factory method in this class.
        /// </summary>
        internal enum MergedCommandType
        {
            Log,
            CopyTreatmentInventory,
            CopyTreatmentResults,
            MoveToDummyPatient,
            MoveRequests,
            MoveDocuments,
            DeleteTreatmentResults
        }
        #endregion

    }
}
