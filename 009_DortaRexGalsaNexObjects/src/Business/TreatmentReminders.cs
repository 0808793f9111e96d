/*
 * Builds a list of treatment reminders for either one ALC id or a set of carts, loaded through
 * DataPortal.Fetch with a private Criteria. DataPortal_Fetch reads facility settings and loads
 * scheduled treatments per cart group. It fills the bowel-alert and stock-check dictionaries, then
 * runs PopulateItems once per reminder group and merges copies that share a UniqueId. It then
 * drops reminders with no group and loads pictures for every patient referenced. Callers split
 * items into triggered and future by comparing ReminderTime with the clock at enumeration time.
 * The three dictionaries travel with the list through RegisterState.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Command;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Linq;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Core.Serialization.Mobile;


namespace DortaRex.GalsaNex.Objects.Business {
	[Serializable]
	[OfflineClass(PreferFetchLocal = true)]
	public partial class TreatmentReminders : BusinessListBase<TreatmentReminders, TreatmentReminder> {

		/// <summary>
		/// Cart Guids and feature flags passed into a fetch; the ALC-based Criteria constructor
		/// fills only the three Enabled flags, so its cart Guids stay Guid.Empty and both Separated
		/// flags stay false.
		/// </summary>
		[Serializable]
		public class CartOptions : MobileObject
		{
			private Guid _medCart;
			public Guid MedCart
			{
				get { return _medCart; }
				set { _medCart = value; }
			}
			private Guid _treatCart;
			public Guid TreatCart
			{
				get { return _treatCart; }
				set { _treatCart = value; }
			}
			/// <summary>
			/// When false, DataPortal_Fetch adds ONLY_TREATMENTS to the Meds filter, so physical
			/// treatments met in the Meds pass also get the Treatments group.
			/// </summary>
			private bool _treatSeparated;
			public bool TreatSeparated
			{
				get { return _treatSeparated; }
				set { _treatSeparated = value; }
			}

			private Guid _ADLCart;
			public Guid ADLCart
			{
				get { return _ADLCart; }
				set { _ADLCart = value; }
			}
			/// <summary>
			/// Gates three things in DataPortal_Fetch: fetching the ADL cart, adding ADLs to the
			/// Meds filter when not separated, and running the ADL pass at all.
			/// </summary>
			private bool _ADLEnabled;
			public bool ADLEnabled
			{
				get { return _ADLEnabled; }
				set { _ADLEnabled = value; }
			}
			private bool _ADLSeparated;
			public bool ADLSeparated
			{
				get { return _ADLSeparated; }
				set { _ADLSeparated = value; }
			}

			/// <summary>
			/// When true, DataPortal_Fetch runs an extra Behaviors pass over the med treatments.
			/// </summary>
			private bool _behaviorsEnabled;
			public bool BehaviorsEnabled
			{
				get { return _behaviorsEnabled; }
				set { _behaviorsEnabled = value; }
			}


			private bool _altMedCartEnabled;
			public bool AltMedCartEnabled
			{
				get { return _altMedCartEnabled; }
				set { _altMedCartEnabled = value; }
			}

            /// <summary>
            /// Each field is written or read under its own name depending on getState, so a field
            /// added to this class without a matching line here is not carried across
            /// serialization.
            /// </summary>
            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_medCart", ref _medCart, getState);
                GetOrSet(info, "_treatCart", ref _treatCart, getState);
                GetOrSet(info, "_treatSeparated", ref _treatSeparated, getState);
                GetOrSet(info, "_ADLCart", ref _ADLCart, getState);
                GetOrSet(info, "_ADLEnabled", ref _ADLEnabled, getState);
                GetOrSet(info, "_ADLSeparated", ref _ADLSeparated, getState);
                GetOrSet(info, "_behaviorsEnabled", ref _behaviorsEnabled, getState);
                GetOrSet(info, "_altMedCartEnabled", ref _altMedCartEnabled, getState);
            }
        }


		/// <summary>
		/// Fetch parameters; _alcId starts at -1, and DataPortal_Fetch treats -1 as "no ALC" and
		/// takes the per-cart path instead.
		/// </summary>
		[Serializable]
		private class Criteria : MobileObject
		{
			private Guid _alcGuid;
			private int _alcId = -1;
			private CartOptions _cartInfo;
			private DateTime _startDate;
			private DateTime _endDate;
			private int _includeDCDaysBack;
			/// <summary>
			/// Captured when the criteria is built; PopulateItems decides pickability against this
			/// instant, while the bowel-alert check and the triggered/future split read
			/// DateTime.Now at their own time.
			/// </summary>
			private DateTime _currentDateTime;
			private int _reminderMinutes;
            private bool _stockCheckEnabled;

			public int ALCId
			{
				get { return _alcId; }
			}

			public CartOptions CartInfo
            {
				get { return _cartInfo; }
            }

			public DateTime StartDate
			{
				get { return _startDate; }
			}
			public DateTime EndDate
			{
				get { return _endDate; }
			}
			public int IncludeDCDaysBack
			{
				get { return _includeDCDaysBack; }
			}
			public DateTime CurrentDateTime
			{
				get { return _currentDateTime; }
			}
			public int ReminderMinutes
			{
				get { return _reminderMinutes; }
			}

			public Guid AlcGuid
			{
				get { return _alcGuid; }
			}

            public bool StockCheckEnabled
            {
                get { return _stockCheckEnabled; }
            }

            private Criteria() { /* require use of parameterized constructor */ }
			
			/// <summary>
			/// ALC constructor: the parameter aldId is stored as the ALC id, a null reminderMinutes
			/// becomes 60, and a fresh CartOptions holds only the three flags.
			/// </summary>
			public Criteria(Guid alcGuid, int aldId, DateTime startDate, DateTime endDate, int includeDCDaysBack, int? reminderMinutes, bool altMedCartEnabled, bool behaviorEnabled, bool adlEnabled, bool stockCheckEnabled) {
				_alcGuid = alcGuid;
				_alcId = aldId;
				_startDate = startDate;
				_endDate = endDate;
				_includeDCDaysBack = includeDCDaysBack;
				_currentDateTime = DateTime.Now;
				_reminderMinutes = reminderMinutes ?? 60;
				_cartInfo = new CartOptions()
				{
					BehaviorsEnabled = behaviorEnabled,
					ADLEnabled = adlEnabled,
					AltMedCartEnabled = altMedCartEnabled
				};
                _stockCheckEnabled = stockCheckEnabled;
            }

            /// <summary>
            /// Cart constructor: leaves _alcId at -1 so the fetch uses the cart branch, keeps the
            /// caller's CartOptions instance, and also turns a null reminderMinutes into 60.
            /// </summary>
            public Criteria(Guid alcGuid, CartOptions cartInfo, DateTime startDate, DateTime endDate, int includeDCDaysBack, int? reminderMinutes, bool stockCheckEnabled)
			{
				_alcGuid = alcGuid;
				_cartInfo = cartInfo;
				_currentDateTime = DateTime.Now;
				_startDate = startDate;
				_endDate = endDate;
				_includeDCDaysBack = includeDCDaysBack;
				_reminderMinutes = reminderMinutes ?? 60;
                _stockCheckEnabled = stockCheckEnabled;
            }

            /// <summary>
            /// _cartInfo is itself a MobileObject, so it is registered as a nested object alongside
            /// the scalar fields.
            /// </summary>
            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_alcId", ref _alcId, getState);
                GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
                GetOrSet(info, "_cartInfo", ref _cartInfo, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
                GetOrSet(info, "_endDate", ref _endDate, getState);
                GetOrSet(info, "_includeDCDaysBack", ref _includeDCDaysBack, getState);
                GetOrSet(info, "_currentDateTime", ref _currentDateTime, getState);
                GetOrSet(info, "_reminderMinutes", ref _reminderMinutes, getState);
                GetOrSet(info, "_stockCheckEnabled", ref _stockCheckEnabled, getState);
            }
        }

        /// <summary>
        /// Empties the reminders and the three patient dictionaries; _patientPictures needs the
        /// null check because it is only assigned when a fetch found at least one patient.
        /// </summary>
        public void Clear()
        {
            base.Clear();
            if (_patientPictures != null)
            {
                _patientPictures.Clear();
            }

            if (_patientsWithBowelAlerts != null)
            {
                _patientsWithBowelAlerts.Clear();
            }

            if (_patientsRequiredStockCheck != null)
            {
                _patientsRequiredStockCheck.Clear();
            }
        }

        /// <summary>
        /// Stays null until a fetch finds patients; GetPatientPicture checks for that.
        /// </summary>
        private MobileDictionary<Guid, byte[]> _patientPictures;
        /// <summary>
        /// Created empty up front so counts and lookups work when bowel checks are disabled,
        /// skipped offline, or not run.
        /// </summary>
        private MobileDictionary<Guid, PatientsWithBowelAlertInfo> _patientsWithBowelAlerts = new MobileDictionary<Guid, PatientsWithBowelAlertInfo>();
        private MobileDictionary<Guid, PatientRequiredStockCheckInfo> _patientsRequiredStockCheck = new MobileDictionary<Guid, PatientRequiredStockCheckInfo>();

        /// <summary>
        /// Editing items is disallowed while adding and removing are allowed; instances come only
        /// from the factory methods below.
        /// </summary>
        private TreatmentReminders()
        {
            AllowEdit = false;
            AllowNew = true;
            AllowRemove = true;
        }



		#region " Factory Methods "
		
		/// <summary>
		/// Returns an empty list without touching the data portal.
		/// </summary>
		internal static TreatmentReminders GetStub() {
			return new TreatmentReminders();
		}

        /// <summary>
        /// ALC fetch: includeDCDaysBack is 0 and the alternate med cart flag is always false.
        /// </summary>
        internal static TreatmentReminders GetALCReminders(int alcId, Guid alcGuid, DateTime startDate, DateTime endDate, int reminderMinutes , bool behaviorEnabled, bool adlEnabled, bool stockCheckEnabled)
        {
            return DataPortal.Fetch<TreatmentReminders>(new Criteria(alcGuid,alcId, startDate, endDate, 0, reminderMinutes, false, behaviorEnabled, adlEnabled, stockCheckEnabled));
        }

        /// <summary>
        /// Cart fetch: includeDCDaysBack is 1, and the caller's CartOptions decides which carts are
        /// queried.
        /// </summary>
        internal static TreatmentReminders GetCartReminders(Guid alcGuid, CartOptions cartInfo, DateTime startDate, DateTime endDate, int reminderMinutes, bool stockcheckEnabled)
        {
            return DataPortal.Fetch<TreatmentReminders>(new Criteria(alcGuid,cartInfo, startDate, endDate, 1, reminderMinutes, stockcheckEnabled));
        }
		
		#endregion

        /// <summary>
        /// Linear scan that removes only the first item whose UniqueId matches; returns false when
        /// none matches. After a fetch, UniqueIds are already unique because of the merge step.
        /// </summary>
        public bool Remove(string uniqueId)
        {
            TreatmentReminder item = null;
            foreach (var itm in this)
            {
                if (itm.UniqueId == uniqueId)
                {
                    item = itm;
                    break;
                }
            }

            if (item != null)
            {
                Remove(item);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lazy: DateTime.Now is read per item during enumeration, so the result can change between
        /// calls. An item whose ReminderTime equals now counts as triggered, the exact complement
        /// of FutureReminders.
        /// </summary>
        public IEnumerable<TreatmentReminder> TriggeredReminders()
        {
            foreach (var item in Items)
            {
                if (item.ReminderTime <= DateTime.Now)
                {
                    yield return item;
                }
            }
        }

        public IEnumerable<TreatmentReminder> FutureReminders()
        {
            foreach (var item in Items)
            {
                if (item.ReminderTime > DateTime.Now)
                {
                    yield return item;
                }
            }
        }
        
        /// <summary>
        /// Earliest future reminder; on equal times the first one met is kept, and the result is
        /// null when nothing lies in the future.
        /// </summary>
        public TreatmentReminder NextReminderToTrigger()
        {
            TreatmentReminder item = null;

            foreach (var itm in FutureReminders())
            {
                if (item == null || itm.ReminderTime < item.ReminderTime)
                {
                    item = itm;
                }
            }

            return item;
        }

        /// <summary>
        /// Counts only triggered reminders, and each matching item once, even if it carries several
        /// group bits.
        /// </summary>
        public int GetReminderCountByType(TreatmentReminder.ReminderGroup reminderGroup)
        {
            return TriggeredReminders().Count(x => x.IsInGroup(reminderGroup));
        }

        /// <summary>
        /// Re-enumerates on every get, so two reads can differ as time passes.
        /// </summary>
        public int TriggeredRemindersCount
        {
            get
            {
                int count = 0;

                foreach (var item in TriggeredReminders())
                {
                    count++;
                }

                return count;
            }
        }


        public int FutureRemindersCount
        {
            get
            {
                int count = 0;

                foreach (var item in FutureReminders())
                {
                    count++;
                }

                return count;
            }
        }

        /// <summary>
        /// Counts patients (dictionary keys), not reminders.
        /// </summary>
        public int BowelAlertsCount
        {
            get { return _patientsWithBowelAlerts.Count; }
        }

        public int StockCheckAlertsCount
        {
            get { return _patientsRequiredStockCheck.Count; }
        }

        public bool HasPatientBowelAlert(Guid patientId)
        {
            return _patientsWithBowelAlerts.ContainsKey(patientId);
        }

        /// <summary>
        /// Returns a new dictionary, so adding or removing keys in it does not change this list's
        /// stored alerts.
        /// </summary>
        internal Dictionary<Guid, PatientsWithBowelAlertInfo> GetPatientsIdWithBowelAlerts()
        {
            return _patientsWithBowelAlerts.Select(x => x).ToDictionary(x => x.Key, x => x.Value);
        }

        internal Dictionary<Guid, PatientRequiredStockCheckInfo> GetPatientsIdRequiresStockCheck()
        {
            return _patientsRequiredStockCheck.Select(x => x).ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Returns null when no pictures were loaded, the patient has no entry, or the stored bytes
        /// are empty. Each call builds a new Image, and the MemoryStream is left open because
        /// Image.FromStream needs its stream for the image's lifetime.
        /// </summary>
        public Image GetPatientPicture(Guid patientGuid)
        {
            if (_patientPictures != null && _patientPictures.ContainsKey(patientGuid))
            {
                byte[] picture = _patientPictures[patientGuid];
                if (picture.Length != 0)
                {
                    return Image.FromStream(new MemoryStream(picture));
                }
            }

            return null;
        }

        #region " Data Access "

        /// <summary>
        /// Loads <see cref="TreatmentReminders">TreatmentReminders</see> list with all <see cref="TreatmentReminder">TreatmentReminder</see>
        /// for the active alc, current time, and alert start/end times.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria) {
            // Only the private Criteria built by the factory methods is accepted here.
            var crit = (Criteria)criteria;

            // One connection is shared by the settings lookup and all scheduled-treatment queries
            // below.
            using (IDbConnection con = DBMgr.GetDBConnection(true)) {
                TreatmentReview.LevelOfReview levelOfReview;
                int releaseHours;
                bool recordSelftAdmin;
                bool bowelCheckEnabled;
                bool excludePrnFollowUpsFromAlerts;
                int patientSafetyCheckAlertMinutes;
                bool cartRemovalReason;
                // Facility settings are looked up by med cart and ALC id; in ALC mode the med cart
                // is Guid.Empty.
                PickList.LookupFacilitySettings(crit.CartInfo.MedCart
                                                , crit.ALCId
                                                , null
                                                , null
                                                , out levelOfReview
                                                , out releaseHours
                                                , out recordSelftAdmin
                                                , out var enableCartRemovalDoc
                                                , out var secondSignatureType
                                                , out excludePrnFollowUpsFromAlerts
                                                , out bowelCheckEnabled
                                                , out patientSafetyCheckAlertMinutes
                                                , out cartRemovalReason
                                                , con);

                ScheduledTreatmentsDO stator = new ScheduledTreatmentsDO(con);

                IEnumerable<ScheduledTreatment> medTreatments = null;
                IEnumerable<ScheduledTreatment> treatTreatments = null;
                IEnumerable<ScheduledTreatment> adlTreatments = null;

                // Admin-time-exceeded filtering is requested only when the level of review is
                // ReviewRequired.
                bool filterAdminTimeExceeded = (levelOfReview == TreatmentReview.LevelOfReview.ReviewRequired);

				
				// ALC mode fills only medTreatments; treatTreatments and adlTreatments stay null,
				// so the Treatments pass falls back to medTreatments and the ADL pass adds
				// nothing.
				if (crit.ALCId != -1)
				{
					medTreatments = stator.GetTreatmentsForALC(crit.ALCId,
					                                           crit.StartDate,
															   crit.EndDate,
															   crit.IncludeDCDaysBack,
															   filterAdminTimeExceeded,
															   false,
															   crit.CartInfo.BehaviorsEnabled,
															   crit.CartInfo.ADLEnabled);
                }
				else
				{
					// Cart mode queries each cart whose Guid is set, the ADL cart only when ADLs
					// are enabled.
					if (crit.CartInfo.MedCart != Guid.Empty)
					{
						medTreatments = stator.GetTreatmentsForCart(crit.CartInfo, CartGroup.Med,
						                                            crit.StartDate,
						                                            crit.EndDate,
						                                            crit.IncludeDCDaysBack,
						                                            filterAdminTimeExceeded,
						                                            false);
					}

					if (crit.CartInfo.TreatCart != Guid.Empty)
					{
                        treatTreatments = stator.GetTreatmentsForCart(crit.CartInfo, CartGroup.Treatment,
							                                                crit.StartDate,
															                crit.EndDate,
															                crit.IncludeDCDaysBack,
															                filterAdminTimeExceeded,
															                false);
					}

					if (crit.CartInfo.ADLCart != Guid.Empty && crit.CartInfo.ADLEnabled)
					{
						adlTreatments = stator.GetTreatmentsForCart(crit.CartInfo, CartGroup.ADL,
						                                            crit.StartDate,
						                                            crit.EndDate,
						                                            crit.IncludeDCDaysBack,
						                                            filterAdminTimeExceeded,
						                                            false);
					}
				}

				// Runs only when the facility enables bowel checks; when offline mode throws
				// NotSupportedOfflineException, the dictionary keeps its previous contents.
				if (bowelCheckEnabled)
				{
					try
					{
						//dont bother getting bowel alerts if start date is in the future
						//if the user is in the past already, is probably cuz the server time is off so lets just populate them anyways
						if (crit.StartDate > DateTime.Now)
						{
							_patientsWithBowelAlerts = new MobileDictionary<Guid, PatientsWithBowelAlertInfo>();
						}
						else
						{
							_patientsWithBowelAlerts = new MobileDictionary<Guid, PatientsWithBowelAlertInfo>(
								GetPatientsIdWithBowelAlertCommand.Get(crit.ALCId, crit.CartInfo, patientSafetyCheckAlertMinutes)
							);
						}
					}
					catch (NotSupportedOfflineException) { }
				}

				// When stock checks are off, the dictionary keeps its earlier contents, which is
				// empty on a freshly built list.
				if (crit.StockCheckEnabled)
				{
					_patientsRequiredStockCheck = new MobileDictionary<Guid, PatientRequiredStockCheckInfo>(
						GetPatientsRequiredStockCheckCommand.Get(crit.ALCId, crit.CartInfo)
						);
				}

				//filter out the reminders
				Dictionary<string, DateTime> snoozeTimes = new Dictionary<string, DateTime>();


                // Example: ADLEnabled true, ADLSeparated false, TreatSeparated false gives
                // ONLY_MEDS | ONLY_ADLS | ONLY_TREATMENTS, so the Meds pass also tags ADL and
                // physical treatments with their own groups.
                PickList.TypeFilter medFilter = PickList.TypeFilter.ONLY_MEDS;

                if (crit.CartInfo.ADLEnabled && !crit.CartInfo.ADLSeparated)
                {
                    medFilter |= PickList.TypeFilter.ONLY_ADLS;
                }

                if (!crit.CartInfo.TreatSeparated)
                {
                    medFilter |= PickList.TypeFilter.ONLY_TREATMENTS;
                }

                // snoozeTimes is an empty, non-null dictionary, so PopulateItems takes the
                // dictionary branch and no stored snooze moves a reminder here. Each pass builds
                // new reminder objects, so one scheduled treatment can be added several times; the
                // merge below combines them. The same ScheduledTreatment objects are changed in
                // place by every pass that reuses the same enumerable.
                PopulateItems(levelOfReview, releaseHours, recordSelftAdmin, crit.CurrentDateTime, medTreatments, snoozeTimes, crit.ReminderMinutes, excludePrnFollowUpsFromAlerts, TreatmentReminder.ReminderGroup.Meds, medFilter);
                // Uses the treatment cart's list when one was fetched, otherwise the med list (ALC
                // mode, or no treatment cart).
                PopulateItems(levelOfReview, releaseHours, recordSelftAdmin, crit.CurrentDateTime, treatTreatments ?? medTreatments, snoozeTimes, crit.ReminderMinutes, excludePrnFollowUpsFromAlerts, TreatmentReminder.ReminderGroup.Treatments, PickList.TypeFilter.ONLY_TREATMENTS);
                if (crit.CartInfo.ADLEnabled)
                {
                    PopulateItems(levelOfReview, releaseHours, recordSelftAdmin, crit.CurrentDateTime, adlTreatments, snoozeTimes, crit.ReminderMinutes, excludePrnFollowUpsFromAlerts, TreatmentReminder.ReminderGroup.ADLs, PickList.TypeFilter.ONLY_ADLS);
                }
                if (crit.CartInfo.BehaviorsEnabled)
                {
                    PopulateItems(levelOfReview, releaseHours, recordSelftAdmin, crit.CurrentDateTime, medTreatments, snoozeTimes, crit.ReminderMinutes, excludePrnFollowUpsFromAlerts, TreatmentReminder.ReminderGroup.Behaviors, PickList.TypeFilter.ONLY_BEHAVIORS);
                }

                //then remove the dups.  a reminder can appear more than once if it is a DO type.
                for (int i = Count - 1; i >= 0; i--)
                {
                    // Walking i backwards keeps lower indices valid after RemoveAt(i). Example:
                    // A(Meds) at 0 and A(Treatments) at 2. At i=2 it finds j=0, ORs Treatments
                    // into index 0, and removes index 2. The earliest copy survives with the union
                    // of groups.
                    TreatmentReminder current = this[i];
                    //look thru rest of list for this reminder,
                    //if it appears elsewhere in the list, merge its group there and remove it here
                    for (int j = 0; j < Count; j++)
                    {
                        if (i == j)
                        {
                            continue;
                        }

                        if (current.UniqueId == this[j].UniqueId)
                        {
                            this[j].IncludeInGroup(this[i].Group);
                            RemoveAt(i);
                            break;
                        }
                    }
                }

                //remove reminders that are not in a group
                for (int i = Count - 1; i >= 0; i--)
                {
                    // Group 0 comes from PopulateItems when checkTypeFilter rejects the item and
                    // no extra bit was added; such reminders belong to no tab and are dropped.
                    if (this[i].Group == (TreatmentReminder.ReminderGroup)0)
                    {
                        RemoveAt(i);
                    }
                }


                //get pictures for patients in list above
                List<Guid> patientIds = new List<Guid>();

                // Collects distinct patient Guids from reminders, bowel alerts and stock checks,
                // so any patient shown anywhere can get a picture.
                foreach (var reminder in this)
                {
                    if (!patientIds.Contains(reminder.PatientGUID))
                    {
                        patientIds.Add(reminder.PatientGUID);
                    }
                }

                foreach (var i in _patientsWithBowelAlerts)
                {
                    if (!patientIds.Contains(i.Key))
                    {
                        patientIds.Add(i.Key);
                    }
                }

                foreach (var i in _patientsRequiredStockCheck)
                {
                    if (!patientIds.Contains(i.Key))
                    {
                        patientIds.Add(i.Key);
                    }
                }

                // Pictures are fetched only when some patient was found; otherwise
                // _patientPictures keeps its earlier value, which is null on a fresh list.
                if (patientIds.Count > 0)
                {
                    _patientPictures = GetPatientPicturesCommand.GetPictures(patientIds.ToArray());
                }

                con.Close();
            }
        }

        /// <summary>
        /// Adds one reminder per scheduled treatment that is pickable at currentDateTime, tagged
        /// with a group derived from pickListType; a null treatment list adds nothing. When the
        /// facility excludes PRN follow-ups, entries with an empty TreatmentGUID are skipped.
        /// </summary>
        private void PopulateItems(TreatmentReview.LevelOfReview levelOfReview, int releaseHours, bool recordSelftAdmin, DateTime currentDateTime, IEnumerable<ScheduledTreatment> treatments, Dictionary<string, DateTime> snoozeTimes, int reminderMinutes, bool excludePrnFollowUpsFromAlerts, TreatmentReminder.ReminderGroup reminderGroup, PickList.TypeFilter pickListType)
        {
            if (treatments == null)
                return;

            foreach (var scheduledTreatment in treatments)
            {
                if (excludePrnFollowUpsFromAlerts && scheduledTreatment.TreatmentGUID == Guid.Empty)
                    continue;

                // Precedence is the treatment's AlertMinutes, then its ReminderMinutes, then the
                // criteria default; e.g. null, 15 and 60 give 15.
                scheduledTreatment.ApplyReminderMinutes(scheduledTreatment.AlertMinutes ?? scheduledTreatment.ReminderMinutes ?? reminderMinutes);

                //figure out if this item is a V or D scheduled item
                var item = new PickListItem(levelOfReview
                                        , releaseHours
                                        , recordSelftAdmin
                                        , scheduledTreatment.PatientGUID
                                        , scheduledTreatment
                                        , false
                                        , SecondSignatureType.Unknown);
                // Pickability is judged at the criteria's captured time, not the current clock.
                if (item.CalculateShouldBePicked(currentDateTime))
                {

                    //see if we need to override the time this reminder shows up due to a snooze
                    if (snoozeTimes != null)
                    {
                        if (snoozeTimes.ContainsKey(scheduledTreatment.UniqueId))
                        {
                            if (snoozeTimes[scheduledTreatment.UniqueId] > scheduledTreatment.ReminderTime)
                            {
                                scheduledTreatment.ReminderTime = snoozeTimes[scheduledTreatment.UniqueId];
                            }
                        }
                    }
                    else
                    {
                        TreatmentReminderSnoozes treatmentReminderSnoozes = TreatmentReminderSnoozes.Get(scheduledTreatment.UniqueId, true);
                        foreach (TreatmentReminderSnooze treatReminderSnooze in treatmentReminderSnoozes)
                        {
                            if (treatReminderSnooze.NewRemindTime > scheduledTreatment.ReminderTime)
                            {
                                scheduledTreatment.ReminderTime = treatReminderSnooze.NewRemindTime;
                            }
                        }
                    }

                    // The pass's group applies only when the item passes the type filter;
                    // otherwise it starts at 0.
                    var group = PickList.checkTypeFilter(item, pickListType) ? reminderGroup : 0;

                    // In a combined Meds pass, a non-medication item also gets ADLs or Treatments
                    // ORed in when its type's flag is present, on top of whatever checkTypeFilter
                    // gave.
                    if (pickListType.HasFlag(PickList.TypeFilter.ONLY_MEDS) && item.TypeOfTreatment != PickListItem.PickListTypeEnum.MedicationTreatment)
                    {
                        //set ADL group on reminder
                        if (pickListType.HasFlag(PickList.TypeFilter.ONLY_ADLS) && item.TypeOfTreatment == PickListItem.PickListTypeEnum.ADLTreatment)
                        {
                            group |= TreatmentReminder.ReminderGroup.ADLs;
                        }

                        //set treatment group on reminder
                        if (pickListType.HasFlag(PickList.TypeFilter.ONLY_TREATMENTS) && item.TypeOfTreatment == PickListItem.PickListTypeEnum.PhysicalTreatment)
                        {
                            group |= TreatmentReminder.ReminderGroup.Treatments;
                        }
                    }

                    var r = new TreatmentReminder(scheduledTreatment, false, group);

                    // A reminder whose ReminderTime is DateTime.MaxValue is never added.
                    if (r.ReminderTime != DateTime.MaxValue)
                    {
                        Add(r);
                    }
                }
            }

        }

        #endregion

        /// <summary>
        /// The three patient dictionaries are registered by name next to the base list state, so
        /// they move with the list.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_patientPictures", ref _patientPictures, getState);
            GetOrSet(info, "_patientsWithBowelAlerts", ref _patientsWithBowelAlerts, getState);
            GetOrSet(info, "_patientsRequiredStockCheck", ref _patientsRequiredStockCheck, getState);
        }

    }
}
