using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using System;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Business.Enums;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using ISession = NHibernate.ISession;


namespace DortaRex.GalsaNex.Objects.Business {
	/// <summary>
	/// 	A MedicationTreatment is a Treatment for Medications. 
	/// </summary>
	[SubclassAttribute(
	  NameType = typeof(MedicationTreatment),
	  ExtendsType = typeof(Treatment),
	  Lazy = false,
	  DiscriminatorValue = "M",
	  SelectBeforeUpdate = true,
	  DynamicUpdate = true),
	  Serializable]
	public class MedicationTreatment : Treatment {
		#region FIELDS
		[PropertyAttribute(
			Column = "GiveUnits", Type = "String", Length = 30
			, Access = "field"
		)]
		private String _giveUnits; //Note: cannot be the same as _unitType in Resident, or Resident.RegisterState will overwrite these values!

		[PropertyAttribute(
			Column = "DrugStrength", Type = "String", Length = 30
			, Access = "field"
		)]
		private String _DrugStrength = string.Empty;

		[PropertyAttribute(
			Column = "DrugForm", Type = "String", Length = 30
			, Access = "field"
		)]
		private String _DrugForm = string.Empty;

		[PropertyAttribute(
			Column = "IsControlled", Type = "Boolean"
			, Access = "field"
		)]
		private bool _IsControlled;

		[PropertyAttribute(
			Column = "EquivalentName", Type = "String", Length = 50
			, Access = "field"
		)]
		private String _brandNameEquivalent = string.Empty;

		[PropertyAttribute(
			Column = "IsInventoryItem", Type = "Boolean"
			, Access = "field"
		)]
		private bool _trackInventory;

		[PropertyAttribute(
			Column = "IsSlidingScale", Type = "Boolean"
			, Access = "field"
		)]
		private bool _slidingScale;

		[PropertyAttribute(
			Column = "LastFilledDate", Type = "DateTime"
			, Access = "field", NotNull = false
		)]
		private DateTime? _lastFillDate;

		[PropertyAttribute(
			Column = "OrderSupplierGUID", Type = "Guid"
			, Access = "field", NotNull = false
		)]
		private Guid? _SupplierGUID;

		[PropertyAttribute(
			Column = "DEAClassNo", Type = "Int16"
			, Access = "field"
		)]
		private short _deaClassNo;

		[PropertyAttribute(
			Column = "DrugCategories", Type = "Int64"
			, Access = "field", NotNull = false
		)]
		private Int64? _drugCategories;

		[PropertyAttribute(
			Column = "RefillsRemaining", Type = "Int32"
			, Access = "field", NotNull = false
		)]
		private int? _refillsRemaining;

		[PropertyAttribute(
			Column = "IsCycleFill", Type = "Boolean"
			, Access = "field"
		)]
		private bool _cycleFill;

		[PropertyAttribute(
			Column = "RequestGUID", Type = "Guid"
			, Access = "field",
			NotNull = false
		)]
		private Guid? _requestGuid;

		[PropertyAttribute(
			Column = "RequestStatus", Type = "String", Length = 30
			, Access = "field"
		)]
		private string _requestStatus;

		[PropertyAttribute(
			Column = "RouteCode", Type = "String", Length = 20
			, Access = "field"
		)]
		private string _routeCode;

		[PropertyAttribute(
			Column = "DrugHazardLevel", Type = "Int32"
			, Access = "field", NotNull = false
		)]
		private int? drugHazardLevel;

		[PropertyAttribute(
			Column = "LastPrescribedDate", Type = "DateTime"
			, Access = "field", NotNull = false
		)]
		private DateTime? _lastPrescribedDate;

		[PropertyAttribute(
			Column = "MinPRNDosage", Type = "Decimal"
			, Access = "field", NotNull = false
		)]
		private decimal? _minPRNDosage;

		[PropertyAttribute(
			Column = "MaxPRNDosage", Type = "Decimal"
			, Access = "field", NotNull = false
		)]
		private decimal? _maxPRNDosage;

		[PropertyAttribute(
			Column = "Max24HourDosage", Type = "Decimal"
			, Access = "field", NotNull = false
		)]
		private decimal? _max24HourDosage;

