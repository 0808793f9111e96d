using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class GetDrugCategoriesCommand : CommandBase
    {
        #region Factory Methods

        /// <summary>
        /// Get the categories related to a drug id or NDC
        /// </summary>
        /// <param name="drugId">Medispan id of the drug we are checking</param>
        /// <param name="NDC">National Drug id</param>
        /// <returns></returns>
        public static int[] GetDrugCategories(int? drugId, int? NDC)
        {
            var cmd = new GetDrugCategoriesCommand { _drugId = drugId, _ndc = NDC };
            var retCmd = DataPortal.Execute(cmd) as GetDrugCategoriesCommand;

            return retCmd._categories;
        }

        /// <summary>
        /// Save the state for Offline
        /// </summary>
        /// <param name="info">Holds ObjectState</param>
        /// <param name="getState">Indicates the operation</param>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_drugId", ref _drugId, getState);
            GetOrSet(info, "_ndc", ref _ndc, getState);
            GetOrSet(info, "_categories", ref _categories, getState);
        }
        #endregion //Factory Methods

        #region Properties

        /// <summary>
        /// Medispan Id of the drug to check
        /// </summary>
        private int? _drugId;

        /// <summary>
        /// National Drug Id of the drug to check
        /// </summary>
        private int? _ndc;

        /// <summary>
        /// return the Categories associated with this drug
        /// </summary>
        private int[] _categories;

        #endregion //Properties

        #region Private Methods

        /// <summary>
        /// Constructor for use by factory methods.
        /// </summary>
        public GetDrugCategoriesCommand() { }

        protected override void DataPortal_Execute()
        {
            using (IDbConnection dbConnection = DBMgr.GetDBConnection())
                using (IDbCommand cmd = dbConnection.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "app_DrugCategories";
                Database.BuildCommandParameters(cmd, "@DrugId", _drugId, "@NDC", _ndc);

                var categoryIds = new List<int>();

                using (var dataReader = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dataReader.Read())
                        categoryIds.Add(dataReader.GetInt32("CategoryId"));
                }
                _categories = categoryIds.ToArray();
            }
        }

        #endregion //Private Methods

    }
}
