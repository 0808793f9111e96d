/*
 * RevisionToOrdersList.Get packs a pharmacy id, an optional ALC guid, a date range, two exclude
 * flags and an OrderChangesFilter into a nested criteria, then fetches through the DataPortal.
 * DataPortal_Fetch runs a SQL text from the resources with the ids, dates and flags bound. It
 * builds a RevisionToOrderInfo for each row and keeps it only when its kind of change passes the
 * filter. Each info describes one changed field of an order under a data review item. Setting
 * IsNoted to a new value writes the status back at once, through DataReviewUpdateCommand on the
 * row's SourceServer.
 */
using System;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    /// <summary>
    /// One changed field of an order that a facility revised (a data review item of the order);
    /// its noted flag is written back through DataReviewUpdateCommand, for the whole review item.
    /// </summary>
    [Serializable]
    public class RevisionToOrderInfo :
        MultiServerItem<RevisionToOrderInfo>
    {
        #region Business Methods

        /// <summary>
        /// The data review item's guid. It serves as the row id and as the review item that IsNoted
        /// updates.
        /// </summary>
        private Guid _guid;
        private Guid _treatmentGuid;
        private string _roomNumber;
        private string _firstName;
        private string _lastName;
        private string _orderDescription;
        private DateTime _changeDateTime;
        private string _alcName;
        private Guid _alcGuid;
        private string _objectType;
        private string _reviewType;
        /// <summary>
        /// True for an item that is either noted or completed, following the column read into it.
        /// </summary>
        private bool _isNoted;
        private string _fieldName;
        private string _oldValue;
        private string _newValue;

        #endregion

        #region Constructors

        private RevisionToOrderInfo()
        { }

        /// <summary>
        /// Columns are read by name and must match the SQLGetPharmacyRevisionsToOrdersList
        /// resource. EventFieldName, EventOldValue and EventNewValue give the changed field and its
        /// two values.
        /// </summary>
        internal RevisionToOrderInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("Guid");
            _treatmentGuid = dr.GetGuid("TreatmentGuid");
            _roomNumber = dr.GetString("RoomNumber");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _orderDescription = dr.GetString("OrderDescription");
            _alcName = dr.GetString("AlcName");
            _alcGuid = dr.GetGuid("AlcGuid");
            _objectType = dr.GetString("ObjectType");
            _reviewType = dr.GetString("ReviewType");
            // The column covers both noted and completed, so either state shows as noted.
            _isNoted = dr.GetBoolean("IsNotedOrCompleted");
            // Feeds ChangeGroup, so every field changed at the same time lands under the same
            // formatted time.
            _changeDateTime = dr.GetDateTime("ChangeDateTime");
            _fieldName = dr.GetString("EventFieldName");
            _oldValue = dr.GetString("EventOldValue");
            _newValue = dr.GetString("EventNewValue");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Rows are identified by the data review item guid.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        public string AlcName { get { return _alcName; } }

        public string FullName { get { return string.Format("{0}, {1}", _lastName, _firstName); } }

        /// <summary>
        /// Groups rows by resident. For example, last name X, first name Y and room 12 give "X, Y:
        /// Rm 12".
        /// </summary>
        public string GroupExpression { get { return string.Format("{0}, {1}: Rm {2}", _lastName, _firstName, _roomNumber); } }

        public string OrderDescription { get { return _orderDescription; } }

        /// <summary>
        /// When the order was changed; the changed fields of one revision share it.
        /// </summary>
        public string ChangeGroup { get { return _changeDateTime.ToString(FacilityDashboardHelper.DateTimeFormat); } }

        /// <summary>
        /// The order property that was changed.
        /// </summary>
        public string Description { get { return _fieldName; } }

        /// <summary>
        /// The field's value before the change.
        /// </summary>
        public string OrderInfo { get { return _oldValue; } }

        /// <summary>
        /// The field's value after the change.
        /// </summary>
        public string ChangedToInfo { get { return _newValue; } }

        /// <summary>
        /// The kind of change, as the changes filter names it.
        /// </summary>
        public OrderChangesFilter Change
        {
            // The review type text is compared with the names OrderChangesFilterHelper gives
            // OrderChange and ScheduleChange. Any other text, null included, maps to
            // AllOtherChanges.
            get
            {
                if (_reviewType == OrderChangesFilterHelper.ToString(OrderChangesFilter.OrderChange))
                    return OrderChangesFilter.OrderChange;
                if (_reviewType == OrderChangesFilterHelper.ToString(OrderChangesFilter.ScheduleChange))
                    return OrderChangesFilter.ScheduleChange;
                return OrderChangesFilter.AllOtherChanges;
            }
        }

        public bool IsNoted
        {
            get { return _isNoted; }

            // A new value sends status "Noted" for true or "New" for false, with no notes, and
            // passes the value as isFinished. Noting therefore writes NeedsReview "N" and
            // un-noting writes "Y". The write runs on the server the row came from.
            set
            {
                // Only a real change is saved, so rebinding the same value does not write again.
                if (_isNoted != value)
                {
                    _isNoted = value;
                    string reviewStatus = _isNoted ? "Noted" : "New";
                    DataReviewUpdateCommand.Update(SourceServer,
                                                    _guid, _alcGuid, _treatmentGuid,
                                                    _objectType, _reviewType, reviewStatus, null, _isNoted);
                }
            }
        }

        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_orderDescription", ref _orderDescription, getState);
            GetOrSet(info, "_changeDateTime", ref _changeDateTime, getState);
            GetOrSet(info, "_alcName", ref _alcName, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_objectType", ref _objectType, getState);
            GetOrSet(info, "_reviewType", ref _reviewType, getState);
            GetOrSet(info, "_isNoted", ref _isNoted, getState);
            GetOrSet(info, "_fieldName", ref _fieldName, getState);
            GetOrSet(info, "_oldValue", ref _oldValue, getState);
            GetOrSet(info, "_newValue", ref _newValue, getState);
        }
        #endregion
    }

    /// <summary>
    /// The changes facilities made to their orders, for the pharmacy dashboard, with filters for new
    /// or noted items and for the kinds of change.
    /// </summary>
    [Serializable]
    public class RevisionToOrdersList :
        MultiServerList<RevisionToOrdersList, RevisionToOrderInfo>
    {
        #region Factory Methods

        /// <summary>
        /// excludeNewItems and excludeNotedItems go to the SQL as parameters, while filter is
        /// applied in code after the rows are read.
        /// </summary>
        public static RevisionToOrdersList Get(int pharmacyId, Guid alcGuid,
                DateTime startDate, DateTime endDate,
                bool excludeNewItems,
                bool excludeNotedItems,
                OrderChangesFilter filter)
        {
            return DataPortal.Fetch<RevisionToOrdersList>(
                new RevisionToOrdersCriteria(pharmacyId, alcGuid, startDate, endDate, excludeNewItems, excludeNotedItems, filter));
        }

        #endregion

        /// <summary>
        /// Adds the two exclude flags and the change filter to PharmacyCriteria. The base
        /// constructor stamps ClientDateTime with the client's clock when Get builds the criteria.
        /// </summary>
        [Serializable]
        class RevisionToOrdersCriteria : PharmacyCriteria
        {
            private bool _excludeNewItems;
            public bool ExcludeNewItems { get { return _excludeNewItems; } }

            private bool _excludeNotedItems;
            public bool ExcludeNotedItems { get { return _excludeNotedItems; } }

            private OrderChangesFilter _filter;
            public OrderChangesFilter Filter { get { return _filter; } }

            /// <summary>
            /// Chains to the base parameterless constructor, which also sets ClientDateTime.
            /// </summary>
            private RevisionToOrdersCriteria()
                : base()
            { }

            public RevisionToOrdersCriteria(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate,
                                    bool excludeNewItems, bool excludeNotedItems, OrderChangesFilter filter)
                : base(pharmacyId, alcGuid, startDate, endDate)
            {
                _excludeNewItems = excludeNewItems;
                _excludeNotedItems = excludeNotedItems;
                _filter = filter;
            }

            #region Serialization

            /// <summary>
            /// Base fields go first, then the three added here, so the criteria reaches the server
            /// whole.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_excludeNewItems", ref _excludeNewItems, getState);
                GetOrSet(info, "_excludeNotedItems", ref _excludeNotedItems, getState);
                GetOrSet(info, "_filter", ref _filter, getState);
            }
            #endregion
        }

        #region Server-side Code

        /// <summary>
        /// Reads every row the SQL returns and adds the ones whose Change passes the filter. List
        /// change events stay off until the finally block.
        /// </summary>
        protected override void DataPortal_Fetch(Object criteria)
        {
            try
            {
                this.RaiseListChangedEvents = false;

                using (IDbConnection dbConnection = DBMgr.GetDBConnection())
                {
                    using (IDbCommand dbCommand = dbConnection.CreateCommand())
                    {
                        RevisionToOrdersCriteria pc = (RevisionToOrdersCriteria)criteria;

                        dbCommand.CommandType = CommandType.Text;
                        dbCommand.CommandText = Resources.SQLGetPharmacyRevisionsToOrdersList;

                        // PharmacyId 0 and Guid.Empty are bound as DBNull. The dates are bound as
                        // given, and each exclude flag as 1 or 0, so excludeNotedItems true binds
                        // @ExcludeNotedItem as 1.
                        Database.BuildCommandParameters(dbCommand,
                            "@PharmacyId", pc.PharmacyId != 0 ? pc.PharmacyId : (object)DBNull.Value,
                            "@AssistedLivingCenterGuid", pc.AlcGuid != Guid.Empty ? pc.AlcGuid : (object)DBNull.Value,
                            "@StartDate", pc.StartDate,
                            "@EndDate", pc.EndDate,
                            "@ExcludeNotedItem", pc.ExcludeNotedItems ? 1 : 0,
                            "@ExcludeNewItem", pc.ExcludeNewItems ? 1 : 0);

                        using (var dataReader = new SafeDataReader(dbCommand.ExecuteReader()))
                        {
                            // The list is opened for writing around the loop. An empty result
                            // leaves it empty.
                            IsReadOnly = false;
                            while (dataReader.Read())
                            {
                                // The info is built before the check because Change is derived
                                // from the row's review type.
                                RevisionToOrderInfo info = new RevisionToOrderInfo(dataReader);
                                // Only the kinds of change the user chose are kept.
                                if (OrderChangesFilterHelper.ContainsChange(pc.Filter, info.Change))
                                    this.Add(info);
                            }
                            IsReadOnly = false;
                        }
                    }

                    // The connection is closed explicitly before the using block disposes it.
                    dbConnection.Close();
                }
            }
            finally
            {
                // Runs whether or not the fetch throws, so the list is not left with events
                // switched off.
                this.RaiseListChangedEvents = true;
            }
        }
        #endregion

    }
}