		[PropertyAttribute(
			Column = "RecordNonPharmInterventions", Type = "Boolean"
			, Access = "field", NotNull = true
		)]
		private bool _recordNonPharmInterventions;

		private TreatmentReorders _reorders;

		private SessionCommand _commandToExecute;
		#endregion

		private MedicationTreatment() {
		}

		#region Overrides
		protected override void AddBusinessRules() {
			// The same rule is registered under both property names so that changing either flag
			// re-runs the check and marks whichever one the user just edited as broken.
			ValidationRules.AddRule<MedicationTreatment>(IsStockItemAndIsControlledMutuallyExclusive, "IsStockItem");
			ValidationRules.AddRule<MedicationTreatment>(IsStockItemAndIsControlledMutuallyExclusive, "IsControlled");

			base.AddBusinessRules();
		}

		/// <summary>
		/// Fails only when both flags are set, so a controlled medication can never be saved as a
		/// stock item.
		/// </summary>
		private static bool IsStockItemAndIsControlledMutuallyExclusive(MedicationTreatment target, RuleArgs e) {
			if (target.IsStockItem && target.IsControlled) {
				e.Description = "Controlled Medications cannot be $(Stock Items).";
				return false;
			}
			return true;
		}

		#endregion
		#region ORDER BEHAVIOR
		public override int DataToRecordCount {
			get {
				// Fixed count of data values recorded for medication orders.
				return 6;
			}
		}

		public override String OrderTypeCode {
			get {
				return "M";
			}
		}
		#endregion
		#region TREATMENT PROPERTIES

		public String DrugStrength {
			get {
				return GetPropertyValue(_DrugStrength);
			}
			set {
				SetPropertyValue(ref _DrugStrength, value, "Strength");
			}
		}

		[Obsolete("Use DrugStrength instead.")]
		public String UnitSize {
			get {
				return DrugStrength;
			}
			set {
				DrugStrength = value;
			}
		}

		public String DrugForm {
			get {
				return GetPropertyValue(_DrugForm);
			}
			set {
				// GiveUnits falls back to DrugForm, so a change of form also changes the effective
				// GiveUnits and raises its change notification.
				if (_DrugForm != value) {
					SetPropertyValue(ref _DrugForm, value, "Form");
					PropertyHasChanged("GiveUnits");
				}
			}
		}

		public String GiveUnits {
			// A null or empty stored value reads back as the current DrugForm. For example, with
			// form "Tablet" and nothing stored, GiveUnits returns "Tablet".
			get {
				// GiveUnits is Nullable in DB. When NULL, then DrugForm is used instead.
				if (string.IsNullOrEmpty(_giveUnits))
					return DrugForm;
				return GetPropertyValue(_giveUnits);
			}
			// The comparison is with the raw _DrugForm field. Storing null keeps GiveUnits
			// following later DrugForm changes instead of freezing a copy.
			set {
				// If the same as Form/DrugForm, then store NULL instead.
				if (value == _DrugForm)
					SetPropertyValue(ref _giveUnits, null, "GiveUnits");
				else
					SetPropertyValue(ref _giveUnits, value, "GiveUnits");
			}
		}

		[Obsolete("Use DrugForm instead.")]
		public String UnitType {
			get {
				return DrugForm;
			}
			set {
				DrugForm = value;
			}
		}

		public bool IsControlled {
			get {
				return GetPropertyValue(_IsControlled);
			}
			set {
				// Turning control on forces inventory tracking on, because SetPropertyValue
				// returns true only when the value actually changed. Turning control off leaves
				// tracking as it was.
				if (SetPropertyValue(ref _IsControlled, value, "IsControlled") && value == true) {
					TrackInventory = true;
				}
			}
		}

		[Obsolete("Use IsControlled instead.")]
		public bool Narcotic {
			get {
				return IsControlled;
			}
			set {
				IsControlled = value;
			}
		}

