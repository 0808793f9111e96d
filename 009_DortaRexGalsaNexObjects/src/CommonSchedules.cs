/*
 * Holds the CommonSchedule children of one text or one time, and creates new entries through
 * CommonSchedule.CreateChild. The Get overloads fetch through DataPortal with a single equality
 * filter. GetForAllTexts loads schedules for many texts in one fetch and splits them by text,
 * filling each schedule's time from the facility cache.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// List of Common Schedules for Patients to save same Treatment
    /// </summary>
    [Serializable]
	[OfflineClass(ForceRemoteCall = true)]
	public class CommonSchedules : BusinessListBase<CommonSchedules, CommonSchedule>
	{
        #region Business Methods

        /// <summary>
        /// The created child is added to this list before it is returned, so callers of AddNew
        /// receive an item the list already owns.
        /// </summary>
        protected override object AddNewCore()
        {
            var item = CommonSchedule.CreateChild();
            Add(item);
            return item;
        }

        public CommonSchedule Add()
        {
            return (CommonSchedule) AddNew();
        }

        #endregion

        #region ValidationRules

        #endregion

        #region Factory Methods

        /// <summary>
        /// Callers obtain lists through the static methods; editing, adding and removing are all
        /// enabled here.
        /// </summary>
        private CommonSchedules()
		{
			/* require use of factory method */
			AllowEdit = true;
			AllowNew = true;
			AllowRemove = true;
		}

        /// <summary>
        /// Selects the rows whose TextGuid equals the text's GUID.
        /// </summary>
        internal static CommonSchedules Get(CommonText commonText)
        {
            return DataPortal.Fetch<CommonSchedules>(new ListCriteria(typeof(CommonSchedules))
            {
                Filter = ExtraFilter.Equals("TextGuid", commonText.GUID)
            });
        }
        /// <summary>
        /// Same as above, filtered on TimeGuid.
        /// </summary>
        internal static CommonSchedules Get(CommonTime commonTime)
        {
            return DataPortal.Fetch<CommonSchedules>(new ListCriteria(typeof(CommonSchedules))
            {
                Filter = ExtraFilter.Equals("TimeGuid", commonTime.GUID)
            });
        }

        /// <summary>
        /// One entry per requested GUID, empty when that text has no schedules; a GUID given twice
        /// makes Dictionary.Add throw.
        /// </summary>
        internal static Dictionary<Guid, CommonSchedules> GetForAllTexts(List<Guid> guids)
        {
            var res = new Dictionary<Guid, CommonSchedules>();
            //Have to cache Common Times Before usage
            var times = EnvironmentInfo.CurrentFacility.GetCommonTimes(true);
            // With no cached times nothing is fetched, and the result has no keys at all.
            if (times.Count > 0)
            {
                var schedules = DataPortal.Fetch<CommonSchedules>(new ListCriteria(typeof(CommonSchedules))
                {
                    Filter = ExtraFilter.In("TextGuid", guids)
                });
                foreach (var guid in guids)
                {
                    // Filters the single fetched list in memory, once for each requested GUID.
                    var schedulesForText = schedules.Where(x => x.TextGuid == guid).ToList();
                    var textSchedules = new CommonSchedules();
                    foreach (var schedule in schedulesForText)
                    {
                        schedule.InitTimesFromCache(times);
                        textSchedules.Add(schedule);
                    }
                    res.Add(guid, textSchedules);
                }
            }
            return res;
        }
        #endregion

        #region Overrides

        #endregion



        #region Mobile Object
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
        #endregion

    }
}
