/*
 * Provides the pharmacy dashboard's received-reorders view. ReordersReceivedList fetches rows
 * filtered by pharmacy, alcGuid, date range and an exclude-filled-or-rejected flag, and turns each
 * row into a ReordersReceivedInfo. Each item formats the stored names, treatment, requester and
 * status into display strings, and holds an IsChecked flag that raises PropertyChanged.
 * SetNewStatus is the item's one write path: it logs the old status, updates the item in memory,
 * then saves through ReorderUpdateCommand. The nested criteria class extends PharmacyCriteria with
 * the exclude flag, and each class registers its fields for serialization.
 */
using System;
using System.Data;
using System.Text;
using System.ComponentModel;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    /// <summary>
    /// Represents one received reorder row. Its reorder guid is the identity it gives the base
    /// class.
    /// </summary>
    [Serializable]
    public class ReordersReceivedInfo :
        MultiServerItem<ReordersReceivedInfo>,
        INotifyPropertyChanged
    {
        #region Business Methods
        /// <summary>
        /// The field: target puts the attribute on the event's compiler-generated delegate field.
        /// RegisterState below lists no key for subscribers.
        /// </summary>
        [field: NonMobileSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
       
        private Guid _guid;
        private string _firstName;
        private string _lastName;
        private string _description;
        private DateTime _enteredDateTime;
        private ReorderStatus _orderStatus;
        private string _statusDetails;
        private string _requestNotes;
        private string _rxCode;

        private string _reorderContactFirstName;
        private string _reorderContactLastName;
        private string _alcName;

        /// <summary>
        /// Only the IsChecked setter writes this flag. The reader constructor leaves it false.
        /// </summary>
        private bool _isChecked;


        #endregion

        #region Constructors

        /// <summary>
        /// This constructor is private, so code outside the class can build items only from a
        /// reader, through the internal constructor.
        /// </summary>
        private ReordersReceivedInfo()
        { }

        internal ReordersReceivedInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("Guid");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _description = dr.GetString("Description");
            _enteredDateTime = dr.GetDateTime("EnteredDateTime");
            // The StatusCode text becomes a ReorderStatus here. SetNewStatus turns it back into
            // text with Convert2ShortString when it logs and saves.
            _orderStatus = ReorderStatusHelper.ConvertBack(dr.GetString("StatusCode"));
            _reorderContactFirstName = dr.GetString("ReorderContactFirstName");
            _reorderContactLastName = dr.GetString("ReorderContactLastName");
            _alcName = dr.GetString("AlcName");
            _rxCode = dr.GetString("PharmacyRXCode");
            _statusDetails = dr.GetString("StatusDetails");
            _requestNotes = dr.GetString("RequestNotes");
        }

        #endregion

        #region Properties

        /// <summary>
        /// The reorder guid is the identity for the base class. It is also the guid that
        /// SetNewStatus logs and updates.
        /// </summary>
        protected override object GetIdValue()
		{
			return _guid;
		}


        public string FullName
        {
            get { return string.Format("{0}, {1}", _lastName, _firstName); }
        }

        public string AlcName
        {
            get { return _alcName; }
        }

        /// <summary>
        /// Produces the same Last, First text as FullName, so grouping on this value puts all
        /// reorders for one name together.
        /// </summary>
        public string GroupExpression
        {
            get { return string.Format("{0}, {1}", _lastName, _firstName); }
        }

        public string TreatmentInfo
        {
            // Format argument 2 is the newline, so the RX line sits above the description. For rx
            // code 123 and description Tabs, the result is RX: 123, a line break, then Tabs.
            // Unlike RXCode, the RX: prefix appears even when the code is empty.
            get { return string.Format("{0}{2}{1}", "RX: " + _rxCode, _description, Environment.NewLine); }
        }

        public string ReorderBy
        {
            get 
            {
                // Builds by, the requester's first and last name, a line break, then at and the
                // entered time in dd-MMM-yy, h:mm tt form. A CRLF and Note: with the notes are
                // appended only when request notes exist.
                return string.Format ("by {0} {1}{2}at {3}{4}",
                            _reorderContactFirstName, _reorderContactLastName, 
                            Environment.NewLine, _enteredDateTime.ToString("dd-MMM-yy, h:mm tt"),
                            string.IsNullOrEmpty(_requestNotes) ? "" : "\r\nNote: " + _requestNotes
                            );
            }
        }

        public string RXCode
        {
            get { return !string.IsNullOrEmpty(_rxCode) ? "RX: " + _rxCode : ""; }
        }

        public string OrderStatus
        {
            // Gives the display status text, plus a CRLF and the details only when the details are
            // non-empty. OrderStatusCode returns the same status text without details.
            get { return ReorderStatusHelper.Convert2String(_orderStatus) +
                (string.IsNullOrEmpty(_statusDetails) ? "" : "\r\n" + _statusDetails); }
        }

        public string OrderStatusCode
        {
            get { return ReorderStatusHelper.Convert2String(_orderStatus); }
        }

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                // IsChecked is the only property here that raises PropertyChanged. Bound controls
                // are notified about the check box, but not about changes made by SetNewStatus.
                OnPropertyChanged("IsChecked");
            }
        }

        #endregion

        #region Methods

        public void SetNewStatus(ReorderStatus newStatus, string newStatusDetails)
        {
            // The current status is logged before the fields are overwritten. If these steps were
            // swapped, the log would record the new status instead of the old one.
            DataReviewLogCommand.Log(_guid,
                ReorderStatusHelper.Convert2ShortString(_orderStatus), null);

            _orderStatus = newStatus; 
            _statusDetails = newStatusDetails;

            // Persists the already-updated fields, using the short status form, through a separate
            // DataPortal call to ReorderUpdateCommand.
            ReorderUpdateCommand.UpdateStatusCodeAndDetails(_guid, ReorderStatusHelper.Convert2ShortString(_orderStatus), _statusDetails); 
        }

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_enteredDateTime", ref _enteredDateTime, getState);
            GetOrSet(info, "_orderStatus", ref _orderStatus, getState);
            GetOrSet(info, "_statusDetails", ref _statusDetails, getState);
            GetOrSet(info, "_requestNotes", ref _requestNotes, getState);
            GetOrSet(info, "_rxCode", ref _rxCode, getState);
            GetOrSet(info, "_reorderContactFirstName", ref _reorderContactFirstName, getState);
            GetOrSet(info, "_reorderContactLastName", ref _reorderContactLastName, getState);
            GetOrSet(info, "_alcName", ref _alcName, getState);
            // _isChecked is registered too, so the check state travels with the item while event
            // subscribers do not.
            GetOrSet(info, "_isChecked", ref _isChecked, getState);
        }
        #endregion
    }

    /// <summary>
    /// Holds the list of received reorders. Get packs its five filters into
    /// ReordersReceivedCriteria, and DataPortal_Fetch reads them back.
    /// </summary>
    [Serializable]
    public class ReordersReceivedList :
        MultiServerList<ReordersReceivedList, ReordersReceivedInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Gets a list of all available ReordersReceivedList
        /// </summary>
        public static ReordersReceivedList Get(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate, bool excludeFilledOrRejected)
        {
            return DataPortal.Fetch<ReordersReceivedList>(new ReordersReceivedCriteria(pharmacyId, alcGuid, startDate, endDate, excludeFilledOrRejected));
        }

        #endregion

        /// <summary>
        /// Adds the exclude-filled-or-rejected flag to the four PharmacyCriteria filters. The flag
        /// is fixed once the criteria is constructed.
        /// </summary>
        [Serializable]
        class ReordersReceivedCriteria : PharmacyCriteria
        {
            private bool _excludeFilledOrRejected;

            private ReordersReceivedCriteria()
                : base()
            { }

            public ReordersReceivedCriteria(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate, bool excludeFilledOrRejected)
                : base(pharmacyId, alcGuid, startDate, endDate)
            {
                _excludeFilledOrRejected = excludeFilledOrRejected;
            }

            public bool ExcludeFilledOrRejected { get { return _excludeFilledOrRejected; } }

            #region Serialization

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                // The base criteria's fields are registered before the flag, so all five filters
                // survive serialization.
                GetOrSet(info, "_excludeFilledOrRejected", ref _excludeFilledOrRejected, getState);
            }
            #endregion
        }

		#region Server-side Code

		// Called when retrieving an instance of the ReordersReceivedList type
		protected override void DataPortal_Fetch(Object criteria)
        {
            try
            {
                this.RaiseListChangedEvents = false;

                using (IDbConnection dbConnection = DBMgr.GetDBConnection())
                {
                    using (IDbCommand dbCommand = dbConnection.CreateCommand())
                    {
                        // The cast needs the criteria built by Get. A plain PharmacyCriteria would
                        // fail here with InvalidCastException.
                        ReordersReceivedCriteria pc = (ReordersReceivedCriteria)criteria;

                        dbCommand.CommandType = CommandType.Text;
                        dbCommand.CommandText = Resources.SQLGetPharmacyReordersReceivedList.Replace("%whereClause%", TreatmentReview.GetNeedReviewClause());

                        // A pharmacy id of 0 and an empty alcGuid go to the database as NULL. The
                        // exclude flag is bound as a bool.
                        Database.BuildCommandParameters(dbCommand,
                            "@PharmacyId", pc.PharmacyId != 0 ? pc.PharmacyId : (object)DBNull.Value,
                            "@AssistedLivingCenterGuid", pc.AlcGuid != Guid.Empty ? pc.AlcGuid : (object)DBNull.Value,
                            "@StartDate", pc.StartDate,
                            "@EndDate", pc.EndDate,
                            "@ExcludeFilledOrRejected", pc.ExcludeFilledOrRejected);

                        using (var dataReader = new SafeDataReader(dbCommand.ExecuteReader()))
                        {
                            IsReadOnly = false;
                            while (dataReader.Read())
                            {
                                // Each row becomes one item through the reader constructor, with
                                // no check for repeated guids.
                                ReordersReceivedInfo info = new ReordersReceivedInfo(dataReader);
                                this.Add(info);
                            }
                            IsReadOnly = false;
                        }
                    }

                    dbConnection.Close();
                }
            }
            finally
            {
                // Restored in finally, so a failed query or row read cannot leave change events
                // switched off.
                this.RaiseListChangedEvents = true;
            }
        }
        #endregion

    }
}
