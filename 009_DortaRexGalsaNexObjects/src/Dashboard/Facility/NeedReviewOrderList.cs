/*
 * NeedReviewOrderList builds the list of orders that need review, either for one ALCId or for one
 * cart. Get wraps the chosen key in a Criteria, and the DataPortal runs DataPortal_Fetch. That
 * method loads a SQL text from the resources, fills in its where clause, binds the keys and turns
 * each reader row into a NeedReviewOrderInfo. Each row holds only display fields until its
 * Treatment is first read, which fetches the full order by guid and treatment type. After a save,
 * SaveTreatment or UpdateSavedTreatment copy the saved order's review flag and status onto the
 * row, so the list shows the new state.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Dashboard.Facility
{
    /// <summary>
    /// One order of the facility that is flagged for review or whose review is pending; the order
    /// itself is fetched when the dashboard first asks for it.
    /// </summary>
    [Serializable]
    public class NeedReviewOrderInfo : ReadOnlyBase<NeedReviewOrderInfo>
    {
        #region Members

        private Guid _guid;
        private string _treatmentType;
        private string _description;
        private string _firstName;
        private string _lastName;
        private string _roomNumber;
        private Guid _medCartGuid;
        private bool _needsReview;
        private TreatmentReview.ReviewType _reviewType;
        private TreatmentReview.ReviewStatus _reviewStatus;
        private DateTime? _changeDateTime;
        /// <summary>
        /// Null until Treatment is first read or UpdateSavedTreatment runs. It is serialized with
        /// the row, so an order that is already loaded travels with it.
        /// </summary>
        private Treatment _treatment;

        #endregion Members

        #region Constructors

        private NeedReviewOrderInfo()
        {
        }

        /// <summary>
        /// Columns are read by name, so these names must match what the SQLGetNeedReviewOrderList
        /// resource selects.
        /// </summary>
        internal NeedReviewOrderInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("Guid");
            _treatmentType = dr.GetString("TreatmentType");
            _description = dr.GetString("Description");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _roomNumber = dr.GetString("RoomNumber");
            _medCartGuid = dr.GetGuid("CartGuid");
            // tblTreatment.NeedsReview holds "Y" or "N".
            _needsReview = dr.GetString("NeedsReview") == "Y";
            // ReviewType and ReviewStatus arrive as text and are turned into the TreatmentReview
            // enums here, not in SQL.
            _reviewType = TreatmentReview.ToReviewType(dr.GetString("ReviewType"));
            _reviewStatus = TreatmentReview.ToReviewStatus(dr.GetString("ReviewStatus"));
            // An order never changed has no change time (it showed as 01/01/0001).
            _changeDateTime = dr.GetDateTime("ChangeDateTime", null);
        }

        #endregion Constructors

        protected override object GetIdValue()
        {
            return _guid;
        }

        #region Properties

        public Guid Guid { get { return _guid; } }
        public Guid MedCartGuid { get { return _medCartGuid; } }
        public string Description { get { return _description; } }
        public string RoomNumber { get { return _roomNumber; } }
        public string FullName { get { return string.Format("{0}, {1}", _lastName, _firstName); } }
        /// <summary>
        /// Groups rows by resident. For example, last name X, first name Y and room 12 give "X, Y:
        /// Rm 12".
        /// </summary>
        public string GroupExpression { get { return string.Format("{0}, {1}: Rm {2}", _lastName, _firstName, _roomNumber); } }
        public TreatmentReview.ReviewType ReviewType { get { return _reviewType; } }
        public DateTime? ChangeDateTime { get { return _changeDateTime; } }

        /// <summary>
        /// The red flag; the dashboard clears it here once the order's own flag was cleared.
        /// </summary>
        public bool NeedsReview
        {
            get { return _needsReview; }
            set { _needsReview = value; }
        }

        public TreatmentReview.ReviewStatus ReviewStatus { get { return _reviewStatus; } }

        public Treatment Treatment
        {
            get
            {
                // The first read fetches the order. A null result leaves the field null, so the
                // next read fetches again.
                if (_treatment == null)
                    _treatment = Treatment.GetByType(_guid, _treatmentType);
                return _treatment;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Saves the order and keeps the saved copy, with its review flag and status.
        /// </summary>
        public void SaveTreatment()
        {
            // Treatment.Save returns the saved object, and that object replaces the cached copy
            // from before the save.
            UpdateSavedTreatment(Treatment.Save());
        }

        /// <summary>
        /// Takes the order as another editor saved it.
        /// </summary>
        public void UpdateSavedTreatment(Treatment savedTreatment)
        {
            // The row's fields do not read through to the order. Copying the flag and status here
            // keeps NeedsReview and ReviewStatus in step with what was saved.
            _treatment = savedTreatment;
            _needsReview = savedTreatment.NeedsReview;
            _reviewStatus = savedTreatment.ReviewStatus;
        }

        #endregion Methods

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_medCartGuid", ref _medCartGuid, getState);
            GetOrSet(info, "_needsReview", ref _needsReview, getState);
            GetOrSet(info, "_reviewType", ref _reviewType, getState);
            GetOrSet(info, "_reviewStatus", ref _reviewStatus, getState);
            GetOrSet(info, "_changeDateTime", ref _changeDateTime, getState);
            GetOrSet(info, "_treatment", ref _treatment, getState);
        }
    }

    /// <summary>
    /// The orders to review of a facility, or of one cart.
    /// </summary>
    [Serializable]
    public class NeedReviewOrderList : ValmenexHibernateROBusinessListBase<NeedReviewOrderList, NeedReviewOrderInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Only the ALCId is given. Both guids are Guid.Empty, and the dates span MinValue to
        /// MaxValue. DataPortal_Fetch binds only ALCId and CartGuid, so the date range has no
        /// effect here.
        /// </summary>
        public static NeedReviewOrderList Get(int alcId)
        {
            return DataPortal.Fetch<NeedReviewOrderList>(new Criteria(alcId, Guid.Empty, Guid.Empty, DateTime.MinValue, DateTime.MaxValue));
        }

        /// <summary>
        /// The ALCId is 0 here, and DataPortal_Fetch sends 0 as DBNull, so the cart guid is the
        /// only key bound with a value.
        /// </summary>
        public static NeedReviewOrderList Get(Guid cartGuid)
        {
            return DataPortal.Fetch<NeedReviewOrderList>(new Criteria(0, Guid.Empty, cartGuid, DateTime.MinValue, DateTime.MaxValue));
        }

        #endregion Factory Methods

        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // List change events are off while rows are added. The finally block turns them
                // back on even when the query throws.
                this.RaiseListChangedEvents = false;

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand command = cn.CreateCommand())
                    {
                        Criteria searchCriteria = (Criteria)criteria;

                        command.CommandType = CommandType.Text;
                        // Orders flagged for review, or whose review is pending (the clause the
                        // other review lists use).
                        command.CommandText = Resources.SQLGetNeedReviewOrderList.Replace("%whereClause%", TreatmentReview.GetNeedReviewClause());

                        // Unset keys are bound as DBNull rather than 0 or Guid.Empty. Get(alcId)
                        // binds @cartGuid as DBNull, and Get(cartGuid) binds
                        // @assistedLivingCenterId as DBNull.
                        Database.BuildCommandParameters(command,
                            "@assistedLivingCenterId", searchCriteria.ALCId != 0 ? searchCriteria.ALCId : (object)DBNull.Value,
                            "@cartGuid", searchCriteria.CartGuid != Guid.Empty ? searchCriteria.CartGuid : (object)DBNull.Value);

                        using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                        {
                            // The list is opened for writing around the Add loop, which adds one
                            // NeedReviewOrderInfo per reader row. An empty result leaves the list
                            // empty.
                            IsReadOnly = false;
                            while (dr.Read())
                                this.Add(new NeedReviewOrderInfo(dr));
                            IsReadOnly = false;
                        }
                    }

                    cn.Close();
                }
            }
            finally
            {
                this.RaiseListChangedEvents = true;
            }
        }
    }
}
