/*
 * Lists the residents on a stock check schedule, as a data portal command. Get stores the facility
 * and cart options. The server side compiles the patient filter into the query and reads each row
 * into a PatientRequiredStockCheckInfo in _result, and Get reads _result from the command the
 * portal returns. No date is compared here; each row carries the period, the start date and the
 * last completion as stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// The active residents of a facility (or of its carts) who have a stock check schedule (a
    /// period in days), with their last completed check, keyed by resident.
    /// </summary>
    [Serializable]
    public class GetPatientsRequiredStockCheckCommand : CommandBase
    {
        private int _alcId;
        private TreatmentReminders.CartOptions _cartInfo;
        private MobileDictionary<Guid, PatientRequiredStockCheckInfo> _result;

        private GetPatientsRequiredStockCheckCommand() { }

        public static MobileDictionary<Guid, PatientRequiredStockCheckInfo> Get(int alcId, TreatmentReminders.CartOptions cartInfo)
        {
            var command = new GetPatientsRequiredStockCheckCommand { _alcId = alcId, _cartInfo = cartInfo };
            return DataPortal.Execute(command)._result;
        }

        protected override void DataPortal_Execute()
        {
            _result = new MobileDictionary<Guid, PatientRequiredStockCheckInfo>();
            using (IDbConnection cn = DBMgr.GetDBConnection())
            using (IDbCommand cmd = cn.CreateCommand())
            {
                var parameters = new List<IFilterParameter>();
                string patientFilter = FiltersHelper.GetPatients(_alcId, _cartInfo, true).CompileToMsSqlQuery(parameters);
                cmd.CommandType = CommandType.Text;
                // First and last names are aliased to FirstName and LastName. The
                // StockCheckDaysCount > 0 test drops residents whose count is zero, negative or
                // NULL, because a comparison with NULL is not true in SQL.
                cmd.CommandText =
                    "SELECT p.PatientGUID, p.FName AS FirstName, p.LName AS LastName, p.NickName, p.RoomNumber, " +
                    "p.StockCheckDaysCount, p.StockCheckStartDate, p.StockCheckLastCompleted " +
                    "FROM tblPatient p " +
                    "WHERE " + patientFilter + " AND p.StockCheckDaysCount > 0";
                // Only the filter's parameters are bound, since the query has no other
                // placeholders.
                Database.BuildCommandParameters(cmd, parameters, false);

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        var info = new PatientRequiredStockCheckInfo(dr);
                        // A repeated PatientId overwrites the earlier entry instead of throwing.
                        _result[info.PatientId] = info;
                    }
                }
            }
        }

        /// <summary>
        /// _result is registered so the filled dictionary returns to the caller.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcId", ref _alcId, getState);
            GetOrSet(info, "_cartInfo", ref _cartInfo, getState);
            GetOrSet(info, "_result", ref _result, getState);
        }
    }
}