		public bool TrackInventory {
			get {
				return GetPropertyValue(_trackInventory);
			}
			set {
				// The handler is attached or detached only on a real change, so repeated sets to
				// true do not subscribe CreateMedInventoryIfNeed more than once.
				if (SetPropertyValue(ref _trackInventory, value, "TrackInventory")) {
					if (_trackInventory) {
						// The inventory record is created after the save, not here, because the
						// treatment needs a persisted GUID first.
						this.Saved += CreateMedInventoryIfNeed;
					}
					else {
						this.Saved -= CreateMedInventoryIfNeed;
					}
				}
			}
		}

		public String EquivalentName {
			get {
				return GetPropertyValue(_brandNameEquivalent);
			}
			set {
				SetPropertyValue(ref _brandNameEquivalent, value, "Equivalent");
			}
		}

		[Obsolete("Use EquivalentName instead.")]
		public String BrandNameEquivalent {
			get {
				return EquivalentName;
			}
			set {
				EquivalentName = value;
			}
		}

		public bool IsSlidingScale {
			get {
				return GetPropertyValue(_slidingScale);
			}
			set {
				SetPropertyValue(ref _slidingScale, value, "IsSlidingScale");
			}
		}

		public DateTime? LastFillDate {
			get {
				return GetPropertyValue(_lastFillDate);
			}
			set {
				SetPropertyValue(ref _lastFillDate, value, "LastFillDate");
			}
		}

		[ChangeTrackingProperty(
			 FriendlyName = "Source",
			 TableName = "tblMedicationSupplier",
			 TableKeyField = "GUID",
			 TableNameField = "MedicationSupplier"
		)]
		public Guid? SupplierGUID {
			get {
				return GetPropertyValue(_SupplierGUID);
			}
			set {
				// The change is logged under "Source", the FriendlyName used for change tracking.
				SetPropertyValue(ref _SupplierGUID, value, "Source", changeLog: true);
			}
		}

		public string PassTypeCode {
			// A null _passTypeCode reads as "M", the same code as OrderTypeCode.
			get { return _passTypeCode ?? "M"; }
			set { SetPropertyValue(ref _passTypeCode, value); }
		}
		#endregion
		#region NEW TREATMENT PROPERTIES

		public short DEAClassNumber {
			get {
				return _deaClassNo;
			}
			set {
				SetPropertyValue(ref _deaClassNo, value, "DEAClassNumber");
			}
		}

		public DrugClass DrugClassesInfo {
			get {
				// A new DrugClass is built on every read, and it carries only the mask. Its
				// Description and OldDescription are always null here.
				return new DrugClass { BitMask = _drugCategories };
			}
			set {
				// The mask goes through DrugCategoryMask, which passes false and so records no
				// change entry. The description pair is then passed to SetPropertyValue on a local
				// copy only, so the change is tracked as old-to-new text while the field holds
				// just the mask.
				DrugCategoryMask = value.BitMask;
				var OldValue = value.OldDescription;
				SetPropertyValue(ref OldValue, value.Description, "DrugCategories");
			}
		}

		public Int64? DrugCategoryMask {
			get {
				return _drugCategories;
			}
			set {
				SetPropertyValue(ref _drugCategories, value, "DrugCategories", false);
			}
		}

		public Int32? RefillsRemaining {
			get {
				return _refillsRemaining;
			}
			set {
				SetPropertyValue(ref _refillsRemaining, value, "RefillsRemaining");
			}
		}

		public bool IsCycleFill {
			get {
				return _cycleFill;
			}
			set {
				SetPropertyValue(ref _cycleFill, value, "IsCycleFill");
			}
		}

		public Guid? RequestGuid {
			get {
				return _requestGuid;
			}
			set {
				// Passes false where other setters pass a property name, so this change is set
				// without a named change entry.
				SetPropertyValue(ref _requestGuid, value, false);
			}
		}

		public RequestStatus RequestStatus {
			get {
				// The enum is stored as its ToString text in a 30-character column, and reading
				// parses it back through TreatmentRequest.
				return TreatmentRequest.RequestStatusFromString(_requestStatus);
			}
			set {
				SetPropertyValue(ref _requestStatus, value.ToString(), "RequestStatus");
			}
		}

