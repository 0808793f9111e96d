/*
 * Keeps loaded pharmacy, facility, patient, order, cart, physician and import-settings objects in
 * one static dictionary, so repeated upload work reuses them instead of reloading them. Entries
 * are keyed by the object's type plus a lookup value. Each getter takes _editLock, asks
 * GetCachedItem for the entry, and on a miss loads the object from the business layer and stores
 * it with SaveCachedItem. Entries expire by age: 120 seconds by default, or 30 for patient orders.
 * A lookup of an expired entry removes it, so the getter reloads. Cleanup sweeps expired entries,
 * ClearAll drops everything, and the Clear methods evict single keys so the next getter call
 * reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business = DortaRex.GalsaNex.Objects.Business;
using Core = DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Facility;
using System.Threading;
using QMCommands = DortaRex.GalsaNex.Objects.Commands;
using ReadOnly = DortaRex.GalsaNex.Objects.ReadOnly;

namespace GalsaNex.Pharmacy.DataInterface 
{
    //Simple dictionary based cache.
    public class UploadSupportDataCache
    {
        #region " Data Members "

        /// <summary>
        /// If a Pharmacy Object is needed by until it is found, wait no more than this many seconds
        /// </summary>
        public static int TimeOutSeconds = 120;
        /// <summary>
        /// Every getter and clear method takes this lock around its work on _cache. GetCachedItem
        /// and SaveCachedItem take no lock themselves and are only called with it held.
        /// </summary>
        static object _editLock = new object();

        /// <summary>
        /// Because the key includes the type, one lookup value can hold several entries. For
        /// example, facility id 5 can hold both a Patients list and an AssistedLivingCenter without
        /// collision.
        /// </summary>
        static Dictionary<CacheKey, CacheItem> _cache = new Dictionary<CacheKey, CacheItem>();

        #endregion

        #region " Manage private cache "

        /// <summary>
        /// Every getter uses this overload except GetPatientOrders, which passes its own 30-second
        /// limit.
        /// </summary>
        private static T GetCachedItem<T>(object itemKey) where T : class
        {
            return GetCachedItem<T>(itemKey, TimeOutSeconds);
        }

        private static T GetCachedItem<T>(object itemKey, int timeoutSeconds) where T : class
        {
            // The key is built from typeof(T), so a lookup only finds what SaveCachedItem stored
            // under the same T. That makes the cast below match the stored object.
            CacheKey key = new CacheKey(typeof(T), itemKey);
            if (_cache.ContainsKey(key))
            {
                // An expired entry is removed here and default(T), which is null for these class
                // types, is returned. The caller then treats it as a miss and reloads.
                if (((CacheItem)_cache[key]).IsExpired(timeoutSeconds))
                {
                    _cache.Remove(key);
                }
                else
                {
                    return (T)((CacheItem)_cache[key]).DataItem;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Dictionary.Add throws when the key already exists. Callers therefore save only after
        /// GetCachedItem reported a miss, which has already removed any expired entry under that
        /// key.
        /// </summary>
        private static T SaveCachedItem<T>(T newItem, object itemKey)
        {
            _cache.Add(new CacheKey(typeof(T), itemKey), new CacheItem(newItem));
            return newItem;
        }

        /// <summary>
        /// The loop walks a copy of the keys so entries can be removed during it. Every entry is
        /// judged against TimeOutSeconds, so a patient-orders entry between 30 and 120 seconds old
        /// survives the sweep even though its own lookup would treat it as expired.
        /// </summary>
        internal static void Cleanup()
        {
            lock (_editLock)
            {
                if (_cache != null)
                {
                    foreach (CacheKey key in new List<CacheKey>(_cache.Keys))
                    {
                        if (_cache[key].IsExpired(TimeOutSeconds))
                        {
                            _cache.Remove(key);
                        }
                    }
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The dictionary is replaced rather than cleared, so every later lookup starts from an
        /// empty cache.
        /// </summary>
        public static void ClearAll()
        {
            lock (_editLock)
            {
                _cache = new Dictionary<CacheKey, CacheItem>();
            }
        }
        #endregion


        /// <summary>
        /// CacheKey is to identify which type of data and what specifc set, e.g. Physicians for 1 facility
        /// </summary>
        private class CacheKey
        {
            //Type
            public Type ClassType;
            //Key Values that can be converted to string and combined with Type
            public object DataKey;

            public CacheKey(Type dataType, object key)
            {
                this.ClassType = dataType;
                this.DataKey = key;
            }

            /// <summary>
            /// Two keys are equal when both the type and the key value match under Equals. Boxed
            /// ints, Guids and strings therefore compare by value, but an int key never matches a
            /// string key with the same digits.
            /// </summary>
            public override bool Equals(object obj)
            {
                return (obj is CacheKey) && ((CacheKey)obj).ClassType.Equals(this.ClassType) && ((CacheKey)obj).DataKey.Equals(this.DataKey);
            }
           
            /// <summary>
            /// Keys that are equal under Equals share a type name and, for the int, Guid and string
            /// keys used in this class, the same string form, so they get the same hash. Each part
            /// is halved before the two are added.
            /// </summary>
            public override int GetHashCode()
            {
                return ClassType.Name.GetHashCode() / 2 + DataKey.ToString().GetHashCode() / 2;
            }
        }

        /// <summary>
        /// Holds an item plus a timestamp.  Each item will be refreshed as needed.
        /// </summary>
        private class CacheItem
        {
            //Date & Time added to cache.  Compare to current date/time 
            public DateTime CacheTime;
            //The object to hold
            public object DataItem;
            /// <summary>
            /// The timestamp is local time taken when the entry is stored and is never refreshed on
            /// reads. An entry therefore expires a fixed time after it was saved, however often it
            /// is read.
            /// </summary>
            public CacheItem(object newItem)
            {
                this.CacheTime = DateTime.Now;
                this.DataItem = newItem;
            }

            /// <summary>
            /// An entry is expired when its save time lies more than TimeoutSeconds before now. For
            /// example, an entry saved at 10:00:00 with 120 seconds is still live at 10:02:00 and
            /// expired at 10:02:01.
            /// </summary>
            public bool IsExpired(int TimeoutSeconds )
            {
                return (DateTime.Now.AddSeconds(-TimeoutSeconds) > this.CacheTime);
            }
        }

        /// <summary>
        /// Keeps trying for up to 30 seconds. Each pass checks the cache and, on a miss, loads the
        /// pharmacy through OrganizationBase.Get and caches it. A load exception is logged and
        /// remembered, then the pass pauses 500 ms. A null result without an exception starts the
        /// next pass at once.
        /// </summary>
        public static Business.Pharmacy GetPharmacy(int pharmacyId)
        {
            Exception error = null;
            DateTime timeOutExpires = DateTime.UtcNow.AddSeconds(30);
            Business.Pharmacy pharmacy = null;

            while (pharmacy == null && DateTime.UtcNow < timeOutExpires)
            {
                lock (_editLock)
                {
                    try
                    {
                        pharmacy = GetCachedItem<Business.Pharmacy>(pharmacyId);
                    }
                    catch (Exception ex)
                    {
                        ActivityLog.Trace(ActivityLog.TracingLevel.ERROR, string.Format("Error Get Pharmacy Id={0} :{1}", pharmacyId, ex));
                    }
                    if (pharmacy == null)
                    {
                        try
                        {
                            pharmacy = Business.Base.OrganizationBase.Get<Business.Pharmacy>(pharmacyId);
                            if (pharmacy != null)
                            {
                                SaveCachedItem<Business.Pharmacy>(pharmacy, pharmacyId);
                            }
                        }
                        catch (Exception ex)
                        {
                            ActivityLog.Trace(ActivityLog.TracingLevel.ERROR, string.Format("Error (ex1) Get Pharmacy Id={0} :{1}", pharmacyId, ex));
                            error = ex;
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                }
            }
            // error is never reset between passes, so an exception from any earlier pass is
            // rethrown when no pharmacy was obtained. Without any exception, a generic exception
            // naming the id is thrown.
            if (pharmacy == null && error != null)
            {
                throw error;
            }
            if (pharmacy == null)
            {
                throw new Exception(string.Format("Pharmacy ID {0} could not be used to successfully return a valid Pharmacy Object.", pharmacyId));
            }
            return pharmacy;
        }

        /// <summary>
        /// The list is stored under the pharmacy id with the list type, so it is kept apart from
        /// the facility-id entries that GetALC and GetPatients use.
        /// </summary>
        public static ReadOnly.AssistedLivingCenterList GetALCList(int PharmacyId)
        {
            lock (_editLock)
            {
                ReadOnly.AssistedLivingCenterList allAlcs = GetCachedItem<ReadOnly.AssistedLivingCenterList>(PharmacyId);
                if (allAlcs == null)
                {
                    allAlcs = ReadOnly.AssistedLivingCenterList.Get(PharmacyId, false);
                    SaveCachedItem<ReadOnly.AssistedLivingCenterList>(allAlcs, PharmacyId);
                }
                return allAlcs;
            }
        }

        /// <summary>
        /// On a miss the facility is loaded by its id and cached. Any error is logged with its
        /// message only and rethrown to the caller.
        /// </summary>
        internal static Business.AssistedLivingCenter GetALC(int FacilityId)
        {
            lock (_editLock)
            {
                try
                {
                    Business.AssistedLivingCenter alc = GetCachedItem<Business.AssistedLivingCenter>(FacilityId);
                    if (alc == null)
                    {
                        alc = Business.Base.OrganizationBase.Get<Business.AssistedLivingCenter>(FacilityId);
                        SaveCachedItem<Business.AssistedLivingCenter>(alc, FacilityId);
                    }
                    return alc;
                }
                catch (Exception ex)
                {
                    ActivityLog.Trace(ActivityLog.TracingLevel.ERROR, string.Format("UploadSupportDataCache.GetALC({0}) error: {1}", FacilityId, ex.Message));
                    throw;
                }
            }
        }
        internal static CommonTimes GetALCCommonTimes(Business.AssistedLivingCenter alc)
        {
            // The key is the facility's OrganizationGUID, so separate AssistedLivingCenter
            // instances for the same facility share one CommonTimes entry.
            Guid Key = alc.OrganizationGUID;
            lock (_editLock)
            {
                CommonTimes data = GetCachedItem<CommonTimes>(Key);
                if (data == null)
                {
                    data = alc.GetCommonTimes();
                    SaveCachedItem<CommonTimes>(data, Key);
                }
                return data;
            }
        }
        /// <summary>
        /// Returns true only for a Patients entry that has not expired. An expired entry is removed
        /// as a side effect of the lookup.
        /// </summary>
        internal static bool IsCachedPatients(int facilityId)
        {
            lock (_editLock)
            {
                return  (GetCachedItem<Business.Patients>(facilityId) != null);
            }
        }

        /// <summary>
        /// On a miss, the start of the load and the loaded count are logged at WORK_DETAIL, and the
        /// list is cached before it is returned. A load error is logged and rethrown, and nothing
        /// is cached for the facility.
        /// </summary>
        internal static Business.Patients GetPatients(int FacilityId  )
        {
            lock (_editLock)
            {
                Business.Patients pats = GetCachedItem<Business.Patients>(FacilityId);
                if (pats == null)
                {
                    try
                    {
                        ActivityLog.Trace(ActivityLog.TracingLevel.WORK_DETAIL, string.Format("Getting Patients for ALC {0}", FacilityId));
                        // All of the facility's patients are loaded and cached.
                        pats = Business.Patients.GetForALC(FacilityId, Business.Patients.Filter.All, null );
                        ActivityLog.Trace(ActivityLog.TracingLevel.WORK_DETAIL, string.Format("Completed Getting Patients for ALC {0}, Count={1}", FacilityId, pats.Count));
                        SaveCachedItem<Business.Patients>(pats, FacilityId);
                        return pats;
                    }
                    catch (Exception ex)
                    {
                        ActivityLog.Trace(ActivityLog.TracingLevel.ERROR, 
                            string.Format("Error Getting Patients for Facility {0} from UploadSupportDataCache: {1}", FacilityId, ex.Message ) );
                        throw;
                    }
                }
                else
                {
                    return pats;
                }
            }
        }

        internal static QMCommands.LookupPatientCommand LookupPatient(int pharmId, string patientId)
        {
            // The key joins the pharmacy id and the patient id with "%%": for example, 12 and "A7"
            // give "12%%A7". ClearPatientLookup builds the same string to evict the entry.
            string key = pharmId.ToString() + "%%" + patientId;
            lock (_editLock)
            {
                QMCommands.LookupPatientCommand data = GetCachedItem<QMCommands.LookupPatientCommand>(key);
                if (data == null)
                {
                    data = QMCommands.LookupPatientCommand.LookupPharmPatientId(pharmId, patientId);
                    SaveCachedItem<QMCommands.LookupPatientCommand>(data, key);
                }
                return data;
            }
        }

        internal static PatientOrdersCache GetPatientOrders(Business.Patient pat,Guid AlcGuid )
        {
            // A patient that is still new gets a fresh empty PatientOrdersCache, which is not
            // cached, and the retry loop below is skipped.
            if (pat.IsNew)
            {
                return new PatientOrdersCache() ;
            }
            Exception error = null;
            DateTime timeOutExpires = DateTime.UtcNow.AddSeconds(30);
            PatientOrdersCache porders = null;
            string patGuidStr = pat.GUID.ToString();
            // Follows the same retry pattern as GetPharmacy. Here error is cleared at the start of
            // each pass, so only an exception from the final pass is rethrown after the 30-second
            // deadline.
            while ( porders == null &&  DateTime.UtcNow < timeOutExpires )
            {
                error = null;
                lock (_editLock)
                {
                    try
                    {
                        // Passing 30 seconds makes order entries reload four times as often as
                        // entries using the 120-second default.
                        porders = GetCachedItem<PatientOrdersCache>(patGuidStr, 30);
                    }
                    catch (Exception ex)
                    {
                        ActivityLog.Trace(ActivityLog.TracingLevel.ERROR, string.Format("Error Get Patient Orders for ID={0}, Name = {1}, {2} :{3}", pat.GUID, pat.LastName, pat.FirstName, ex));
                    }
                    if (porders == null)
                    {
                        try
                        {
                            porders = new PatientOrdersCache(pat, AlcGuid); 
                            if (porders != null)
                            {
                                SaveCachedItem<PatientOrdersCache>(porders, patGuidStr);
                            }
                        }
                        catch (Exception ex)
                        {
                            ActivityLog.Trace(ActivityLog.TracingLevel.ERROR, string.Format("Error Get Patient Orders(1) for ID={0}, Name = {1}, {2} :{3}", pat.GUID, pat.LastName, pat.FirstName, ex));
                            error = ex;
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                }
            }

            if (porders == null && error != null)
            {
                throw error;
            }
            if (porders == null)
            {
                throw new Exception(string.Format("Could not load Patient Orders for ID={0}, Name = {1}, {2}", pat.GUID.ToString(), pat.LastName, pat.FirstName));
            }
            return porders;
        }

        internal static void ClearPatientLookup(int pharmacyId, string patientId)
        {
            // The key must match LookupPatient's "pharmacy%%patient" format exactly, or nothing is
            // removed. Only this one lookup entry is evicted.
            string key = pharmacyId.ToString() + "%%" + patientId;
            CacheKey ck = new CacheKey(typeof(QMCommands.LookupPatientCommand), key);

            lock (_editLock)
            {
                if (_cache.ContainsKey(ck))
                {
                    _cache.Remove(ck);
                }           
            }
        }
        internal static void ClearPatients(int FacilityId)
        {
            // Removing this entry makes the next GetPatients call for the facility reload from the
            // business layer.
            CacheKey ck = new CacheKey(typeof(Business.Patients), FacilityId);

            lock (_editLock)
           {
               if (_cache.ContainsKey(ck))
               {
                   _cache.Remove(ck);
               }
           }
        }
        //Not guaranteed GUID will be the same on reload, so we should only put them in our cache for same-session usage.
        internal static Business.ImportSettings GetImportSettings(Guid pharmacyGUID, Guid facilityGUID, int facilityId)
        {
            lock (_editLock)
            {
                // Pharmacy-level and facility-level settings share the ImportSettings type and are
                // kept apart by their different GUID keys. The pharmacy lookup runs first on every
                // call, so its settings are available to the facility branch below.
                Business.ImportSettings pharmSettings = GetCachedItem<Business.ImportSettings>(pharmacyGUID);
                if (pharmSettings == null)
                {
                    pharmSettings = Business.ImportSettings.Get(pharmacyGUID);
                    SaveCachedItem<Business.ImportSettings>(pharmSettings, pharmacyGUID);
                }

                // On a facility miss, missing field masks are filled from the pharmacy settings
                // before the entry is cached. A cached facility entry therefore already carries
                // the masks it inherits.
                Business.ImportSettings fcSettings = GetCachedItem<Business.ImportSettings>(facilityGUID);
                if (fcSettings == null)
                {
                    fcSettings = Business.ImportSettings.Get(pharmacyGUID, facilityGUID, facilityId, false);
                    //These two field values are not stored in the db for facilitiy-level settings.
                    fcSettings.OrderFieldMask = fcSettings.OrderFieldMask ?? pharmSettings.OrderFieldMask;
                    fcSettings.PatientFieldMask = fcSettings.PatientFieldMask ?? pharmSettings.PatientFieldMask;
                    SaveCachedItem<Business.ImportSettings>(fcSettings, facilityGUID);
                }
                return fcSettings;
            }
        }
        internal static Business.Facility.Carts GetCarts(Business.AssistedLivingCenter alc, Business.Facility.CartGroup cartGroup)
        {
            // The key is the facility GUID, "|", and the cart group's string form. GetCartList
            // builds the same text, but stores its entry under a different type, so the two do not
            // collide.
            string cartkey = alc.OrganizationGUID + "|" + cartGroup;
            lock (_editLock)
            {
                Business.Facility.Carts carts = GetCachedItem<Business.Facility.Carts>(cartkey);
                if (carts == null)
                {
                    carts = alc.GetCarts(cartGroup);
                    SaveCachedItem<Business.Facility.Carts>(carts, cartkey);
                }
                return carts;
            }
        }

        internal static ReadOnly.CartList GetCartList(Business.AssistedLivingCenter alc, Business.Facility.CartGroup cartGroup)
        {
            string cartListkey = alc.OrganizationGUID.ToString() + "|" + cartGroup.ToString();
            lock (_editLock)
            {
                ReadOnly.CartList cartList = GetCachedItem<ReadOnly.CartList>(cartListkey);
                if (cartList == null)
                {
                    cartList = alc.GetCartList(cartGroup);
                    SaveCachedItem<ReadOnly.CartList>(cartList, cartListkey);
                }
                return cartList;
            }
        }

        internal static void ClearPhysicians(Guid alcGuid)
        {
            string physicianKey = alcGuid.ToString();
            // The key type and the GUID string match those in GetPhysicians, so removing this
            // entry forces that facility's physicians to reload.
            CacheKey ck = new CacheKey(typeof(List<QMCommands.GetPhysicianInfoCommand.PhysicianInfo>), physicianKey);
            lock (_editLock)
            {
                if (_cache.ContainsKey(ck))
                {
                    _cache.Remove(ck);
                } 
            }
        }

        internal static List<QMCommands.GetPhysicianInfoCommand.PhysicianInfo> GetPhysicians(Guid alcGuid)
        {
            // The key is the GUID's string form rather than the Guid itself. Because Equals
            // compares the boxed values, ClearPhysicians must also use the string form to find
            // this entry.
            string physicianKey = alcGuid.ToString();
            lock (_editLock)
            {
                List<QMCommands.GetPhysicianInfoCommand.PhysicianInfo> physicians = GetCachedItem<List<QMCommands.GetPhysicianInfoCommand.PhysicianInfo>>(physicianKey);
                if (physicians == null)
                {
                    physicians = QMCommands.GetPhysicianInfoCommand.GetPhysicians(alcGuid);
                    SaveCachedItem<List<QMCommands.GetPhysicianInfoCommand.PhysicianInfo>>(physicians, physicianKey);
                }
                return physicians;
            }
        }
    }
}
