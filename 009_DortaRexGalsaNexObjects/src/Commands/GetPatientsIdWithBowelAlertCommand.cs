/*
 * Finds the residents due a bowel alert, as a data portal command. Get stores the facility, the
 * cart options and the window on the command. The server side builds the patient filter and query
 * and fills _result, and Get returns _result from the command the portal hands back. _result is
 * registered for serialization so it survives that trip.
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
    /// The active residents of a facility (or of its carts) with no bowel movement recorded in
    /// the last hoursForAlert hours, keyed by resident. A resident with no bowel record at all is
    /// due an alert as well.
    /// </summary>
    [Serializable]
    public class GetPatientsIdWithBowelAlertCommand : CommandBase
    {
        private int _alcId;
        private TreatmentReminders.CartOptions _cartInfo;
        private int _hoursForAlert;
        private DateTime _fromDate;
        private MobileDictionary<Guid, PatientsWithBowelAlertInfo> _result;

        private GetPatientsIdWithBowelAlertCommand() { }

        /// <summary>
        /// With hoursForAlert at 72 at 10:00 on a Friday, the window starts at 10:00 on Tuesday. A
        /// value of 0 puts the start at now, and a negative value puts it in the future.
        /// </summary>
        public static MobileDictionary<Guid, PatientsWithBowelAlertInfo> Get(int alcId, TreatmentReminders.CartOptions cartInfo, int hoursForAlert)
        {
            var command = new GetPatientsIdWithBowelAlertCommand
            {
                _alcId = alcId,
                _cartInfo = cartInfo,
                _hoursForAlert = hoursForAlert,
                // The window is measured back from the client's clock.
                _fromDate = DateTime.Now.AddHours(-hoursForAlert)
            };
            return DataPortal.Execute(command)._result;
        }

        protected override void DataPortal_Execute()
        {
            _result = new MobileDictionary<Guid, PatientsWithBowelAlertInfo>();
            using (IDbConnection cn = DBMgr.GetDBConnection())
            using (IDbCommand cmd = cn.CreateCommand())
            {
                var parameters = new List<IFilterParameter>();
                // The filter is compiled to SQL text and its values are appended to parameters.
                // Those parameters are bound to the command before @FromDate.
                string patientFilter = FiltersHelper.GetPatients(_alcId, _cartInfo, true).CompileToMsSqlQuery(parameters);
                cmd.CommandType = CommandType.Text;
                // Only a row with IsBMOccurred = 1 at or after @FromDate keeps a resident out. A
                // movement at exactly @FromDate counts; one a second earlier does not.
                cmd.CommandText =
                    "SELECT p.PatientGUID, p.FName, p.LName, p.NickName, p.RoomNumber " +
                    "FROM tblPatient p " +
                    "WHERE " + patientFilter + " AND NOT EXISTS (SELECT 1 FROM PatientBowelResult b " +
                    "WHERE b.PatientId = p.PatientGUID AND b.IsBMOccurred = 1 AND b.EventDateTime >= @FromDate)";
                Database.BuildCommandParameters(cmd, parameters, false);
                Database.BuildCommandParameters(cmd, new object[] { "@FromDate", _fromDate });

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        var info = new PatientsWithBowelAlertInfo(dr, _hoursForAlert);
                        // Indexed assignment is used rather than Add, so a resident who appears
                        // twice keeps the last row instead of throwing.
                        _result[info.PatientId] = info;
                    }
                }
            }
        }

        /// <summary>
        /// _fromDate is carried so that the server uses the window start computed on the client.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcId", ref _alcId, getState);
            GetOrSet(info, "_cartInfo", ref _cartInfo, getState);
            GetOrSet(info, "_hoursForAlert", ref _hoursForAlert, getState);
            GetOrSet(info, "_fromDate", ref _fromDate, getState);
            GetOrSet(info, "_result", ref _result, getState);
        }
    }
}
