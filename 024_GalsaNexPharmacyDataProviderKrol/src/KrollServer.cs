using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using DortaRex.GalsaNex.Core.Data;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.Kroll
{
    /// <summary>
    /// Reads the Kroll pharmacy database: residents (Pat) of the nursing homes (NH) a store serves,
    /// their prescriptions (Rx) with drug (Drug), prescriber (Doc), editing user (Usr) and pass
    /// times (RxPassTime), and the SIG code texts (Sig). Changes reach the provider through the
    /// GalsaNexQueue table, which triggers on Pat and Rx fill (VerifyApplyQmQueue installs them).
    /// A server name that is a file is a SQLite copy of these tables (the stand-in for the SQL
    /// Server on machines without one); queries go through Core's connection wrapper, which
    /// adapts the T-SQL.
    /// </summary>
    public class KrollServer
    {
        private const string PatientSql =
            "SELECT Pat.ID AS PatID, Pat.NHID AS PharmacyAlcCode, Pat.LastName AS PatLName, Pat.FirstName AS PatFName, Pat.BirthDate, Pat.Sex, Pat.SSN, " +
            "Pat.MedicalRecordNo, Pat.NHWardID, Pat.NursingStationId, Pat.Room, Pat.AdmDate, Pat.DischargeDt, Pat.Diet, Pat.Allergies, Pat.Diagnosis, " +
            "Doc.LastName AS PhLName, Doc.FirstName AS PhFName, Doc.License1 " +
            "FROM Pat INNER JOIN NH ON NH.ID = Pat.NHID LEFT JOIN Doc ON Doc.ID = Pat.DocID " +
            "WHERE Pat.ID = @PatID AND NH.Store = @Store";

        private const string OrderSql =
            "SELECT Pat.NHID AS PharmacyAlcCode, Pat.ID AS PharmacyPatientCode, Pat.LastName AS PatLName, Pat.FirstName AS PatFName, Pat.BirthDate, Pat.Sex, Pat.MedicalRecordNo, " +
            "Pat.NursingStationId, Pat.Room, Pat.AdmDate, Pat.DischargeDt, Pat.Diet, PatDoc.LastName AS PhLName, PatDoc.FirstName AS PhFName, " +
            "Rx.ID AS PharmacyRxCode, Rx.OrigRxNum, Rx.FillDate, Rx.FirstFillDate, Rx.LastFillDate, Rx.StopDate, Rx.InActive, Rx.InactivatedOn, Rx.SIG, Rx.IsPRN, Rx.TreatmentType, " +
            "Rx.EditedByID AS RxEditedById, Usr.LastName AS RxEditedByLName, Usr.FirstName AS RxEditedByFName, " +
            "Rx.DocID AS PrescriberId, Doc.LastName AS PrescriberLastName, Doc.FirstName AS PrescriberFirstName, " +
            "Drug.DIN, Drug.BrandName, Drug.GenericName, Drug.Form, Drug.Strength, Drug.Description AS DrugDescription, Drug.EquivTo, Drug.Route AS RouteCode, Drug.IsControlled " +
            "FROM Rx INNER JOIN Pat ON Pat.ID = Rx.PatID INNER JOIN NH ON NH.ID = Pat.NHID INNER JOIN Drug ON Drug.DIN = Rx.DIN " +
            "LEFT JOIN Doc ON Doc.ID = Rx.DocID LEFT JOIN Doc PatDoc ON PatDoc.ID = Pat.DocID LEFT JOIN Usr ON Usr.ID = Rx.EditedByID " +
            "WHERE Rx.ID = @RxID AND NH.Store = @Store";

        private const string PassTimesSql =
            "SELECT RxID AS PharmacyRxCode, PassTime, UnitDose FROM RxPassTime WHERE RxID = @RxID";

        // The queue table and its triggers, as a SQL Server script (batches split by GO) and for
        // the SQLite copy.
        private const string QueueScript =
            "IF OBJECT_ID('dbo.GalsaNexQueue') IS NULL\r\n" +
            "    CREATE TABLE dbo.GalsaNexQueue (QueueID int IDENTITY(1,1) PRIMARY KEY, TableName varchar(3) NOT NULL, ID int NOT NULL, ChangeDateTimeUTC datetime NOT NULL DEFAULT GETUTCDATE())\r\n" +
            "GO\r\n" +
            "IF OBJECT_ID('dbo.GalsaNexQueue_Pat') IS NULL\r\n" +
            "    EXEC('CREATE TRIGGER dbo.GalsaNexQueue_Pat ON dbo.Pat AFTER INSERT, UPDATE AS INSERT INTO dbo.GalsaNexQueue (TableName, ID) SELECT ''PAT'', ID FROM inserted')\r\n" +
            "GO\r\n" +
            "IF OBJECT_ID('dbo.GalsaNexQueue_Rx') IS NULL\r\n" +
            "    EXEC('CREATE TRIGGER dbo.GalsaNexQueue_Rx ON dbo.Rx AFTER INSERT, UPDATE AS INSERT INTO dbo.GalsaNexQueue (TableName, ID) SELECT ''RX'', ID FROM inserted')\r\n";

        private const string QueueScriptSQLite =
            "CREATE TABLE IF NOT EXISTS GalsaNexQueue (QueueID INTEGER PRIMARY KEY AUTOINCREMENT, TableName VARCHAR(3) NOT NULL, ID INT NOT NULL, ChangeDateTimeUTC DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP);" +
            "CREATE TRIGGER IF NOT EXISTS GalsaNexQueue_PatIns AFTER INSERT ON Pat BEGIN INSERT INTO GalsaNexQueue (TableName, ID) VALUES ('PAT', NEW.ID); END;" +
            "CREATE TRIGGER IF NOT EXISTS GalsaNexQueue_PatUpd AFTER UPDATE ON Pat BEGIN INSERT INTO GalsaNexQueue (TableName, ID) VALUES ('PAT', NEW.ID); END;" +
            "CREATE TRIGGER IF NOT EXISTS GalsaNexQueue_RxIns AFTER INSERT ON Rx BEGIN INSERT INTO GalsaNexQueue (TableName, ID) VALUES ('RX', NEW.ID); END;" +
            "CREATE TRIGGER IF NOT EXISTS GalsaNexQueue_RxUpd AFTER UPDATE ON Rx BEGIN INSERT INTO GalsaNexQueue (TableName, ID) VALUES ('RX', NEW.ID); END;";

        private Dictionary<string, string> _sigReference;

        public string DBConnectionString { get; set; }

        /// <summary>
        /// SIG code to its text (e.g. "BID" to "twice daily"), read from the Sig table on first use.
        /// </summary>
        public Dictionary<string, string> SigReference
        {
            get
            {
                if (_sigReference == null)
                {
                    var sigs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (DataRow row in GetData("SELECT Code, Expansion FROM Sig").Tables[0].Rows)
                        sigs[row["Code"].ToString()] = row["Expansion"].ToString();
                    _sigReference = sigs;
                }
                return _sigReference;
            }
        }

        /// <summary>
        /// The SIG texts are read again on next use.
        /// </summary>
        public void ResetSigData()
        {
            _sigReference = null;
        }

        public bool IsConnectable()
        {
            try
            {
                using (OpenConnection())
                    return true;
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(ActivityLog.TraceAll, "Kroll database not reachable: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The resident with that Kroll id in a nursing home of the store, one row (none when not found).
        /// </summary>
        public DataTable GetPatientById(string patientId, string pharmacyCode)
        {
            return TakeTable(GetData(PatientSql, "@PatID", patientId, "@Store", pharmacyCode));
        }

        /// <summary>
        /// The prescription with that Kroll number (table 0, one row) and its pass times (table 1).
        /// </summary>
        public DataSet GetOrderById(string rxNumber, string pharmacyCode)
        {
            DataSet order = GetData(OrderSql, "@RxID", rxNumber, "@Store", pharmacyCode);
            DataTable passTimes = TakeTable(GetData(PassTimesSql, "@RxID", rxNumber));
            passTimes.TableName = "PassTimes";
            order.Tables.Add(passTimes);
            return order;
        }

        /// <summary>
        /// The oldest queued change (ID and TableName of the record, ChangeDateTimeUTC).
        /// </summary>
        public DataTable GetQueueData()
        {
            return TakeTable(GetData("SELECT TOP 1 QueueID, TableName, ID, ChangeDateTimeUTC FROM GalsaNexQueue ORDER BY ChangeDateTimeUTC, QueueID"));
        }

        public void DeleteQueueData(DataTable queueData)
        {
            foreach (DataRow row in queueData.Rows)
                Execute("DELETE FROM GalsaNexQueue WHERE QueueID = @QueueID", "@QueueID", row["QueueID"]);
        }

        /// <summary>
        /// Creates the change queue and its triggers where they are missing.
        /// </summary>
        public void VerifyApplyQmQueue()
        {
            using (IDbConnection conn = OpenConnection())
            {
                string[] batches = conn is SQLiteConnection ? new[] { QueueScriptSQLite } : QueueScript.Split(new[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string batch in batches)
                {
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = batch;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// The nursing homes of the store: their Kroll id (the facility code GalsaNex takes) and name.
        /// </summary>
        public DataTable GetFacilities(string pharmacyCode)
        {
            return TakeTable(GetData("SELECT ID, Name FROM NH WHERE Store = @Store ORDER BY Name", "@Store", pharmacyCode));
        }

        /// <summary>
        /// Queues every resident of the nursing home and their active prescriptions to be sent again.
        /// </summary>
        public int QueueFacilityData(string facilityId)
        {
            return Execute("INSERT INTO GalsaNexQueue (TableName, ID) SELECT 'PAT', ID FROM Pat WHERE NHID = @NHID", "@NHID", facilityId) +
                   Execute("INSERT INTO GalsaNexQueue (TableName, ID) SELECT 'RX', Rx.ID FROM Rx INNER JOIN Pat ON Pat.ID = Rx.PatID WHERE Pat.NHID = @NHID AND Rx.InActive = 0", "@NHID", facilityId);
        }

        /// <summary>
        /// Writes the queue setup and the two reads as SQL Server scripts into the log folder, for a
        /// database administrator to apply or check by hand.
        /// </summary>
        public static void WriteScriptsToFiles()
        {
            File.WriteAllText(Path.Combine(ActivityLog.LogDirectory, "Kroll_GalsaNexQueue.sql"), QueueScript);
            File.WriteAllText(Path.Combine(ActivityLog.LogDirectory, "Kroll_GetPatientById.sql"), PatientSql);
            File.WriteAllText(Path.Combine(ActivityLog.LogDirectory, "Kroll_GetOrderById.sql"), OrderSql + "\r\n\r\n" + PassTimesSql);
        }

        private IDbConnection OpenConnection()
        {
            string server = new SqlConnectionStringBuilder(DBConnectionString).DataSource;
            IDbConnection conn = File.Exists(server) ? (IDbConnection)new SQLiteConnection("Data Source=" + server) : new SqlConnection(DBConnectionString);
            conn.Open();
            return conn;
        }

        private DataSet GetData(string sql, params object[] parameters)
        {
            using (IDbConnection conn = OpenConnection())
            using (var cmd = (CommandWrapper)new ConnectionWrapper(conn).CreateCommand())
            {
                cmd.CommandText = sql;
                AddParameters(cmd, parameters);
                return cmd.OpenDataSet();
            }
        }

        private int Execute(string sql, params object[] parameters)
        {
            using (IDbConnection conn = OpenConnection())
            using (IDbCommand cmd = new ConnectionWrapper(conn).CreateCommand())
            {
                cmd.CommandText = sql;
                AddParameters(cmd, parameters);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Parameters come as name, value pairs.
        /// </summary>
        private static void AddParameters(IDbCommand cmd, object[] parameters)
        {
            for (int i = 0; i < parameters.Length; i += 2)
            {
                IDbDataParameter p = cmd.CreateParameter();
                p.ParameterName = (string)parameters[i];
                p.Value = parameters[i + 1] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
        }

        private static DataTable TakeTable(DataSet data)
        {
            DataTable table = data.Tables[0];
            data.Tables.Remove(table);
            return table;
        }
    }
}
