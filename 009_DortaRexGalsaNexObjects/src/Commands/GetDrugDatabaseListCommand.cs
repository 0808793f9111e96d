/*
 * Fetches the drug databases as pairs of name and display value. GetList runs the command through
 * the data portal, and DataPortal_Execute fills a mobile dictionary from the
 * app_GetDrugDatabaseNames procedure. RegisterState then carries that dictionary back to the
 * caller. The command takes no input, and its only state is the result.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(CanCreate = false, CanUpdate = false, IncrementCount = false)]
    public class GetDrugDatabaseListCommand : CommandBase
    {
        #region Properties
        /// <summary>
        /// A MobileDictionary is used so that RegisterState can serialize the result. GetList
        /// returns it where a plain Dictionary is expected.
        /// </summary>
        private MobileDictionary<string, string> _drugDatabases;
        #endregion

        #region Constructors
        internal GetDrugDatabaseListCommand() { }
        #endregion

        #region Public API
        public static Dictionary<string, string> GetList()
        {
            var result = DataPortal.Execute(new GetDrugDatabaseListCommand());
            return result._drugDatabases;
        }
        #endregion

        #region Serialization
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_drugDatabases", ref _drugDatabases, getState);
        }
        #endregion

        #region Data Access
        protected override void DataPortal_Execute()
        {
            // A new dictionary is created on every run, so an empty result set gives an empty
            // dictionary rather than null.
            _drugDatabases = new MobileDictionary<string, string>();
            using (IDbConnection cnn = DBMgr.GetDBConnection())
            {
                using (var cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "EXECUTE app_GetDrugDatabaseNames";
                    using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        while (!dr.IsClosed && dr.Read())
                        {
                            var item = dr.GetString("Name");
                            // Name becomes the key and DisplayValue the value, so each row the
                            // procedure returns must have a distinct Name.
                            _drugDatabases.Add(item, dr.GetString("DisplayValue"));
                        }
                    }
                }
            }
        }
        #endregion
    }

}
