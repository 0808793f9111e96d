/*
 * Loads the leave records of one assisted living center over a date range. GetForFacility wraps
 * the center id and the two dates in a criteria object and passes it to DataPortal.Fetch. The
 * private DataPortal_Fetch receives that criteria and runs the SQL stored in the resource
 * SQLGetPatientLeavesForPeriod through FillList. FillList turns each row into a PatientLeaveInfo
 * through that type's reader constructor. The nested criteria class derives from MobileObject and
 * registers its fields, so it can travel through the data portal.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Objects.Utils;

using NHibernate.Criterion;
using Resources = DortaRex.GalsaNex.Objects.Properties.Resources;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientLeaveList : SQLProjectionList<PatientLeaveList, PatientLeaveInfo>
    {
        #region Factory Methods

        public static PatientLeaveList GetForFacility(int assistedLivingCenterId, DateTime startDate, DateTime endDate) =>
            DataPortal.Fetch<PatientLeaveList>(new PatientLeaveListCriteria(assistedLivingCenterId, startDate, endDate));


        /// <summary>
        /// No code in this class calls this method directly; it receives the criteria built by
        /// GetForFacility and fills the list from the query.
        /// </summary>
        private void DataPortal_Fetch(PatientLeaveListCriteria criteria)
        {
            var sql = Resources.SQLGetPatientLeavesForPeriod;

            // The arguments after the SQL alternate between a parameter name and its value: center
            // id, start date, then end date.
            FillList(
                x => new PatientLeaveInfo(x),
                sql,
                "AssistedLivingCenterId", criteria.AssistedLivingCenterId,
                "StartDate", criteria.StartDate,
                "EndDate", criteria.EndDate);
        }
        #endregion


        /// <summary>
        /// Carries only the three query inputs. The properties have no setters, so the values are
        /// fixed once the public constructor runs, apart from what RegisterState restores.
        /// </summary>
        [Serializable()]
        internal class PatientLeaveListCriteria : MobileObject
        {
            #region Fields
            private int _assistedLivingCenterId;
            private DateTime _startDate;
            private DateTime _endDate;
            #endregion

            #region Constructors and Factory Methods
            private PatientLeaveListCriteria() { }

            public PatientLeaveListCriteria(int assistedLivingCenterId, DateTime startDate, DateTime endDate)
            {
                _assistedLivingCenterId = assistedLivingCenterId;
                _startDate = startDate;
                _endDate = endDate;
            }
            #endregion


            #region Properties
            public int AssistedLivingCenterId => _assistedLivingCenterId;
            public DateTime StartDate => _startDate;
            public DateTime EndDate => _endDate;
            #endregion

            /// <summary>
            /// Registers all three fields, so the center id and both dates are present on the side
            /// that runs the fetch.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_assistedLivingCenterId", ref _assistedLivingCenterId, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
                GetOrSet(info, "_endDate", ref _endDate, getState);
            }
        }
    }
}
