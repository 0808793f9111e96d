/*
 * Lists the result rows recorded for one lab that have no matching patient lab result, each as a
 * LabCollectedWithoutResult. Get wraps the lab Guid in CollectedLabCriteria and passes it to
 * DataPortal.Fetch. The overridden DataPortal_Fetch checks the criteria type, runs an inline query
 * and adds one item per row. List-changed events stay off until the finally block.
 */
using System;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data.SqlClient;
using System.Data;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class LabCollectedWithoutResultList : ValmenexHibernateROBusinessListBase<LabCollectedWithoutResultList, LabCollectedWithoutResult>
    {
        /// <summary>
        /// Holds only the lab Guid, registered for mobile serialization.
        /// </summary>
        [Serializable]
        internal class CollectedLabCriteria : MobileObject
        {
            private Guid _labGuid;

            private CollectedLabCriteria() { }

            public CollectedLabCriteria(Guid labGuid)
            {
                _labGuid = labGuid;
            }

            public Guid LabGuid
            {
                get { return _labGuid; }
            }
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_labGuid", ref _labGuid, getState);
            }
        }

        protected LabCollectedWithoutResultList(){}

        public static LabCollectedWithoutResultList Get(Guid labGuid)
        {
            return DataPortal.Fetch<LabCollectedWithoutResultList>(new CollectedLabCriteria(labGuid));
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            // Any other criteria object ends the fetch at once, leaving the list empty.
            if (!(criteria is CollectedLabCriteria listCriteria))
                return;
            try
            {
                this.RaiseListChangedEvents = false;

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        // The LEFT JOIN combined with lr.Id IS NULL keeps only results that have
                        // no PatientLabResult row. If a treatment has results R1 and R2 and only
                        // R1 has a lab result, only R2 is returned.
                        cm.CommandText = @"
SELECT tr.GUID, tr.AdministeredTime FROM tblTreatmentResult tr
    LEFT JOIN PatientLabResult lr on tr.GUID = lr.ResultGUID
    WHERE tr.TreatmentGUID = @LabId AND lr.Id IS NULL
";

                        // @LabId carries the lab Guid and is compared with tr.TreatmentGUID.
                        Database.BuildCommandParameters(cm, new object[] { "@LabId", listCriteria.LabGuid }, true);

                        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // The list is writable only while rows are added and is locked again
                            // right after the loop.
                            this.IsReadOnly = false;
                            while (dr.Read())
                            {
                                var labPair = new LabCollectedWithoutResult(dr);
                                this.Add(labPair);
                            }
                            this.IsReadOnly = true;
                        }
                    }

                    cn.Close();
                }
            }
            finally
            {
                // Restores notifications even if the query fails.
                this.RaiseListChangedEvents = true;
            }
        }

    }
}
