/*
 * Loads the cycle review comments of one assisted living center for a set of cycle start dates.
 * Get packs the center id and the dates into a nested criteria object. The fetch turns the dates
 * into numbered SQL parameters, splices only their names into the query text, and adds one
 * PatientCycleReviewInfo per returned row.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Security;
using System.Collections;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientCycleReviewInfoList : ValmenexHibernateROBusinessListBase<PatientCycleReviewInfoList, PatientCycleReviewInfo>
    {
        public static PatientCycleReviewInfoList Get(int alcId, List<DateTime> cycleStart)
        {
            CycleReviewCriteria criteria = new CycleReviewCriteria(alcId, cycleStart);
            return DataPortal.Fetch<PatientCycleReviewInfoList>(criteria);
        }

        private void DataPortal_Fetch(CycleReviewCriteria criteria)
        {
            RaiseListChangedEvents = false;
            using (IDbConnection cnn = DBMgr.GetDBConnection())
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                // One parameter per date keeps the values out of the SQL text; only the generated
                // names are spliced in.
                int count = criteria.CycleStarts.Count;
                // Three dates give @CycleStart1, @CycleStart2 and @CycleStart3, and the
                // placeholder becomes "@CycleStart1 , @CycleStart2 , @CycleStart3".
                var cystarts = Enumerable.Range(1, count).Select(x => "@CycleStart" + x.ToString()).ToList();
                var cycleStartsStr = string.Join(" , ", cystarts);
                cmd.CommandType = CommandType.Text;
                // With no dates, the placeholder is replaced by an empty string.
                cmd.CommandText = Resources.SQLGetPatientCycleReview.Replace("%%CycleStarts%%", cycleStartsStr);
                Database.BuildCommandParameters(cmd, "AlcId", criteria.AlcId);

                // Names start at 1 while the list starts at 0, so @CycleStart1 receives
                // CycleStarts[0].
                for (int i = 0; i < count; i++)
                {
                    Database.BuildCommandParameters(cmd, cystarts[i], criteria.CycleStarts[i]);
                }

                using (SafeDataReader drOuter = new SafeDataReader(cmd.ExecuteReader()))
                {
                    IsReadOnly = false;
                    while (drOuter.Read())
                    {
                        PatientCycleReviewInfo info = new PatientCycleReviewInfo(drOuter);
                        Add(info);
                    }
                    IsReadOnly = true;
                }
            }
        }

        [Serializable]
        class CycleReviewCriteria : CriteriaBase
        {
            private int _alcId;
            /// <summary>
            /// Kept as a MobileList and exposed as an IList, so the fetch indexes the dates in the
            /// order the caller gave them.
            /// </summary>
            private MobileList<DateTime> _cycleStarts;

            private CycleReviewCriteria() : base(typeof(PatientCycleReviewInfoList))
            {
            }

            public CycleReviewCriteria(int alcId, List<DateTime> cycleStarts) : base(typeof(PatientCycleReviewInfoList))
            {
                _alcId = alcId;
                _cycleStarts = new MobileList<DateTime>(cycleStarts);
            }

            public int AlcId
            {
                get { return _alcId; }
            }

            public IList<DateTime> CycleStarts
            {
                get { return _cycleStarts; }
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_alcId", ref _alcId, getState);
                GetOrSet(info, "_cycleStarts", ref _cycleStarts, getState);
            }
        }
    }
}
