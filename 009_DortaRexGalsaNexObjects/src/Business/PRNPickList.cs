/*
 * Loads read-only pick lists of as-needed orders or stock items through the data portal. Each
 * public factory fills a Criteria, and DataPortal_Fetch uses it to choose a query: the stock query
 * when Stock is set, otherwise the PRN query by resident or by cart. Before it reads rows, the
 * fetch loads the order holds for the same resident or cart and the facility's review settings. It
 * then builds one PickListItem per row from those settings, the item's current hold and its last
 * dose time.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// The as-needed (PRN) orders that can be given now, for one resident or for the residents of
    /// a cart, and a resident's facility stock items. Orders discontinued within the last
    /// dcDaysBack days are still listed, so a late dose can be recorded.
    /// </summary>
    [Serializable]
    public class PRNPickList : Base.BusinessListBase<PRNPickList, PickListItem>
    {
        /// <summary>
        /// Callers can remove items from the list but cannot edit or add them through it.
        /// </summary>
        private PRNPickList()
        {
            AllowEdit = false;
            AllowNew = false;
            AllowRemove = true;
        }

        public static PRNPickList Get(Guid patientGuid, int dcDaysBack)
        {
            return DataPortal.Fetch<PRNPickList>(new Criteria { PatientGuid = patientGuid, DCDaysBack = dcDaysBack });
        }

        /// <summary>
        /// PatientGuid stays empty here, so the fetch loads holds by cart and cart group and sends
        /// a null resident to the query.
        /// </summary>
        public static PRNPickList GetForCart(Guid alcGuid, Guid cartGuid, CartGroup cartGroup, int dcDaysBack)
        {
            return DataPortal.Fetch<PRNPickList>(new Criteria { AlcGuid = alcGuid, CartGuid = cartGuid, CartGroup = cartGroup, DCDaysBack = dcDaysBack });
        }

        /// <summary>
        /// The stock (house supply) items the facility keeps for the resident.
        /// </summary>
        public static PRNPickList GetStock(Guid patientGuid, Guid facilityGuid)
        {
            // The facility GUID goes in AlcGuid. PatientGuid is set, so holds are loaded by
            // resident, as for Get.
            return DataPortal.Fetch<PRNPickList>(new Criteria { PatientGuid = patientGuid, AlcGuid = facilityGuid, Stock = true });
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            var crit = (Criteria)criteria;
            // List-changed events stay off while rows are added, so bound views are not notified
            // once per item. The finally block turns them back on even if the query throws.
            RaiseListChangedEvents = false;
            try
            {
                // Each order takes its hold as a scheduled pass does (ScheduledTreatmentsDO), so a held PRN is shown held.
                var suspensions = crit.PatientGuid != Guid.Empty
                    ? TreatmentSuspensions.GetHistory(SuspensionType.Order, crit.PatientGuid, null, DateTime.Today, true)
                    : TreatmentSuspensions.GetHistory(SuspensionType.Order, null, crit.CartGuid, crit.CartGroup, DateTime.Today, true);
                // By this point the holds have been loaded for DateTime.Today, by resident when
                // PatientGuid is set and otherwise by cart and cart group.
                using (IDbConnection cn = DBMgr.GetDBConnection(true))
                {
                    TreatmentReview.LevelOfReview levelOfReview;
                    int allowOrdersIntervalInHours;
                    bool recordSelfAdmin, preselectEnabled, excludePrnFollowUps, bowelTrackingEnabled, promptDosage;
                    SecondSignatureType secondSigType;
                    // Empty GUIDs go to the settings lookup as null. Of the settings read, only
                    // the review level, order interval, self-administration flag and second
                    // signature type reach the items.
                    int bowelAlertPeriod;
                    // The resident's facility wins over the facility guid, as in PickList.
                    PickList.LookupFacilitySettings(null, null,
                        crit.AlcGuid == Guid.Empty ? (Guid?)null : crit.AlcGuid,
                        crit.PatientGuid == Guid.Empty ? (Guid?)null : crit.PatientGuid,
                        out levelOfReview, out allowOrdersIntervalInHours, out recordSelfAdmin, out preselectEnabled,
                        out secondSigType, out excludePrnFollowUps, out bowelTrackingEnabled, out bowelAlertPeriod,
                        out promptDosage, cn);

                    using (IDbCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        if (crit.Stock)
                        {
                            cmd.CommandText = Resources.SQLPoplulateStockItemsPickList;
                            // Stock parameters are passed as they are, so an empty GUID reaches
                            // the query as Guid.Empty rather than null.
                            Database.BuildCommandParameters(cmd, new object[] {
                                "@PatientGUID", crit.PatientGuid,
                                "@FacilityGUID", crit.AlcGuid });
                        }
                        else
                        {
                            cmd.CommandText = Resources.SQLPoplulatePRNPickList;
                            // Empty GUIDs are sent as null rather than Guid.Empty. DCDaysBack is
                            // passed as its absolute value, so -3 and 3 both reach back three
                            // days; int.MinValue would make Math.Abs throw an OverflowException.
                            Database.BuildCommandParameters(cmd, new object[] {
                                "@PatientGUID", crit.PatientGuid == Guid.Empty ? null : (object)crit.PatientGuid,
                                "@CartGUID", crit.CartGuid == Guid.Empty ? null : (object)crit.CartGuid,
                                "@CartGroup", (int)crit.CartGroup,
                                "@DCDaysBack", Math.Abs(crit.DCDaysBack) }, true);
                        }

                        using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                        {
                            while (dr.Read())
                            {
                                // Each item takes its resident from the row's PatientGUID, because
                                // a cart list holds rows for many residents.
                                var item = new PickListItem(levelOfReview, allowOrdersIntervalInHours, recordSelfAdmin,
                                    dr.GetGuid("PatientGUID"), dr, true, secondSigType);
                                // The hold is matched by resident and treatment, with DateTime.Now
                                // as both ends of the range.
                                item.Suspension = suspensions.FindSuspension(item.PatientGUID, item.TreatmentGUID, DateTime.Now, DateTime.Now);
                                // Its last dose, as PickList's fetch finds it; the wait between doses counts from it (IsItTimeForNextGive).
                                item.LastGivenDateTime = dr.GetDateTime("LastGivenDateTime", null);
                                Add(item);
                            }
                        }
                    }
                }
            }
            finally
            {
                RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// Carries the fetch arguments through the data portal. An unset GUID stays Guid.Empty, and
        /// the fetch treats that as not given.
        /// </summary>
        [Serializable]
        internal class Criteria : MobileObject
        {
            public Guid PatientGuid;
            public Guid AlcGuid;
            public Guid CartGuid;
            public CartGroup CartGroup;
            public int DCDaysBack;
            public bool Stock;

            /// <summary>
            /// Each field is registered under its own name, both to write the state and to read it
            /// back. A new field needs its own GetOrSet line here or it is not carried across.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "PatientGuid", ref PatientGuid, getState);
                GetOrSet(info, "AlcGuid", ref AlcGuid, getState);
                GetOrSet(info, "CartGuid", ref CartGuid, getState);
                GetOrSet(info, "CartGroup", ref CartGroup, getState);
                GetOrSet(info, "DCDaysBack", ref DCDaysBack, getState);
                GetOrSet(info, "Stock", ref Stock, getState);
            }
        }
    }
}
