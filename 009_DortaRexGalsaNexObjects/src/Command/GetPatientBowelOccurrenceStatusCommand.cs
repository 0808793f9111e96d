/*
 * Reports whether a patient has any row returned by the query in
 * Resources.SQLGetPatientBowelOccurrenceStatus since a cut-off a given number of hours back. The
 * static Get builds the command, which fixes the cut-off at construction. Get then sends the
 * command through DataPortal.Execute and reads _result from the returned command.
 * DataPortal_Execute runs the resource SQL with @FromDate and @PatientId. It sets _result to true
 * once the reader yields a row, and with no rows _result stays false.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Command
{
    [Serializable]
    public class GetPatientBowelOccurrenceStatusCommand : CommandBase
    {
        #region Properties
        private Guid _patientId;
        private int _noBMPeriod;
        private DateTime _fromDate;
        private bool _result;

        #endregion

        private GetPatientBowelOccurrenceStatusCommand()
        {

        }
        private GetPatientBowelOccurrenceStatusCommand(Guid patientId, int noSuccessfulBowelAlertPeriod)
        {
            _patientId = patientId;
            _noBMPeriod = noSuccessfulBowelAlertPeriod;
            // The cut-off is taken from the local clock when the command is built, not when it
            // executes. With a period of 24 at 10:00, the cut-off is 10:00 the previous day. A
            // negative period puts the cut-off in the future.
            _fromDate = DateTime.Now.AddHours(-noSuccessfulBowelAlertPeriod);
        }

        public static bool Get(Guid patientId, int noSuccessfulBowelAlertPeriod)
        {
            var resultCmd = DataPortal.Execute(new GetPatientBowelOccurrenceStatusCommand(patientId, noSuccessfulBowelAlertPeriod));
            return resultCmd._result;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_noBMPeriod", ref _noBMPeriod, getState);
            GetOrSet(info, "_fromDate", ref _fromDate, getState);
            // _result is registered with the other fields so the value set in DataPortal_Execute
            // can be read by Get from the command that DataPortal.Execute returns.
            GetOrSet(info, "_result", ref _result, getState);
        }

        #region Data Access

        protected override void DataPortal_Execute()
        {
            using (var cn = DBMgr.GetDBConnection())
            {
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = Resources.SQLGetPatientBowelOccurrenceStatus;
                    cm.BuildCommandParameters(new object[] { "@FromDate", _fromDate,
                        "@PatientId", _patientId });

                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only whether a row exists matters; no column is read, and one row or
                        // many give the same true.
                        while (dr.Read())
                        {
                            _result = true;
                        }
                    }
                }
                // The connection is closed explicitly before the using block disposes it.
                DBMgr.CloseConnection(cn);
            }
        }
        #endregion
    }
}
