/*
 * Defines persisted order objects for a patient and the lists that load them: a treatment subtype
 * mapped through NHibernate into the Treatment hierarchy under discriminator "T", and a standing
 * order mapped to tblStandingOrder. Each list's static Get builds criteria filtered on PatientGuid
 * and passes them to the data portal; the list's DataPortal_Fetch then runs the query, calls Init
 * on every returned object and adds it. Properties read and write through base-class
 * GetPropertyValue and SetPropertyValue helpers, and RegisterState lists the fields copied for
 * mobile serialization. StandingOrder works out its effective dates from optional overrides and
 * validates them. Its Save checks the EditOrders right, stamps the creator on new records and
 * truncates text before handing off to the base Save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using System.ComponentModel;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Attributes;
using NHibernate.Mapping.Attributes;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.Business
{
	/// <summary>
	/// Rows in the Treatment hierarchy whose discriminator is "T" load as this type.
	/// SelectBeforeUpdate makes NHibernate read the row before it updates it, and DynamicUpdate
	/// limits the UPDATE to the columns that changed.
	/// </summary>
	[Serializable()]
    [Subclass(NameType = typeof(PhysicalTreatment), DiscriminatorValue = "T",
	   ExtendsType=typeof(Treatment), SelectBeforeUpdate=true, Lazy=false, DynamicUpdate = true)]
    public class PhysicalTreatment : Treatment
    {
        #region Members

        #region Plain old store

        /// <summary>
        /// Field access lets NHibernate write these fields directly while loading, which bypasses
        /// the property setters and their change handling.
        /// </summary>
        [Property(Column = "LastPrescribedDate", Type = "DateTime", Access = "field", NotNull = false)]
        private Nullable<DateTime> _lastPrescribedDate;
        [Property(Column = "OrderSupplierGUID", Type = "Guid", Access = "field", NotNull = false)]
        private Nullable<Guid> supplierGuid;

        [Property(Column = "EquivalentName", Type = "String", Length = 50, Access = "field")]
        private string _brandNameEquivalent = string.Empty;

        /// <summary>
        /// This field is not mapped. The Reorders property fills it on first read, and
        /// RegisterState carries it across mobile serialization.
        /// </summary>
        private TreatmentReorders _reorders = null;

        #endregion


        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is private, so instances come from the data portal or from NHibernate
        /// loading rows, not from new.
        /// </summary>
        private PhysicalTreatment()
		{

		}


		#endregion

		#region Public Properties

		public override int DataToRecordCount
		{
			get { return 6; }
		}

		public override string OrderTypeCode
        {
            // This is the same "T" used as the discriminator value in the mapping above.
            get { return "T"; }
        }

        public string PassTypeCode
        {
            // Falls back to "T" while no pass type code has been stored, so this getter never
            // returns null.
            get { return _passTypeCode ?? "T"; }
            set { SetPropertyValue(ref _passTypeCode, value, "PassTypeCode"); }
        }

        public TreatmentReorders Reorders
        {
            get
            {
                // The list is fetched once per instance, keyed by this object's GUID. Later reads
                // reuse the cached list.
                if (_reorders == null)
                {
                    _reorders = TreatmentReorders.Get(_GUID);
                }
                return _reorders;
            }
        }

        public string EquivalentName
        {
            get { return GetPropertyValue<string>(_brandNameEquivalent); }
            // The change history keeps the name "Equivalent", as on medication orders; bindings
            // are told of EquivalentName as well.
            set { if (SetPropertyValue(ref _brandNameEquivalent, value, "Equivalent")) PropertyHasChanged("EquivalentName"); }
        }

        /// <summary>
        /// The attribute points change tracking at tblMedicationSupplier, with GUID as the key
        /// field and MedicationSupplier as the name field. The setter records changes under
        /// "Source", which matches the FriendlyName.
        /// </summary>
        [ChangeTrackingProperty(FriendlyName = "Source", TableName = "tblMedicationSupplier", TableKeyField="GUID", TableNameField="MedicationSupplier")]
        public Guid? SupplierGUID
        {
            get { return GetPropertyValue<Guid?>(supplierGuid); }
            set { SetPropertyValue(ref supplierGuid, value, "Source", true); }
        }

        public Nullable<DateTime> LastPrescribedDate
        {
            // This getter returns the field directly instead of going through GetPropertyValue
            // like the other properties.
            get { return _lastPrescribedDate; }
            set { SetPropertyValue(ref _lastPrescribedDate, value, "LastPrescribedDate"); }
        }
        #endregion

        #region Overridden Methods

        protected override void Init()
        {
            base.Init();
        }

        internal void Init(bool lazyInit)
        {
            base.Init(lazyInit);
        }

        /// <summary>
        /// A newly created treatment starts with PrintOnTAR set. The base DataPortal_Create is not
        /// called here.
        /// </summary>
        protected override void DataPortal_Create()
        {
            PrintOnTAR = true;
        }


		#endregion

		#region Object state serialization for Mobile

		/// <summary>
		/// The base state is registered first, then this subclass's fields. The same call list
		/// serves both directions, chosen by getState, so every key name has to match on both
		/// sides.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_brandNameEquivalent", ref _brandNameEquivalent, getState);
            GetOrSet(info, "_lastPrescribedDate", ref _lastPrescribedDate, getState);
        GetOrSet(info, "_reorders", ref _reorders, getState);
	        GetOrSet(info, "supplierGuid", ref supplierGuid, getState);
        }

        #endregion
    }

    [Serializable()]
    public class PhysicalTreatments : MobileList<PhysicalTreatment>
    {
        #region Constructors

        private PhysicalTreatments()
		{
		}

		#endregion

		#region Static

		/// <summary>
		/// A single-patient fetch passes LazyInit false. The Patients overload below passes true,
		/// and that flag reaches each item's Init in DataPortal_Fetch.
		/// </summary>
		public static PhysicalTreatments Get(Guid patientGuid)
		{
			return DataPortal.Fetch<PhysicalTreatments>(new LazyListCriteria(typeof(PhysicalTreatments), false)
            {
                Filter = ExtraFilter.In("PatientGuid", new List<Guid>() { patientGuid })
            });
		}

		public static PhysicalTreatments Get(Patients patientList)
		{
			return DataPortal.Fetch<PhysicalTreatments>(new LazyListCriteria(typeof(PhysicalTreatments), true)
            {
                Filter = ExtraFilter.In("PatientGuid", patientList.GetPatientGuidListForUpload())
            });
		}

		#endregion

		#region Overriden Methods

		protected new void DataPortal_Fetch(object criteria)
        {
            LazyListCriteria lazyCriteria = (LazyListCriteria)criteria;
            // QueryDatabase returns an untyped IList. The foreach casts each element to
            // PhysicalTreatment, so any element of another type throws InvalidCastException.
            IList listFromDB = Treatments.QueryDatabase(lazyCriteria);

            bool lazyInit = lazyCriteria.LazyInit;        
            foreach (PhysicalTreatment treat in listFromDB)
            {
                treat.Init(lazyInit);
                Add(treat);
            }
        }

		#endregion
	}

	/// <summary>
	/// Change tracking reads the identity, the version and the parent patient from the fields named
	/// here, so renaming any of those fields means updating this attribute too.
	/// </summary>
	[Serializable()]
	[Class(0, Table = "tblStandingOrder", Lazy = false, SelectBeforeUpdate = true)]
	[ChangeTracking(TypeName = "StandingOrder", Enabled = true, GUIDMember = "_StandingOrderGuid", VersionMember = "_recordVersion", ParentGUIDMember = "_patientGuid")]
	public class StandingOrder : BusinessBase<StandingOrder>
	{
		#region Members

		#region Plain old store

		/// <summary>
		/// The guid.comb generator assigns the key on insert. An all-zero Guid marks the object as
		/// not yet saved.
		/// </summary>
		[Id(Name = "_StandingOrderGuid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
		[Generator(1, Class = "guid.comb")]
		protected Guid _StandingOrderGuid;

		/// <summary>
		/// NHibernate's Version mapping compares and increments this column on update, which gives
		/// optimistic concurrency.
		/// </summary>
		[Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
		protected int _recordVersion;

		[Property(Column = "PatientGUID", Type = "Guid", Access = "field")]
		protected Guid _patientGuid;

		[Property(Column = "Title", Type = "String", Length = 50, Access = "field")]
		private string _Title = string.Empty;

		[Property(Column = "Description", Type = "String", Length = 255, Access = "field")]
		private string _Description = string.Empty;

		/// <summary>
		/// A new order defaults to starting at midnight today and ending on the same date twenty
		/// years later.
		/// </summary>
		[Property(Column = "StartDate", Type = "DateTime", Access = "field")]
		private DateTime _startDate = DateTime.Today;

		[Property(Column = "EndDate", Type = "DateTime", Access = "field")]
		private DateTime _endDate = DateTime.Today.AddYears(20);

		/// <summary>
		/// The YesNo type stores these flags as 'Y' or 'N', while PrintOnPO below uses the Boolean
		/// type.
		/// </summary>
		[Property(Column = "ShowInMedPass", Type = "YesNo", Access = "field")]
		private bool _showInMedPass = false;

		[Property(Column = "PrintOnMAR", Type = "YesNo", Access = "field")]
		private bool _printOnMAR = false;

		[Property(Column = "PrintOnPO", Type = "Boolean", Access = "field", NotNull = true)]
		private bool _printOnPO = true;

		[Property(Column = "PharmacyUniqueId", Type = "String", Length = 100, Access = "field")]
		private string _pharmacyUniqueId = string.Empty;

		[Property(Column = "PharmacyRXCode", Type = "String", Length = 30, Access = "field")]
		private string _pharmacyRXCode = string.Empty;

		[Property(Column = "CategoryValueGUID", Type = "Guid", Access = "field")]
		private Guid? _categoryValueGUID;

		[Property(Column = "IsTitleEditable", Type = "Boolean", Access = "field", NotNull = true)]
		private bool _isTileEditable = false;

		/// <summary>
		/// IsOwnedByPharmacy's setter writes "P" or "F" here. The field stays null until it is set
		/// or loaded.
		/// </summary>
		[Property(Column = "DataOwnerCode", Type = "String", Length=1, Access = "field", NotNull=false)]
		private string _dataOwnerCode;

		[Property(Column = "StartDateOverride", Type = "DateTime", Access = "field", NotNull = false)]
		private DateTime? _startDateTimeOverride;

		[Property(Column = "EndDateOverride", Type = "DateTime", Access = "field", NotNull = false)]
		private DateTime? _endDateTimeOverride;

		[Property(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
		private DateTime? _createdDateTime;

		[Property(Column = "CreatedByContactGUID", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _createdByContactGUID;

		#endregion

		#endregion

		#region Constructors

		private StandingOrder()
		{

		}


		#endregion

		#region Public Properties

		public Guid GUID { get { return GetPropertyValue_Fast<Guid>(_StandingOrderGuid); } }

		public string Title { get { return GetPropertyValue_Fast<string>(_Title); } set { SetPropertyValue(ref _Title, value, "Title"); } }

		public string Description { get { return GetPropertyValue_Fast<string>(_Description); } set { SetPropertyValue(ref _Description, value, "Description"); } }

		public DateTime StartDate { get { return GetPropertyValue_Fast<DateTime>(_startDate); } set { SetPropertyValue(ref _startDate, value, "StartDate"); } }

		public DateTime EndDate { get { return GetPropertyValue_Fast<DateTime>(_endDate); } set { SetPropertyValue(ref _endDate, value, "EndDate"); } }

		public bool ShowInMedPass { get { return GetPropertyValue_Fast<bool>(_showInMedPass); } set { SetPropertyValue(ref _showInMedPass, value, "ShowInMedPass"); } }

		public bool PrintOnMAR { get { return GetPropertyValue_Fast<bool>(_printOnMAR); } set { SetPropertyValue(ref _printOnMAR, value, "PrintOnMAR"); } }

		public bool PrintOnPO { get { return GetPropertyValue_Fast<bool>(_printOnPO); } set { SetPropertyValue(ref _printOnPO, value, "PrintOnPO"); } }

		public string PharmacyUniqueId
		{
			get { return GetPropertyValue_Fast<string>(_pharmacyUniqueId); }
			set { SetPropertyValue(ref _pharmacyUniqueId, value, "PharmacyUniqueId"); }
		}

		public string PharmacyRXCode
		{
			get { return GetPropertyValue_Fast<string>(_pharmacyRXCode); }
			set { SetPropertyValue(ref _pharmacyRXCode, value, "PharmacyRXCode"); }
		}

		public bool IsManual
		{
			get
			{
				// An order counts as manual only when both pharmacy codes are null or empty.
				return (string.IsNullOrEmpty(PharmacyRXCode) && string.IsNullOrEmpty(PharmacyUniqueId));
			}
		}

		public bool IsActive
		{
			get
			{
				// Both comparisons are strict and use the current time. For example, an order with
				// start 08:00 today, checked at 09:00 with the default end, is active, but at
				// exactly 08:00 it is not yet active.
				return (StartDateActual < DateTime.Now && EndDateActual > DateTime.Now);
			}
		}

		public bool IsOwnedByFacility
		{
			get
			{
				// A manual order reports facility ownership whatever owner code it holds.
				// Otherwise the order needs the code "F".
				return (IsManual || this._dataOwnerCode == "F");
			}
		}

		public Guid CategoryValueGUID
		{
			get
			{
				// A stored null reads as Guid.Empty. The setter writes the field directly, so it
				// raises no change notification and runs no rules.
				return _categoryValueGUID ?? Guid.Empty; 
			}
			set 
			{
				_categoryValueGUID = value;
			}
		}

		public bool IsTitleEditable
		{
			get { return GetPropertyValue<bool>(_isTileEditable); }
			set { SetPropertyValue(ref _isTileEditable, value, "IsTitleEditable", false); }
		}

		public DateTime? StartDateOverride
		{
			get { return GetPropertyValue<DateTime?>(_startDateTimeOverride); }
			set { SetPropertyValue(ref _startDateTimeOverride, value, "StartDateOverride"); }
		}

		public DateTime? EndDateOverride
		{
			get { return GetPropertyValue<DateTime?>(_endDateTimeOverride); }
			set { SetPropertyValue(ref _endDateTimeOverride, value, "EndDateOverride"); }
		}

		public bool IsOwnedByPharmacy
		{
			get
			{
				// An explicit owner code takes precedence. When no code is stored, a non-manual
				// order is treated as pharmacy-owned.
				if (!string.IsNullOrEmpty(_dataOwnerCode))
				{
					return (this._dataOwnerCode == "P");
				}
				else
				{
					return !IsManual;
				}

			}
			set
			{
				// Setting false stores "F", which does not clear the code, so the IsManual
				// fallback above no longer applies.
				this._dataOwnerCode = value ? "P" : "F";
			}
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// The base class uses this Guid as the object's identity.
		/// </summary>
		protected override object GetIdValue()
		{
			return _StandingOrderGuid;
		}

		public Guid PatientGuid
		{
			get
			{
				return this._patientGuid;
			}
		}

		public bool IsEndDateOverridden
		{
			get
			{
				return _endDateTimeOverride != null;
			}
			set
			{
				// Setting true seeds an override only if none exists, using today's date at the
				// current hour with minutes dropped. For example, 14:37 gives today at 14:00.
				// Setting false clears the override, so EndDateActual falls back to EndDate. Both
				// paths go through the EndDateOverride setter and its rules.
				if (value)
				{
					if (_endDateTimeOverride == null)
					{
						DateTime today = DateTime.Today;
						this.EndDateOverride = today.AddHours(DateTime.Now.Hour);
					}
				}
				else
				{
					this.EndDateOverride = null;
				}
			}
		}

		public bool IsStartDateOverridden
		{
			get
			{
				return _startDateTimeOverride != null;
			}
			set
			{
				// Works the same way as IsEndDateOverridden, but for StartDateOverride.
				if (value)
				{
					if (_startDateTimeOverride == null)
					{
						DateTime today = DateTime.Today;
						this.StartDateOverride = today.AddHours(DateTime.Now.Hour);
					}
				}
				else
				{
					this.StartDateOverride = null;
				}
			}
		}

		public DateTime StartDateActual
		{
			// An override, when present, replaces the stored date. Validation and IsActive both
			// read these effective values.
			get { return this.StartDateOverride.HasValue ? this.StartDateOverride.Value : this._startDate; }

		}

		public DateTime EndDateActual
		{
			get { return this.EndDateOverride.HasValue ? this.EndDateOverride.Value : this._endDate; }

		}

		private void TruncateFieldsBeforeSave()
		{
			// The title limit matches the 50-character Title column. Both fields are written
			// directly, so no change notification is raised.
			this._Title = TruncateField(this._Title, 50);
			this._Description = TruncateField(this._Description, 2000);
		}

		private string TruncateField(string origValue, int maxLength)
		{
			// A null value, or one already within the limit, is returned unchanged.
			if (origValue != null && origValue.Length > maxLength)
			{
				return origValue.Substring(0, maxLength);
			}
			else
			{
				return origValue;
			}
		}

		protected override void AddBusinessRules()
		{
			// The category rule is attached to Title and checks Title, so an empty Title reports
			// "Category must be specified."
			ValidationRules.AddRule<StandingOrder>(CategoryRequired, "Title");
			ValidationRules.AddRule<StandingOrder>(DescriptionRequired, "Description");

			ValidationRules.AddRule<StandingOrder>(StartDateGTEndDate, "StartDate");
			ValidationRules.AddRule<StandingOrder>(StartDateGTEndDate, "EndDate");
			// Links the StartDate and EndDate rule checks. Each override property carries the same
			// date rule under its own name.
			ValidationRules.AddDependantProperty("StartDate", "EndDate", true);
			ValidationRules.AddRule<StandingOrder>(StartDateGTEndDate, "StartDateOverride");
			ValidationRules.AddRule<StandingOrder>(StartDateGTEndDate, "EndDateOverride");

		}

		protected static bool CategoryRequired(object sender, RuleArgs e)
		{

			if (string.IsNullOrEmpty(((StandingOrder)sender).Title))
			{
				e.Description = "Category must be specified.";
				e.Severity = RuleSeverity.Error;
				return false;
			}
			return true;
		}

		protected static bool DescriptionRequired(object sender, RuleArgs e)
		{

			if (string.IsNullOrEmpty(((StandingOrder)sender).Description))
			{
				e.Description = "Description must be specified.";
				e.Severity = RuleSeverity.Error;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Compares the effective dates, so overrides count, and equal dates pass. For example, an
		/// effective start on the 10th and end on the 1st of the same month fail with both short
		/// dates in the message. No severity is set here.
		/// </summary>
		private static bool StartDateGTEndDate(StandingOrder target, RuleArgs e)
		{
			if (target.StartDateActual > target.EndDateActual)
			{
				e.Description = string.Format("Start Date ({0}) can't be after End Date ({1})",
					target.StartDateActual.ToShortDateString(), target.EndDateActual.ToShortDateString());
				return false;
			}
			return true;
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// The patient field is assigned directly before CheckRules. This means a fresh order
		/// starts with broken rules for its empty Title and Description.
		/// </summary>
		public static StandingOrder CreateStandingOrder(Guid patientGuid)
		{
			StandingOrder so = DataPortal.Create<StandingOrder>();
			so._patientGuid = patientGuid;
			so.ValidationRules.CheckRules();
			return so;
		}

		#endregion

		#region Data Access

		/// <summary>
		/// RunLocal keeps creation on the calling side. The body is empty, so the field
		/// initializers supply the defaults.
		/// </summary>
		[RunLocal()]
		protected override void DataPortal_Create()
		{
		}

		internal void Init()
		{
			base.Init();
		}

		public override StandingOrder Save()
		{
			// The EditOrders right is checked before any stamping or truncation takes place.
			CheckAllowed(SecurityRight.EditOrders);

			// The creator and creation time are stamped only on the first save of a new order that
			// has no creator yet, so an existing creator is kept.
			if (IsNew && !_createdByContactGUID.HasValue)
			{
				this._createdByContactGUID = UserIdentity.LoggedInUser.ContactGUID;
				this._createdDateTime = DateTime.Now;
			}
			// Truncation happens right before the base Save, after any rules have run on the
			// longer values.
			this.TruncateFieldsBeforeSave();
			return base.Save();
		}

		#endregion

		#region Object state serialization for Mobile

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);


			// The identity and version travel with the state, so a round-tripped object keeps its
			// key and concurrency version.
			GetOrSet(info, "_StandingOrderGuid", ref _StandingOrderGuid, getState);
			GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
			GetOrSet(info, "_patientGuid", ref _patientGuid, getState);

			GetOrSet(info, "_Title", ref _Title, getState);
			GetOrSet(info, "_Description", ref _Description, getState);
			GetOrSet(info, "_startDate", ref _startDate, getState);
			GetOrSet(info, "_endDate", ref _endDate, getState);
			GetOrSet(info, "_showInMedPass", ref _showInMedPass, getState);
			GetOrSet(info, "_printOnMAR", ref _printOnMAR, getState);
			GetOrSet(info, "_printOnPO", ref _printOnPO, getState);
			GetOrSet(info, "_pharmacyUniqueId", ref _pharmacyUniqueId, getState);
			GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
			GetOrSet(info, "_categoryValueGUID", ref _categoryValueGUID, getState);
			GetOrSet(info, "_isTileEditable", ref _isTileEditable, getState);
			GetOrSet(info, "_dataOwnerCode", ref _dataOwnerCode, getState);
			GetOrSet(info, "_startDateTimeOverride", ref _startDateTimeOverride, getState);
			GetOrSet(info, "_endDateTimeOverride", ref _endDateTimeOverride, getState);
			GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
			GetOrSet(info, "_createdByContactGUID", ref _createdByContactGUID, getState);
		}

		#endregion
	 }

	[Serializable()]
    public class StandingOrders : MobileList<StandingOrder>
    {
        #region Constructors

        private StandingOrders() : base()
        {

        }

        #endregion

        #region Static Methods

        public static StandingOrders Get(Guid patientGuid)
        {
            return Get(patientGuid, false);
        }

        public static StandingOrders Get(Guid patientGuid, bool fetchLocal)
        {
            // An empty patient Guid returns an empty list without calling the data portal.
            if (patientGuid == Guid.Empty)
                return new StandingOrders();
            // The fetchLocal flag is passed through as PreferFetchLocal on the criteria. Only this
            // overload lets the caller set it.
            return DataPortal.Fetch<StandingOrders>(new ListCriteria(typeof(StandingOrders))
            {
                PreferFetchLocal = fetchLocal,
                Filter = ExtraFilter.Equals("PatientGuid", patientGuid)
            });
        }

        public static StandingOrders Get(Patients patientList)
        {
            return DataPortal.Fetch<StandingOrders>(new ListCriteria(typeof(StandingOrders))
            {
                Filter = ExtraFilter.In("PatientGuid", patientList.GetPatientGuidListForUpload())
            });
        }

        #endregion

        #region Overridden Methods

        protected new void DataPortal_Fetch(object criteria)
        {
            IList<StandingOrder> listFromDB = DBMgr.FetchList<StandingOrder>((ListCriteria)criteria);

            foreach (StandingOrder so in listFromDB)
            {
                // Init runs on each order before it is added, just as the treatment list does.
                so.Init();
                Add(so);
            }
        }

        public void Sort()
        {
            Sort(new StandingOrderSortComparer());
        }
        #endregion

        private class StandingOrderSortComparer : IComparer<StandingOrder>
        {
            public int Compare(StandingOrder x, StandingOrder y)
            {
                // Orders sort by Title, ignoring case under the current culture. Ties are broken
                // by PharmacyUniqueId and then PharmacyRXCode, both compared culture-sensitively
                // and with case, where null sorts before any string. For example, "bath" and
                // "Bath" tie on title and fall through to the pharmacy id.
                int result = string.Compare(x.Title, y.Title, StringComparison.CurrentCultureIgnoreCase);
                if (result == 0)
                {
                    result = string.Compare(x.PharmacyUniqueId, y.PharmacyUniqueId);
                    if (result == 0)
                    {
                        return string.Compare(x.PharmacyRXCode, y.PharmacyRXCode);
                    }
                    return result;
                }

                return result;
            }

        }
    }
}
