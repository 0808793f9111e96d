/*
 * Holds one import-configuration record, either pharmacy-wide when the facility GUID is null or
 * for a single facility, and maps it to tblImportSettings through the NHibernate attributes on its
 * fields. Most properties pass through GetPropertyValue and SetPropertyValue. Per-field ownership
 * is kept in two strings where each character position matches an enum value. The static Get
 * overloads fetch a row by pharmacy and facility and fall back to the pharmacy-wide row, copying
 * it when a new facility row is wanted. The provider list is loaded with the record or on first
 * use, then saved after it. RegisterState mirrors every field for mobile serialization.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Description: Manage Import settings
    /// </summary>
    [Serializable]
    [ClassAttribute(0, Table = "tblImportSettings", Lazy = false, SelectBeforeUpdate = true)]
    [MapToDatabase(DBConnectionGroup.Default)]
    [ChangeTracking(Enabled = true, GUIDMember = "_GUID", VersionMember = "_recordVersion")]
    public class ImportSettings: BusinessBase<ImportSettings>

    {
        #region Business Methods
        #region Properties
        /// <summary>
        /// Guid.Empty marks a record that has not been saved yet; guid.comb fills it in on insert,
        /// and both Get overloads test it to tell whether a fetch found a row.
        /// </summary>
        [Id(Name = "_GUID", Access = "field", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID = Guid.Empty;
        /// <summary>
        /// Row version that NHibernate checks on update for optimistic concurrency; ChangeTracking
        /// also names it as the version member.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion = 0;
        [Property(Column = "PharmacyGUID", Type = "Guid", Access = "field")]
        private Guid _pharmacyGUID = Guid.Empty;
        /// <summary>
        /// Null means the pharmacy-wide row, which Get(Guid) selects with an IS NULL filter; a
        /// value ties the row to one facility.
        /// </summary>
        [Property(Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid? _alcGuid = null;
        [Property(Column = "SmartFlipEnabled", Type = "Boolean", Access = "field")]
        private bool _smartFlipEnabled = false;
        /// <summary>
        /// Stored as the decimal text of a SmartFlipOption flag combination; only the
        /// SmartFlipOptions property parses and writes it.
        /// </summary>
        [Property(Column = "SmartFlipOptions", Type = "String", Access = "field")]
        private string _smartFlipOptions;
        /// <summary>
        /// Ownership mask with one character per PatientFields value, where index = enum value; the
        /// characters are P, F, U and X, and a space or a missing position means "use the default".
        /// </summary>
        [Property(Column = "PatientFieldOwnership", Type = "String", Access = "field")]
        private string _patientFieldOwnership;
        /// <summary>
        /// Same character scheme as the patient mask, indexed by OrderFields values.
        /// </summary>
        [Property(Column = "OrderFieldOwnership", Type = "String", Access = "field")]
        private string _orderFieldOwnership;
        [Property(Column="InterfaceConfigXML", Type = "String", Access = "field")]
        private string _interfaceXML = null;
        [Property(Column = "ChangeOrderTypeDays", Type = "Int32", Access = "field")]
        private int _changeOrderTypeDays = 0;
        /// <summary>
        /// Single-letter code that the AutoDC properties read: "A" covers both sides, "P" pharmacy
        /// orders only, "F" facility orders only.
        /// </summary>
        [Property(Column = "DCOrdersOnDischarge", Type = "String", Access = "field")]
        private string _dcOrdersOnDischarge = null;
        [Property(Column = "ReorderProviderName", Type = "String", Access = "field")]
        private string _reorderProviderName = null;
        [Property(Column = "CheckBeforeFlip", Type = "Boolean", Access = "field")]
        private bool _checkBeforeFlip = false;
        [Property(Column = "ADTProviderName", Type = "String", Access = "field")]
        private string _adtProviderName = null;
        [Property(Column = "ADTMethods", Type = "Int32", Access = "field")]
        private int _adtMethods = 0;
        [Property(Column = "OrderProviderName", Type = "String", Access = "field")]
        private string _orderProviderName = null;
        [Property(Column = "OrderMethods", Type = "Int32", Access = "field")]
        private int _orderMethods = 0;
        [Property(Column = "UseCommonTimes", Type = "Boolean", Access = "field")]
        private bool _useCommonTimes = false;
        /// <summary>
        /// Starts true, unlike the other boolean flags, so a newly created record prevents
        /// back-dating.
        /// </summary>
        [Property(Column = "PreventBackDating", Type = "Boolean", Access = "field")]
        private bool _preventBackDating = true;
        [Property(Column = "FileTraceLevel", Type = "Int32", Access = "field")]
        private int? _fileTraceLevel;
        [Property(Column = "ImportLogTraceLevel", Type = "Int32", Access = "field")]
        private int? _importLogTraceLevel;

        /// <summary>
        /// Not mapped to a column. It stays null until Init(false) or the Providers getter loads
        /// it, and IsDirty and Save(ISession) treat null as "nothing to save".
        /// </summary>
        private ImportProviders _providers;
        /// <summary>
        /// Not mapped; only the facility Get overload sets it, so fetched or created pharmacy-wide
        /// records report null. RegisterState carries it across serialization.
        /// </summary>
        private int? _facilityId = null;
        #endregion

        #region Construction
        public ImportSettings()
        {
        }
        #endregion

        #region System Overrides
        /// <summary>
        /// Initiate all object properties to default values
        /// </summary>
        protected override void Init()
        {
            // Passing false makes the default initialization load the providers at once.
            Init(false);
        }

        /// <summary>
        /// With lazyInit true the provider load is skipped and left to the Providers getter on
        /// first access.
        /// </summary>
        internal void Init(bool lazyInit)
        {
            base.Init();
            if (!lazyInit)
            {
                // Loads by the current _GUID, so the result depends on whether the id has already
                // been assigned at this point.
                _providers = ImportProviders.Get(_GUID);
            }
        }

        /// <summary>
        /// Also marks each provider that is already loaded as new, so they are inserted as copies
        /// rather than updated in place. The facility Get overload relies on this when it clones
        /// the pharmacy-wide record.
        /// </summary>
        protected override void MarkNew()
        {
            base.MarkNew();

            // Providers that were never loaded are skipped, because _providers is still null.
            if (_providers != null)
            {
                foreach (ImportProvider p in _providers)
                {
                    p.MarkNew();
                }
            }
        }
        #endregion

        #region Simple properties
        /// <summary>
        /// Need to assign pharmacyguid property
        /// </summary>
        public Guid PharmacyGUID
        {
            get { return GetPropertyValue<Guid>(_pharmacyGUID); }
            set { SetPropertyValue<Guid>(ref _pharmacyGUID, value); }
        }
        public Guid? FacilityGUID
        {
            get { return GetPropertyValue<Guid?>(_alcGuid); }
            set { SetPropertyValue<Guid?>(ref _alcGuid, value); }
        }

        # region Utility properties

        /// <summary>
        /// Flag values combine bitwise; for example, MatchGpi | IgnoreMissingDosage = 1 + 4 = 5 and
        /// is stored as "5".
        /// </summary>
        [Flags]
        public enum SmartFlipOption
        {
            None = 0,
            MatchGpi = 1,
            GpiCachingOff = 2,
            IgnoreMissingDosage = 4,
            IgnoreMissingAdminTime = 8,
            IgnoreMissingSchedType = 16
        }

        /// <summary>
        /// Read-only; the value comes only from the facility Get overload or deserialization.
        /// </summary>
        public int? FacilityId
        {
            get { return _facilityId; }
        }

        public bool SmartFlipEnabled
        {
            get { return GetPropertyValue<bool>(_smartFlipEnabled); }
            // The change name passed here is "SmartFlip", not the property or column name, and the
            // same holds for several setters below.
            set { SetPropertyValue<bool>(ref _smartFlipEnabled, value, "SmartFlip"); }
        }

        public SmartFlipOption SmartFlipOptions
        {
            get
            {
                // Reads the stored text and converts it to flags.
                string options = GetPropertyValue<string>(_smartFlipOptions);
                int options_int;
                // Null, empty or non-numeric text such as "abc" yields None. A number with bits
                // that have no defined flag, such as "64", is cast through unchanged.
                if (String.IsNullOrEmpty(options) || !(Int32.TryParse(options, out options_int)))
                    return SmartFlipOption.None;
                return (SmartFlipOption)options_int;
            }
            set
            {
                // Writes the integer as text, so None becomes "0" rather than null.
                int options_int = (int)value;
                SetPropertyValue<string>(ref _smartFlipOptions, options_int.ToString(), "SmartFlipOptions");
            }
        }

        public bool CheckBeforeFlip
        {
            get { return GetPropertyValue<bool>(_checkBeforeFlip); }
            // The change name here is "PreventFlip", which matches neither the property nor the
            // column.
            set { SetPropertyValue<bool>(ref _checkBeforeFlip, value, "PreventFlip"); }
        }

        public string AutoDCOrdersType
        {
            get { return GetPropertyValue<string>(_dcOrdersOnDischarge); }
            set { SetPropertyValue<string>(ref _dcOrdersOnDischarge, value, "AutoDCType"); }
        }

        public string ReorderInterfaceName
        {
            get { return GetPropertyValue<string>(_reorderProviderName); }
            set { SetPropertyValue(ref _reorderProviderName, value, "ReorderInterface"); }
        }

        public string ADTInterfaceName
        {
            get { return GetPropertyValue<string>(_adtProviderName); }
            set { SetPropertyValue(ref _adtProviderName, value, "ADTInterface"); }
        }

        public int ADTMethodsBitMask
        {
            get { return GetPropertyValue<int>(_adtMethods); }
            set { SetPropertyValue(ref _adtMethods, value, "ADTMethods"); }
        }

        public string OrderInterfaceName
        {
            get { return GetPropertyValue<string>(_orderProviderName); }
            set { SetPropertyValue(ref _orderProviderName, value, "OrderInterface"); }
        }

        public int OrderMethodsBitMask
        {
            get { return GetPropertyValue<int>(_orderMethods); }
            set { SetPropertyValue(ref _orderMethods, value, "OrderMethods"); }
        }

        public bool AutoDCPharmacyOrders
        {
            // Exact, case-sensitive comparison: "A" or "P" gives true, while null, "F" or "a"
            // gives false.
            get { return (AutoDCOrdersType == "A" || AutoDCOrdersType == "P"); }
        }

        public bool AutoDCFacilityOrders
        {
            // True for "A" or "F"; for example, "P" turns on pharmacy-side discontinuation only.
            get { return (AutoDCOrdersType == "A" || AutoDCOrdersType == "F"); }
        }

        /// <summary>
        /// True when either side applies, that is, for "A", "P" or "F".
        /// </summary>
        public bool AutoDCOrders { get { return (AutoDCFacilityOrders || AutoDCPharmacyOrders); } }

        public bool UseCommonTimes
        {
            get { return GetPropertyValue<bool>(_useCommonTimes); }
            set { SetPropertyValue<bool>(ref _useCommonTimes, value, "UseCommonTimes"); }
        }
        public bool PreventBackDating
        {
            get { return GetPropertyValue<bool>(_preventBackDating); }
            set { SetPropertyValue(ref _preventBackDating, value, "PreventBackDating"); }
        }

        public int? FileTraceLevel
        {
            get { return GetPropertyValue<int?>(_fileTraceLevel); }
            set { SetPropertyValue<int?>(ref _fileTraceLevel, value, "FileTraceLevel"); }
        }
        public int? ImportLogTraceLevel
        {
            get { return GetPropertyValue<int?>(_importLogTraceLevel); }
            set { SetPropertyValue<int?>(ref _importLogTraceLevel, value, "ImportLogTraceLevel"); }
        }
        #endregion

        /// <summary>
        /// Property for changeOrderTypeDays
        /// </summary>
        public int ChangeOrderTypeDays
        {
            get { return GetPropertyValue<int>(_changeOrderTypeDays); }
            set { SetPropertyValue<int>(ref _changeOrderTypeDays, value, "ChangeOrderTypeDays"); }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Get Id Value
        /// </summary>
        /// <returns>GUID as object</returns>
        protected override object GetIdValue()
        {
            // The base class identifies the object by its database GUID, which is Guid.Empty until
            // the row is saved.
            return this._GUID;
        }
        #endregion

        #endregion

        #region Owership

        #region Enums

        /// <summary>
        /// Patient Fields on which ownership rights can be granted
        /// </summary>
        public enum PatientFields
        {
            /// <summary>
            /// Each value is a character index into PatientFieldMask, so renumbering or reordering
            /// these members would make stored masks be read against the wrong fields.
            /// </summary>
            FirstName       = 0,
            LastName        = 1,
            Nickname        = 2,
            Room            = 3,
            Allergies       = 4,
            Diagnoses       = 5,
            Gender          = 6,
            Physician       = 7,
            AdmitDate       = 8,
            DischargeDate   = 9,
            DOB             = 10,
            MedicalRecNo    = 11,
            Diet            = 12,
            NursingStation  = 13 
        };

        public enum FieldOwnership
        {
            /// <summary>
            /// No value is 0, so default(FieldOwnership) is not a defined member; SetOwnership
            /// throws for it and for any other undefined value.
            /// </summary>
            Pharmacy        = 1,
            Facility        = 2,
            PharmUploadOnly = 3,
            PharmIfExists   = 4
        };

        public enum OrderFields
        {
            /// <summary>
            /// Like PatientFields, these values are character indexes into OrderFieldMask and must
            /// stay stable.
            /// </summary>
            Title = 0,
            Equivalent = 1,
            Site = 2,
            SelfAdmin = 3,
            SlidingScale = 4,
            Diagnosis = 5,
            Controlled = 6,
            Prescriber = 7,
            ExpirationDate = 8,
            OriginDate = 9,
            Instructions = 10,
            Route = 11,
            PrescribedDate = 12,
            Source = 13
        }

        #endregion

        #region Private methods

        /// <summary>
        /// this is a work around since we don't want to add default values to table tblImportSettings.
        /// In the future we will (hopefully) move the ownership fields to their own table
        /// </summary>
        private FieldOwnership GetDefaultFieldOwnership(PatientFields field)
        {
            // Supplies the result when the patient mask has no usable character at the field's
            // index. Identity, date and room fields default to PharmUploadOnly, and the clinical
            // fields (allergies, diagnoses, gender, physician, record number) default to
            // PharmIfExists.
            switch (field)
            {
                case PatientFields.FirstName:   
                case PatientFields.LastName:    
                case PatientFields.DOB:         
                case PatientFields.Room:        
                    return FieldOwnership.PharmUploadOnly;

                case PatientFields.Allergies:
                case PatientFields.Diagnoses:
                case PatientFields.Gender:
                case PatientFields.Physician:
                    return FieldOwnership.PharmIfExists;

                case PatientFields.AdmitDate:   
                case PatientFields.DischargeDate:
                case PatientFields.Nickname:    
                    return FieldOwnership.PharmUploadOnly;

                case PatientFields.MedicalRecNo:
                    return FieldOwnership.PharmIfExists;

                case PatientFields.Diet:
                    return FieldOwnership.PharmUploadOnly;

                // NursingStation has no case of its own and reaches here, so it gets
                // PharmUploadOnly.
                default:
                    return FieldOwnership.PharmUploadOnly;
            }
        }

        private FieldOwnership GetDefaultOrderFieldOwnership(OrderFields field)
        {
            // Order-field counterpart; only ExpirationDate and OriginDate default to
            // PharmUploadOnly.
            switch (field)
            {
                //these should be allowed to be modified by the facility
                case OrderFields.Title:
                case OrderFields.Equivalent:
                case OrderFields.Site:
                case OrderFields.SelfAdmin:
                case OrderFields.SlidingScale:
                case OrderFields.Diagnosis:
                case OrderFields.Controlled:
                case OrderFields.Prescriber:
                    return FieldOwnership.PharmIfExists;

                //these should only be uploaded by the pharmacist
                case OrderFields.ExpirationDate:
                case OrderFields.OriginDate:
                    return FieldOwnership.PharmUploadOnly;

                case OrderFields.Route:
                case OrderFields.PrescribedDate:
                    return FieldOwnership.PharmIfExists;

                // Instructions and Source have no case and land here as PharmIfExists.
                default:
                    return FieldOwnership.PharmIfExists;
            }
        }

        #endregion

        #region Public methods

        public FieldOwnership GetPatientFieldOwnership(PatientFields field)
        {
            // Reads the raw mask field. For example, with mask "PF" and Room (index 3), the mask
            // is too short, so the default PharmUploadOnly is returned.
            return GetOwnership(_patientFieldOwnership, (int)field, GetDefaultFieldOwnership(field));
        }

        public FieldOwnership GetOrderFieldOwnership(OrderFields field)
        {
            return GetOwnership(_orderFieldOwnership, (int)field, GetDefaultOrderFieldOwnership(field));
        }

        #endregion

        #region Abstract ownership logic

        /// <summary>
        /// Resolves a single character of a mask to an ownership value. The default comes back when
        /// the mask is null, shorter than position+1, or holds any other character at that spot,
        /// including the space padding that SetOwnership writes.
        /// </summary>
        private FieldOwnership GetOwnership(string mask, int position, FieldOwnership defaultOwnership)
        {
            string mask0 = mask ?? "";

            if (mask0.Length > position)
            {
                switch (mask0[position])
                {
                    // The letter mapping must stay the inverse of the one in SetOwnership, or a
                    // value that is written would read back differently.
                    case 'P':
                        return FieldOwnership.Pharmacy;
                    case 'F':
                        return FieldOwnership.Facility;
                    case 'U':
                        return FieldOwnership.PharmUploadOnly;
                    case 'X':
                        return FieldOwnership.PharmIfExists;
                    default:
                        return defaultOwnership;
                }
            }
            else
                return defaultOwnership;
        }

        /// <summary>
        /// Returns a new mask with one position replaced and leaves the input string unchanged. The
        /// enum is checked first, so an undefined value throws before any mask work is done.
        /// </summary>
        private string SetOwnership(string mask, int position, FieldOwnership ownership)
        {
            char own;
            switch (ownership)
            {
                case ImportSettings.FieldOwnership.Facility:
                    own = 'F';
                    break;
                case ImportSettings.FieldOwnership.PharmUploadOnly:
                    own = 'U';
                    break;
                case ImportSettings.FieldOwnership.Pharmacy:
                    own = 'P';
                    break;
                case ImportSettings.FieldOwnership.PharmIfExists:
                    own = 'X';
                    break;
                default:
                    throw new ArgumentException("Invalid FieldOwnership value");
            }

            string mask0 = mask ?? "";

            // Pads a short mask with spaces up to the target index. For example, a null mask with
            // position 3 set to Facility becomes "   F", and positions 0 to 2 then read as their
            // defaults.
            if (mask0.Length <= position)
                mask0 = mask0.PadRight(position + 1, ' ');

            // Strings are immutable, so the character is replaced in a copy and a new string is
            // built from it.
            char[] c = mask0.ToCharArray();
            c[position] = own;
            return new string(c);
        }

        public void SettPatientFieldOwnership(PatientFields field, FieldOwnership ownership)
        {
            // Goes through the PatientFieldMask property so the new mask is stored with
            // SetPropertyValue.
            PatientFieldMask = SetOwnership(PatientFieldMask, (int)field, ownership);
        }

        public void SetOrderFieldOwnership(OrderFields field, FieldOwnership ownership)
        {
            // Same as the patient method, but the new mask goes through OrderFieldMask.
            OrderFieldMask = SetOwnership(OrderFieldMask, (int)field, ownership);
        }

        #endregion

        #region MasterData related

        /// <summary>
        /// List of providers
        /// </summary>
        public ImportProviders Providers
        {
            // Loads on first access when Init(true) skipped it or Save cleared it; from then on
            // IsDirty and Save(ISession) include the list.
            get { return _providers ?? (_providers = ImportProviders.Get(_GUID)); }
        }
        #endregion
        #endregion

        #region Ownership bit mask

        #region ADT_Methods
        #endregion

        #region Order_Methods

        #region Pharma APIs
        public string InterfaceConfigXML
        {
            get { return _interfaceXML; }
            set { SetPropertyValue(ref _interfaceXML, value, "InterfaceConfigXML"); }
        }
        public string PatientFieldMask 
        {
            get { return _patientFieldOwnership; }
            set { SetPropertyValue(ref _patientFieldOwnership, value, "PatientFieldOwnership"); }
        }
        public string OrderFieldMask
        {
            get { return _orderFieldOwnership; }
            set { SetPropertyValue(ref _orderFieldOwnership, value, "OrderFieldMask"); }
        }
        #endregion

        #endregion

        #endregion

        #region Authentication-related
        /// <summary>
        /// No validation rules are registered for this type.
        /// </summary>
        protected override void AddBusinessRules()
        {

        }

        #endregion

        #region Data Access - Saving

        #region Data Access - Fetching
        /// <summary>
        /// Fetches the pharmacy-wide row, meaning the one whose facility column is null. When the
        /// fetch yields an object with an empty GUID (no row found), a fresh record is created and
        /// only its pharmacy GUID is filled in, written straight to the field.
        /// </summary>
        public static ImportSettings Get(Guid pharmacyGuid)
        {
            IdentityCriteria criteria = new IdentityCriteria(typeof(ImportSettings));
            criteria.Filter = ExtraFilter.And(
                ExtraFilter.Equals("PharmacyGuid", pharmacyGuid),
                ExtraFilter.IsNull("AssistedLivingCenterGuid")
                );

            ImportSettings settings = DataPortal.Fetch<ImportSettings>(criteria);
            if (settings._GUID == Guid.Empty)
            {
                settings = DataPortal.Create<ImportSettings>();
                settings._pharmacyGUID = pharmacyGuid;
            }
            return settings;
        }

        /// <summary>
        /// Has three outcomes. When a facility row exists, it is returned with the facility id set.
        /// When none exists and createNewForFacility is true, the result is an unsaved copy of the
        /// pharmacy-wide settings bound to the facility. Otherwise the pharmacy-wide settings come
        /// back unchanged, with FacilityId left as it was.
        /// </summary>
        public static ImportSettings Get(Guid pharmacyGuid, Guid facilityGuid, int facilityId, bool createNewForFacility)
        {
            IdentityCriteria criteria = new IdentityCriteria(typeof(ImportSettings));
            criteria.Filter = ExtraFilter.And(
                ExtraFilter.Equals("PharmacyGuid", pharmacyGuid),
                ExtraFilter.Equals("AssistedLivingCenterGuid", facilityGuid)
                );

            ImportSettings settings = DataPortal.Fetch<ImportSettings>(criteria);
            if (settings._GUID == Guid.Empty)
            {
                if (createNewForFacility)
                {
                    settings = Get(pharmacyGuid);
                    // Clearing the id makes the copy count as unsaved, so a new GUID is generated
                    // on insert. MarkNew then makes the copy and its loaded providers insert as
                    // new rows.
                    settings._GUID = Guid.Empty;
                    settings.MarkNew();
                    settings._alcGuid = facilityGuid;
                    settings._facilityId = facilityId;
                }
                else
                    settings = Get(pharmacyGuid);
            }
            else
                settings._facilityId = facilityId;

            return settings;
        }
        #endregion

        #region Dirty
        /// <summary>
        /// Set object to Dirty state, if required, either by BusinessBase or ProviderList base if it is dirty
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                // Providers that were never loaded count as clean; only a loaded, dirty list makes
                // the record dirty.
                return (base.IsDirty
                    || (_providers != null && _providers.IsDirty)
                    );
            }
        }

        #endregion

        #region Save
        /// <summary>
        /// Save settings on business base and their providers
        /// </summary>
        /// <returns>Import business settings</returns>
        public override ImportSettings Save()
        {
            // Before a deleted record is saved, all of its providers are removed one at a time,
            // which loads them first if needed, and the emptied list is saved. _providers is then
            // cleared so that a later access reloads it.
            if (IsDeleted)
            {
                while (Providers.Count > 0)
                    Providers.RemoveAt(0);
                Providers.Save();
                _providers = null;
            }

            return base.Save();
        }

        public override void Save(ISession session)
        {
            // The settings row is saved first, and the providers follow in the same session,
            // stamped with whatever _GUID holds at that point.
            base.Save(session);

            // Skips the providers when they were never loaded or have no changes.
            if (_providers != null && _providers.IsDirty)
            {
                // set the settings guid before saving
                foreach (ImportProvider p in Providers)
                {
                    // Providers not yet linked to this settings row, including ones copied from
                    // another row, get this settings GUID.
                    if (p.SettingsGuid != _GUID)
                        p.SettingsGuid = _GUID;
                }
                _providers.Save(session);
            }
        }
        #endregion

        #region Data Access - Creating a new record
        /// <summary>
        /// create a new table object
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            //No Initialization yet
        }
        #endregion

        #endregion      // Data Access

        #region Data access - RegisterState (for mobile serialization)
        /// <summary>
        /// The getState flag picks the direction of the copy. Every field, including the unmapped
        /// _providers and _facilityId, is listed under a key equal to its field name, and a new
        /// field must be added here to survive mobile serialization.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info,
            bool getState = false)
        {
            // Base state is registered before this class's fields.
            base.RegisterState(info, getState);
            GetOrSet<Guid>(info, "_GUID", ref _GUID, getState);
            GetOrSet<int>(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet<Guid>(info, "_pharmacyGUID", ref _pharmacyGUID, getState);
            GetOrSet<Guid?>(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet<bool>(info, "_smartFlipEnabled", ref _smartFlipEnabled, getState);
            GetOrSet<string>(info, "_smartFlipOptions", ref _smartFlipOptions, getState);
            GetOrSet<string>(info, "_patientFieldOwnership", ref _patientFieldOwnership, getState);
            GetOrSet<string>(info, "_orderFieldOwnership", ref _orderFieldOwnership, getState);
            GetOrSet<string>(info, "_interfaceXML", ref _interfaceXML, getState);
            GetOrSet<int>(info, "_changeOrderTypeDays", ref _changeOrderTypeDays, getState);
            GetOrSet<string>(info, "_dcOrdersOnDischarge", ref _dcOrdersOnDischarge, getState);
            GetOrSet<string>(info, "_reorderProviderName", ref _reorderProviderName, getState);
            GetOrSet<bool>(info, "_checkBeforeFlip", ref _checkBeforeFlip, getState);
            GetOrSet<string>(info, "_adtProviderName", ref _adtProviderName, getState);
            GetOrSet<int>(info, "_adtMethods", ref _adtMethods, getState);
            GetOrSet<string>(info, "_orderProviderName", ref _orderProviderName, getState);
            GetOrSet<int>(info, "_orderMethods", ref _orderMethods, getState);
            GetOrSet<bool>(info, "_useCommonTimes", ref _useCommonTimes, getState);
            GetOrSet<bool>(info, "_preventBackDating", ref _preventBackDating, getState);
            GetOrSet<int?>(info, "_fileTraceLevel", ref _fileTraceLevel, getState);
            GetOrSet<int?>(info, "_importLogTraceLevel", ref _importLogTraceLevel, getState);
            GetOrSet<ImportProviders>(info, "_providers", ref _providers, getState);
            GetOrSet<int?>(info, "_facilityId", ref _facilityId, getState);
        }
        #endregion
    }
}
