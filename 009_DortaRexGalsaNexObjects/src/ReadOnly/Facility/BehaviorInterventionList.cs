/*
 * Loads the interventions attached to one treatment with hand-written SQL and turns each result
 * row into a BehaviorInterventionInfo. Get wraps the treatment id in a Criteria and hands it to
 * DataPortal.Fetch, which reaches the private DataPortal_Fetch below. The list is read-only to
 * callers, and the fetch lifts that flag only while it adds rows.
 */
using System;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    public class BehaviorInterventionList : ValmenexHibernateROBusinessListBase<BehaviorInterventionList, BehaviorInterventionInfo>
    {
        #region Methods
        private BehaviorInterventionList() { }

        public static BehaviorInterventionList Get(Guid treatmentGUID)
        {
            return DataPortal.Fetch<BehaviorInterventionList>(new Criteria(treatmentGUID));
        }

        #region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var cn = DBMgr.GetDBConnection())
            {
                // The LEFT JOIN keeps treatment rows that have no matching catalog intervention.
                // For those rows, COALESCE falls back to the treatment row's own Description and
                // IsMedication, Prompt becomes 1 (true), and Code comes back NULL. Rows come back
                // in SeqNo order, which is also the order they are added to the list.
                using (var cm = cn.CreateCommand())
                {
                    // Code To Load By Criteria
                    cm.CommandText = @"SELECT tblBehaviorTreatmentIntervention.InterventionGUID
                                                    ,COALESCE(tblBehaviorIntervention.Description, tblBehaviorTreatmentIntervention.Description) AS Description
                                                    ,COALESCE(tblBehaviorIntervention.IsMed, tblBehaviorTreatmentIntervention.IsMedication) AS IsMed
                                                    ,tblBehaviorTreatmentIntervention.SeqNo
                                                    ,COALESCE(tblBehaviorIntervention.Prompt, CONVERT(bit,1)) AS Prompt
                                                    ,tblBehaviorIntervention.Code
                                            FROM tblBehaviorTreatmentIntervention
                                                LEFT OUTER JOIN tblBehaviorIntervention ON tblBehaviorTreatmentIntervention.InterventionGUID = tblBehaviorIntervention.GUID
                                            WHERE   tblBehaviorTreatmentIntervention.TreatmentGUID = @TreatmentGUID
                                            ORDER BY tblBehaviorTreatmentIntervention.SeqNo";

                    cm.CommandType = CommandType.Text;

                    // The treatment id is bound as the @TreatmentGUID parameter rather than being
                    // pasted into the SQL text.
                    Database.BuildCommandParameters(cm,
                        "@TreatmentGUID", criteria.TreatmentGUID);

                    cm.Connection = cn;
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // IsReadOnly is cleared around the loop so Add can insert rows, then
                        // restored so the list is read-only again for callers. A query that
                        // returns zero rows leaves the list empty.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            var item = new BehaviorInterventionInfo(dr);
                            this.Add(item);
                        }
                        IsReadOnly = true;
                    }
                }
                cn.Close();
            }
            RaiseListChangedEvents = true;
		}
        #endregion

        #endregion
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
