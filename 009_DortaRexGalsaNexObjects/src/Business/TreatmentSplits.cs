/*
 * Holds the ordered splits of one treatment and finds a split by GUID, by pharmacy id or by
 * sequence number. New splits are appended with the next sequence number. Get loads one
 * treatment's splits sorted by sequence. Save builds change-log entries for edited existing splits
 * before anything is written. It then purges deleted splits, saves each remaining split with one
 * shared edit time, and writes the log entries last.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Represents a list of <see cref="TreatmentSplit"/> objects that together make up a <see cref="Treatment"/>.
    /// </summary>
    [Serializable]
    public class TreatmentSplits : Base.BusinessListBase<TreatmentSplits, TreatmentSplit>
    {
        #region Members

        private Treatment _treatment;
        #endregion Members

        #region Properties

        /// <summary>
        /// Gets a TreatmentSplit by it's Split GUID.
        /// </summary>
        public TreatmentSplit this[Guid splitGuid]
        {
            get
            {
                foreach (TreatmentSplit split in this.Items)
                {
                    // IdValue is compared against the GUID with Equals, so the first split whose
                    // id matches is returned, or null when none does.
                    if (split.IdValue.Equals(splitGuid))
                        return split;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a TreatmentSplit by it's PharmacyUniqueId.
        /// </summary>
        public TreatmentSplit this[string pharmacyUniqueId]
        {
            get
            {
                foreach (TreatmentSplit split in this.Items)
                {
                    // Splits with no pharmacy id are skipped, and the comparison ignores case, so
                    // "ab1" matches "AB1". The first match wins.
                    if (split.PharmacyUniqueId != null && split.PharmacyUniqueId.Equals(pharmacyUniqueId, StringComparison.CurrentCultureIgnoreCase))
                        return split;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a TreatmentSplit by it's Sequence No.
        /// </summary>
        public TreatmentSplit GetBySeqNo(int seqNo)
        {
            foreach (TreatmentSplit split in this.Items)
            {
                // Only the first split with this number is returned, because SequenceNo has a
                // public setter and nothing here stops two splits sharing a number.
                if (split.SequenceNo == seqNo)
                    return split;
            }

            return null;
        }

        /// <summary>
        /// Adds a new <see cref="TreatmentSplit"/> to the <see cref="TreatmentSplits"/> list.
        /// </summary>
        public new TreatmentSplit Add()
        {
            return (TreatmentSplit)AddNewCore();
        }

        /// <summary>
        /// Creates a new <see cref="TreatmentSplit"/> and adds it to the <see cref="TreatmentSplits"/> list.
        /// </summary>
        protected override object AddNewCore()
        {
            TreatmentSplit split = TreatmentSplit.CreateChild();

            // The new number is the last item's number plus one: if the last split is 3, the new
            // split gets 4. An empty list starts at 1.
            if (this.Count > 0)
                split.SequenceNo = Items[Items.Count - 1].SequenceNo + 1;
            else
                split.SequenceNo = 1;


            // Inserting at Items.Count puts the new split at the end, so it becomes the last item
            // that the next call reads.
            Insert(Items.Count, split);
            return split;
        }
        #endregion Properties

        #region Methods

        public bool HasNewSplits()
        {
            foreach (var split in this.Items)
            {
                if (split.IsNew)
                    return true;
            }

            return false;
        }

        public bool HasOldSplitsWithChangedSchedule()
        {
            foreach (var split in this.Items)
            {

                // Only splits already saved are checked. Reading TreatmentSchedules on a split can
                // load its schedules when they have not been loaded yet.
                if (!split.IsNew)
                {
                    if (split.TreatmentSchedules.IsDirty)
                        return true;
                }
            }

            return false;
        }

        #endregion Methods

        #region Constructors



        private TreatmentSplits()
        {
            // ReSharper disable once DoNotCallOverridableMethodsInConstructor
            AllowEdit = true;
            // ReSharper disable once DoNotCallOverridableMethodsInConstructor
            AllowNew = true;
            // ReSharper disable once DoNotCallOverridableMethodsInConstructor
            AllowRemove = true;
            // The list is marked as a child, so it is saved through its parent and not on its own.
            MarkAsChild();
        }
        #endregion Constructors

        #region Factory Methods
        internal static TreatmentSplits Create()
        {
            return new TreatmentSplits();
        }

        internal static TreatmentSplits Get(Guid treatmentGuid)
        {

            ListCriteria crit = new ListCriteria(typeof(TreatmentSplits));
            crit.Sorting = ExtraFilter.SortBy(Columns.SequenceNo);
            // Only splits of the given treatment are fetched. Sorting by SequenceNo makes the last
            // item the highest number, which AddNewCore depends on.
            crit.Filter = ExtraFilter.Equals("TreatmentGuid", treatmentGuid);
            // since it's a child we don't need to fetch a root list. We can just use the DataPortal
            // and set the filter to the parent TreatmentGuid;
            return DataPortal.Fetch<TreatmentSplits>(crit);
        }
        #endregion Factory Methods

        #region Data Access
        public new void Save(ISession session, DateTime editDateTime)
        {
            List<LogChangesCommand> changelogdata = new List<LogChangesCommand>();

            // An edit time before the year 2000, such as DateTime.MinValue, counts as not given
            // and is replaced with the current time.
            if (editDateTime.Year < 2000)
            {
                editDateTime = DateTime.Now;
            }


            foreach (var item in this.Items)
            {
                // Log entries are built before any save, while each split still reports its
                // pending changes and its pre-save version. New splits get no update entry, and a
                // null result means nothing changed.
                if (item.IsDirty && !item.IsNew)
                {
                    if (item.CreateUpdateChangeLogData(editDateTime) != null)
                    {
                        changelogdata.Add(item.CreateUpdateChangeLogData(editDateTime));
                    }
                }
            }

            // Deleted splits are removed in the session before the remaining ones are saved, and
            // the deleted list is then emptied.
            PurgeDeleteList(session);
            DeletedList.Clear();

            // Every split gets the same edit time, which it passes on to its schedules.
            foreach (TreatmentSplit item in this)
                item.Save(session, editDateTime);

            foreach (LogChangesCommand log in changelogdata)
            {
                try
                {
                    // A failure while writing a log entry is ignored, so it does not undo or stop
                    // the save that has already run.
                    log.Log(session);
                }
                catch { }
            }


        }

        #endregion Data Access
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // Beyond the base state, only the parent treatment reference is registered.
            GetOrSet(info, "_treatment", ref _treatment, getState);
        }
    }
}
