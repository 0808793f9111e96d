/*
 * Loads read-only lists of patient records through the data portal and offers lookups by patient
 * GUID, loaders by organization or by cart, and a nested criteria type. The loaders build either a
 * plain ListCriteria or a PatientListCriteria. DataPortal_Fetch checks the logged-in user's
 * permission and turns a PatientListCriteria into a filter. It then runs the base fetch and,
 * depending on flags, adds review state and clears pictures. GetByID keeps a static cache shared
 * by every caller in the process and guarded by a single lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services.Description;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using NHibernate;
using NHibernate.Mapping.Attributes;
using GalsaNex.Security;
namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class PatientList : ValmenexHibernateROBusinessListBase<PatientList, PatientInfo>
    {
        /// <summary>
        /// Static cache used by GetByID. Entries are only ever added, never removed or refreshed
        /// here, so a cached patient stays until the process ends.
        /// </summary>
        private static List<PatientInfo> _localCacheList = new List<PatientInfo>();
        /// <summary>
        /// Guards every read and write of _localCacheList, because the list is static and shared
        /// across threads.
        /// </summary>
        private static object _localCacheLock = new object();

        #region Constructors

        private PatientList()
        {}
        #endregion

        /// <summary>
        /// Appends a new item through AddNew and returns it. The id and name arguments are not
        /// applied to it here.
        /// </summary>
        public PatientInfo AddStub(Guid id,string name)
        {
            var ret= AddNew();
            return ret;
        }       
        #region Methods
        [Obsolete("Use DataCache.GetPatientInfo method")]
        public static PatientInfo GetByID(Guid patientGuid)
        {
            // The cache is scanned linearly under the lock, so lookup cost grows with the number
            // of patients cached so far.
            lock (_localCacheLock)
            {
                foreach (var patient in _localCacheList)
                {
                    if (patient.PatientGUID == patientGuid)
                    {
                        // Returns the result of Clone on the cached entry instead of the entry
                        // itself.
                        return patient.Clone();
                    }
                }
            }

            // Runs on a cache miss. The lock is not held during the fetch, so the data portal call
            // does not block other cache readers.
            PatientList list = DataPortal.Fetch<PatientList>(
                new ListCriteria(typeof (PatientList))
                    {
                        Filter = ExtraFilter.Equals("PatientGuid", patientGuid)
                    });
            // Only an exact single match is cached and returned. Both zero and several matches
            // fall through to null.
            if (list.Count == 1)
            {
                lock (_localCacheLock)
                {
                    _localCacheList.Add(list[0]);
                }
                return list[0].Clone();
            }
            return null;
        }

        /// <summary>
        /// Runs the same GUID filter as GetByID but bypasses the cache. FirstOrDefault yields null
        /// when nothing matches.
        /// </summary>
        public static PatientInfo Get(Guid patientId)
        {
            return DataPortal.Fetch<PatientList>(
           new ListCriteria(typeof(PatientList))
           {
               Filter = ExtraFilter.Equals("PatientGuid", patientId)
           }).FirstOrDefault();
        }

        #endregion

        #region Data Access

        #region Criteria

        /// <summary>
        /// Criteria that the loaders pass to DataPortal_Fetch. A non-empty CartGuid selects the
        /// cart branch there; otherwise a non-zero OrganizationId selects the organization branch.
        /// </summary>
        [Serializable]
        public class PatientListCriteria : CriteriaBase
        {
            private int _orgId;
            private Guid _cartGuid;
            private Guid _treatCartGuid;
            private Filter _filter;

            private bool _extraData;
            private DateTime? _now;
            private bool _preventImageTransfer=false;
            private bool _altMedCartEnabled;
            /// <summary>
            /// Used in serialization only
            /// </summary>
            private PatientListCriteria()
                : base(typeof (PatientListCriteria))
            {}

            /// <summary>
            /// Chains to the full constructor with Guid.Empty as the treatment cart GUID.
            /// </summary>
            public PatientListCriteria(int orgId, Guid cartGuid, Filter filter, bool extraData,bool prefetchLocal,bool preventImageTransfer,bool altMedCartEnabled)
                : this(orgId, cartGuid, Guid.Empty, filter, extraData, prefetchLocal, preventImageTransfer, altMedCartEnabled)
            {}

            public PatientListCriteria(int orgId, Guid cartGuid, Guid treatCartGuid, Filter filter, bool getExtraData, bool prefetchLocal,bool preventImageTransfer, bool altMedCartEnabled)
                : base(typeof (PatientListCriteria))
            {
                _orgId = orgId;
                _cartGuid = cartGuid;
                _treatCartGuid = treatCartGuid;
                _filter = filter;
                _extraData = getExtraData;
                // The time is captured when the criteria is built, not when the fetch runs. It
                // travels with the criteria through RegisterState, so CurrentDateTime reports the
                // construction time on the fetching side.
                _now = DateTime.Now;
                // Stored on the base criteria as PreferFetchLocal. DataPortal_Fetch later copies
                // that value into the ListCriteria it builds.
                PreferFetchLocal = prefetchLocal;
                _preventImageTransfer = preventImageTransfer;
                _altMedCartEnabled = altMedCartEnabled;
            }

            public int OrganizationId
            {
                get { return _orgId; }
            }


            public Guid CartGuid
            {
                get { return _cartGuid; }
            }

            public Filter PatientFilter
            {
                get { return _filter; }
            }

            public bool GetExtraData
            {
                get { return _extraData; }
            }

            public DateTime? CurrentDateTime
            {
                get { return _now; }
            }

            public bool PreventImageTransfer
            {
                get { return _preventImageTransfer; }
            }

            public bool AltMedCartEnabled
            {
                get { return _altMedCartEnabled; }
            }
            /// <summary>
            /// Each field is written or read under its own string key. A field added to this class
            /// but not registered here would be lost when the criteria is serialized.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_orgId", ref _orgId, getState);
                GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
                GetOrSet(info, "_treatCartGuid", ref _treatCartGuid, getState);
                GetOrSet(info, "_filter", ref _filter, getState);
                GetOrSet(info, "_extraData", ref _extraData, getState);
                GetOrSet(info, "_now", ref _now, getState);
                GetOrSet(info, "_preventImageTransfer", ref _preventImageTransfer, getState);
                GetOrSet(info, "_altMedCartEnabled", ref _altMedCartEnabled, getState);
            }
        }
        #endregion

        #region Data Manipulation


        /// <summary>
        /// Sends a PatientListCriteria with an empty cart GUID, so DataPortal_Fetch takes the
        /// organization branch. That branch clears pictures whatever picture policy is passed.
        /// </summary>
        internal static PatientList GetForALC(int organizationId, Filter filter,bool getExtraData=false)
        {
            return GetForALC(organizationId, filter, getExtraData, false,PicturePolicy.PreventPictureTransfer);
        }

        internal static PatientList GetForALC(int organizationId, Filter filter, bool getExtraData, bool preferLocal, PicturePolicy preventPictureTransfer)
        {
            // Turns the PicturePolicy value into the PreventImageTransfer flag; only
            // PicturePolicy.PreventPictureTransfer sets it to true.
            return DataPortal.Fetch<PatientList>(new PatientListCriteria(organizationId, Guid.Empty, filter, getExtraData, preferLocal, preventPictureTransfer == PicturePolicy.PreventPictureTransfer, false));
        }        

        /// <summary>
        /// A call with three or five arguments binds here. A call with exactly four arguments binds
        /// to the overload without optional parameters, because C# prefers a candidate that omits
        /// no optional arguments. The local-then-central fallback below therefore only runs through
        /// this overload.
        /// </summary>
        internal static PatientList GetForCart(Guid cartGuid, bool altMedCartEnabled, Filter filter, bool extraData = false, bool preferFetchLocal = false)
        {
            PatientList ret = null;
            
            try
            {
                ret = DataPortal.Fetch<PatientList>(new PatientListCriteria(0, cartGuid, filter, extraData, preferFetchLocal, false, altMedCartEnabled));
                if (preferFetchLocal)
                {
                    // An empty local result is not trusted. For example, with preferFetchLocal
                    // true and zero patients found locally, the flag is cleared and the same
                    // criteria is sent again without the local preference.
                    if (ret.Count == 0) // try again fetching from central
                    {
                        preferFetchLocal = false;
                        ret = DataPortal.Fetch<PatientList>(new PatientListCriteria(0, cartGuid, filter, extraData, preferFetchLocal, false, altMedCartEnabled));
                    }
                }
            }
            catch (Exception ex)
            {
                // If the local-preferring fetch throws, one retry is made without the local
                // preference. If the retry after an empty result throws instead, the flag is
                // already false, so that exception is rethrown.
                if (preferFetchLocal)
                {
                    ret = DataPortal.Fetch<PatientList>(new PatientListCriteria(0, cartGuid, filter, extraData, false, false,altMedCartEnabled));
                }
                else
                { throw ex; }
            }
            return ret;
        }

        internal static PatientList GetForCart(Guid cartGuid, bool altMedCartEnabled, Filter filter, bool extraData)
        {
            return DataPortal.Fetch<PatientList>(new PatientListCriteria(0, cartGuid, filter, extraData, false, false, altMedCartEnabled));
        }

        /// <summary>
        /// Fetches a cart's patients with extra data. It marks every patient as having completed
        /// the med pass for timeSlot, then clears that mark for any patient who still has an
        /// uncompleted pick item. For example, a patient with one completed and one open item ends
        /// up not completed.
        /// </summary>
        internal static PatientList GetForCart(Guid cartGuid, bool altMedCartEnabled, PatientList.Filter filter, MedPassTimeSlot timeSlot, IList<PickListItem> cartItems, bool preferFetchLocal)
        {
            PatientList ret = GetForCart(cartGuid, altMedCartEnabled, filter, true, preferFetchLocal);

            if (ret != null && ret.Count > 0)
            {
                Dictionary<Guid, PatientInfo> infoByGuid = new Dictionary<Guid, PatientInfo>();

                foreach (var patient in ret)
                {
                    // Add throws if two returned patients share the same PatientGUID.
                    infoByGuid.Add(patient.PatientGUID, patient);
                    patient.RememberMedPassCompleted(timeSlot, true);
                }

                foreach (var pickItem in cartItems)
                {
                    // Pick items belonging to patients outside this cart's list are ignored.
                    if (infoByGuid.ContainsKey(pickItem.PatientGUID))
                    {
                        if (!pickItem.Completed)
                        {
                            infoByGuid[pickItem.PatientGUID].RememberMedPassCompleted(timeSlot, false);
                            if (pickItem.NeedsAcknowledgement)
                            {
                                // The acknowledgement flag is only ever set to true here;
                                // completed items never reset it.
                                infoByGuid[pickItem.PatientGUID].NeedsAcknowledgement = true;
                            }
                        }
                    }

                }
            }

            return ret;
        }

        #endregion

        #region Data Access - Server-side

        #endregion

        /// <summary>
        /// Only a PatientListCriteria goes through the custom logic. Any other criteria, such as
        /// the ListCriteria built by GetByID and Get, is passed unchanged to the base fetch.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            ListCriteria listCriteria = null;
            // Cleared only by the organization branch. Together with PreventImageTransfer, it
            // decides whether pictures are stripped after the fetch.
            bool doValidationCheck = true;

            if (criteria is PatientListCriteria)
            {
                PatientListCriteria ourCriteria = (PatientListCriteria)criteria;

                if (ourCriteria.OrganizationId != 0)
                {
                    ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, ourCriteria.OrganizationId);
                }
                // The cart branch takes precedence. When both a cart GUID and an organization ID
                // are set, the organization is permission-checked above and then filtering is done
                // by cart only.
                if (ourCriteria.CartGuid != Guid.Empty)
                {
                    ServerSecurityHelper.CheckUserAllowedByCartGUID(UserIdentity.LoggedInUser, ourCriteria.CartGuid);
                    List<IFilterExpression> expressions = new List<IFilterExpression>();

                    // First determine what kind of cart we are working with and set up
                    // the PatientList filter and select list as needed.
                    switch (Cart.Get(ourCriteria.CartGuid).CartGroup)
                    {
                        // Which patient column is matched depends on the cart's group. A cart
                        // whose group is not Med, Treatment or ADL adds no cart condition, so only
                        // the active filter applies.
                        case CartGroup.Med:
                            if (ourCriteria.AltMedCartEnabled)
                            {
                                // With alternate med carts enabled, a patient matches when this
                                // cart is either the primary or the alternate cart.
                                expressions.Add(ExtraFilter.Or(ExtraFilter.Equals("CartGuid", ourCriteria.CartGuid),
                                                               ExtraFilter.Equals("AltCartGuid", ourCriteria.CartGuid)));
                            }
                            else
                            {
                                expressions.Add(ExtraFilter.Equals("CartGuid", ourCriteria.CartGuid));
                            }
                            break;
                        case CartGroup.Treatment:
                            expressions.Add(ExtraFilter.Equals("TreatmentCartGuid", ourCriteria.CartGuid));
                            break;
                        case CartGroup.ADL:
                            expressions.Add(ExtraFilter.Equals("ADLCartGuid", ourCriteria.CartGuid));
                            break;
                    }

                    IFilterExpression activeFilterExpr = GetExpressionForActiveFilter(ourCriteria.PatientFilter);
                    if (activeFilterExpr != null)
                    {
                        expressions.Add(activeFilterExpr);
                    }

                    listCriteria =
                        new ListCriteria(typeof(PatientList))
                        {
                            Sorting = ExtraFilter.SortBy(Columns.PatientStatus, SortOrder.Ascending),
                            PreferFetchLocal = ourCriteria.PreferFetchLocal,
                            Filter = ExtraFilter.And(expressions)
                        };
                }
                else if (ourCriteria.OrganizationId != 0)
                {
                    ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, ourCriteria.OrganizationId);
                    List<IFilterExpression> expressions = new List<IFilterExpression>()
                                                          {
                                                              ExtraFilter.Equals("AssistedLivingCenterId",
                                                                                 ourCriteria.OrganizationId)
                                                          };
                    IFilterExpression activeInactiveFilterExpr = GetExpressionForActiveFilter(ourCriteria.PatientFilter);
                    if (activeInactiveFilterExpr != null)
                    {
                        expressions.Add(activeInactiveFilterExpr);
                    }

                    listCriteria =
                        new ListCriteria(typeof(PatientList))
                        {
                            Filter = ExtraFilter.And(expressions),
                            Sorting =
                                ExtraFilter.SortBy(Columns.PatientStatus,
                                                   SortOrder.Ascending),
                            PreferFetchLocal = ourCriteria.PreferFetchLocal
                        };
                    // Marks the organization branch so that pictures are cleared after the fetch.
                    doValidationCheck = false;
                }
                base.DataPortal_Fetch(listCriteria);

                // Review state is looked up only when extra data was requested and at least one
                // patient came back.
                if (Count > 0 && ourCriteria.GetExtraData)
                {
                    var thisAsReviewInfos = this.Items.Cast<IPatientReviewInfo>().ToList();
                    // now see if patients have charting
                    PatientListReviewInfo.UpdateReviewState(ourCriteria, thisAsReviewInfos);
                }

                // Pictures are stripped when the caller asked for it or when the organization
                // branch was used. Cart fetches through GetForCart always pass false for
                // PreventImageTransfer, so they keep pictures.
                if (ourCriteria.PreventImageTransfer || !doValidationCheck)
                {
                    foreach (var item in this)
                    {
                        item.ClearPicture();
                    }
                }
            }
            else
            {
                base.DataPortal_Fetch(criteria);
            }
        }

        /// <summary>
        /// Maps the patient filter to an IsActive condition. Active gives "Y" and Inactive gives
        /// "N". All gives null, which the callers skip so no active condition is added. Any other
        /// value falls back to active-only.
        /// </summary>
        private IFilterExpression GetExpressionForActiveFilter(Filter filter)
        {
            switch (filter)
            {
                case Filter.Active:
                    return (ExtraFilter.Equals("IsActive", "Y"));

                case Filter.Inactive:
                    return (ExtraFilter.Equals("IsActive", "N"));

                case Filter.All:
                    return null;

                default:
                    return (ExtraFilter.Equals("IsActive", "Y"));
            }
        }

        /// <summary>
        /// Patient status selection used by both fetch branches through
        /// GetExpressionForActiveFilter.
        /// </summary>
        public enum Filter
        {
            Active,
            Inactive,
            All
        };
        
        #endregion

        /// <summary>
        /// The list adds no state of its own to serialization beyond what the base registers.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
