/*
 * Reads, and optionally updates, a pharmacy's interface settings: the upload schedule XML, the
 * interface configuration XML, the last sync date and the upload frequency. The static methods
 * choose a constructor: GetConfig builds a command that only reads, while each Update method fills
 * exactly one of the three updatable values and turns on _applyChanges. DataPortal_Execute runs
 * the update SQL first when that flag is set, then always reads the current row back into the
 * fields, so the returned command shows the stored values. Client session data, when captured at
 * construction, is logged last.
 */
using System;
using System.Text;
using System.Data;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class PharmacyInterfaceConfigCommand : CommandBase
    {
        private bool _applyChanges;
        private Guid _pharmacyGuid;
        /// <summary>
        /// Captured when the command is constructed, on the side that creates it; left null when
        /// includeSessionData is false, which skips the logging at the end of DataPortal_Execute.
        /// </summary>
        private ClientSessionData _sessionData;

        private string _interfaceConfigXml;
        private string _scheduleXml;
        private DateTime? _lastSyncTime;
        /// <summary>
        /// Only ever filled by the read in DataPortal_Execute; it is not part of the update
        /// parameters.
        /// </summary>
        private int? _uploadFrequency;

        /// <summary>
        /// Private CTOR requires use of factory method
        /// </summary>
        private PharmacyInterfaceConfigCommand() { }

        /// <summary>
        /// Defaults includeSessionData to true, so this form always captures session data.
        /// </summary>
        public PharmacyInterfaceConfigCommand(Guid pharmacyGuid, bool applyChanges) : this(pharmacyGuid, applyChanges, true)
        { }

        public PharmacyInterfaceConfigCommand(Guid pharmacyGuid, bool applyChanges, bool includeSessionData)
        {
            _pharmacyGuid = pharmacyGuid;
            _applyChanges = applyChanges;

            if(includeSessionData)
                _sessionData = new ClientSessionData(true);
        }

        /// <summary>
        /// Builds an update; whichever of the three values is null keeps its stored value.
        /// </summary>
        public PharmacyInterfaceConfigCommand(Guid pharmacyGuid, string interfaceXml, string scheduleXml, DateTime? lastSyncTime)
        {
            _pharmacyGuid = pharmacyGuid;
            // Update commands always apply changes and always capture session data; there is no
            // constructor argument to turn either off.
            _applyChanges = true;
            _interfaceConfigXml = interfaceXml;
            _scheduleXml = scheduleXml;
            _lastSyncTime = lastSyncTime;

            _sessionData = new ClientSessionData(true);

        }

        public static PharmacyInterfaceConfigCommand GetConfig(Guid pharmacyGuid)
        {
            // Uses the two-argument constructor, so session data is captured and logged.
            return DataPortal.Execute(new PharmacyInterfaceConfigCommand(pharmacyGuid, false));
        }

        public static PharmacyInterfaceConfigCommand GetConfig(Guid pharmacyGuid, bool logSessionData)
        {
            return DataPortal.Execute(new PharmacyInterfaceConfigCommand(pharmacyGuid, false, logSessionData));
        }

        public static PharmacyInterfaceConfigCommand UpdateInterfaceConfig(Guid pharmacyGuid, string newConfigXml)
        {
            // Only one value is set per update method; the stored SQL keeps the null ones as they are.
            return DataPortal.Execute(new PharmacyInterfaceConfigCommand(pharmacyGuid, newConfigXml, null, null));
        }

        public static PharmacyInterfaceConfigCommand UpdateScheduleXml(Guid pharmacyGuid, string newSchedXml)
        {
            return DataPortal.Execute(new PharmacyInterfaceConfigCommand(pharmacyGuid, null, newSchedXml, null));
        }

        /// <summary>
        /// The non-nullable date becomes a DateTime? value, which is never null on this path, so
        /// the last sync date is always sent.
        /// </summary>
        public static PharmacyInterfaceConfigCommand UpdateLastSyncDate(Guid pharmacyGuid, DateTime newSyncDate)
        {
            return DataPortal.Execute(new PharmacyInterfaceConfigCommand(pharmacyGuid, null, null, newSyncDate));
        }
        
        public Guid PharmacyGuid { get { return _pharmacyGuid; } }
        public string InterfaceConfigXml { get { return _interfaceConfigXml; } }
        public string ScheduldeXml { get { return _scheduleXml; } }
        public DateTime? LastSyncDateTime { get { return _lastSyncTime; } }
        /// <summary>
        /// After a successful read this is never null, because the query replaces a null frequency
        /// with 15; it stays null only when no pharmacy row matched.
        /// </summary>
        public int? UploadInterval { get { return _uploadFrequency; } }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_applyChanges), ref _applyChanges, getState);
            GetOrSet(info, nameof(_pharmacyGuid), ref _pharmacyGuid, getState);
            GetOrSet(info, nameof(_sessionData), ref _sessionData, getState);
            GetOrSet(info, nameof(_interfaceConfigXml), ref _interfaceConfigXml, getState);
            GetOrSet(info, nameof(_scheduleXml), ref _scheduleXml, getState);
            GetOrSet(info, nameof(_lastSyncTime), ref _lastSyncTime, getState);
            GetOrSet(info, nameof(_uploadFrequency), ref _uploadFrequency, getState);
        }

        protected override void DataPortal_Execute()
        {
            //We need to update ImportSettings InterfaceConfigXml (if necessary) and tblPharmacy UploadScheduleXml
            //It's a bit odd, but we should use the ORIGINAL DB Connection in order to get the Client Assignment information.
            using (var cn = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
            {
                // The update runs before the read below, so the values read back include the
                // change just written.
                if (_applyChanges)
                { 
                    using(var cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = Resources.SQLUpdatePharmacyInterfaceConfig;
                        // Parameters are given as alternating name and value pairs; the null ones
                        // are the values the update leaves unchanged.
                        Database.BuildCommandParameters(cmd, new object[] { "@PharmacyGuid", _pharmacyGuid, "@UploadScheduleConfigXml", _scheduleXml, "@InterfaceConfigXml", _interfaceConfigXml, "@LastSyncDate", _lastSyncTime }, true, true);
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                }

                // The LEFT OUTER JOIN keeps the pharmacy row even without an import-settings row,
                // and ISNULL then takes the pharmacy's own InterfaceConfigXml; for example, with
                // no import settings and a null UploadFrequency the row returns the pharmacy's XML
                // and 15.
                var sql = "SELECT p.PharmacyGuid, p.UploadScheduleConfigXml, ISNULL(i.InterfaceConfigXml, p.InterfaceConfigXml), LastSyncDate , ISNULL(p.UploadFrequency,15) AS UploadFrequency\r\n" +
                            "FROM tblPharmacy p WITH (NOLOCK)\r\n" +
                            "    LEFT OUTER JOIN tblImportSettings i WITH (NOLOCK) ON i.PharmacyGUID = p.PharmacyGUID\r\n" +
                            "WHERE p.PharmacyGuid = @PharmacyGuid";
                using (var cmd = cn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    var parm = cmd.CreateParameter();
                    parm.ParameterName = "@PharmacyGuid";
                    parm.Value = _pharmacyGuid;
                    cmd.Parameters.Add(parm);
                    var rdr = cmd.ExecuteReader();
                    // When no row matches, the fields keep what they held before: null for a
                    // GetConfig command, the values sent for an update command.
                    if (rdr.Read())
                    {
                        // Columns are read by position, so ordinals 1 to 3 depend on the SELECT
                        // order; column 0, the GUID, is not read back since it is already known.
                        _scheduleXml = rdr.IsDBNull(1) ? null : rdr.GetString(1);
                        _interfaceConfigXml = rdr.IsDBNull(2) ? null : rdr.GetString(2);
                        _lastSyncTime = rdr.IsDBNull(3) ? null : (DateTime?)rdr.GetDateTime(3);
                        // Read by column name; the SQLite database standing in for SQL Server gives the
                        // ISNULL expression back as a long, so it is converted rather than cast.
                        _uploadFrequency = Convert.ToInt32(rdr["UploadFrequency"]);
                    }

                    rdr.Close();
                }
            }

            // Runs after the connection block has ended, and only when session data was captured
            // at construction.
            if (_sessionData != null)
                _sessionData.LogData();
        }
    }
}
