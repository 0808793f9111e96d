/*
 * Loads a patient's tasks as a read-only list. The two factories build a ListCriteria filter.
 * DataPortal_Fetch turns that filter into a WHERE clause, appends it to a join of tblTask with
 * tblContact, and copies the resulting rows into the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using ValmenexHibernateBase=DortaRex.GalsaNex.Core.ValmenexHibernateROBusinessListBase<DortaRex.GalsaNex.Objects.ReadOnly.TaskList, DortaRex.GalsaNex.Objects.ReadOnly.TaskInfo>;
using SerializationInfo=DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class TaskList : ValmenexHibernateROBusinessListBase<TaskList, TaskInfo>
    {
        private TaskList()
        {
        }

        #region Factory methods

        /// <summary>
        /// Tasks whose CompletedTime is before 1900-01-01 count as not completed. The TaskInfo
        /// default completed time falls in that range.
        /// </summary>
        internal static TaskList GetUncompleted
            (Guid patientGuid)
        {
            var criteria = new ListCriteria(typeof(TaskList))
            {
                Filter = ExtraFilter.And
                    (ExtraFilter.LessThan("CompletedTime", new DateTime(1900, 1, 1)),
                    ExtraFilter.In("PatientGUID", new List<Guid>{patientGuid}))
            };
            return DataPortal.Fetch<TaskList>(criteria);
        }
        /// <summary>
        /// Returns one patient's tasks whose CompletedTime lies between startDate and endDate.
        /// </summary>
        internal static TaskList GetCompleted(Guid patientGuid, DateTime startDate, DateTime endDate)
        {
            var criteria = new ListCriteria(typeof(TaskList))
            {
                Filter = ExtraFilter.And
                    (ExtraFilter.Between("CompletedTime", startDate, endDate),
                    ExtraFilter.In("PatientGUID", new List<Guid> { patientGuid }))
            };
            return DataPortal.Fetch<TaskList>(criteria);
        }
        #endregion

        protected override void DataPortal_Fetch(object criteria)
        {
            var lCriteria = (ListCriteria)criteria;
            // The left outer join keeps tasks that have no completing contact. CompletedBy is
            // built as first name, a space, then last name. GetWhereStatement also returns the
            // parameters its WHERE clause refers to.
            string commandText =
                @"Select task.*, contact.FirstName + ' ' + contact.LastName as CompletedBy
                From tblTask task 
                Left Outer Join tblContact contact On task.CompletedByContactGUID = contact.Guid
                " + ((CriteriaBase)lCriteria).GetWhereStatement(out IList<DortaRex.GalsaNex.Core.Sql.Filtration.IFilterParameter> parameters);
            IList list = DBMgr.FetchList<TaskInfo>(commandText, parameters);
            // IsReadOnly is lifted only while the rows are added, then set back.
            IsReadOnly = false;
            foreach (TaskInfo info in list)
                Add(info);
            IsReadOnly = true;
        }

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion
    }
}
