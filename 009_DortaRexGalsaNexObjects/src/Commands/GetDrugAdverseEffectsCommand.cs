/*
 * Gathers, for one treatment, the drug's picture, its adverse effects and its label warnings in a
 * single run. GetData puts the treatment GUID into a new command and sends it through
 * DataPortal.Execute. DataPortal_Execute looks up the treatment's NDC and GPI and uses them to
 * decide which further queries run. The NDC drives the image lookup, while the GPI gates both the
 * adverse-effect data set, which LoadAdverseEffectsCollection turns into AdverseEffect items, and
 * the label-warning rows. Results sit in private fields registered in RegisterState, so they come
 * back through the returned command and are read through the getters.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Drawing;

using DortaRex.GalsaNex.Core.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;


namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    [OfflineClass(ForceRemoteCall=true)]
    public class GetDrugAdverseEffectsCommand : CommandBase
    {
        //Criteria
        private Guid _treamtmentGuid;

        //Return values
        private string _error;
        /// <summary>
        /// Raw image bytes as read from the DrugImage column; they stay null when the treatment has
        /// no NDC or no image row.
        /// </summary>
        private byte[] _drugBytes;
        private AdverseEffectCollection _adverseEffectCollection;
        /// <summary>
        /// Stays null unless a GPI was found; otherwise it holds one entry per assembled warning
        /// and may be empty.
        /// </summary>
        private string[] _labelWarnings;

        public Image DrugImage
        {
            get
            {
                Image image;

                // A null or empty byte array yields null, so callers must handle a missing
                // picture. Each read decodes the bytes into a new Image object.
                if (_drugBytes != null && _drugBytes.Length > 0)
                {
                    // The stream must stay open for the lifetime of the image.
                    MemoryStream imageStream = new MemoryStream(_drugBytes);
                    image = Image.FromStream(imageStream);
                }
                else
                {
                    return null;
                }

                return image;
            }
        }

        public AdverseEffectCollection AdverseEffectsCollection
        {
            get { return _adverseEffectCollection; }
        }

        public string[] LabelWarnings
        {
            get { return _labelWarnings; }
        }

        public GetDrugAdverseEffectsCommand()
        {
            _treamtmentGuid = Guid.Empty;
            _drugBytes = null;
            // The collection starts empty, so LoadAdverseEffectsCollection can add to it directly
            // and a command with no results still reports an empty list rather than null.
            _adverseEffectCollection = new AdverseEffectCollection();
        }

        public static GetDrugAdverseEffectsCommand GetData(Guid treatmentGuid)
        {
            // The object initializer can set the private criteria field because it runs inside the
            // class. Callers read the results from the command this returns.
            return DataPortal.Execute<GetDrugAdverseEffectsCommand>(new GetDrugAdverseEffectsCommand { _treamtmentGuid = treatmentGuid });
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // The criteria and every result field are registered, so the GUID travels to where
            // DataPortal_Execute runs and the results travel back.
            GetOrSet(info, "_treamtmentGuid", ref _treamtmentGuid, getState);
            GetOrSet(info, "_error", ref _error, getState);
            GetOrSet(info, "_drugBytes", ref _drugBytes, getState);
            GetOrSet(info, "_labelWarnings", ref _labelWarnings, getState);
            GetOrSet(info, "_adverseEffectCollection", ref _adverseEffectCollection, getState);
        }

        protected override void DataPortal_Execute()
        {
            // Resetting the image bytes keeps a repeated run from returning a picture left over
            // from an earlier treatment.
            _drugBytes = null;
            string ndc = string.Empty;
            string gpi = string.Empty;
            List<string> labelWarnings = new List<string>();

            using (IDbConnection connection = DBMgr.GetDBConnection(true))
            {
                // The command does not run against a SQL Server Compact connection and throws
                // NotSupportedOfflineException instead.
                if (connection is SqlCeConnection)
                    throw new NotSupportedOfflineException();

                try
                {
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = "EXECUTE dbo.app_DrugIdentifiersForTreatmentGuid @TreatmentGuid";

                        Database.BuildCommandParameters(command,
                                                                new object[] { "@TreatmentGUID", _treamtmentGuid }, true);

                        using (SafeDataReader reader = new SafeDataReader(command.ExecuteReader()))
                        {
                            // Only the first row is read. If there is none, ndc and gpi stay empty
                            // and both later branches are skipped, leaving no image, no adverse
                            // effects and null label warnings.
                            if (reader.Read())
                            {
                                ndc = reader.GetString("NDC");
                                int dispensableDrugID = reader.GetInt32("DispensableDrugID");
                                gpi = reader.GetString("GPI");
                            }
                        }

                        if (!string.IsNullOrEmpty(ndc))
                        {
                            // The same command object is reused with new text and a new parameter
                            // set for the image lookup.
                            command.CommandText = Resources.SQLGetDrugImage;
                            Database.BuildCommandParameters(command,
                                                                    new object[] { "@NDC", ndc }, true);

                            using (SafeDataReader reader = new SafeDataReader(command.ExecuteReader()))
                            {
                                if (reader.Read())
                                {
                                    _drugBytes = (byte[])reader.GetValue("DrugImage");
                                }
                            }
                        }
                        
                        if (!string.IsNullOrEmpty(gpi))
                        {
                            // ds is declared outside the try so the finally block can dispose it
                            // even when filling or loading fails. The null check covers a failure
                            // before FillDataSet returns.
                            DataSet ds = null;

                            try
                            {
                                using (IDbCommand adapterCommand = connection.CreateCommand())
                                {
                                    adapterCommand.CommandText = "app_GetDrugAdverseEffects";
                                    adapterCommand.CommandType = CommandType.StoredProcedure;
                                    Database.BuildCommandParameters(adapterCommand, "@TreatmentGuid", _treamtmentGuid);

                                    ds = Database.FillDataSet(adapterCommand);

                                    // The data set must hold two tables, adverse effects first and
                                    // co-existing conditions second, because
                                    // LoadAdverseEffectsCollection reads them by index.
                                    LoadAdverseEffectsCollection(ds);
                                }
                            }
                            finally
                            {
                                ds?.Dispose();
                            }

                            command.CommandText = Resources.SQLGetDrugLabelWarnings;
                            Database.BuildCommandParameters(command,
                                                                    new object[] { "@GPI", gpi }, true);

                            using (SafeDataReader reader = new SafeDataReader(command.ExecuteReader()))
                            {
                                while (reader.Read())
                                {
                                    // A row with SequenceCode above 1 continues the previous
                                    // warning. For example, rows with codes 1, 2 and 1 and texts
                                    // "Take with ", "food." and "Avoid sun." give two warnings:
                                    // "Take with food." and "Avoid sun." The first row must carry
                                    // a code of 1 or lower, or there is no earlier entry to append
                                    // to.
                                    if (reader.GetInt32("SequenceCode") > 1)
                                    {
                                        labelWarnings[labelWarnings.Count - 1] += reader.GetString("LabelText");
                                    }
                                    else
                                    {
                                        labelWarnings.Add(reader.GetString("LabelText"));
                                    }
                                }
                            }
                            _labelWarnings = labelWarnings.ToArray();
                        }
                    }
                }

                catch (SqlException ex)
                {
                    // The message is stored in the serialized state, then the exception is
                    // rethrown unchanged. Other exception types pass through without setting it.
                    _error = ex.Message;
                    throw;
                }
            }
        }

        /// <summary>
        /// Pairs each adverse-effect row with its co-existing condition rows. Every row in table 0
        /// becomes one AdverseEffect whose fields are the column values as strings, with OnsetLevel
        /// mapped to Onset. Table 1 is filtered by the same AdverseEffectCode, and each matching
        /// row adds its MedicalConditionName to the item. Items are appended to the existing
        /// collection, which is not cleared first.
        /// </summary>
        private void LoadAdverseEffectsCollection(DataSet dataset)
        {
            DataTable aeList = dataset.Tables[0];
            DataTable aeCoExList = dataset.Tables[1];

            foreach (DataRow adverseEffect in aeList.Rows)
            {
                AdverseEffect item = new AdverseEffect
                {
                    AdverseEffectCode = adverseEffect["AdverseEffectCode"].ToString(),
                    AdverseEffectTypeCode = adverseEffect["AdverseEffectTypeCode"].ToString(),
                    SecurityLevel = adverseEffect["SecurityLevel"].ToString(),
                    SeverityLevel = adverseEffect["SeverityLevel"].ToString(),
                    MedicalConditionName = adverseEffect["MedicalConditionName"].ToString(),
                    Onset = adverseEffect["OnsetLevel"].ToString(),
                    IncidenceLevel = adverseEffect["IncidenceLevel"].ToString(),
                    DocumentationLevel = adverseEffect["DocumentationLevel"].ToString(),
                    GendersEffected = adverseEffect["GendersEffected"].ToString(),
                    DurationOfEffect = adverseEffect["DurationOfEffect"].ToString()
                };

                DataRow[] coExRows = aeCoExList.Select(string.Format("AdverseEffectCode = '{0}'", adverseEffect["AdverseEffectCode"]));
                // For example, an effect code with two matching rows in table 1 gets the flag true
                // and a list of two condition names. With no matches the flag is false and the
                // list is left unset.
                item.HasCoExistingRestrictions = (coExRows.Length > 0);
                if (item.HasCoExistingRestrictions)
                {
                    item.CoExistsRestrictions = new MobileList<string>();

                    foreach (DataRow conditionRow in coExRows)
                    {
                        item.CoExistsRestrictions.Add(conditionRow["MedicalConditionName"].ToString());
                    }
                }

                this._adverseEffectCollection.Add(item);
            }
        }
    }
}
