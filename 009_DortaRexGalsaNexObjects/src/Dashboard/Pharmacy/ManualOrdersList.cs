/*
 * Loads manual-order review items for a pharmacy dashboard, formats them for grid columns, and
 * lets a caller move one item to a new workflow status. ManualOrdersList.Get packs pharmacy,
 * center, date range, exclusion flags and a treatment-type filter into a ManualListCriteria.
 * DataPortal_Fetch binds these to the SQL resource and creates one ManualOrderInfo per row,
 * calling LoadTreatment before adding it. For orders that are not standing orders, the Treatment
 * is loaded on demand and cached in _treatment. Time derives from it and is cached in _time.
 * SetNewStatus logs the old status and then sends the new one through DataReviewUpdateCommand.
 */
#region

using System;
using System.Drawing;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Utils;

#endregion

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    [Serializable()]
    public class ManualOrderInfo : MultiServerItem<ManualOrderInfo>
    {
        /// <summary>
        /// Names of the properties the dashboard grids bind their columns to.
        /// </summary>
        public static class Prop
        {
            /// <summary>
            /// Grid binding names; nameof keeps them in step with property renames.
            /// </summary>
            public const string AlcName = nameof(ManualOrderInfo.AlcName);
            public const string FlagPicture = nameof(ManualOrderInfo.FlagPicture);
            public const string GroupExpression = nameof(ManualOrderInfo.GroupExpression);
            public const string FullName = nameof(ManualOrderInfo.FullName);
            public const string RXNumber = nameof(ManualOrderInfo.RXNumber);
            public const string TreatmentInfo = nameof(ManualOrderInfo.TreatmentInfo);
            public const string EnteredBy = nameof(ManualOrderInfo.EnteredBy);
            public const string Time = nameof(ManualOrderInfo.Time);
            public const string OrderStatus = nameof(ManualOrderInfo.OrderStatus);
        }

        #region Variables & Properties

        #region Private

        private Guid _guid;
        private Guid _treatmentGuid;
        private string _roomNumber;
        private string _firstName;
        private string _lastName;
        private string _description;
        private string _instructions;
        private string _pharmacyRXCode;
        private string _alcName;
        private Guid _alcGuid;
        private string _objectType;
        private string _reviewType;
        /// <summary>
        /// The only field with a public setter (IsChecked). Like the rest, it is carried through
        /// RegisterState.
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// Parsed from the ReviewStatus column by WorkflowStatusHelper.ConvertBack; SetNewStatus is
        /// the only shown code that replaces it.
        /// </summary>
        private WorkflowStatus _orderStatus;
        private string _addedByFirstName;
        private string _addedByLastName;
        private string _reviewerFirstName;
        private string _reviewerLastName;
        private DateTime? _addedWhen;
        private DateTime? _manualDCDate;
        /// <summary>
        /// Cache filled by LoadTreatment. It stays null for standing orders, because both
        /// LoadTreatment and the Treatment getter skip them.
        /// </summary>
        private Treatment _treatment;
        private string _treatmentType;
        private bool _isStandingOrder;
        /// <summary>
        /// Cache for the Time property; a null or empty value means "compute again".
        /// </summary>
        private string _time;

        #endregion

        #region Public

        /// <summary>
        /// Flag picture (if any)
        /// </summary>
        public Image FlagPicture
        {
            get
            {
                // Exact, case-sensitive match on the review type string. Any other value,
                // including null, falls to default and yields no tag image.
                switch (_reviewType)
                {
                    case "NewManualOrder":
                        return Properties.Resources.new_tag;
                    case "ManualDCOrder":
                        return Properties.Resources.discontinued_tag;
                    default:
                        return null;
                }
            }
        }

        public string FullName
        {
            get { return string.Format("{0}, {1}", _lastName, _firstName); }
        }

        public string AlcName
        {
            get { return _alcName; }
        }

        public string ChangeType
        {
            get
            {
                // Uses the same two review types as FlagPicture; an unknown or null type shows
                // "?".
                switch (_reviewType)
                {
                    case "NewManualOrder":
                        return "NEW";
                    case "ManualDCOrder":
                        return "DC'd";
                    default:
                        return "?";
                }
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        public string GroupExpression
        {
            // The room goes on a second line, for example "Doe, Jane\r\n - Rm 12". Rows for the
            // same resident and room group together.
            get { return string.Format("{0}, {1}\r\n - Rm {2}", _lastName, _firstName, _roomNumber); }
        }

        public string RXNumber
        {
            get
            {
                // No space after the prefix here; for example, code "A123" gives "RX:A123". A null
                // or empty code gives an empty string.
                if (!string.IsNullOrEmpty(_pharmacyRXCode))
                {
                    return "RX:" + _pharmacyRXCode;
                }

                return "";
            }
        }

        public string TreatmentInfo
        {
            // The placeholder order {0}{2}{1} puts the description, then a newline, then the
            // instructions.
            get { return string.Format("{0}{2}{1}", _description, _instructions, Environment.NewLine); }
        }

        public string EnteredBy
        {
            get
            {
                // Builds the first line from ChangeType. A discontinue date is appended in
                // d-MMM-yyyy form only when its year is after 2000. Null or early values, such as
                // DateTime.MinValue (year 1), leave just "NEW", "DC'd" or "?".
                var changeType = ChangeType;
                if (_manualDCDate != null)
                {
                    if (_manualDCDate.Value.Year>2000)
                    {
                        changeType += " " + _manualDCDate.Value.ToString("d-MMM-yyyy");
                    }
                }

                // A missing added timestamp shows the literal "<empty>" instead of a formatted
                // date.
                var addedWhen = _addedWhen != null ? _addedWhen.Value.ToString(FacilityDashboardHelper.DateTimeFormat) : "<empty>";

                // Produces three lines: the change type (maybe with its date), "By: first last",
                // and the added timestamp.
                return string.Format("{0}\r\nBy: {1} {2}\r\n{3}", changeType, _addedByFirstName, _addedByLastName, addedWhen);
            }
        }

        public Treatment Treatment
        {
            get
            {
                // Lazy load on first access. For standing orders the getter never loads and keeps
                // returning null, so callers must not assume a Treatment exists.
                if (_treatment == null)
                {
                    if (!_isStandingOrder)
                    {
                        LoadTreatment();
                    }
                }
                return _treatment;
            }
        }

        public string Time
        {
            get
            {
                // Computed only while _time is null or empty. Standing orders get an empty string,
                // so the branch is re-entered on each call. A PRN treatment gives "PRN". Otherwise
                // the schedule short descriptions are joined one per line; an empty schedule also
                // gives "" and is recomputed next time.
                if (string.IsNullOrEmpty(_time))
                {
                    if (_isStandingOrder)
                    {
                        _time = string.Empty;
                    }
                    else
                    {
                        // Reading Treatment here can trigger LoadTreatment, and that performs a
                        // fetch.
                        if (Treatment.PRN)
                        {
                            _time = "PRN";
                        }
                        else
                        {
                            _time = string.Join(Environment.NewLine,
                                Treatment.TreatmentSchedule.Select(schedule => schedule.ShortDescription).ToArray());
                        }
                    }
                }

                return _time;
            }
        }
         
        public string OrderStatus
        {
            get
            {
                // The reviewer's name is appended only when a reviewer last name exists and the
                // status is InWork or Completed. For example, InWork with reviewer Jane Doe adds
                // "\r\n   - Jane Doe". The bare block that follows acts as the else path, because
                // the if branch returns.
                if (!string.IsNullOrEmpty(_reviewerLastName) && (_orderStatus == WorkflowStatus.InWork || _orderStatus == WorkflowStatus.Completed))
                {
                    return WorkflowStatusHelper.Convert2String(_orderStatus) + string.Format("\r\n   - {0} {1}", _reviewerFirstName, _reviewerLastName);
                }
                {
                    return WorkflowStatusHelper.Convert2String(_orderStatus);
                }
            }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an instance of the <see cref="ManualOrderInfo"/> type
        /// </summary>
        private ManualOrderInfo()
        {
        }


        /// <summary>
        /// Creates an instance of the <see cref="ManualOrderInfo"/> type
        /// </summary>
        /// <param name="dr">The data reader allowing the object to
        /// populate itself.</param>
        internal ManualOrderInfo(SafeDataReader dr)
        {
            // Columns are looked up by name, so each string must match an alias in
            // SQLGetPharmacyNewManualOrdersList.
            _guid = dr.GetGuid("Guid");
            _treatmentGuid = dr.GetGuid("TreatmentGuid");
            _treatmentType = dr.GetString("TreatmentType");
            _roomNumber = dr.GetString("RoomNumber");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _description = dr.GetString("Description");
            _instructions = dr.GetString("Instructions");
            _pharmacyRXCode = dr.GetString("PharmacyRXCode");
            _alcName = dr.GetString("AlcName");
            _alcGuid = dr.GetGuid("AlcGuid");
            _objectType = dr.GetString("ObjectType");
            _reviewType = dr.GetString("ReviewType");
            _orderStatus = WorkflowStatusHelper.ConvertBack(dr.GetString("ReviewStatus"));
            // Only the exact string "Y" marks a standing order; "y", "N", or any other value gives
            // false.
            _isStandingOrder = dr.GetString("IsStandingOrder")=="Y";
            _addedByFirstName = dr.GetString("AddedByFirstName");
            _addedByLastName = dr.GetString("AddedByLastName");
            _addedWhen = dr.GetDateTime("AddedWhen");
            _manualDCDate = dr.GetDateTime("EndDateOverride");
            _reviewerFirstName = dr.GetString("ReviewerFirstName");
            _reviewerLastName = dr.GetString("ReviewerLastName");
            // Must stay last. Time reads _isStandingOrder, and through Treatment it also reads
            // _treatmentGuid and _treatmentType. For a non-standing order this line already loads
            // the Treatment during construction.
            _time = Time;
        }

        #endregion

        #region Business Logic  /  BO Implementations

        /// <summary>
        /// Returns the key on which the item is to be uniquely identified
        /// within its collection.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Does nothing if a treatment is already cached or the item is a standing order. Otherwise
        /// it fetches by guid and type, then calls Init(false) on the result.
        /// </summary>
        internal void LoadTreatment()
        {
            if (_treatment == null)
            {
                if (!_isStandingOrder)
                {
                    _treatment = Treatment.GetByType(_treatmentGuid, _treatmentType);
                    _treatment.Init(false);
                }
            }
        }

        /// <summary>
        /// The order matters: the log call records the status before it is overwritten, and the
        /// update sends the new one. The final argument is true only when the new status is
        /// Completed. SourceServer comes from the MultiServerItem base and directs the update.
        /// </summary>
        public void SetNewStatus(WorkflowStatus newStatus)
        {
            DataReviewLogCommand.Log(_guid, WorkflowStatusHelper.Convert2ShortString(_orderStatus), null);
            _orderStatus = newStatus;
            DataReviewUpdateCommand.Update(SourceServer, _guid, _alcGuid, _treatmentGuid, _objectType, _reviewType, WorkflowStatusHelper.Convert2ShortString(_orderStatus), null, _orderStatus == WorkflowStatus.Completed);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Because _treatment and _time are registered too, a deserialized item keeps any cached
        /// Treatment and time text. The Treatment and Time getters then use these values instead of
        /// recomputing.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_instructions", ref _instructions, getState);
            GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
            GetOrSet(info, "_alcName", ref _alcName, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_objectType", ref _objectType, getState);
            GetOrSet(info, "_reviewType", ref _reviewType, getState);
            GetOrSet(info, "_isChecked", ref _isChecked, getState);
            GetOrSet(info, "_orderStatus", ref _orderStatus, getState);
            GetOrSet(info, "_addedByFirstName", ref _addedByFirstName, getState);
            GetOrSet(info, "_addedByLastName", ref _addedByLastName, getState);
            GetOrSet(info, "_reviewerFirstName", ref _reviewerFirstName, getState);
            GetOrSet(info, "_reviewerLastName", ref _reviewerLastName, getState);
            GetOrSet(info, "_addedWhen", ref _addedWhen, getState);
            GetOrSet(info, "_manualDCDate", ref _manualDCDate, getState);
            GetOrSet(info, "_treatment", ref _treatment, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
            GetOrSet(info, "_isStandingOrder", ref _isStandingOrder, getState);
            GetOrSet(info, "_time", ref _time, getState);
        }
        #endregion
    }

    [Serializable()]
    public class ManualOrdersList : MultiServerList<ManualOrdersList, ManualOrderInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Gets the list of all manual orders (new and discontinued)
        /// </summary>
        public static ManualOrdersList Get(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate, bool excludeManuallyEnteredPatients, bool excludeCompleted, bool exlcudeNew, bool excludeInWork, TreatmentTypesFilter filter)
        {
            // The exlcudeNew argument becomes ManualListCriteria.ExcludeNew and then the
            // @ExcludeNew parameter.
            var criteria = new ManualListCriteria(pharmacyId, alcGuid, startDate, endDate, excludeManuallyEnteredPatients, excludeCompleted, exlcudeNew, excludeInWork, filter);

            return DataPortal.Fetch<ManualOrdersList>(criteria);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Extends PharmacyCriteria with the exclusion flags and the type filter. Its RegisterState
        /// adds these fields after the base fields, so they travel with the criteria through the
        /// data portal.
        /// </summary>
        [Serializable()]
        internal class ManualListCriteria : PharmacyCriteria
        {
            private bool _excludeManuallyEnteredPatients;
            private bool _excludeCompleted;
            private bool _excludeNew;
            private bool _excludeInWork;
            private TreatmentTypesFilter _filter;

            public bool ExcludeManuallyEnteredPatients
            {
                get { return _excludeManuallyEnteredPatients; }
            }

            public bool ExcludeCompleted
            {
                get { return _excludeCompleted; }
            }

            public bool ExcludeNew
            {
                get { return _excludeNew; }
            }

            public bool ExcludeInWork
            {
                get { return _excludeInWork; }
            }

            public TreatmentTypesFilter Filter
            {
                get { return _filter; }
            }

            private ManualListCriteria()
            {

            }

            public ManualListCriteria(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate, bool excludeManuallyEnteredPatients, bool excludeCompleted, bool exlcudeNew, bool excludeInWork, TreatmentTypesFilter filter)
                : base(pharmacyId, alcGuid, startDate, endDate)
            {
                _excludeManuallyEnteredPatients = excludeManuallyEnteredPatients;
                _excludeCompleted = excludeCompleted;
                _excludeNew = exlcudeNew;
                _excludeInWork = excludeInWork;
                _filter = filter;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_excludeManuallyEnteredPatients", ref _excludeManuallyEnteredPatients, getState);
                GetOrSet(info, "_excludeCompleted", ref _excludeCompleted, getState);
                GetOrSet(info, "_excludeNew", ref _excludeNew, getState);
                GetOrSet(info, "_excludeInWork", ref _excludeInWork, getState);
                GetOrSet(info, "_filter", ref _filter, getState);
            }
        }

        /// <summary>
        /// Called when a new <see cref="ManualOrdersList"/> object
        /// is being created.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                RaiseListChangedEvents = false;

                using (var cn = DBMgr.GetDBConnection())
                {
                    using (var cm = cn.CreateCommand())
                    {
                        // The criteria must be a ManualListCriteria; a plain PharmacyCriteria
                        // passed here would fail the cast.
                        var c = (ManualListCriteria)criteria;

                        cm.CommandType = System.Data.CommandType.Text;
                        // Same %whereClause% substitution as the exceptions list, but applied to
                        // the manual-orders SQL resource.
                        cm.CommandText = Properties.Resources.SQLGetPharmacyNewManualOrdersList.Replace("%whereClause%", TreatmentReview.GetNeedReviewClause());
                        // The filter is expanded into four independent booleans via ContainsType,
                        // one per treatment type. The exclusion flags are bound as they are, and a
                        // zero pharmacy id or empty center guid becomes DBNull.
                        Utils.Database.BuildCommandParameters(cm, new object[] {
                            "@PharmacyId", c.PharmacyId != 0 ? (object)c.PharmacyId : DBNull.Value,
                            "@AssistedLivingCenterGuid", c.AlcGuid != Guid.Empty ? (object)c.AlcGuid : DBNull.Value,
                            "@StartDate" , c.StartDate,
                            "@EndDate" , c.EndDate,
                            "@ExcludeManuallyEnteredPatients", c.ExcludeManuallyEnteredPatients,
                            "@ExcludeCompleted", c.ExcludeCompleted,
                            "@ExcludeNew", c.ExcludeNew,
                            "@ExcludeInWork", c.ExcludeInWork,
                            "@UseMedicationTreatment", TreatmentTypesFilterHelper.ContainsType(c.Filter, TreatmentTypesFilter.MedicationTreatments),
                            "@UseVitalSignTreatment", TreatmentTypesFilterHelper.ContainsType(c.Filter, TreatmentTypesFilter.Vitals),
                            "@UsePhysicalTreatment", TreatmentTypesFilterHelper.ContainsType(c.Filter, TreatmentTypesFilter.PhysicalTreatments),
                            "@UseStandingOrder", TreatmentTypesFilterHelper.ContainsType(c.Filter, TreatmentTypesFilter.StandingOrder)
                        });

                        using (var dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                var orderEntry = new ManualOrderInfo(dr);

                                // If the constructor's Time call already loaded the Treatment,
                                // this is a no-op; standing orders are skipped. Otherwise every
                                // non-standing row costs one treatment fetch during the list load.
                                orderEntry.LoadTreatment();
                                Add(orderEntry);
                            }
                            IsReadOnly = true;
                        }
                    }

                    cn.Close();
                }
            }
            finally
            {
                RaiseListChangedEvents = true;
            }
        }

        #endregion
    }
}
