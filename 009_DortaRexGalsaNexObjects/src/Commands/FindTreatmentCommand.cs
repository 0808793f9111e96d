/*
 * Finds a treatment for a patient in one of two ways and returns a TreatmentLocator built from the
 * first row found. FindBy searches by identifiers through the stored procedure
 * app_rx_GetTreatment. FindSimilar searches by drug title, end date and the prn value through
 * app_rx_GetSimilarOrder. The _isSearchById flag decides which procedure and parameter set
 * DataPortal_Execute uses; it is true by default and cleared only by FindSimilar. Both paths read
 * at most one row, and with none _foundTreatment stays null.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class FindTreatmentCommand : CommandBase
    {
        #region Properties

        private Guid _patientGuid;
        private string _pharmacyUniqueId;

        private string _pharmacyRxCode;
        private string _oldRxCode;
        private string _oldUniqueId;
        private string _orderRequestId;
        private string _title;
        private DateTime _endDate;
        private string _prn;
        private TreatmentLocator _foundTreatment;

        /// <summary>
        /// Defaults to true so the constructor alone sets up an identifier search; FindSimilar sets
        /// it to false in its object initializer.
        /// </summary>
        private bool _isSearchById = true;

        #endregion Properties

        #region Constructors

        private FindTreatmentCommand()
        {
        }

        private FindTreatmentCommand(Guid patientGuid, string pharmacyUniqueId, string pharmacyRxCode, string oldRxCode, string oldUniqueId,
            string orderRequestId)
        {
            _patientGuid = patientGuid;
            _pharmacyUniqueId = pharmacyUniqueId;
            _pharmacyRxCode = pharmacyRxCode;
            _oldRxCode = oldRxCode;
            _oldUniqueId = oldUniqueId;
            _orderRequestId = orderRequestId;
        }

        #endregion Constructors

        #region Factory Methods

        /// <summary>
        /// Any of the identifier strings may be null; they are passed to app_rx_GetTreatment as
        /// given, with no clipping or checks here.
        /// </summary>
        public static TreatmentLocator FindBy(Guid patientGuid, string pharmacyUniqueId, string pharmacyRxCode,
            string oldRxCode, string oldUniqueId, string orderRequestId)
        {
            return DataPortal.Execute(new FindTreatmentCommand(patientGuid, pharmacyUniqueId, pharmacyRxCode, oldRxCode, oldUniqueId, orderRequestId))._foundTreatment;
        }

        public static TreatmentLocator FindSimilar(Guid patientGuid, string drugTitle, DateTime treatmentEndDate, string prn)
        {
            // The identifier fields are all null on this path and are not sent. _endDate is a
            // non-nullable DateTime, so on identifier searches it holds DateTime's default value,
            // unused.
            return DataPortal.Execute(new FindTreatmentCommand(patientGuid, null, null, null, null, null) { _endDate = treatmentEndDate, _isSearchById = false, _title = drugTitle, _prn = prn })._foundTreatment;
        }

        #endregion Factory Methods

        #region Data Access

        protected override void DataPortal_Execute()
        {
            using (var cn = DBMgr.GetDBConnection())
            {
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;

                    // Each branch sends only the parameters its own procedure takes, so the two
                    // sets must not be mixed.
                    if (_isSearchById)
                    {
                        cm.CommandText = "app_rx_GetTreatment";
                        cm.BuildCommandParameters(new object[] { "@PatientGuid",_patientGuid, "@PharmacyUniqueId",_pharmacyUniqueId, "@PharmacyRxCode",_pharmacyRxCode,
                            "@OldRxCode",_oldRxCode, "@OldUniqueId",_oldUniqueId, "@OrderRequestId",_orderRequestId });
                    }
                    else
                    {
                        cm.CommandText = "app_rx_GetSimilarOrder";
                        cm.BuildCommandParameters(new object[] { "@PatientGuid", _patientGuid, "@Title",_title, "@EndDate",_endDate, "@Prn",_prn});
                    }

                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only the first row is read; any further rows are ignored.
                        if (dr.Read())
                        {
                            _foundTreatment = new TreatmentLocator(dr);
                        }
                    }
                }
            }
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_pharmacyUniqueId", ref _pharmacyUniqueId, getState);
            GetOrSet(info, "_pharmacyRxCode", ref _pharmacyRxCode, getState);
            GetOrSet(info, "_oldRxCode", ref _oldRxCode, getState);
            GetOrSet(info, "_oldUniqueId", ref _oldUniqueId, getState);
            GetOrSet(info, "_orderRequestId", ref _orderRequestId, getState);
            GetOrSet(info, "_foundTreatment", ref _foundTreatment, getState);
            // The fields of the similar search are registered along with the identifier fields,
            // because DataPortal_Execute reads both sets and the flag that picks between them.
            GetOrSet(info, "_isSearchById", ref _isSearchById, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "_endDate", ref _endDate, getState);
            GetOrSet(info, "_prn", ref _prn, getState);
        }

        #endregion Data Access
    }
}
