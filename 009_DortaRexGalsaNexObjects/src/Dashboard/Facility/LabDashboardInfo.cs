/*
 * Builds read-only dashboard lists of lab work from database rows. LabAdminList runs one SQL text
 * query and folds rows that share a treatment result Guid into a single LabAdminInfo, with each
 * row adding one LabComponentInfo. LabList walks the scheduled lab treatments that are not yet
 * completed, cart by cart, and wraps each one in a LabInfo. Both lists turn off list-changed
 * events and lift the read-only flag only while adding, and they restore events in a finally
 * block. RegisterState mirrors each field by name for mobile serialization, so field names and
 * keys must stay in step.
 */
using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Base;
using System.Data;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using System.Data.Common;
using DortaRex.GalsaNex.Objects.Properties;
using Newtonsoft.Json;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Dashboard.Facility
{
	/// <summary>
	/// One collected lab result. Its identity is the treatment result Guid, and its component list
	/// grows as LabAdminList.DataPortal_Fetch meets more rows for the same result.
	/// </summary>
	[Serializable]
	public class LabAdminInfo: ReadOnlyBase<LabAdminInfo>
	{
		#region Fields

		private Guid _treatmentGuid;
        private Guid _labTypeGuid;
		private Guid _treatmentResultGuid;
		private DateTime _collectedTime;
		private DateTime _timeStamp; 
		private string _residentFirstName;
		private string _residentLastName;
		private string _residentRoom;
		private string _labName;
        private bool? _resultRequired;
		private string _caregiverFirstName;
		private string _caregiverLastName;
		private string _notes;
		/// <summary>
		/// Created here because both the reader constructor and AddComponent append to it;
		/// RegisterState replaces it when state is set.
		/// </summary>
		private MobileList<LabComponentInfo> _components = new MobileList<LabComponentInfo>();
		
		#endregion //Fields

		#region Constructor

		private LabAdminInfo()
		{ }

		/// <summary>
		/// Reads the reader's current row. That row holds both the lab result columns and the
		/// columns of one component, so the same reader is passed on to LabComponentInfo.
		/// </summary>
		internal LabAdminInfo(Core.Data.SafeDataReader dr)
		{
			_treatmentGuid = dr.GetGuid("TreatmentGuid");
            _labTypeGuid = dr.GetGuid("LabTypeGuid");
			_treatmentResultGuid = dr.GetGuid("TreatmentResultGuid");
			_collectedTime = dr.GetDateTime("Collected");
			_timeStamp = dr.GetDateTime("Timestamp");
			_residentFirstName = dr.GetString("ResidentFName");
			_residentLastName = dr.GetString("ResidentLName");
			_residentRoom = dr.GetString("ResidentRoomNumber");
			_labName = dr.GetString("LabName");
            // ResultRequired can be NULL in the row. It stays null here, and the ResultRequired
            // property reports null as false.
            _resultRequired = (dr.IsDBNull("ResultRequired") ? null : (bool?)dr.GetBoolean("ResultRequired"));
			_caregiverFirstName = dr.GetString("CaregiverFName");
			_caregiverLastName = dr.GetString("CaregiverLName");
			_notes = dr.GetString("Notes");

			LabComponentInfo component = new LabComponentInfo(dr);

			// A row with no component has a NULL LabComponentGuid, which LabComponentInfo turns
			// into Guid.Empty. Such rows leave the list empty instead of holding a blank
			// component.
			if (component.Id != Guid.Empty)
			{
				_components.Add(component);
			}
		}

		#endregion //Constructor

		#region Overrides

		protected override object GetIdValue()
		{
			return _treatmentResultGuid;
		}

		#endregion//Overrides

		#region Properties
        
		/// <summary>
		/// Id and TreatmentResultGuid return the same field, and LabAdminList groups rows by this
		/// value.
		/// </summary>
		public Guid Id { get { return _treatmentResultGuid; } }
		public Guid TreatmentGuid { get { return _treatmentGuid; } }
		public Guid LabTypeGuid { get { return _labTypeGuid; } }
		public Guid TreatmentResultGuid { get { return _treatmentResultGuid; } }
		public DateTime CollectedTime { get { return _collectedTime; } }
		public DateTime TimeStamp { get { return _timeStamp; } }
		/// <summary>
		/// Formats as last name, a comma, first name, a colon, then the room; a null part formats
		/// as empty text.
		/// </summary>
		public string ResidentInfo { get { return string.Format("{0}, {1}: {2}", _residentLastName, _residentFirstName, _residentRoom); } }
        public string LabName { get { return _labName; } }
		public bool ResultRequired { get { return _resultRequired.GetValueOrDefault(); } }
		public string CaregiverInfo { get { return string.Format("{0} {1}", _caregiverFirstName, _caregiverLastName); } }
		public string Notes { get { return _notes; } }
		public IEnumerable<LabComponentInfo> Components { get { return _components; } }

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Appends with no Guid.Empty check, unlike the constructor. LabAdminList calls this for
		/// each later row of the same result.
		/// </summary>
		public void AddComponent(LabComponentInfo componentInfo)
		{
			_components.Add(componentInfo);
		}
		
		#endregion //Methods

		#region Mobile Serialization

        /// <summary>
        /// Base state is handled first, and each key must be the same on write and read.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

			GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_labTypeGuid", ref _labTypeGuid, getState);
			GetOrSet(info, "_treatmentResultGuid", ref _treatmentResultGuid, getState);
			GetOrSet(info, "_collectedTime", ref _collectedTime, getState);
			GetOrSet(info, "_timeStamp", ref _timeStamp, getState);
			GetOrSet(info, "_residentFirstName", ref _residentFirstName, getState);
			GetOrSet(info, "_residentLastName", ref _residentLastName, getState);
			GetOrSet(info, "_residentRoom", ref _residentRoom, getState);
			GetOrSet(info, "_labName", ref _labName, getState);
			GetOrSet(info, "_resultRequired", ref _resultRequired, getState);
			GetOrSet(info, "_caregiverFirstName", ref _caregiverFirstName, getState);
			GetOrSet(info, "_caregiverLastName", ref _caregiverLastName, getState);
			GetOrSet(info, "_notes", ref _notes, getState);
			GetOrSet(info, "_components", ref _components, getState);
		}

		#endregion //Mobile Serialization
	}

	/// <summary>
	/// One entry field of a lab type, read from the component columns of a lab result row. Its Id
	/// is Guid.Empty when the row had no component.
	/// </summary>
	[Serializable]
	public class LabComponentInfo : ReadOnlyBase<LabComponentInfo>
	{
		#region Fields

		private Guid _guid;
        private Guid? _labTypeGuid;
        private string _name;
        private string _title;
        private string _typeString;
		/// <summary>
		/// Stays null until the Type property parses _typeString, and then holds the cached result.
		/// </summary>
		private ComponentTypes? _type;
        private string _valueList;
		private decimal? _minValue;
		private decimal? _maxValue;

		#endregion //Fields

		#region Constructor

		private LabComponentInfo()
		{ }

		internal LabComponentInfo(Core.Data.SafeDataReader dr)
		{
			// A NULL becomes Guid.Empty, so callers can test Id against Guid.Empty instead of
			// handling a null read.
			_guid = dr.IsDBNull("LabComponentGuid") ? Guid.Empty : dr.GetGuid("LabComponentGuid");
            _labTypeGuid = (dr.IsDBNull("LabTypeGuid") ? null : (Guid?)dr.GetGuid("LabTypeGuid"));
			_name = dr.GetString("LabEntryName");
			_title = dr.GetString("LabEntryTitle");
			_typeString = dr.GetString("LabEntryType");
			_valueList = dr.GetString("LabEntryValueList");
			_minValue = (dr.IsDBNull("LabEntryMinValue") ? null : (decimal?)dr.GetDecimal("LabEntryMinValue"));
			_maxValue = (dr.IsDBNull("LabEntryMaxValue") ? null : (decimal?)dr.GetDecimal("LabEntryMaxValue"));
		}

		#endregion //Constructor

		#region Overrides

		protected override object GetIdValue()
		{
			return _guid;
		}

		#endregion//Overrides

		#region Properties

		public Guid Id { get { return _guid; } }
		public Guid? LabTypeId { get { return _labTypeGuid; } }
        public string Name { get { return _name; } }
        public string Title { get { return _title; } }
        /// <summary>
        /// On first read, parses the stored text with ComponentTypes.Unknown as the fallback and
        /// caches the result in _type. Later reads skip parsing, and the cached value is serialized
        /// along with the text.
        /// </summary>
        public ComponentTypes Type { get { if (!_type.HasValue) _type = _typeString.TryParse<ComponentTypes>(ComponentTypes.Unknown); return _type.Value; } }  
        public decimal? MinValue { get { return _minValue; } }
		public decimal? MaxValue { get { return _maxValue; } }

		#endregion //Properties

		#region Mobile Serialization

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

			GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_labTypeGuid", ref _labTypeGuid, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "_typeString", ref _typeString, getState);
            GetOrSet(info, "_type", ref _type, getState);
			GetOrSet(info, "_valueList", ref _valueList, getState);
			GetOrSet(info, "_minValue", ref _minValue, getState);
			GetOrSet(info, "_maxValue", ref _maxValue, getState);
		}

		#endregion //Mobile Serialization
    }

    /// <summary>
    /// A scheduled lab treatment built from a ScheduledTreatment and the extra columns of its
    /// reader.
    /// </summary>
    [Serializable]
    public class LabInfo : ReadOnlyBase<LabInfo>
    {
        #region Fields

        private Guid _treatmentGuid;
        private string _residentFirstName;
        private string _residentLastName;
        private string _residentRoom;
        /// <summary>
        /// The number of hours before the due time at which the lab may be done; a NULL in the row
        /// becomes 0.
        /// </summary>
        private int _earlyHours;
        private DateTime _dueTime;
        private string _instructions;
        private string _labName;
        private bool _canBeCompleted;

        #endregion //Fields

        #region Constructor

        private LabInfo()
        { }

        /// <summary>
        /// The key and due time come from the ScheduledTreatment, and the rest from the current row
        /// of its DataReader, so this must run while that row is current.
        /// </summary>
        internal LabInfo(ScheduledTreatment treat)
        {
            Core.Data.SafeDataReader dr = treat.DataReader;

            _treatmentGuid = treat.TreatmentGUID;
            _dueTime = treat.ScheduledTime;
            _labName = dr.GetString("Description");
            _instructions = dr.GetString("Instructions");
            _residentFirstName = dr.GetString("FirstName");
            _residentLastName = dr.GetString("LastName");
            _residentRoom = dr.GetString("RoomNumber");
            _earlyHours = (dr.IsDBNull("AdminEarlyHours") ? 0 : dr.GetInt32("AdminEarlyHours"));
        }

        #endregion //Constructor

        #region Overrides

        protected override object GetIdValue()
        {
            return _treatmentGuid;
        }

        #endregion//Overrides

        #region Properties

        public Guid TreatmentGuid { get { return _treatmentGuid; } }
        public string ResidentInfo { get { return string.Format("{0}, {1}: {2}", _residentLastName, _residentFirstName, _residentRoom); } }
        public DateTime DueTime { get { return _dueTime; } }
        public string Instructions { get { return _instructions; } }
        public string LabName { get { return _labName; } }
        /// <summary>
        /// True when the due time minus the early hours falls before midnight at the end of today,
        /// recomputed from the clock on each read. Example: due tomorrow at 06:00 with 8 early
        /// hours gives today at 22:00, which is earlier than tomorrow at 00:00, so true. With 0
        /// early hours it gives tomorrow at 06:00, so false.
        /// </summary>
        public bool CanBeCompleted { get { return DateTime.Today.AddDays(1).CompareTo(_dueTime.AddHours(-_earlyHours)) > 0; } }

        #endregion //Properties

        #region Mobile Serialization

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_residentFirstName", ref _residentFirstName, getState);
            GetOrSet(info, "_residentLastName", ref _residentLastName, getState);
            GetOrSet(info, "_residentRoom", ref _residentRoom, getState);
            GetOrSet(info, "_earlyHours", ref _earlyHours, getState);
            GetOrSet(info, "_dueTime", ref _dueTime, getState);
            GetOrSet(info, "_instructions", ref _instructions, getState);
            GetOrSet(info, "_labName", ref _labName, getState);
            GetOrSet(info, "_canBeCompleted", ref _canBeCompleted, getState);
        }

        #endregion //Mobile Serialization
    }

	/// <summary>
	/// Lab results grouped per treatment result, optionally limited to results that need a result
	/// entered.
	/// </summary>
	[Serializable]
	public class LabAdminList : ValmenexHibernateROBusinessListBase<LabAdminList, LabAdminInfo>
	{
		#region Factory Methods
        /// <summary>
        /// An alcId of 0 and an empty cartGuid become NULL parameters in the fetch, which leaves
        /// those filters to the SQL.
        /// </summary>
        public static LabAdminList Get(int alcId, Guid alcGuid, Guid cartGuid, DateTime startDate, DateTime endDate, bool onlyResultRequired)
		{
			return DataPortal.Fetch<LabAdminList>(new FilteredCriteria(alcId, alcGuid, cartGuid, startDate, endDate, onlyResultRequired));
		}

		#endregion //Factory Methods

        #region Criteria

        /// <summary>
        /// Adds the result-required flag to the shared criteria so that it is serialized with them.
        /// </summary>
        [Serializable]
        internal class FilteredCriteria : Criteria
        {
            #region Fields

            private bool _onlyResultRequired;

            #endregion //Fields

            #region Constructors

            private FilteredCriteria()
            { /* require use of parameterized ctor */ }

            public FilteredCriteria(int alcId, Guid alcGuid, Guid cartGuid, DateTime startDate, DateTime endDate, bool onlyResultRequired)
                : base(alcId, alcGuid, cartGuid, startDate, endDate)
            {
                _onlyResultRequired = onlyResultRequired;
            }

            #endregion //Constructors

            #region Properties

            public bool OnlyResultRequired { get { return _onlyResultRequired; } }

            #endregion //Properties

            #region Mobile Serialization

            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_onlyResultRequired", ref _onlyResultRequired, getState);
            }

            #endregion //Mobile Serialization
        }

        #endregion //Criteria

        #region Data Access

        protected override void DataPortal_Fetch(object criteria)
		{
			try
			{
				// Change notifications are off while loading; the finally block restores them even
				// if the query throws.
				RaiseListChangedEvents = false;

				using (IDbConnection cn = DBMgr.GetDBConnection())
				{
					using (IDbCommand cmd = cn.CreateCommand())
					{
						cmd.CommandType = CommandType.Text;
						cmd.CommandText = Resources.SQLGetAdminLabsWithoutResultsForCard;

						FilteredCriteria vitalsCriteria = (FilteredCriteria)criteria;

						// A zero id or empty Guid is sent as DBNull. DateTime.MinValue lies below
						// the range of SQL Server datetime, so it is swapped for
						// SqlDateTime.MinValue. The end date is sent as given, and the ALC Guid
						// from the criteria is not sent.
						Database.BuildCommandParameters(cmd,
							"@alcId", vitalsCriteria.ALCId != 0 ? (object)vitalsCriteria.ALCId : DBNull.Value,
							"@cartGuid", vitalsCriteria.CartGuid != Guid.Empty ? (object)vitalsCriteria.CartGuid : DBNull.Value,
							"@startDate", vitalsCriteria.StartDate == DateTime.MinValue ? SqlDateTime.MinValue : vitalsCriteria.StartDate, 
							"@endDate", vitalsCriteria.EndDate);

                        // Maps each treatment result Guid to the item already added, so further
                        // rows for that result merge into it instead of making duplicates.
                        System.Collections.Generic.Dictionary<Guid, LabAdminInfo> labs = new System.Collections.Generic.Dictionary<Guid, LabAdminInfo>();
                        
                        using (Core.Data.SafeDataReader dr = new Core.Data.SafeDataReader(cmd.ExecuteReader()))
						{
							// The list is opened for writes only while rows are added and is
							// locked again afterwards.
							IsReadOnly = false;

							while (dr.Read())
							{
                                LabAdminInfo labAdmin = new LabAdminInfo(dr);

                                // The filter is applied to each row before grouping, and a NULL
                                // ResultRequired counts as false, so that row is dropped.
                                if (vitalsCriteria.OnlyResultRequired && !labAdmin.ResultRequired)
                                {
                                    continue;
                                }

                                // Grouping does not depend on row order. Rows A1, A2, B1 give two
                                // items: A with components 1 and 2, and B with 1. The LabAdminInfo
                                // built for a repeat row is used only for its Id and then
                                // discarded.
                                if (labs.ContainsKey(labAdmin.Id))
                                {
                                    labs[labAdmin.Id].AddComponent(new LabComponentInfo(dr));
                                }
                                else
                                {
                                    labs.Add(labAdmin.Id, labAdmin);

                                    // Items are added in the order their result Guid is first
                                    // seen.
                                    this.Add(labAdmin);
                                }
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

		#endregion //Data Access
	}

    /// <summary>
    /// The scheduled lab treatments not yet completed, for one cart or for every med cart of a
    /// center.
    /// </summary>
    [Serializable]
    public class LabList : ValmenexHibernateROBusinessListBase<LabList, LabInfo>
    {
        #region Factory Methods

        public static LabList Get(int alcId, Guid alcGuid, Guid cartGuid, DateTime startDate, DateTime endDate)
        {
            return DataPortal.Fetch<LabList>(new Criteria(alcId, alcGuid, cartGuid, startDate, endDate));
        }

        #endregion //Factory Methods

        #region Data Access

        /// <summary>
        /// Loads a LabList object from the database. 
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                Criteria treatmentCriteria = (Criteria)criteria;

                // A given cart Guid limits the search to that cart. Otherwise every med cart of
                // the center returned by CartList with a non-empty Guid is searched.
                Guid[] cartGuids = treatmentCriteria.CartGuid != Guid.Empty
                    ? new Guid[] { treatmentCriteria.CartGuid }
                    : CartList.Get(treatmentCriteria.ALCGuid, Business.Facility.CartGroup.Med, false).Where(c => c.CartGuid != Guid.Empty).Select(c => c.CartGuid).ToArray();

                // A fixed sentinel start date is replaced with today; any other start date is
                // passed through unchanged.
                DateTime startDate = treatmentCriteria.StartDate == new DateTime(2017, 12, 25) ? DateTime.Today : treatmentCriteria.StartDate;

                RaiseListChangedEvents = false;

                // Sorting by DueTime is requested before any item is added.
                Sort("DueTime");

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    // One connection serves the queries for every cart.
                    ScheduledTreatmentsDO treatments = new ScheduledTreatmentsDO(cn);

                    foreach (Guid cartGuid in cartGuids)
                    {
                        // Completed treatments are dropped in memory after each cart's query
                        // returns.
                        foreach (ScheduledTreatment treat in treatments.GetLabsForCart(treatmentCriteria.ALCId, cartGuid, startDate, treatmentCriteria.EndDate).Where(tr => !tr.Completed))
                        {
                            // The read-only flag is lifted around each single Add and set again
                            // right after it.
                            IsReadOnly = false;
                            Add(new LabInfo(treat));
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

        #endregion //Data Access
    }
}
