using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;

namespace DortaRex.GalsaNex.Objects.FacilityDashboard
{
    /// <summary>
    /// The items of one med pass period: how many were due and which are still left.
    /// </summary>
    [Serializable]
    public class MedPassProgressInfo : ReadOnlyBase<MedPassProgressInfo>
    {
        private MedPassPeriod _period;
        private int _medsDue;
        private MobileList<PickListItem> _leftItems;

        private MedPassProgressInfo() { }

        internal MedPassProgressInfo(MedPassPeriod period, ICollection<PickListItem> dueItems)
        {
            _period = period;
            _medsDue = dueItems.Count;
            _leftItems = new MobileList<PickListItem>(dueItems.Where(item => !item.Completed));
        }

        protected override object GetIdValue()
        {
            return _period;
        }

        public MedPassPeriod Period { get { return _period; } }
        public int MedsDue { get { return _medsDue; } }
        public int MedsLeft { get { return _leftItems.Count; } }
        public List<PickListItem> LeftItemsList { get { return _leftItems; } }

        /// <summary>
        /// "75%" for 3 of 4 items done; "--" when nothing was due in the period.
        /// </summary>
        public string PercentCompleteText
        {
            get { return _medsDue == 0 ? "--" : string.Format("{0}%", Math.Round((_medsDue - MedsLeft) * 100.0 / _medsDue)); }
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_period", ref _period, getState);
            GetOrSet(info, "_medsDue", ref _medsDue, getState);
            GetOrSet(info, "_leftItems", ref _leftItems, getState);
        }
    }

    /// <summary>
    /// Today's med pass progress of a facility or of one cart: one row per med pass period, in the
    /// order of the periods.
    /// </summary>
    [Serializable]
    public class MedPassProgressList : ValmenexHibernateROBusinessListBase<MedPassProgressList, MedPassProgressInfo>
    {
        public static MedPassProgressList Get(int alcId, Guid alcGuid, Guid cartGuid, bool altMedCartEnabled,
            DateTime startDate, DateTime endDate, TreatmentFilter filter)
        {
            return DataPortal.Fetch<MedPassProgressList>(new FilteredCriteria(alcId, alcGuid, cartGuid, altMedCartEnabled, startDate, endDate, filter));
        }

        /// <summary>
        /// The percentage of all items due in the range that are done (100 when none was due).
        /// </summary>
        public double TotalAgeDone
        {
            get
            {
                int due = this.Sum(item => item.MedsDue);
                int left = this.Sum(item => item.MedsLeft);
                return due == 0 ? 100.0 : (due - left) * 100.0 / due;
            }
        }

        /// <summary>
        /// Built from the pick list of the range, as the missed meds list is: the items of the
        /// chosen kinds that are scheduled to be given, by the period of their scheduled time.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                this.RaiseListChangedEvents = false;
                FilteredCriteria searchCriteria = (FilteredCriteria)criteria;

                PickList pickList =
                    searchCriteria.CartGuid == Guid.Empty
                    ? PickList.GetForALC(searchCriteria.ALCId, searchCriteria.ALCGuid, true, searchCriteria.StartDate,
                        searchCriteria.EndDate, searchCriteria.Filter.Convert(), true)
                    : PickList.GetForCart(searchCriteria.ALCGuid, searchCriteria.CartGuid, CartGroup.Med,
                        searchCriteria.AltMedCartEnabled, searchCriteria.StartDate, searchCriteria.EndDate, searchCriteria.Filter.Convert(), 0, true);

                var byPeriod = new Dictionary<MedPassPeriod, List<PickListItem>>();
                foreach (MedPassPeriod period in System.Enum.GetValues(typeof(MedPassPeriod)))
                    byPeriod[period] = new List<PickListItem>();

                foreach (PickListItem pickItem in pickList)
                {
                    if (!pickItem.IsFilterCanBeApplied(searchCriteria.Filter) || pickItem.IsTask)
                        continue;
                    // A given dose stays due: the schedule's test asks only of the doses not yet given.
                    if (!pickItem.Completed && !pickItem.CalculateShouldBePicked(pickItem.ScheduledDateTime, true, true))
                        continue;

                    byPeriod[MedPassPeriodHelper.GetMedPassPeriodByTime(pickItem.ScheduledDateTime, pickItem.ScheduledDateTimeEnd)].Add(pickItem);
                }

                IsReadOnly = false;
                foreach (MedPassPeriod period in System.Enum.GetValues(typeof(MedPassPeriod)))
                    this.Add(new MedPassProgressInfo(period, byPeriod[period]));
                IsReadOnly = false;
            }
            finally
            {
                this.RaiseListChangedEvents = true;
            }
        }
    }
}
