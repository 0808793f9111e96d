/*
 * Fetches drug-interaction warnings for a patient and a candidate drug by running the stored
 * procedure app_DrugInteractionWarning through the data portal, and packs both result sets into a
 * DrugInteraction. The two GetData overloads take either raw values or a Treatment order, fill the
 * command's private fields, and return the Interactions of the command that comes back.
 * DataPortal_Execute refuses SQL CE connections. It reads the first result set into
 * DrugInteraction_Info rows that point back to the shared DrugInteraction, and an optional second
 * set into DrugComparedForInteraction_Info rows. Read errors are not thrown; they are stored on
 * Interactions.Error with a trace of the steps reached.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{

    /// <summary>
    /// IMPORTANT: only works online
    /// </summary>
    [Serializable()]
    [OfflineClass(ForceRemoteCall = true)]
    public class GetDrugInteractionWarnings : CommandBase
    {

        private Guid _patientGuid;
        private string _ndc;
        private string _drugName;
        private int? _drugId;
        /// <summary>
        /// Holds the output. It is registered in RegisterState, so the result travels back along
        /// with the inputs.
        /// </summary>
        private DrugInteraction _interactions;

        public DrugInteraction Interactions
        {
            get { return _interactions; }
            private set { _interactions = value; }
        }

        /// <summary>
        /// A command built directly here has empty inputs; only the GetData methods fill the
        /// private fields.
        /// </summary>
        public GetDrugInteractionWarnings() { }

        #region Static Methods

        
        public static DrugInteraction GetData(Guid patientGuid, string drugName, int? drugId, string ndc)
        {
            var cmd = new GetDrugInteractionWarnings()
                          {
                              _patientGuid = patientGuid,
                              _ndc = ndc,
                              _drugName = drugName,
                              _drugId = drugId
                          };


            // Reads Interactions from the command that Execute returns, because that object
            // carries the value set in DataPortal_Execute and registered in RegisterState. If
            // DataPortal_Execute throws, for example offline, the exception reaches the caller.
            return DataPortal.Execute(cmd).Interactions;
        }

        /// <summary>
        /// Maps the order's Description to the drug name and DrugId to the optional id. A null
        /// order throws NullReferenceException before any portal call.
        /// </summary>
        public static DrugInteraction GetData(Business.Treatment order)
        {
            var cmd = new GetDrugInteractionWarnings()
                          {
                              _patientGuid = order.PatientGuid,
                              _ndc = order.NDC,
                              _drugName = order.Description,
                              _drugId = order.DrugId
                          };


            return DataPortal.Execute(cmd).Interactions;
        }

        #endregion

        #region Data Access

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, nameof(_patientGuid), ref _patientGuid, getState);
            GetOrSet(info, nameof(_ndc), ref _ndc, getState);
            GetOrSet(info, nameof(_drugName), ref _drugName, getState);
            GetOrSet(info, nameof(_drugId), ref _drugId, getState);
            GetOrSet(info, nameof(_interactions), ref _interactions, getState);
        }

        protected override void DataPortal_Execute()
        {
            // Collects step markers so that a failure message shows how far reading got. For
            // example, a timeout on ExecuteReader produces "<message>:Execute Reader", while a
            // failure inside the second set ends with "=>We have a second result=>Creating
            // DrugComparedForInteraction_Info".
            string trace = string.Empty;
            
            //helper just incase someone decides to make this work via sqlce (or at least attempts).
            var api = DBMgr.GetDBConnection(true);
            // A SqlCeConnection from GetDBConnection(true) stops the command before Interactions
            // is created, so the caller gets NotSupportedOfflineException instead of an empty
            // result.
            if (api is SqlCeConnection)
                throw new NotSupportedOfflineException();

            var comparedDrugs = new MobileList<DrugComparedForInteraction_Info>();
            var interInfo = new MobileList<DrugInteraction_Info>();

            // Interactions is created before the query. Even when the read fails, the caller gets
            // an object echoing the NDC, drug name and patient, with Error set.
            Interactions = new DrugInteraction()
                               {
                                   NDC = _ndc,
                                   DrugName = _drugName,
                                   PatientGuid = _patientGuid
                               };
            
            if (_drugId.HasValue)
                Interactions.DispensableDrugID = _drugId.Value;

            using (var conn = DBMgr.GetDBConnection())
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "app_DrugInteractionWarning";

                Database.BuildCommandParameters(cmd,
                                                "@PatientGUID", _patientGuid, 
                                                "@NDC", _ndc,
                                                "@DrugName", _drugName);

                // @DispensableDrugID is added only when an id was given, so the procedure sees it
                // missing rather than null.
                if (_drugId.HasValue)
                    Database.BuildCommandParameters(cmd, "@DispensableDrugID", _drugId.Value);
                // The try covers only execution and reading. Failures while opening the connection
                // or building parameters propagate to the caller.
                try
                {
                    trace += "Execute Reader";
                    using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        trace += "=>Start Read()";
                        while (dr.Read())
                        {
                            trace += "=>adding Interaction Info";
                            // Each row points back to the same Interactions instance. SafeString
                            // and SafeInteger turn null columns into "" and 0.
                            interInfo.Add(new DrugInteraction_Info()
                                              {
                                                  DrugName = SafeString(dr["DrugName2"]),
                                                  Onset = SafeString(dr["OnSet"]),
                                                  SeverityLevel = SafeInteger(dr["SeverityId"]),
                                                  SeverityDesc = SafeString(dr["Severity"]),
                                                  DocumentationLevel = SafeString(dr["Documentation"]),
                                                  ManagementLevel = SafeInteger(dr["MGMTId"]),
                                                  ManagementDesc = SafeString(dr["MGMT"]),
                                                  Warning = SafeString(dr["Warning"]),
                                                  Effects = SafeString(dr["Effects"]),
                                                  Mechanism = SafeString(dr["Mechanism"]),
                                                  Management = SafeString(dr["Management"]),
                                                  Discussion = SafeString(dr["Discussion"]),
                                                  References = SafeString(dr["References"]),
                                                  DrugInteraction = Interactions
                                              });
                        }
                        trace += "=>First Loop done";
                        // Interactions.Interactions is assigned only when rows came back, so with
                        // no warnings it keeps whatever DrugInteraction starts with.
                        // DrugsCompared, by contrast, is always assigned.
                        if (interInfo.Count > 0)
                        {
                            trace += "=>Adding interactions array";
                            Interactions.Interactions = interInfo;
                            trace += "=>After adding interactions array";
                        }
                        trace += "=>Check for next result";
                        //go to the next record (second result)
                        if (dr.NextResult())
                        {
                            trace += "=>We have a second result";
                            while (dr.Read())
                            {
                                trace += "=>Creating DrugComparedForInteraction_Info";
                                var info = new DrugComparedForInteraction_Info();
                                info.NDC = SafeString(dr["NDC"]);
                                info.DrugName = SafeString(dr["Description"]);
                                info.KDrugCompoundId = SafeString(dr["KDC1"]);
                                // A null column leaves DispensableDrugID null. The cast needs a
                                // boxed Int32, so any other numeric type throws
                                // InvalidCastException, which ends up in the catch below.
                                if (dr["DispensableDrugID"] != null)
                                    info.DispensableDrugID = (int)dr["DispensableDrugID"];

                                trace += "=>Adding to ComparedDrugs";
                                comparedDrugs.Add(info);
                            }
                            trace += "=>Done reading second set";
                        }
                        trace += "=>Setting DrugsCompared array";
                        Interactions.DrugsCompared = comparedDrugs;
                    }
                }
                catch (Exception ex)
                {
                    // Keeps the original exception as the inner exception and appends the trace to
                    // its message. Nothing is rethrown, so callers must check Interactions.Error
                    // to tell a failure from an empty result.
                    var exception = new Exception(ex.Message + ":" + trace, ex);
                    Interactions.Error = new ErrorInfo(exception);
                }

            }
        }


        /// <summary>
        /// Only a real null becomes ""; DBNull.Value also yields "" because its ToString returns an
        /// empty string.
        /// </summary>
        private string SafeString(object dbValue)
        {
            if (dbValue == null)
                return string.Empty;

            return dbValue.ToString();
        }

        /// <summary>
        /// Null becomes 0, but DBNull makes Convert.ToInt32 throw InvalidCastException. A double
        /// 2.5 rounds to 2, since Convert uses round-half-to-even.
        /// </summary>
        private int SafeInteger(object dbValue)
        {
            if (dbValue == null)
                return 0;

            return Convert.ToInt32(dbValue);
        }

        #endregion

    }


    /// <summary>
    /// One row of the first result set. The setters are internal, so only this assembly fills it.
    /// </summary>
    [Serializable()]
    public class DrugInteraction_Info : MobileObject
    {
        private string _drugName;
        private int _severityLevel;
        private string _severityDesc;
        private string _onset;
        private string _documentationLevel;
        private int _managementLevel;
        private string _managementDesc;
        private string _warning;
        private string _effects;
        private string _mechanism;
        private string _management;
        private string _discussion;
        private string _references;
        /// <summary>
        /// A back-reference to the owning DrugInteraction, registered like the other fields, so
        /// serializing a parent together with its rows includes a reference from each row back to
        /// the parent.
        /// </summary>
        private DrugInteraction _drugInteraction;

        public string DrugName
        {
            get { return _drugName; }
            internal set { _drugName = value; }
        }

        public int SeverityLevel
        {
            get { return _severityLevel; }
            internal set { _severityLevel = value; }
        }

        public string SeverityDesc
        {
            get { return _severityDesc; }
            internal set { _severityDesc = value; }
        }

        public string Onset
        {
            get { return _onset; }
            internal set { _onset = value; }
        }

        public string DocumentationLevel
        {
            get { return _documentationLevel; }
            internal set { _documentationLevel = value; }
        }

        public int ManagementLevel
        {
            get { return _managementLevel; }
            internal set { _managementLevel = value; }
        }

        public string ManagementDesc
        {
            get { return _managementDesc; }
            internal set { _managementDesc = value; }
        }

        public string Warning
        {
            get { return _warning; }
            internal set { _warning = value; }
        }

        public string Effects
        {
            get { return _effects; }
            internal set { _effects = value; }
        }

        public string Mechanism
        {
            get { return _mechanism; }
            internal set { _mechanism = value; }
        }

        public string Management
        {
            get { return _management; }
            internal set { _management = value; }
        }

        public string Discussion
        {
            get { return _discussion; }
            internal set { _discussion = value; }
        }

        public string References
        {
            get { return _references; }
            internal set { _references = value; }
        }

        public DrugInteraction DrugInteraction
        {
            get { return _drugInteraction; }
            internal set { _drugInteraction = value; }
        }



        #region Data Access

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, nameof(_drugName), ref _drugName, getState);
            GetOrSet(info, nameof(_severityLevel), ref _severityLevel, getState);
            GetOrSet(info, nameof(_severityDesc), ref _severityDesc, getState);
            GetOrSet(info, nameof(_onset), ref _onset, getState);
            GetOrSet(info, nameof(_documentationLevel), ref _documentationLevel, getState);
            GetOrSet(info, nameof(_managementLevel), ref _managementLevel, getState);
            GetOrSet(info, nameof(_managementDesc), ref _managementDesc, getState);
            GetOrSet(info, nameof(_warning), ref _warning, getState);
            GetOrSet(info, nameof(_effects), ref _effects, getState);
            GetOrSet(info, nameof(_mechanism), ref _mechanism, getState);
            GetOrSet(info, nameof(_management), ref _management, getState);
            GetOrSet(info, nameof(_discussion), ref _discussion, getState);
            GetOrSet(info, nameof(_references), ref _references, getState);
            GetOrSet(info, nameof(_drugInteraction), ref _drugInteraction, getState);
        }

        #endregion
    }

    /// <summary>
    /// One row of the second result set. Unlike DrugInteraction_Info, its setters are public.
    /// </summary>
    [Serializable()]
    public class DrugComparedForInteraction_Info : MobileObject
    {
        /// <summary>
        /// Nullable so that a null DispensableDrugID column can stay null instead of becoming 0.
        /// </summary>
        private int? _dispensableDrugID;
        private string _nDC;
        private string _drugName;
        private string _kDrugCompoundId;


        public int? DispensableDrugID
        {
            get { return _dispensableDrugID; }
            set { _dispensableDrugID = value; }
        }

        public string NDC
        {
            get { return _nDC; }
            set { _nDC = value; }
        }

        public string DrugName
        {
            get { return _drugName; }
            set { _drugName = value; }
        }

        public string KDrugCompoundId
        {
            get { return _kDrugCompoundId; }
            set { _kDrugCompoundId = value; }
        }

        #region Data Access

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, nameof(_dispensableDrugID), ref _dispensableDrugID, getState);
            GetOrSet(info, nameof(_nDC), ref _nDC, getState);
            GetOrSet(info, nameof(_drugName), ref _drugName, getState);
            GetOrSet(info, nameof(_kDrugCompoundId), ref _kDrugCompoundId, getState);
        }

        #endregion
    }
}
