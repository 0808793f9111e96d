/*
 * Finds a patient's orders of the requested types at a facility and returns them as a Treatments
 * collection. GetOrders captures the current time on the calling side, together with the facility,
 * patient and order-type flags, and runs the command through the data portal. DataPortal_Execute
 * runs a resource query that yields order GUIDs. It then fetches the full Treatments list filtered
 * to those GUIDs through a second data portal call. All inputs and the result are registered for
 * serialization.
 */
using GalsaNex.Security;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class GetPatientOrdersToDCCommand : CommandBase
    {
        #region Constructors
        private GetPatientOrdersToDCCommand() { }
        #endregion

        #region Properties

        private Guid _patientId;
        private int _facilityId;
        private DateTime _now;

        /// <summary>
        /// Specify order type code
        /// </summary>
        private OrderTypeCode _orderTypes;

        /// <summary>
        /// Returns the treatments collection
        /// </summary>
        private Treatments _result;
        #endregion

        #region Public API
        /// <summary>
        /// Returns the treatments collection
        /// </summary>
        /// <param name="patientId"></param>
        /// <returns></returns>
        public static Treatments GetOrders(int facilityId, Guid patientId, OrderTypeCode orderTypes)
        {
            var cmd = new GetPatientOrdersToDCCommand()
            {
                _facilityId = facilityId,
                _patientId = patientId,
                _now = DateTime.Now,
                _orderTypes = orderTypes,
            };

            var result = DataPortal.Execute(cmd);
            return result._result;
        }
        #endregion

        #region  Serialization
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_facilityId", ref _facilityId, getState);
            GetOrSet(info, "_now", ref _now, getState);
            GetOrSet(info, "_orderTypes", ref _orderTypes, getState);
            GetOrSet(info, "_result", ref _result, getState);
        }
        #endregion
        protected override void DataPortal_Execute()
        {
            // The selected order types are reduced to their enum names, and these reach the query
            // below as one comma-separated string rather than as the numeric flags value.
            var orderList = _orderTypes.GetFlags(OrderTypeCode.All, OrderTypeCode.Undefined).Select(x => x.ToString()).ToList();
            using (IDbConnection cnn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = Resources.SQLGetPatientOrdersToDC;

                    Database.BuildCommandParameters(cmd, "@Now", _now, "@PatientId", _patientId, "@FacilityId", _facilityId, "OrderTypeCodes", string.Join(",", orderList));

                    // This first pass only collects the GUIDs in column 0. The full Treatments
                    // objects are loaded afterwards by the filtered fetch.
                    var idFilter = new List<Guid>();
                    using (var sdr = new Core.Data.SafeDataReader(cmd.ExecuteReader()))
                    {
                        while (sdr.Read())
                        {
                            idFilter.Add(sdr.GetGuid(0));
                        }
                    }

                    // The In filter on GUID limits this fetch to the ids just read, so the
                    // Treatments list contains only the orders the resource query selected.
                    _result = DataPortal.Fetch<Treatments>(new Core.ListCriteria(typeof(Treatments))
                    {
                        Filter = Core.Sql.Filtration.ExtraFilter.In("GUID", idFilter)
                    });
                }
            }
        }
    }
}
