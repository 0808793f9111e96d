/*
 * Holds the coded text entries of one organization as an editable list. It is loaded through the
 * data portal with a filter on the organization and, optionally, on the schedule flag, sorted by
 * code. After each fetch the organization GUID is stored on the list so new entries join the same
 * organization. Every entry's schedules are then attached in one batch call.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Linq;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// Implements <see cref="CommonText"/> collection (<see cref="BusinessListBase{T,C}"/>)
    /// </summary>
    [Serializable()]
    public class CommonTexts : BusinessListBase<CommonTexts, CommonText>
    {
        /// <summary>
        /// Organization that AddNewCore stamps on new children; it is set by the fetch methods, not
        /// the constructor.
        /// </summary>
        private Guid _alcGUID;

        /// <summary>
        /// Every new entry starts with the schedule flag set to true, whichever kind of list it was
        /// added to.
        /// </summary>
        protected override object AddNewCore()
        {
            CommonText n = CommonText.CreateChild( _alcGUID, true);
            Add(n);
            return n;
        }

        /// <summary>
        /// Starts from the add path (the override above), then sets the schedule flag to the
        /// caller's choice.
        /// </summary>
        public CommonText AddNew(bool isSchedule)
        {
            CommonText childObj = AddNewCore() as CommonText;
            childObj.IsScheduleCode = isSchedule;

            return childObj;
        }

        /// <summary>
        /// Private, so lists come only from GetTexts or GetAllTexts. Editing, adding and removing
        /// are all enabled.
        /// </summary>
        private CommonTexts()
        { /* Require use of factory methods */

            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static
        CommonTexts GetTexts(Guid assistedLivingCenterGuid, bool isSchedule, bool fetchLocal)
        {
            CommonTexts texts = DataPortal.Fetch<CommonTexts>(new ListCriteria(typeof(CommonTexts))
            {
                PreferFetchLocal = fetchLocal,
                Sorting = ExtraFilter.SortBy(Columns.Code),
                Filter = ExtraFilter.And(ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                        ExtraFilter.Equals("IsScheduleCode", isSchedule))
            });
            texts._alcGUID = assistedLivingCenterGuid;
            PopulateSchedules(texts);
            return texts;
        }

        internal static CommonTexts GetAllTexts(Guid assistedLivingCenterGuid, bool fetchLocal)
        {
            CommonTexts texts = DataPortal.Fetch<CommonTexts>(new ListCriteria(typeof(CommonTexts))
            {
                PreferFetchLocal = fetchLocal,
                Sorting = ExtraFilter.SortBy(Columns.Code),
                Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
            });

            texts._alcGUID = assistedLivingCenterGuid;
            PopulateSchedules(texts);
            return texts;
        }

        /// <summary>
        /// Asks CommonSchedules once for every GUID in the list and hands each text its own list. A
        /// text with no entry in the result stays unloaded and fetches by itself on its first read
        /// of Schedules.
        /// </summary>
        private static void PopulateSchedules(CommonTexts lst)
        {
            var scheds = CommonSchedules.GetForAllTexts(lst.Select(x => x.GUID).ToList());

            foreach (var item in lst)
            {
                if (scheds.ContainsKey(item.GUID))
                {
                    item.SetSchedules(scheds[item.GUID]);
                }
            }
        }

        #region State Registration
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }
        #endregion
    }
}
