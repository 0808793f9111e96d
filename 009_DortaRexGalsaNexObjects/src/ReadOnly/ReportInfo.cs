/*
 * Read-only row of tblReport, mapped through NHibernate attributes placed on private fields with
 * field access. Its getters turn stored columns into typed values: "Y" strings and 1-valued ints
 * become bools, offset strings become ints with defaults, and status plus expiration become a
 * ReportStatus. RegisterState copies every mapped field to and from SerializationInfo for mobile
 * serialization. A new column therefore needs both a mapping attribute and a GetOrSet line.
 * DisplayFlags is the expression evaluated by ReportDisplayFilter.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Properties;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using NHibernate.Mapping.Attributes;
using System;


namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Read-only object representing the ReportInfo table.
    /// </summary>
    [Serializable]
    [Class(Table = "tblReport", Lazy = false)]
    public class ReportInfo : ReadOnlyBase<ReportInfo>
    {
        #region Fields
        /// <summary>
        /// Guid.Empty matches UnsavedValue, so an instance whose id was never assigned counts as
        /// unsaved. guid.comb generates ids for new rows.
        /// </summary>
        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid = Guid.Empty;

        [Property(4, Column = "ReportName", Type = "String", Length = 50, Access = "field")]
        private string _reportName;

        [Property(5, Column = "ReportDescription", Type = "String", Length = 200, Access = "field")]
        private string _reportDesc;

        [Property(6, Column = "ReportPath", Type = "String", Length = 100, Access = "field")]
        private string _reportPath;

        /// <summary>
        /// The raw single-character flag is kept; Active compares it with "Y" case-sensitively.
        /// </summary>
        [Property(7, Column = "Active", Type = "String", Length = 1, Access = "field")]
        private string _active;

        [Property(8, Column = "SortIndex", Type = "int", Access = "field")]
        private int _sortIndex;

        [Property(9, Column = "ReportGroup", Type = "String", Length = 50, Access = "field")]
        private string _reportGroup = null;

        [Property(10, Column = "ReportTitle", Type = "String", Length = 50, Access = "field")]
        private string _reportTitle;

        /// <summary>
        /// The offsets are stored as short strings and parsed on every read by StartDateOffset and
        /// EndDateOffset.
        /// </summary>
        [Property(11, Column = "DefaultEndDateOffset", Type = "String", Length = 4, Access = "field")]
        private string _endOffset;

        [Property(12, Column = "DefaultStartDateOffset", Type = "String", Length = 4, Access = "field")]
        private string _startOffset;

        /// <summary>
        /// Holds a comma-separated expression of optionally prefixed flags, as evaluated by
        /// ReportDisplayFilter.FilterMatch.
        /// </summary>
        [Property(13, Column = "ReportDisplayFlags", Type = "String", Length=1000, Access = "field")]
        private string _displayFlags;

		[Property(14, Column = "SecurityIndex", Type = "int", Access = "field")]
		private int _securityIndex = 0;
		
		/// <summary>
		/// Read together with _statusExpiration in Status; neither one decides the result alone.
		/// </summary>
		[Property(15, Column = "Status", Type = "String", Length = 1, Access = "field")]
		private string _status;
		
		[Property(16, Column = "StatusExpiration", Type = "Date", Access = "field")]
		private DateTime? _statusExpiration = null;

        [Property(17, Column = "ChangedDescription", Type = "String", Length = 200, Access = "field")]
		private string _changedDescription = null;

        /// <summary>
        /// Int-backed flag: only the value 1 reads as true, and 0 or any other value reads as
        /// false. _canBeUsedInDailyReport follows the same rule.
        /// </summary>
        [Property(18, Column = "IsPatientReport", Type = "int", Access = "field")]
        private int _isPatientReport = 0;

		[Property(19, Column = "PatientIdColumnName", Type = "String", Length = 50, Access = "field")]
		private string _patientIdColumnName;

        [Property(20, Column = "CanBeUsedInDailyReport", Type = "int", Access = "field")]
        private int _canBeUsedInDailyReport = 0;

    [Property(21, Column = "InInstanceFolder", Type = "Boolean", Access = "field")]
    private bool _inInstanceFolder = false;

        #endregion

        #region Properties

        public Guid GUID
        {
            get { return _guid; }
        }

        public string Name
        {
            get { return _reportName; }
        }
        
        public string Title
        {
            get { return _reportTitle; }
        }

        public string Description
        {
            get { return _reportDesc; }
        }

        public string Path
        {
            get { return _reportPath; }
        }

		public string GroupName
		{
			get { return _reportGroup ; }
		}

        public int Index
        {
            get { return _sortIndex; }
        }

		public int SecurityIndex
		{
			get { return _securityIndex; }
		}

        /// <summary>
        /// Exact comparison: "y" or null read as inactive.
        /// </summary>
        public bool Active
        {
            get { return _active == "Y"; }
        }

		/// <summary>
		/// A null column means a default of -30. Otherwise the text is parsed, so "-7" gives -7. An
		/// empty or non-numeric value makes int.Parse throw FormatException.
		/// </summary>
		public int StartDateOffset
		{
			get
			{
				if( _startOffset != null)
					return int.Parse(_startOffset);
				else
					return -30;
			}
		}
		/// <summary>
		/// A null column defaults to 0. Non-null text is parsed as in StartDateOffset.
		/// </summary>
		public int EndDateOffset
		{
			get
			{
				if (_endOffset != null)
					return int.Parse(_endOffset);
				else
					return 0;
			}
		}

        /// <summary>
        /// The base class uses this GUID as the object's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }
        #endregion

        public string DisplayFlags
        {
            get { return _displayFlags; }
        }

		public string ChangedDescription
		{
			get { return _changedDescription; }
		}

        public bool IsPatientReport
        {
            get { return _isPatientReport == 1; }
        }

        public bool CanBeUsedInDailyReport
        {
          get { return _canBeUsedInDailyReport == 1; }
        }

        public bool InInstanceFolder
        {
            get { return _inInstanceFolder; }
        }

        public string PatientIdColumnName
        {
            get { return _patientIdColumnName; }
        }

    /// <summary>
    /// Status is case-insensitive on "Y" and "C". The expiration must be today or later, and today
    /// itself still counts. Examples: "c" expiring tomorrow gives Changed, "Y" expiring yesterday
    /// gives Ordinary, and any status with a null expiration gives Ordinary.
    /// </summary>
    public ReportStatus Status
    {
      get
      {
        bool yStatus = string.Compare(_status, "Y", true) == 0;
        bool cStatus = string.Compare(_status, "C", true) == 0;
        if ((yStatus || cStatus) &&
            _statusExpiration != null &&
            _statusExpiration.Value.CompareTo(DateTime.Today) >= 0)
        {
          return yStatus  ? ReportStatus.New : ReportStatus.Changed;
        }
        return ReportStatus.Ordinary;
      }
    }

    #region Common

    /// <summary>
    /// getState selects the direction of the copy. The string keys must stay identical on both
    /// serialization ends, and the base state is registered first.
    /// </summary>
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);

      GetOrSet(info, "_guid", ref _guid, getState);
      GetOrSet(info, "_reportName", ref _reportName, getState);
      GetOrSet(info, "_reportDesc", ref _reportDesc, getState);
      GetOrSet(info, "_reportPath", ref _reportPath, getState);
      GetOrSet(info, "_active", ref _active, getState);
      GetOrSet(info, "_sortIndex", ref _sortIndex, getState);
      GetOrSet(info, "_reportGroup", ref _reportGroup, getState);
      GetOrSet(info, "_reportTitle", ref _reportTitle, getState);
      GetOrSet(info, "_endOffset", ref _endOffset, getState);
      GetOrSet(info, "_startOffset", ref _startOffset, getState);
      GetOrSet(info, "_displayFlags", ref _displayFlags, getState);
      GetOrSet(info, "_securityIndex", ref _securityIndex, getState);
      GetOrSet(info, "_status", ref _status, getState);
      GetOrSet(info, "_statusExpiration", ref _statusExpiration, getState);
      GetOrSet(info, "_changedDescription", ref _changedDescription, getState);
      GetOrSet(info, "_isPatientReport", ref _isPatientReport, getState);
      GetOrSet(info, "_patientIdColumnName", ref _patientIdColumnName, getState);
      GetOrSet(info, "_canBeUsedInDailyReport", ref _canBeUsedInDailyReport, getState);
      GetOrSet(info, "_inInstanceFolder", ref _inInstanceFolder, getState);
    }

    #endregion
  }
}