		public TreatmentRoute? RouteCode {
			get {
				return TreatmentRouteHelper.AsTreatmentRoute(_routeCode);
			}
			set {
				// The route is stored as a short string of at most 20 characters. RouteCodeString
				// writes the same field raw, without conversion.
				SetPropertyValue(ref _routeCode, TreatmentRouteHelper.AsShortString(value), "RouteCode");
			}
		}

		public HazardFlag DrugHazardLevel {
			get {
				return HazardFlagInformation.ToHazardFlag(drugHazardLevel);
			}
			set {
				// A hazard flag that maps to null is stored as NULL in the nullable column.
				SetPropertyValue(ref drugHazardLevel, HazardFlagInformation.ToNullableInt(value), "DrugHazardLevel");
			}
		}

		public DateTime? LastPrescribedDate {
			get {
				return _lastPrescribedDate;
			}
			set {
				SetPropertyValue(ref _lastPrescribedDate, value, "LastPrescribedDate");
			}
		}

		public string RouteCodeString {
			get {
				return _routeCode;
			}
			set {
				SetPropertyValue(ref _routeCode, value, "RouteCode");
			}
		}

		public decimal? MinPRNDosage {
			get {
				return _minPRNDosage;
			}
			set {
				SetPropertyValue(ref _minPRNDosage, value, "MinPRNDosage");
			}
		}

		public decimal? MaxPRNDosage {
			get {
				return _maxPRNDosage;
			}
			set {
				SetPropertyValue(ref _maxPRNDosage, value, "MaxPRNDosage");
			}
		}

		public decimal? Max24HourDosage {
			get {
				return _max24HourDosage;
			}
			set {
				// Ignores an incoming 0 while no limit is stored, so a zero from an empty input
				// does not turn a null limit into a zero limit and mark the object dirty. A 0
				// replacing an existing limit is still stored.
				if (value == 0 && !_max24HourDosage.HasValue)
					return;
				SetPropertyValue(ref _max24HourDosage, value, "Max24HourDosage");
			}
		}

		public bool RecordNonPharmInterventions {
			get {
				return _recordNonPharmInterventions;
			}
			set {
				SetPropertyValue(ref _recordNonPharmInterventions, value, "RecordNonPharmInterventions");
			}
		}
		#endregion

		#region REQUEST PROPERTIES
		public bool IsPendingRequest {
			get {
				return TreatmentRequest.IsStatusInProgress(_requestStatus);
			}
		}
		#endregion
		#region BUSINESS METHODS
		/// <summary>
		///   Do anything that is needed to cause this object
		///   to be marked as dirty/new and ready to insert into the
		///   database.
		///   <example>
		///   This method gets called by the Resident when one or
		///   more of its child properties have changed - for example
		///   being added to the Name collection.  Since the Name object
		///   now needs to be saved - MarkDirty gets called on the Resident
		///   object to mark it as dirty/new as well so that a call to
		///   Save will insert this again, even though its particular
		///   properties didn't change.
		///   </example>
		/// </summary>
		public void MarkDirty() {
			// MarkOld comes first so the object is treated as existing. The save then updates the
			// row rather than inserting a new one.
			MarkOld();
			// Need to mark dirty as well as old so that a Save call will update the object.
			base.MarkDirty();
		}
		#endregion

		#region MAR PROPERTIES


		public TreatmentReorders Reorders {
			get {
				// Loaded lazily on first access and cached. A treatment that has not been saved
				// yet looks up reorders by its current _GUID.
				if (_reorders == null) {
					_reorders = TreatmentReorders.Get(_GUID);
				}
				return _reorders;
			}
		}

		public SessionCommand CommandToExecute {
			get {
				return _commandToExecute;
			}
			set {
				_commandToExecute = value;
			}
		}

		#endregion
		#region FACTORY METHODS

		[Serializable]
		public class DrugClass {
			public long? BitMask { get; set; }
			public string Description { get; set; }
			public string OldDescription { get; set; }
		}

		/// <summary>
		///   This is called by the server-side DataPortal's Fetch
		///   method to load values into the object's properties.
		///   See the CSLA.NET documentation for an example of how
		///   to write DataPortal methods.
		/// </summary>
		internal new void Init(bool lazyInit) {
			base.Init(lazyInit);
		}

