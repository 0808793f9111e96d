/*
 * Decides whether two NDC codes map to drugs that share the same GPI. IsSameGpi answers locally
 * when a code is empty or the two codes are identical. Only in other cases does it send both codes
 * through the data portal, where DataPortal_Execute counts the drug pairs joined on GPI and
 * reports whether any exist.
 */
using DortaRex.GalsaNex.Core;
using System;
using System.Data;
using System.Web;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class GpiLookupCommand : CommandBase
    {
        #region constructors
        private GpiLookupCommand() { }
        private GpiLookupCommand(string ndc1, string ndc2)
        {
            _ndc1 = ndc1;
            _ndc2 = ndc2;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Meaningful only after DataPortal_Execute has run; it is registered so the answer returns
        /// to the caller.
        /// </summary>
        private bool _result;
        private string _ndc1;
        private string _ndc2;
        #endregion

        #region Public API
        public static bool IsSameGpi(string ndc1, string ndc2)
        {
            // Short-circuits before any query. For example, ("", "x") gives false, and two equal
            // strings give true even if that code is absent from the drug tables.
            if (string.IsNullOrEmpty(ndc1) || string.IsNullOrEmpty(ndc2))
                return false;

            if (ndc1.Equals(ndc2))
                return true;

            return DataPortal.Execute(new GpiLookupCommand(ndc1, ndc2))._result;

        }
        #endregion

        #region Serialization
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_result", ref _result, getState);
            GetOrSet(info, "_ndc1", ref _ndc1, getState);
            GetOrSet(info, "_ndc2", ref _ndc2, getState);
        }
        #endregion
        protected override void DataPortal_Execute()
        {
            // Each NDC is resolved to its dispensable drug, and d and d2 are paired when their GPI
            // values match. The count covers such pairings, so any count above zero means the two
            // codes share a GPI.
            var cmdText = @"SELECT COUNT(*) AS MATCHCOUNT
                            FROM QM_DrugId d WITH(NOLOCK)
                            JOIN DrugNDC_View n1 WITH(NOLOCK) ON n1.Drug_descriptor_id = d.[DispensableDrugId]
                            JOIN QM_DrugId d2 WITH(NOLOCK) ON d2.GPI = d.GPI
                            JOIN DrugNDC_View n2 WITH(NOLOCK) ON n2.Drug_descriptor_id = d2.[DispensableDrugId]
                            WHERE n1.NDC = @Ndc1 AND n2.NDC = @Ndc2";

            using (IDbConnection cnn = Core.NHibernate.DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cmdText;
                    Utils.Database.BuildCommandParameters(cmd, "@Ndc1", _ndc1, "@Ndc2", _ndc2);
                    int count = Convert.ToInt32(cmd.ExecuteScalar());
                    _result = (count > 0);
                }
                cnn.Close();
            }
        }
    }
}
