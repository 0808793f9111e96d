/*
 * Loads lists of treatment suspensions through DataPortal and picks the suspension that applies to
 * a time range. The GetHistory overloads build one of three criteria objects: a
 * SuspensionListCriteria wrapped in SuspensionListCriteria_New so PreferFetchLocal can be set, a
 * bare SuspensionListCriteria with all types, or a SuspensionListCriteriaByPeriod. Each criteria
 * type has its own DataPortal_Fetch overload, and the wrapper's overload unwraps it and forwards
 * to the SuspensionListCriteria one. That overload filters by patient, cart or ALC id, tried in
 * that order, and throws if none is given. FindSuspension then scans the loaded items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

 
using  DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate.Mapping.Attributes;
namespace DortaRex.GalsaNex.Objects.Business
 {
 [Serializable]
 public class TreatmentSuspensions : ValmenexHibernateBusinessListBase<TreatmentSuspensions, TreatmentSuspension>
  {
 #region Business Methods

 #region ClientSide Methods



 /// <summary>
 /// Days in future to check for future end date of suspension
 /// </summary>
 public static int DaysForAttentionAfterSuspendEnded => 4;

        #endregion

        #endregion

        private TreatmentSuspensions()
        { /* require use of factory method */ }

        /// <summary>
        /// Returns false to the base list, so loaded items are not marked as children.
        /// </summary>
        protected override bool MarkItemsAsChildren => false;

        /// <summary>
        /// The nullable fields decide the query. DataPortal_Fetch uses the patient branch if
        /// PatientGuid is set, otherwise the cart branch if CartGuid is set, otherwise the ALC
        /// branch if AlcId is set.
        /// </summary>
        [Serializable]
    internal class SuspensionListCriteria : MobileObject
    {
        private SuspensionType _suspensionType;
        private Guid? _patientGuid;
        private Guid? _cartGuid;
        private Guid? _treatmentGuid;
        private int? _alcId;
        private DateTime _asOfDate;
        private Facility.CartGroup _cartGroup;
        private bool _returnAllTypes;

        public SuspensionType SuspensionType => _suspensionType;
        public Guid? PatientGuid => _patientGuid;
        public Guid? CartGuid => _cartGuid;
        public Guid? TreatmentGuid => _treatmentGuid;
        public DateTime AsOfDate => _asOfDate;
        public int? AlcId => _alcId;
        public Facility.CartGroup CartGroup => _cartGroup;

        public bool ReturnAllTypes => _returnAllTypes;

        private SuspensionListCriteria() { /* require use of factory method */ }

        /// <summary>
        /// Fixes SuspensionType to Order. When returnAllTypes is true the type filter is left out,
        /// so that value has no effect.
        /// </summary>
        internal SuspensionListCriteria(Guid? patientGuid, Guid? cartGuid, Facility.CartGroup crtGroup, Guid? treatmentGuid, int? alcId, DateTime asOfDate, bool returnAllTypes) : this(SuspensionType.Order, patientGuid, cartGuid, crtGroup, treatmentGuid, alcId, asOfDate)
        {
            _returnAllTypes = returnAllTypes;
        }

        /// <summary>
        /// Leaves _returnAllTypes false, so the type filter is always applied for criteria built
        /// here.
        /// </summary>
        public SuspensionListCriteria(SuspensionType suspensionType, Guid? patientGuid, Guid? cartGuid, Facility.CartGroup crtGroup, Guid? treatmentGuid, int? alcId, DateTime asOfDate)
            : base()
        {
            _suspensionType = suspensionType;
            _patientGuid = patientGuid;
            _cartGuid = cartGuid;
            _treatmentGuid = treatmentGuid;
            _asOfDate = asOfDate;
            _alcId = alcId;
            _cartGroup = crtGroup;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_suspensionType", ref _suspensionType, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_alcId", ref _alcId, getState);
            GetOrSet(info, "_asOfDate", ref _asOfDate, getState);
            GetOrSet(info, "_cartGroup", ref _cartGroup, getState);
            // The flag is serialized too; without it the criteria would revert to filtering by
            // type after crossing the data portal.
            GetOrSet(info, "_returnAllTypes", ref _returnAllTypes, getState);
        }

    }

    /// <summary>
    /// Selects suspensions of a single treatment that overlap a date window.
    /// </summary>
    [Serializable]
    internal class SuspensionListCriteriaByPeriod : MobileObject
    {
        private SuspensionType _suspensionType;
        private Guid _treatmentGuid;
        private DateTime _startDate;
        private DateTime _endDate;

        public SuspensionType SuspensionType => _suspensionType;
        public Guid TreatmentGuid => _treatmentGuid;
        public DateTime StartDate => _startDate;

        public DateTime EndDate => _endDate;

        private SuspensionListCriteriaByPeriod() { /* require use of factory method */ }

 
        public SuspensionListCriteriaByPeriod(SuspensionType suspensionType, Guid treatmentGuid, DateTime startDate, DateTime endDate)
            : base()
        {
            _suspensionType = suspensionType;
            _treatmentGuid = treatmentGuid;
            _startDate = startDate;
            _endDate = endDate;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_suspensionType", ref _suspensionType, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_startDate", ref _startDate, getState);
            GetOrSet(info, "_endDate", ref _endDate, getState);
        }
    }

        public static TreatmentSuspensions GetHistory(SuspensionType suspensionType, Guid patientGuid, Guid? medicationGuid, DateTime asOfDate)
        {
            // Same as the overload below with fetchLocal false.
            return GetHistory(suspensionType, patientGuid, medicationGuid, asOfDate, false);
        }

        public static TreatmentSuspensions GetHistory(SuspensionType suspensionType, Guid patientGuid, Guid? medicationGuid, DateTime asOfDate, bool fetchLocal)
        {
            // medicationGuid goes into the treatment slot. Because patientGuid is set, the patient
            // branch runs, and the cart and Med group are not used.
            return DataPortal.Fetch<TreatmentSuspensions>(new SuspensionListCriteria_New(suspensionType, patientGuid, null, Facility.CartGroup.Med, medicationGuid, null, asOfDate) { PreferFetchLocal = fetchLocal });
        }

        public static TreatmentSuspensions GetHistory(SuspensionType suspensionType, int? alcId, Guid? cartGuid, Facility.CartGroup cartGroup, DateTime asOfDate, bool fetchLocal)
        {
            // With no patient GUID, the fetch uses the cart branch if cartGuid is set and
            // otherwise the ALC branch.
            return DataPortal.Fetch<TreatmentSuspensions>(new SuspensionListCriteria_New(suspensionType, null, cartGuid, cartGroup, null, alcId, asOfDate) { PreferFetchLocal = fetchLocal });
        }

        public static TreatmentSuspensions GetHistoryAllTypes(int? alcId, Guid? cartGuid, Facility.CartGroup cartGroup, DateTime asOfDate)
        {
            // Passes the inner criteria without the wrapper, so PreferFetchLocal cannot be set.
            // returnAllTypes is true, so suspensions of every type are returned.
            return DataPortal.Fetch<TreatmentSuspensions>(new SuspensionListCriteria(null, cartGuid, cartGroup, null, alcId, asOfDate, true));
        }

        public static TreatmentSuspensions GetHistory(SuspensionType suspensionType, Guid treatmentGuid, DateTime startDateTime, DateTime endDateTime)
        {
            return DataPortal.Fetch<TreatmentSuspensions>(new SuspensionListCriteriaByPeriod(suspensionType, treatmentGuid, startDateTime, endDateTime));
        }

        #region Data Access

        void DataPortal_Fetch(SuspensionListCriteria_New criteria)
        {
            // Unwraps the inner criteria and routes it to the patient, cart or ALC logic below.
            DataPortal_Fetch((SuspensionListCriteria)criteria.BaseCriteria);
        }

        void DataPortal_Fetch(SuspensionListCriteriaByPeriod criteria)
        {
            ListCriteria critBase = new ListCriteria(typeof(TreatmentSuspensions));
            // Keeps suspensions that overlap the window: those ending on or after its start and
            // starting on or before its end. For a window of 10–20 Jan, a suspension of 5–12 Jan
            // matches and one of 21–25 Jan does not. COALESCE counts a null type as Order.
            critBase.Filter = ExtraFilter.And(
                ExtraFilter.Equals("TreatmentGuid", criteria.TreatmentGuid),
                ExtraFilter.Equals("IsDeleted", 0),
                ExtraFilter.Equals("COALESCE(SuspensionType,'Order')", SuspensionTypeEx.ToStringValue(criteria.SuspensionType)),
                ExtraFilter.GreaterThanOrEqual("EndDateTime", criteria.StartDate),
                ExtraFilter.LessThanOrEqual("StartDateTime", criteria.EndDate));
            critBase.Sorting = ExtraFilter.SortBy(Columns.Treatment_GUID, SortOrder.Desc).ThenBy(Columns.StartDateTime, SortOrder.Desc);
            base.DataPortal_Fetch(critBase);
        }

        void DataPortal_Fetch(SuspensionListCriteria criteria)
        {
            if (criteria.PatientGuid.HasValue)
            {
                // EndDateTime must be strictly after asOfDate, so a suspension ending exactly at
                // asOfDate is excluded.
                List<IFilterExpression> list = new List<IFilterExpression>
                {
                    ExtraFilter.GreaterThan("EndDateTime", criteria.AsOfDate),
                    ExtraFilter.Equals("PatientGuid", criteria.PatientGuid.Value),
                    ExtraFilter.Equals("IsDeleted", 0)
                };

                if (criteria.ReturnAllTypes == false)
                {
                    list.Add(ExtraFilter.Equals("COALESCE(SuspensionType, 'Order')", SuspensionTypeEx.ToStringValue(criteria.SuspensionType)));
                }

                if (criteria.TreatmentGuid.HasValue)
                {
                    // Also keeps the patient's suspensions that have no TreatmentGuid, so
                    // patient-wide suspensions come back alongside the treatment's own.
                    list.Add(ExtraFilter.Or(
                        ExtraFilter.Equals("TreatmentGuid", criteria.TreatmentGuid.Value),
                        ExtraFilter.IsNull("TreatmentGuid"))
                    );
                }

                base.DataPortal_Fetch(new ListCriteria(typeof(TreatmentSuspensions))
                {
                    Filter = ExtraFilter.And(list.ToArray()),
                    Sorting = ExtraFilter.SortBy(Columns.Treatment_GUID, SortOrder.Desc).ThenBy(Columns.StartDateTime, SortOrder.Desc)
                });
                return;
            }

            if (criteria.CartGuid != null)
            {
                List<IFilterExpression> list = new List<IFilterExpression>
                {
                    ExtraFilter.Equals("IsDeleted", 0)
                };

                // The cart column depends on the group. A CartGroup other than these three adds no
                // cart condition, and the query is then limited only by the other filters.
                switch (criteria.CartGroup)
                {
                    case Facility.CartGroup.Med:
                        list.Add(ExtraFilter.Equals("p.CartGuid", criteria.CartGuid.Value));
                        break;
                    case Facility.CartGroup.Treatment:
                        list.Add(ExtraFilter.Equals("p.TreatmentCartGuid", criteria.CartGuid.Value));
                        break;
                    case Facility.CartGroup.ADL:
                        list.Add(ExtraFilter.Equals("p.ADLCartGuid", criteria.CartGuid.Value));
                        break;
                }

                // The ts prefix is needed because the query below joins the patient table.
                list.Add(ExtraFilter.GreaterThan("ts.EndDateTime", criteria.AsOfDate));

                if (criteria.ReturnAllTypes == false)
                {
                    list.Add(ExtraFilter.Equals("COALESCE(ts.SuspensionType, 'Order')", SuspensionTypeEx.ToStringValue(criteria.SuspensionType)));
                }

                var parameters = new List<IFilterParameter>();
                // CompileToNHibernateQuery fills parameters with the filter values, which are
                // passed separately from the SQL text. NOLOCK reads both tables without taking
                // shared locks.
                var query = @"SELECT ts.* FROM tblTreatmentSuspension AS ts WITH (NOLOCK) INNER JOIN tblPatient AS p WITH (NOLOCK) ON ts.PatientGuid = p.PatientGuid WHERE " + ExtraFilter.And(list).CompileToNHibernateQuery(parameters);
                base.DataPortal_Fetch(query, parameters);
                return;
            }

            if (criteria.AlcId != null)
            {
                // Joins suspensions to patients and keeps those whose patient belongs to the given
                // ALC.
                List<IFilterExpression> list = new List<IFilterExpression>
                {
                    ExtraFilter.Equals("IsDeleted", 0),
                    ExtraFilter.Equals("p.AssistedLivingCenterId", criteria.AlcId.Value)
                };

                list.Add(ExtraFilter.GreaterThan("ts.EndDateTime", criteria.AsOfDate));

                if (criteria.ReturnAllTypes == false)
                {
                    list.Add(ExtraFilter.Equals("COALESCE(ts.SuspensionType, 'Order')", SuspensionTypeEx.ToStringValue(criteria.SuspensionType)));
                }

                var parameters = new List<IFilterParameter>();
                var query = @"SELECT ts.* FROM tblTreatmentSuspension AS ts WITH (NOLOCK) INNER JOIN tblPatient AS p WITH (NOLOCK) ON ts.PatientGuid = p.PatientGuid WHERE " + ExtraFilter.And(list).CompileToNHibernateQuery(parameters);
                base.DataPortal_Fetch(query, parameters);
                return;
            }

            // Reached when none of PatientGuid, CartGuid or AlcId is set.
            throw new ArgumentException("Incomplete Criteria");
        }

 
        /// <summary>
        /// Returns an undeleted suspension that overlaps [startDate, endDate] if one exists. Among
        /// several overlapping ones, the first found is kept unless a later one covers the whole
        /// range. If none overlap, a non-overlapping one is used as a fallback, and null is
        /// returned when nothing matches.
        /// </summary>
        internal TreatmentSuspension FindSuspension(Guid patientGuid, Guid treatmentGuid, DateTime startDate, DateTime endDate)
        {
            TreatmentSuspension suspend = null;
            TreatmentSuspension pastSuspend = null;
            foreach (TreatmentSuspension sus in this)
            {
                // A suspension with a TreatmentGUID must match treatmentGuid. One without it must
                // match patientGuid. The patient is not checked for treatment-specific rows.
                if ((!sus.TreatmentGUID.HasValue || sus.TreatmentGUID.Value == treatmentGuid) && (sus.TreatmentGUID.HasValue || sus.PatientGUID == patientGuid))
                {
                    if (!sus.IsDeleted)
                    {
                        // Overlap test. For a range of 10–20, a suspension of 15–25 overlaps and
                        // one of 1–5 does not.
                        if ((sus.StartDateTime <= endDate) && (sus.EndDateTime >= startDate))
                        {
                            if (suspend == null)
                            {
                                suspend = sus;
                            }
                            else if (sus.EndDateTime >= endDate && sus.StartDateTime <= startDate)
                            {
                                // A later overlap replaces the first only if it spans the whole
                                // range. For a range of 10–20, with 12–15 found first, a later
                                // 8–25 replaces it and a later 11–22 does not.
                                suspend = sus;
                            }
                            continue;
                        }

                        // The first non-overlapping match is taken as is. A later one replaces it
                        // when it starts no earlier than the current one and no later than
                        // startDate.
                        if (pastSuspend == null)
                        {
                            pastSuspend = sus;
                        }
                        else if (sus.StartDateTime >= pastSuspend.StartDateTime && sus.StartDateTime <= startDate)
                        {
                            pastSuspend = sus;
                        }
                    }
                }
            }

            // The fallback is used only when nothing overlaps the range.
            if (suspend == null)
                suspend = pastSuspend;

            return suspend;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // The list has no fields of its own, so only base state is registered.
            base.RegisterState(info, getState);
        }

  #endregion
        /// <summary>
        /// Wraps SuspensionListCriteria in a CriteriaBase so PreferFetchLocal can be set. The
        /// DataPortal_Fetch overload for this type unwraps it through BaseCriteria.
        /// </summary>
        [Serializable]
        public class SuspensionListCriteria_New : CriteriaBase
        {
            TreatmentSuspensions.SuspensionListCriteria _crit;

            internal object BaseCriteria => _crit;

            SuspensionListCriteria_New() : base(typeof(TreatmentSuspensions))
            {
                 
            }

            /// <summary>
            /// Uses the public inner constructor, so ReturnAllTypes stays false and the type filter
            /// applies.
            /// </summary>
            public SuspensionListCriteria_New(SuspensionType suspensionType, Guid? patientGuid, Guid? cartGuid, Facility.CartGroup cartGroup, Guid? treatmentGuid, int? alcId, DateTime asOfDate) : this()
            {
                _crit = new TreatmentSuspensions.SuspensionListCriteria(suspensionType, patientGuid, cartGuid, cartGroup, treatmentGuid, alcId, asOfDate);
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                // The inner criteria is serialized as a nested object under one key.
                GetOrSet(info, "_crit", ref _crit, getState);
            }
        }
    }

 }
