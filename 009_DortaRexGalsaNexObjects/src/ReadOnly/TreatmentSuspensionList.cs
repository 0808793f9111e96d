/*
 * Fetches the suspension history of one type for a patient through a hand-written SQL query.
 * GetHistory wraps its arguments in a private HistoryCriteria, which the data portal passes to
 * DataPortal_Fetch. There the query keeps non-deleted suspensions that end after the as-of date,
 * optionally narrowed to one treatment, and joins the contact's name. Each row becomes a
 * TreatmentSuspensionInfo. Rows are added with list events off and the list briefly writable, and
 * a finally block turns the events back on.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using System.Data.SqlTypes;

using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class TreatmentSuspensionList : ValmenexHibernateROBusinessListBase<TreatmentSuspensionList, TreatmentSuspensionInfo>
    {
        #region Factory Methods

        public static TreatmentSuspensionList GetHistory(SuspensionType suspensionType, Guid patientGUID, Guid? treatmentGuid, DateTime asOfDate)
        {
            return DataPortal.Fetch<TreatmentSuspensionList>(new HistoryCriteria(suspensionType, patientGUID, treatmentGuid, asOfDate));
        }

        #endregion

        #region Data Access

        protected override void DataPortal_Fetch(object criteria)
        {
            // The finally block below turns list-change events back on even if the query or reader
            // throws.
            try
            {
                this.RaiseListChangedEvents = false;

                using (System.Data.IDbConnection conn = Core.NHibernate.DBMgr.GetDBConnection())
                {
                    using (System.Data.IDbCommand cmd = conn.CreateCommand())
                    {
                        HistoryCriteria thisCriteria = (HistoryCriteria)criteria;

                        cmd.CommandType = System.Data.CommandType.Text;
                        // ContactName is built as "LastName, FirstName" through a left join, so
                        // suspensions without a contact are still returned. With a treatment Guid
                        // given, rows for that treatment and rows with no treatment both match;
                        // with none given, every treatment matches. Results are ordered by end
                        // time, then start time.
                        cmd.CommandText = @"SELECT
    ts.*
    ,c.LastName + ', ' + c.FirstName As ContactName
FROM tblTreatmentSuspension AS ts
Left Outer Join tblContact As c On c.Guid = ts.ContactGuid
WHERE SuspensionType = @SuspensionType
    AND PatientGuid = @PatientGUID
    AND IsDeleted=0
    And EndDateTime > @EndDateTime
    And ((@TreatmentGuid Is Not Null
        And (TreatmentGuid = @TreatmentGuid Or TreatmentGuid Is Null))
        Or @TreatmentGuid Is Null)
Order By EndDateTime, StartDateTime";

                        // The suspension type is sent as its ToStringValue text. A missing
                        // treatment Guid is sent as DBNull so the query's "@TreatmentGuid Is Null"
                        // branch applies.
                        Utils.Database.BuildCommandParameters(cmd,
                            "@SuspensionType", thisCriteria.SuspensionType.ToStringValue(),
                            "@PatientGUID", thisCriteria.PatientGuid,
                            "@EndDateTime", thisCriteria.AsOfDate,
                            "@TreatmentGuid", thisCriteria.TreatmentGuid.HasValue ? thisCriteria.TreatmentGuid : (object)DBNull.Value);

                        using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                        {
                            // The list is writable only while rows are added.
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                Add(new TreatmentSuspensionInfo(dr));
                            }
                            IsReadOnly = true;
                        }
                    }

                    conn.Close();
                }
            }
            finally
            {
                this.RaiseListChangedEvents = true;
            }
        }
        #endregion

        #region MobileObject overrides

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion

        #region Helper Types
        /// <summary>
        /// Private, so GetHistory is the only way to build one. It derives from MobileObject so its
        /// fields travel with it through the data portal.
        /// </summary>
        [Serializable()]
        private class HistoryCriteria : MobileObject
        {

            private SuspensionType _suspensionType;
            private Guid _patientGuid;
            private Guid? _treatmentGuid;
            private DateTime _asOfDate;

            /// <summary>
            /// Leaves every field at its default; the values are filled in through RegisterState.
            /// </summary>
            public HistoryCriteria()
            {
            }

            public SuspensionType SuspensionType
            {
                get { return _suspensionType; }
            }

            public Guid PatientGuid
            {
                get { return _patientGuid; }
            }

            public Guid? TreatmentGuid
            {
                get { return _treatmentGuid; }
            }

            public DateTime AsOfDate
            {
                get { return _asOfDate; }
            }

            public HistoryCriteria(SuspensionType suspensionType, Guid patientGUID, Guid? treatmentGuid, DateTime asOfDate)
            {
                _suspensionType = suspensionType;
                _patientGuid = patientGUID;
                _treatmentGuid = treatmentGuid;
                _asOfDate = asOfDate;
            }

            /// <summary>
            /// Each field is registered under its own name. A new criteria field needs a line here
            /// to reach DataPortal_Fetch.
            /// </summary>
            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_suspensionType", ref _suspensionType, getState);
                GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
                GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
                GetOrSet(info, "_asOfDate", ref _asOfDate, getState);
            }
        }
        #endregion
    }
}
