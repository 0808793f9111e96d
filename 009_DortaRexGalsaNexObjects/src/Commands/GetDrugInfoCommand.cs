/*
 * Looks up drugs in a medication database chosen by name, MEDISPAN by default. It calls
 * app_DrugInfoLookup when an id is given and app_DrugListLookup otherwise. Each static factory
 * sets a few private fields on a new command, runs it through DataPortal.Execute, and reads result
 * fields off the returned command. DataPortal_Execute fills either an int-keyed name list
 * (MEDISPAN name lists) or a DrugInfo dictionary keyed by DrugIdMobile (details, or names from
 * other databases), which is why the factories check more than one result field. DrugId and
 * DrugIdMobile wrap a string id, and DrugIdMobile's equality and conversions let it serve as a
 * dictionary key looked up by plain string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class GetDrugInfoCommand : CommandBase
    {
        #region Factory Methods
        /// <summary>
        /// Get a list of drugs for populating lookups from the local drug database.
        /// </summary>
        /// <param name="commonOnly">Indicates if only the more common drugs should be retrieved.</param>
        /// <returns>Dictionary of drug id's keyed on the dispensable drug id.</returns>
        public static Dictionary<int, string> GetDrugNames(bool commonOnly, string nameFilter)
        {
            // Only _getCommon is set, so the medication database stays MEDISPAN and no id is
            // given. Execute therefore runs the list lookup and fills _returnedList keyed by
            // DispensableDrugID.
            GetDrugInfoCommand cmd = new GetDrugInfoCommand { _getCommon = commonOnly };
            GetDrugInfoCommand retCmd = DataPortal.Execute(cmd) as GetDrugInfoCommand;

            return retCmd._returnedList;
        }

        /// <summary>
        /// For MEDISPAN the names arrive in the int-keyed _returnedList. For other databases they
        /// arrive in _returnedDetailInfoList keyed by MdDrugId. Both shapes are converted to DrugId
        /// keys here.
        /// </summary>
        public static Dictionary<DrugId, string> GetDrugNamesCommon(bool commonOnly, string nameFilter, string medicationDatabase = "MEDISPAN")
        {
            GetDrugInfoCommand cmd = new GetDrugInfoCommand { _getCommon = commonOnly, _medicationDatabase = medicationDatabase };
            GetDrugInfoCommand retCmd = DataPortal.Execute(cmd) as GetDrugInfoCommand;
            Dictionary<DrugId, string> dict = new Dictionary<DrugId,string>();

            // A non-empty int list wins. For example, a MEDISPAN row with DispensableDrugID 123
            // becomes key DrugId("123"). If the list is empty, the detail dictionary is used, and
            // its string keys are copied as they are.
            if (retCmd._returnedList != null && retCmd._returnedList.Count > 0)
            {
                foreach (KeyValuePair<int, string> kv in retCmd._returnedList)
                {
                    dict.Add(new DrugId(kv.Key.ToString()), kv.Value);
                }
            }
            else if (retCmd._returnedDetailInfoList != null)
            {
                foreach (KeyValuePair<DrugIdMobile, GetDrugInfoCommand.DrugInfo> kv in retCmd._returnedDetailInfoList)
                {
                    dict.Add(new DrugId(kv.Key.Value), kv.Value.DrugTitle);
                }
            }

            return dict;
        }
        /// <summary>
        /// Get a single drug's details from the currently selected medication database (Medispan, Redbook, Gold Standard).
        /// </summary>
        /// <param name="drugId">The id of the drug, most commonly computed by NDC.</param>
        /// <returns>The details of the drug requested.</returns>
        public static DrugInfo GetDrugInfo(int drugId)
        {
            // Sets _returnDetails with the default MEDISPAN database, so Execute runs
            // app_DrugInfoLookup with @DrugId and reads every detail column.
            GetDrugInfoCommand cmd = new GetDrugInfoCommand { _drugId = drugId, _returnDetails = true };
            GetDrugInfoCommand retCmd = DataPortal.Execute(cmd) as GetDrugInfoCommand;
            GetDrugInfoCommand.DrugInfo info = new GetDrugInfoCommand.DrugInfo();

            if (retCmd._returnedDetailList != null && retCmd._returnedDetailList.ContainsKey(drugId))
                info = retCmd._returnedDetailList[drugId];
            else if (retCmd._returnedDetailInfoList != null && retCmd._returnedDetailInfoList.ContainsKey(drugId.ToString()))
                info = retCmd._returnedDetailInfoList[drugId.ToString()];

            return info;
        }

        /// <summary>
        /// A null medicationDatabase throws at the Equals call below.
        /// </summary>
        public static DrugInfo GetDrugInfoCommon(DrugId drugId, string medicationDatabase = "MEDISPAN")
        {
            GetDrugInfoCommand cmd;
            // _mdDrugId is always sent. For MEDISPAN with a numeric id, _drugId is also set, so
            // both @DrugId and @MdDrugId go to the procedure. For example, ("4521", "MEDISPAN")
            // sets _drugId to 4521, while ("ABC", "MEDISPAN") or any id from another database
            // sends only @MdDrugId.
            cmd = new GetDrugInfoCommand { _mdDrugId = drugId.Value, _returnDetails = true, _medicationDatabase = medicationDatabase };
            int dummy;
            if (medicationDatabase.Equals("MEDISPAN", System.StringComparison.OrdinalIgnoreCase) && int.TryParse(drugId.Value, out dummy))
                cmd._drugId = dummy;
            GetDrugInfoCommand retCmd = DataPortal.Execute(cmd) as GetDrugInfoCommand;
            GetDrugInfoCommand.DrugInfo info = new GetDrugInfoCommand.DrugInfo();

            // Execute keys details by the numeric id text for MEDISPAN and by MdDrugId otherwise,
            // so drugId.Value matches in both cases.
            if (retCmd._returnedDetailInfoList != null && retCmd._returnedDetailInfoList.ContainsKey(drugId.Value))
                info = retCmd._returnedDetailInfoList[drugId.Value];
            else if (retCmd._returnedDetailList != null && retCmd._returnedDetailList.Count > 0 && int.TryParse(drugId.Value, out dummy))
                info = retCmd._returnedDetailList[dummy];

            return info;
        }
        #endregion //Factory Methods

        #region Properties

        /// <summary>
        /// Defaults to MEDISPAN so that factories which don't set it query that database. The
        /// comparisons against it ignore case.
        /// </summary>
        private string _medicationDatabase = "MEDISPAN";
        private bool _getCommon;
        /// <summary>
        /// A non-null value, or a non-empty _mdDrugId, selects the single-drug info lookup instead
        /// of the list lookup.
        /// </summary>
        private int? _drugId;
        private bool _returnDetails;
        private string _mdDrugId;
        /// <summary>
        /// Receives full details in detail mode, and the names of non-MEDISPAN drugs in list mode.
        /// </summary>
        private MobileDictionary<DrugIdMobile, DrugInfo> _returnedDetailInfoList;
        private MobileDictionary<int, string> _returnedList;
        private MobileDictionary<int, DrugInfo> _returnedDetailList;

        #endregion //Properties

        #region Private Methods

        /// <summary>
        /// Private constructor for use by factory methods.
        /// </summary>
        private GetDrugInfoCommand() { }

        /// <summary>
        /// Sync state to our clone if Offline.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="getState"></param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Inputs and all three result dictionaries are registered, because the factories read
            // the results off the command that DataPortal.Execute returns.
            base.RegisterState(info, getState);
            GetOrSet(info, "_getCommon", ref _getCommon, getState);
            GetOrSet(info, "_drugId", ref _drugId, getState);
            GetOrSet(info, "_returnDetails", ref _returnDetails, getState);
            GetOrSet(info, "_mdDrugId", ref _mdDrugId, getState);
            GetOrSet(info, "_medicationDatabase", ref _medicationDatabase, getState);
            GetOrSet(info, "_returnedDetailInfoList", ref _returnedDetailInfoList, getState);
            GetOrSet(info, "_returnedList", ref _returnedList, getState);
            GetOrSet(info, "_returnedDetailList", ref _returnedDetailList, getState);
        }

        /// <summary>
        /// Get details about a drug's administration instructions
        /// </summary>
        protected override void DataPortal_Execute()
        {
            // Both dictionaries are created fresh on every run, so an empty result set leaves them
            // empty rather than null, and GetDrugNamesCommon's Count test decides which one it
            // reads.
            _returnedDetailInfoList = new MobileDictionary<DrugIdMobile, DrugInfo>();
            _returnedList = new MobileDictionary<int, string>();
            using (IDbConnection dbConnection = DBMgr.GetDBConnection())
            using (IDbCommand cmd = dbConnection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = _drugId != null || !string.IsNullOrEmpty(_mdDrugId) ? "app_DrugInfoLookup" : "app_DrugListLookup";

                // @MedicationDatabase is sent on both procedures.
                Database.BuildCommandParameters(cmd, "@MedicationDatabase", _medicationDatabase);
                if (_drugId != null || !string.IsNullOrEmpty(_mdDrugId))
                {
                    if (_drugId != null)
                        Database.BuildCommandParameters(cmd, "@DrugId", _drugId.Value);
                    if (!string.IsNullOrEmpty(_mdDrugId))
                        Database.BuildCommandParameters(cmd, "@MdDrugId", _mdDrugId);
                }
                else if (_getCommon)
                    Database.BuildCommandParameters(cmd, "CommonDrugsOnly", 1);

                using (SafeDataReader dataReader = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // Detail mode reads every column into a DrugInfo. List mode reads only ids and
                    // display names.
                    if (_returnDetails)
                    {
                        while (!dataReader.IsClosed && dataReader.Read())
                        {
                            // Cast to int requires un-boxing the object, parse must be used as an intermediary step
                            DrugInfo drugInfoDetail = new DrugInfo();
                            drugInfoDetail.DrugId = dataReader.GetInt32("DispensableDrugID");
                            drugInfoDetail.DrugTitle = dataReader.GetString("DisplayName");
                            drugInfoDetail.Form = dataReader.GetString("DrugForm");
                            drugInfoDetail.Strength = dataReader.GetString("DrugStrength");
                            drugInfoDetail.EquivalentName = dataReader.GetString("EquivalentName");
                            drugInfoDetail.DrugDatabase = _medicationDatabase;
                            drugInfoDetail.MdDrugId = dataReader.GetString("MdDrugId");

                            #region handle various DB schemas
                            // cast to object then do runtime conversion in order to support LocalSQLCe DB. The local DB returns a char value for 
                            // DEACLASScODE but we want string rather than using Convert.ToInt32() or Convert.ToChar(). (Which causes an exception
                            // thus do runtime checks.
                            object deaClassRaw = dataReader.GetValue("DEAClassCode"); 
                            // DEAClassCode may come back as an int or as text. Text is parsed, so
                            // "2" becomes 2, and text that is not a number makes int.Parse throw.
                            if (deaClassRaw is int)
                            {
                                drugInfoDetail.DEAClass = (int)deaClassRaw;
                            }
                            else
                            {
                                string deaClassText = (string)deaClassRaw;
                                drugInfoDetail.DEAClass = int.Parse(deaClassText);
                            }

                            object rawFlag = dataReader.GetValue("IsControlled");
                            // A bool is used as is. Otherwise the value must be an int, and any
                            // non-zero value counts as true, so 1 gives true and 0 gives false.
                            drugInfoDetail.IsControlled = (rawFlag is bool) ? (bool)rawFlag : (int)rawFlag != 0;

                            rawFlag = dataReader.GetValue("IsRecordSite");
                            // A bool is used as is. Otherwise the value must be a string, and only
                            // exactly "0" is false, so "1" or "Y" both give true.
                            drugInfoDetail.IsRecordSite = rawFlag is bool ? (bool)rawFlag : (string)rawFlag != "0";

                            rawFlag = dataReader.GetValue("IsSlidingScale");
                            drugInfoDetail.IsSlidingScale = rawFlag is bool ? (bool)rawFlag : (string)rawFlag != "0";

                            rawFlag = dataReader.GetValue("IsPsychotropic");
                            drugInfoDetail.IsPsychotropic = rawFlag is bool ? (bool)rawFlag : (string)rawFlag != "0";
                            #endregion
                            // The key matches what the factories look up. For MEDISPAN it is the
                            // numeric id as text (4521 gives "4521"). For any other database it is
                            // MdDrugId.
                            string key = _medicationDatabase.Equals("MEDISPAN", System.StringComparison.OrdinalIgnoreCase) ? drugInfoDetail.DrugId.ToString() : drugInfoDetail.MdDrugId;
                            _returnedDetailInfoList.Add(new DrugIdMobile(key), drugInfoDetail);
                        }
                    }
                    else
                    {
                        while (!dataReader.IsClosed && dataReader.Read())
                        {
                            // For MEDISPAN, duplicate DispensableDrugIDs are skipped and the first
                            // display name read is kept.
                            if (_medicationDatabase.Equals("MEDISPAN", System.StringComparison.OrdinalIgnoreCase))
                            {
                                
                                int id = dataReader.GetInt32("DispensableDrugID");
                                if (!_returnedList.ContainsKey(id))
                                    _returnedList.Add(id, dataReader.GetString("DisplayName"));
                            }
                            else
                            {
                                string id = dataReader.GetString("MdDrugId");
                                // Only the id fields, the title and the database are filled. Form,
                                // Strength, the flags and the other fields keep their defaults.
                                _returnedDetailInfoList.Add(new DrugIdMobile(id),
                                 new DrugInfo()
                                 {
                                     DrugId = dataReader.GetInt32("DispensableDrugID"),
                                     DrugTitle = dataReader.GetString("DisplayName"),
                                     DrugDatabase = _medicationDatabase,
                                     MdDrugId = id
                                 });
                            }
                        }
                    }
                }
            }
        }
        #endregion //Private Methods
        /// <summary>
        /// Basic details about a drug from our drug lookup. Includes administration instruction for "sliding scale" drugs.
        /// </summary>
        [Serializable]
        public class DrugInfo : MobileObject
        {
            /// <summary>
            /// Holds DispensableDrugID, which is the lookup key only for MEDISPAN. Other databases
            /// are keyed by MdDrugId.
            /// </summary>
            public int DrugId;
            public string DrugTitle;
            public string Form;
            public string Strength;
            public int DEAClass;
            public bool IsControlled;
            public bool IsRecordSite;
            public bool IsSlidingScale;
            public bool IsPsychotropic;
            public string EquivalentName;
            public string DrugDatabase;
            public string MdDrugId;
            /// <summary>
            /// Every public field is registered under its own name, so DrugInfo values travel
            /// inside the result dictionaries.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "DrugId", ref DrugId, getState);
                GetOrSet(info, "DrugTitle", ref DrugTitle, getState);
                GetOrSet(info, "Form", ref Form, getState);
                GetOrSet(info, "Strength", ref Strength, getState);
                GetOrSet(info, "DEAClass", ref DEAClass, getState);
                GetOrSet(info, "IsControlled", ref IsControlled, getState);
                GetOrSet(info, "IsRecordSite", ref IsRecordSite, getState);
                GetOrSet(info, "IsSlidingScale", ref IsSlidingScale, getState);
                GetOrSet(info, "IsPsychotropic", ref IsPsychotropic, getState);
                GetOrSet(info, "EquivalentName", ref EquivalentName, getState);
                GetOrSet(info, "DrugDatabase", ref DrugDatabase, getState);
                GetOrSet(info, "MdDrugId", ref MdDrugId, getState);
            }
        }
    }

    /// <summary>
    /// A value-type wrapper around a string drug id. The constructor turns null into "", but
    /// default(DrugId) still has a null Value, and HasValue is false in both cases.
    /// </summary>
    [Serializable]
    public struct DrugId
    {
        public DrugId(string value)
        {
            Value = value ?? "";
        }

        public string Value { get; private set; }

        public bool HasValue { get { return !string.IsNullOrEmpty(Value); } }

        /// <summary>
        /// The implicit conversions let a plain string be passed wherever a DrugId is expected, and
        /// let a DrugId be read back as its string.
        /// </summary>
        public static implicit operator DrugId(string value) { return new DrugId(value); }

        public static implicit operator string(DrugId value) { return value.Value; }
    }

    /// <summary>
    /// A serializable reference-type wrapper around a string id, used as the key type of
    /// MobileDictionary. Equality and hashing go by the wrapped string, so two instances with the
    /// same text find the same entry.
    /// </summary>
    [Serializable]
    public class DrugIdMobile : MobileObject
    {
        private string _value;
        /// <summary>
        /// The parameterless constructor leaves _value null, unlike the public one, which maps null
        /// to "".
        /// </summary>
        private DrugIdMobile() { }
        public DrugIdMobile(string value)
        {
            Value = value ?? "";
        }

        public string Value { get { return _value; } private set { _value = value; } }

        public bool HasValue { get { return !string.IsNullOrEmpty(Value); } }

        /// <summary>
        /// This conversion lets GetDrugInfo and GetDrugInfoCommon call ContainsKey and the indexer
        /// with a plain string.
        /// </summary>
        public static implicit operator DrugIdMobile(string value) { return new DrugIdMobile(value); }

        public static implicit operator string(DrugIdMobile value) { return value.Value; }

        // needed for dictionary usage in GetDrugInfoCommand
        public override int GetHashCode()
        {
            // Uses the same string that Equals compares, so equal keys hash alike.
            return _value.GetHashCode();
        }
        // needed for dictionary usage in GetDrugInfoCommand
        public override bool Equals(object obj)
        {
            return Equals(obj as DrugIdMobile);
        }

        // needed for dictionary usage in GetDrugInfoCommand
        public bool Equals(DrugIdMobile obj)
        {
            // A null argument gives false. The strings are compared with ==, which is ordinal and
            // case-sensitive, so "abc" and "ABC" are different keys.
            return (object)obj != null && obj._value == _value;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Only the wrapped string is stored in the serialized state.
            GetOrSet(info, "_value", ref _value, getState);
        }
    }
} 
