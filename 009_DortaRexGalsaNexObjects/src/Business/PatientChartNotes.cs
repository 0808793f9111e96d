/*
 * An editable list of one patient's chart notes. Get builds a PatientCriteria with an optional
 * date range. DataPortal_Fetch turns that criteria into a patient filter sorted newest first and
 * then, when offline mode is enabled, merges in matching notes from the local cache. The static
 * Add validates its input and saves a single standalone note directly, without using any list.
 */
namespace DortaRex.GalsaNex.Objects.Business
{
    using System;
    using System.Linq;

    using DortaRex.GalsaNex.Core;
    using DortaRex.GalsaNex.Core.Serialization.Mobile;
    using DortaRex.GalsaNex.Core.Sql.Filtration;
    using DortaRex.GalsaNex.Objects.Business.Base;
    using DortaRex.GalsaNex.Objects.Business.Security;
    using DortaRex.GalsaNex.Objects.Offline;

    [Serializable]
    public class PatientChartNotes : BusinessListBase<PatientChartNotes, PatientChartNote>
    {
        /// <summary>
        /// Get sets this after the fetch, and AddNewCore passes it to every note created through
        /// the list.
        /// </summary>
        private Guid _patientGuid;

        public PatientChartNote Add()
        {
            PatientChartNote c = (PatientChartNote)AddNewCore();
            // Only the public Add stamps the entry time; a note created through AddNewCore alone
            // keeps the default time until Save replaces it.
            c.EnteredDateTime = DateTime.Now;
            return c;
        }

        protected override object AddNewCore()
        {
            PatientChartNote chartNote = PatientChartNote.CreateChild(_patientGuid);
            Add(chartNote);
            return chartNote;
        }

        /// <summary>
        /// The constructor is private, so outside code obtains a list only through the static Get
        /// methods.
        /// </summary>
        private PatientChartNotes()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static PatientChartNotes Get(Guid patientGuid)
        {
            return Get(patientGuid, null, null);
        }

        internal static PatientChartNotes Get(Guid patientGuid, DateTime? startDate, DateTime? endDate)
        {
            PatientChartNotes pcn = DataPortal.Fetch<PatientChartNotes>(new PatientCriteria(patientGuid) { StartDate = startDate, EndDate = endDate });
            pcn._patientGuid = patientGuid;
            return pcn;
        }

        protected void DataPortal_Fetch(PatientCriteria criteria)
        {
            IFilterExpression d = null;

            // The date filter is chosen as follows. With both dates the entry time must fall
            // between them. With only a start date it must be at or after the start. With only an
            // end date it must be at or before the end. With neither, the query filters on the
            // patient alone.
            if (criteria.StartDate != null || criteria.EndDate != null)
            {
                if (criteria.StartDate != null && criteria.EndDate != null)
                    d = ExtraFilter.Between("EnteredDateTime", criteria.StartDate.Value, criteria.EndDate.Value);
                else if (criteria.StartDate != null)
                    d = ExtraFilter.GreaterThanOrEqual("EnteredDateTime", criteria.StartDate.Value);
                else
                    d = ExtraFilter.LessThanOrEqual("EnteredDateTime", criteria.EndDate.Value);
            }

            ListCriteria lc = new ListCriteria(typeof(PatientChartNotes))
            {
                Filter = d != null ? ExtraFilter.And(ExtraFilter.Equals("PatientGUID", criteria.PatientGuid), d) : ExtraFilter.Equals("PatientGUID", criteria.PatientGuid),
                Sorting = ExtraFilter.SortBy(Columns.EnteredDateTime, SortOrder.Descending)
            };

            // The query itself is run by the ListCriteria overload, which fills the list before
            // the cache merge below.
            DataPortal_Fetch(lc);

            // A cached note for this patient whose entry time lies in the range replaces any
            // fetched note with the same GUID. An open end of the range counts as MinValue or
            // MaxValue. Cached notes are appended after the sorted rows, so the newest-first order
            // does not cover them.
            if (OfflineMonitor.OfflineEnabled)
            {
                var localCache = OfflineMonitor.LocalRepository.GetItems<Offline.UploadCache.ChartNoteData>();
                foreach (var localCacheItem in localCache)
                {
                    if (localCacheItem.PatientGUID == criteria.PatientGuid)
                    {
                        if (localCacheItem.EnteredDateTime >= (criteria.StartDate ?? DateTime.MinValue)
                            && localCacheItem.EnteredDateTime <= (criteria.EndDate ?? DateTime.MaxValue))
                        {
                            var existing = this.FirstOrDefault(x => x.GUID == localCacheItem.GUID);
                            if (existing != null)
                                Remove(existing);

                            // A blank note is filled from the cache record and marked old, so
                            // saving it later updates the row instead of inserting a new one.
                            Add(new PatientChartNote().FromLocalItemCache(localCacheItem));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The method throws ArgumentException for an empty patient key, an empty category key, or
        /// details that are null or whitespace. The note is built as a non-child and saved through
        /// PatientChartNote.Save, which takes the offline path when needed. Because the note is
        /// new, its edit flag stays false. The evenDateTime argument becomes the EventDateTime.
        /// </summary>
        public static void Add(Guid patientGuid, Guid categoryGuid, DateTime evenDateTime, string details)
        {
            if (patientGuid == Guid.Empty)
                throw new ArgumentException("patientGuid cannot be empty");
            if (categoryGuid == Guid.Empty)
                throw new ArgumentException("categoryGuid cannot be empty");
            if (string.IsNullOrWhiteSpace(details))
                throw new ArgumentException("details cannot be empty");

            PatientChartNote newNote = new PatientChartNote()
            {
                PatientGUID = patientGuid,
                ChartNoteCategoryGUID = categoryGuid,
                NoteText = details,
                ContactGUID = UserIdentity.LoggedInUser.ContactGUID,
                EnteredDateTime = DateTime.Now,
                EventDateTime = evenDateTime
            };

            newNote.Save();
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
        }

        /// <summary>
        /// A mobile-serializable fetch criteria object. A null StartDate or EndDate leaves that end
        /// of the date range open.
        /// </summary>
        [Serializable]
        public class PatientCriteria : MobileObject
        {
            private Guid _patientGuid;

            private DateTime? _startDate;

            private DateTime? _endDate;

            private PatientCriteria() { }

            public PatientCriteria(Guid patientGuid)
            {
                PatientGuid = patientGuid;
            }

            public Guid PatientGuid
            {
                get { return _patientGuid; }
                set { _patientGuid = value; }
            }

            public DateTime? StartDate
            {
                get { return _startDate; }
                set { _startDate = value; }
            }

            public DateTime? EndDate
            {
                get { return _endDate; }
                set { _endDate = value; }
            }

            /// <summary>
            /// The three fields are written under fixed keys so that criteria sent through the data
            /// portal arrive with the same patient and range.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
                GetOrSet(info, "_endDate", ref _endDate, getState);
            }
        }
    }
}