		/// <summary>
		/// This Event-Handler is subscribed to the Saved event when TrackInventory is toggled to true.
		/// When TrackInventory is changed to true, this method checks for record of existing inventory to use.
		/// If no inventory is found, this method creates a record in the database to store inventory tracking for this medication.
		/// </summary>
		/// <param name="sender">sender</param>
		private void CreateMedInventoryIfNeed(object sender, SavedEventArgs args) { // even edited TreatmentSelection gets saved.
			MedicationTreatment savedMedTreatment = args.NewObject as MedicationTreatment;
			// NewObject is the saved instance, which may not be this one, so the GUID is read from
			// it. Empty GUIDs and non-medication objects are skipped.
			if (savedMedTreatment != null) {
				if (savedMedTreatment.GUID != Guid.Empty) {
					// check to see if an inventory already exists.
					if (MedInventory.GetByTreatmentGUID(savedMedTreatment.GUID) == null) {
						MedInventory.Create(savedMedTreatment.GUID);
					}
				}
			}
		}

		public MedInventory GetInventory() {
			return MedInventory.GetByTreatmentGUID(_GUID);
		}

		protected override void DataPortal_Create() {
			// Nothing special is required. Type is defaulted in the class definition.
		}

		public override Treatment Save() {
			return base.Save();
		}

		/// <summary>
		///   This method is called by the server-side DataPortal
		///   to save/insert/update the object.
		/// </summary>
		public override void Save(ISession session) {
			// The command runs after the base save in the same session, so it sees the
			// just-written row inside the same transaction.
			base.Save(session);

			// Execute any Commands associated with the MedicationTreatment.
			if (CommandToExecute != null) {
				CommandToExecute.ExecuteInTransaction(session);
			}
		}

		#endregion

		#region Serialization
		/// <summary>
		/// Keys must stay identical on both directions of the mobile serialization. A renamed key
		/// silently drops that field's value.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false) {
			base.RegisterState(info, getState);
			GetOrSet(info, "_DrugStrength", ref _DrugStrength, getState);
			GetOrSet(info, "_DrugForm", ref _DrugForm, getState);
			// _giveUnits is serialized with its raw, possibly null value, so the fallback to
			// DrugForm still works after deserialization.
			GetOrSet(info, "_giveUnits", ref _giveUnits, getState);
			GetOrSet(info, "_IsControlled", ref _IsControlled, getState);
			GetOrSet(info, "_trackInventory", ref _trackInventory, getState);
			GetOrSet(info, "_slidingScale", ref _slidingScale, getState);
			GetOrSet(info, "_brandNameEquivalent", ref _brandNameEquivalent, getState);
			GetOrSet(info, "_lastFillDate", ref _lastFillDate, getState);
			GetOrSet(info, "_SupplierGUID", ref _SupplierGUID, getState);
			GetOrSet(info, "_deaClassNo", ref _deaClassNo, getState);
			GetOrSet(info, "_drugCategories", ref _drugCategories, getState);
			GetOrSet(info, "_refillsRemaining", ref _refillsRemaining, getState);
			GetOrSet(info, "_cycleFill", ref _cycleFill, getState);
			GetOrSet(info, "_requestGuid", ref _requestGuid, getState);
			GetOrSet(info, "_requestStatus", ref _requestStatus, getState);
			GetOrSet(info, "_routeCode", ref _routeCode, getState);
			GetOrSet(info, "drugHazardLevel", ref drugHazardLevel, getState);
			GetOrSet(info, "_lastPrescribedDate", ref _lastPrescribedDate, getState);
			GetOrSet(info, "_minPRNDosage", ref _minPRNDosage, getState);
			GetOrSet(info, "_maxPRNDosage", ref _maxPRNDosage, getState);
			GetOrSet(info, "_max24HourDosage", ref _max24HourDosage, getState);
			GetOrSet(info, "_recordNonPharmInterventions", ref _recordNonPharmInterventions, getState);

			GetOrSet(info, "_reorders", ref _reorders, getState);
			GetOrSet(info, "_commandToExecute", ref _commandToExecute, getState);
		}
		#endregion
	}
}
