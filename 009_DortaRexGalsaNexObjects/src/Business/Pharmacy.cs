using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    [ChangeTracking(TypeName = "Pharmacy", GUIDMember="_pharmacyGuid", VersionMember="_recordVersion", Enabled=true)]
    [JoinedSubclass(Table = "tblPharmacy",
        NameType = typeof (Pharmacy),
        ExtendsType = typeof (OrganizationBase),
        SelectBeforeUpdate = true,
        Lazy = false,
        DynamicUpdate = true)]
    public class Pharmacy : GalsaNexOrganizationBase
    {
        /// <summary>
        /// The same PharmacyGuid column is both the joined-subclass key and a read-only property,
        /// so NHibernate never writes it through the property.
        /// </summary>
        [Key(1, Column = "PharmacyGuid")]
        [Property(2, Column = "PharmacyGUID", Type = "Guid",
            Access = "field", Insert = false, Update = false)]
        protected Guid _pharmacyGuid;

        /// <summary>
        /// Version column for optimistic concurrency.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        protected Int32 _recordVersion;

        [Property(Column = "AccountNumber", Type = "String", Length = 20, Access = "field")]
        private string _accountNumber;

        [Property(Column = "LastSyncDate", Type = "DateTime", Access = "field")]
        private DateTime _lastSyncDate;

        [Property(Column = "BarCodeRegex", Type = "String", Length = 200, Access = "field")]
        private string _barCodeRegex;

        [Property(Column = "DataProviderName", Type = "String", Length = 50, Access = "field")]
        private string _dataProviderName;

        /// <summary>
        /// YesNo columns store 'Y'/'N' characters, while the Boolean-typed columns use a bit type;
        /// keep each mapping type matched to its column.
        /// </summary>
        [Property(Column = "IntegratedReorders", Type = "YesNo", Access = "field")]
        private bool _integratedReorders;

        [Property(Column = "FacilityReOrdering", Type = "YesNo", Access = "field")]
        private bool _facilityReOrdering;

        [Property(Column = "DisableReorderMessaging", Type = "Boolean", Access = "field")]
        private bool _disableReorderMessaging;

        [Property(Column = "DisableFacilityMessaging", Type = "Boolean", Access = "field")]
        private bool _disableFacilityMessaging;

        [Property(Column = "DisableReorderComment", Type = "Boolean", Access = "field")]
        private bool _disableReorderComment;

        [Property(Column = "DrugInformationPath", Type = "String", Length = 500, Access = "field")]
        private string _drugInformationPath;

        [Property(Column = "InterfaceServiceComputer", Type = "String", Length = 50, Access = "field")]
        private string _interfaceUploadComputer;

        [Property(Column = "InterfaceServicePort", Type = "Int32", Access = "field")]
        private int? _interfaceServicePort;

        [Property(Column = "AllowInstructionOverride", Type = "YesNo", Access = "field")]
        private bool _allowInstructionOverride;

        [Property(Column = "ServerInstanceName", Type = "String", Length = 50, Access = "field")]
        private string _serverInstance;

        [Property(Column = "UploadFrequency", Type = "Int32", Access = "field")]
        private int? _uploadFrequency;

        [Property(Column = "SoftwarePackageName", Type = "String", Length = 50, Access = "field")]
        private String _softwarePkgName;

        /// <summary>
        /// Stores the facility request fields
        /// </summary>
        [Property(Column = "RequestFieldFlags", Type = "Int32", Access = "field", NotNull = false)]
        private int? _requestFields;

        /// <summary>
        /// These two fields have no underscore prefix, and the same names are used as keys in
        /// RegisterState; renaming one means changing both places.
        /// </summary>
        [Property(Column = "PreventNonPharmReorders", Type = "Boolean", Access = "field")]
        private bool preventReorders;

        [Property(Column = "AllowManualSplits", Type = "Boolean", Access = "field")]
        private bool allowManualSplits;

        [Property(Column = "EnforceOhioRestrictions", Type = "Boolean", Access = "field")]
        private bool _enforceOhioRestrictions;

        [Property(Column = "WebServiceAuthGUID", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _webAuthGuid;

        [Property(Column = "WebServiceAlias", Type = "String", Length = 100, Access = "field")]
        private String _webServiceAlias;

        public string AccountNumber
        {
            get { return _accountNumber; }
            // NoInlining keeps this setter as its own stack frame.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { SetPropertyValue(ref _accountNumber, value, "AccountNumber"); }
        }

        public DateTime LastSyncDate
        {
            get { return _lastSyncDate; }
            // The extra false argument is passed only for this property.
            set { SetPropertyValue(ref _lastSyncDate, value, "LastSyncDate", false); }
        }

        public string BarCodeRegex
        {
            get { return _barCodeRegex; }
            set { SetPropertyValue(ref _barCodeRegex, value, "BarCodeRegex"); }
        }

        public string DataProviderName
        {
            get { return GetPropertyString(_dataProviderName, true); }
            // Several setters pass a change name that differs from the property or column name
            // (here "InterfaceName"); change tracking may record these names, so they should not
            // be renamed casually.
            set { SetPropertyValue(ref _dataProviderName, value, "InterfaceName"); }
        }

        /// <summary>
        /// Indicates whether the pharmacy receives orders electronically
        /// </summary>
        public bool IntegratedReordersSupported
        {
            get { return GetPropertyValue(_integratedReorders); }
            set { SetPropertyValue(ref _integratedReorders, value, "UploadProcessing"); }
        }

        /// <summary>
        /// Indicates whether facility reordering can be enabled in this pharmacy database
        /// </summary>
        public bool FacilityReOrdering
        {
            get { return GetPropertyValue(_facilityReOrdering); }
            set { SetPropertyValue(ref _facilityReOrdering, value, "FacilityReordersEnabled"); }
        }

        /// <summary>
        /// Indicates whether during a reorder response that messaging events should be created.
        /// </summary>
        public bool DisableReorderMessaging
        {
            get { return GetPropertyValue(_disableReorderMessaging); }
            set { SetPropertyValue(ref _disableReorderMessaging, value, "DisableReorderMessaging"); }
        }

        /// <summary>
        /// Indicates whether the system should communicate the facility's reorder requests to the pharmacy
        /// </summary>
        public bool DisableFacilityMessaging
        {
            get { return GetPropertyValue(_disableFacilityMessaging); }
            set { SetPropertyValue(ref _disableFacilityMessaging, value, "DisableFacilityMessaging"); }
        }

        public Boolean PreventReorders
        {
            get { return GetPropertyValue(preventReorders); }
            set { SetPropertyValue(ref preventReorders, value, "PreventReorders"); }
        }
        public Boolean AllowManualSplits
        {
            get { return GetPropertyValue(allowManualSplits); }
            set { SetPropertyValue(ref allowManualSplits, value, "AllowManualSplits"); }
        }

        /// <summary>
        /// Indicates whether the facility has the option to selects a reorder comment or not
        /// </summary>
        public bool DisableReorderComment
        {
            get { return GetPropertyValue(_disableReorderComment); }
            set { SetPropertyValue(ref _disableReorderComment, value, "DisableReorderComments"); }
        }

        /// <summary>
        /// Holds the URL that may be accessed to complete a drug search (template URL)
        /// </summary>
        public string DrugInformationPath
        {
            get { return GetPropertyValue(_drugInformationPath); }
            set { SetPropertyValue(ref _drugInformationPath, value, "DrugInfoUrl"); }
        }

        /// <summary>
        /// The current computer to receive network uploads from the pharmacy
        /// </summary>
        public string InterfaceUploadComputer
        {
            get { return GetPropertyValue(_interfaceUploadComputer); }
            set { SetPropertyValue(ref _interfaceUploadComputer, value, "InterfaceComputer"); }
        }

        /// <summary>
        /// The port that the remote process is running off of to receive items. Defaults to 4790 when no positive port is set
        /// </summary>
        public int InterfaceServicePort
        {
            get
            {
                int port = this._interfaceServicePort.GetValueOrDefault();
                // Null, zero or negative all give 4790, and a stored 0 is never exposed.
                return port > 0 ? port : 4790;
            }
            set { SetPropertyValue(ref  _interfaceServicePort, value, "InterfacePort"); }
        }

        /// <summary>
        /// Indicates the amount of time between when a pharmacy uploads items and the facility checks for them. Specified in minutes
        /// </summary>
        public int UploadFrequency
        {
            // Only null falls back to 15 minutes; a stored 0 or a negative value is returned as
            // is.
            get { return this._uploadFrequency ?? 15; }
            set { SetPropertyValue(ref _uploadFrequency, value, "UploadFrequency"); }
        }

        /// <summary>
        /// The network instance that contains the GalsaNex database that the SyncService uses
        /// </summary>
        public string ServerInstance
        {
            get { return GetPropertyValue(_serverInstance); }
            set { SetPropertyValue(ref _serverInstance, value, "ServerInstance"); }
        }

        /// <summary>
        /// This property is set from the published deployment locations which are subsequently packaged with the application
        /// </summary>
        public String SoftwarePackageName
        {
            get { return GetPropertyValue(_softwarePkgName); }
            set { SetPropertyValue(ref _softwarePkgName, value, "SoftwarePackageName"); }
        }

        /// <summary>
        /// The setting that indicates to another party that direction changes and instructions changes qualifies as a user notifiable after hours medication event
        /// </summary>
        public bool AllowInstructionOverride
        {
            get { return GetPropertyValue(this._allowInstructionOverride); }
            set { SetPropertyValue(ref this._allowInstructionOverride, value, "AllowInstructionsOverride"); }
        }

        /// <summary>
        /// Specifies whether ohio-specific business rules are enforced on this facility
        /// </summary>
        public bool EnforceOhioRestrictions
        {
            get { return GetPropertyValue(this._enforceOhioRestrictions); }
            set { SetPropertyValue(ref this._enforceOhioRestrictions, value, "EnforceOhioRestrictions"); }
        }

        /// <summary>
        /// Indicates whether the zpl for "STAT" should be shown on the label
        /// </summary>
        public bool ShowRequestSTATField
        {
            // The flag getters and setters go through RequestFields, so a null column reads as no
            // flags set.
            get { return ((RequestFields & Business.RequestFields.STAT) > 0); }
            set { this.RequestFields = (Business.RequestFields)GetNewMaskValue((Int32)this.RequestFields, (Int32)Business.RequestFields.STAT, value); }
        }

        /// <summary>
        /// Indicates whether the zpl for "Do Not Fill" should be shown on the label
        /// </summary>
        public bool ShowRequestDoNotFillField
        {
            get { return ((RequestFields & Business.RequestFields.DoNotFill) > 0); }
            set { this.RequestFields = (Business.RequestFields)GetNewMaskValue((Int32)this.RequestFields, (Int32)Business.RequestFields.DoNotFill, value); }
        }

        /// <summary>
        /// Indicates whether the zpl for "Do Not Allow Generic Substitution" should be shown on the label
        /// </summary>
        public bool ShowRequestAllowSubField
        {
            get { return ((RequestFields & Business.RequestFields.AllowSubstitutions) > 0); }
            set { this.RequestFields = (Business.RequestFields)GetNewMaskValue((Int32)this.RequestFields, (Int32)Business.RequestFields.AllowSubstitutions, value); }
        }

        /// <summary>
        /// Helper method to flip or set a flag value.
        /// </summary>
        /// <param name="currentVal">the current integer value of the bitmask</param>
        /// <param name="flag">the flag to change</param>
        /// <param name="set">Indicates whether the value should be added or removed</param>
        private int GetNewMaskValue(int currentVal, int flag, bool set)
        {
            // Returns the value unchanged when the flag is already in the wanted state. For
            // example, value 5 with flag 4: clearing gives 1, and setting gives 5.
            bool isFlagSet = ((currentVal & flag) != 0);
            if (isFlagSet != set)
            {
                if (isFlagSet)
                {
                    return (currentVal & ~flag);
                }
                else
                {
                    return (currentVal | flag);
                }
            }

            return currentVal;
        }

        public RequestFields RequestFields
        {
            // A null column maps to 0, meaning no flags.
            get { return GetPropertyValue((RequestFields)(this._requestFields ?? 0)); }
            set { SetPropertyValue(ref this._requestFields, (Int32)value, "RequestFields"); }
        }

        /// <summary>
        /// The Authorization GUID for the authenticating party to allow web transactions to occur for mobile processing
        /// </summary>
        public Guid? WebServiceAuthorizationGuid
        {
            get { return GetPropertyValue(_webAuthGuid); }
            set { SetPropertyValue(ref this._webAuthGuid, value, "WebServiceAuthGuid"); }
        }

        /// <summary>
        /// Indicates the hostname of the interface web service running on the Pharmacy.
        /// </summary>
        public String WebServiceAlias
        {
            get { return GetPropertyValue(_webServiceAlias); }
            set { SetPropertyValue(ref this._webServiceAlias, value, "WebServiceAlias"); }
        }




        /// <summary>
        /// Used to clip off unwanted portions of the scanned barcode, i.e., the lot number on the end.
        /// </summary>
        /// <param name="scannedBarCode">A value scanned from a barcode</param>
        /// <returns>A string of the butchered value</returns>
        public string ProcessBarCode(string scannedBarCode)
        {
            // No pattern, null or empty, keeps the scan as it is.
            if (!string.IsNullOrEmpty(_barCodeRegex))
            {

                // The first match is returned, and no match gives an empty string rather than the
                // raw scan. For example, the pattern ^\d{10} on 0123456789LOT42 gives 0123456789.
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(this._barCodeRegex);
                return reg.Match(scannedBarCode).Value;
            }
            else
                return scannedBarCode;
        }



        #region Overridden Properties

        /// <summary>
        /// Shows all organizations affiliated with this pharmacy
        /// </summary>
        public override OrganizationList AffiliatedOrganizations
        {
            get { return OrganizationList.GetACLListForPharmacy(OrganizationId, false); }
        }

        public TreatmentList GetTreatmentList(DateTime asOfDate)
        {
            return TreatmentList.GetPharmacyRXList(OrganizationId, asOfDate);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns a <see cref="Pharmacy"/> based on the GUID and alias properties for a web service call.
        /// </summary>
        /// <param name="webAuthGuid">The GUID of the web service</param>
        /// <param name="webAlias">The alias that aligns with the GUID</param>
        /// <returns>A pharmacy object with the matching password</returns>
        public static Pharmacy GetForWebService(Guid webAuthGuid, String webAlias)
        {
            // The filter needs both the GUID and the alias to match.
            Pharmacy pharm = GalsaNex.Core.DataPortal.Fetch<Pharmacy>(new GalsaNex.Core.IdentityCriteria(typeof(Pharmacy))
            {
                Filter = GalsaNex.Core.Sql.Filtration.ExtraFilter.And(
                    GalsaNex.Core.Sql.Filtration.ExtraFilter.Equals("WebServiceAuthGuid", webAuthGuid),
                    GalsaNex.Core.Sql.Filtration.ExtraFilter.Equals("WebServiceAlias", webAlias))
            });
            // No match is detected by an empty organization GUID on the fetched object, so callers
            // get null rather than a blank pharmacy.
            if (pharm._orgGUID == Guid.Empty)
                return null; //no matching pharmacy was found
            else
                return pharm;
        }
        #endregion


        #region Validation and Business Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }


        #endregion

        #region State Management

        /// <summary>
        /// Every persisted field must be listed here, and the key strings must stay the same on
        /// both the get and set sides.
        /// </summary>
        protected override void RegisterState(GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            // The base state comes first, then these fields.
            base.RegisterState(info, getState);

            GetOrSet(info, "_pharmacyGuid", ref _pharmacyGuid, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_accountNumber", ref _accountNumber, getState);
            GetOrSet(info, "_lastSyncDate", ref _lastSyncDate, getState);
            GetOrSet(info, "_barCodeRegex", ref _barCodeRegex, getState);
            GetOrSet(info, "_dataProviderName", ref _dataProviderName, getState);
            GetOrSet(info, "_integratedReorders", ref _integratedReorders, getState);
            GetOrSet(info, "_facilityReOrdering", ref _facilityReOrdering, getState);
            GetOrSet(info, "_disableReorderMessaging", ref _disableReorderMessaging, getState);
            GetOrSet(info, "_disableFacilityMessaging", ref _disableFacilityMessaging, getState);
            GetOrSet(info, "_disableReorderComment", ref _disableReorderComment, getState);
            GetOrSet(info, "_drugInformationPath", ref _drugInformationPath, getState);
            GetOrSet(info, "_interfaceUploadComputer", ref _interfaceUploadComputer, getState);
            GetOrSet(info, "_interfaceServicePort", ref _interfaceServicePort, getState);
            GetOrSet(info, "_allowInstructionOverride", ref _allowInstructionOverride, getState);
            GetOrSet(info, "_serverInstance", ref _serverInstance, getState);
            GetOrSet(info, "_uploadFrequency", ref _uploadFrequency, getState);
            GetOrSet(info, "_softwarePkgName", ref _softwarePkgName, getState);
            GetOrSet(info, "_requestFields", ref _requestFields, getState);
            GetOrSet(info, "preventReorders", ref preventReorders, getState);
            GetOrSet(info, "allowManualSplits", ref allowManualSplits, getState);
            GetOrSet(info, "_enforceOhioRestrictions", ref _enforceOhioRestrictions, getState);
            GetOrSet(info, "_webAuthGuid", ref _webAuthGuid, getState);
            GetOrSet(info, "_webServiceAlias", ref _webServiceAlias, getState);
        }

        #endregion



        #region Construction

        public Pharmacy()
        {
            // SqlDateTime.MinValue is used instead of DateTime.MinValue because the SQL datetime
            // column cannot hold dates earlier than 1753.
            _lastSyncDate = SqlDateTime.MinValue.Value;
            // The empty regex makes ProcessBarCode return scans unchanged.
            _barCodeRegex = String.Empty;
            _dataProviderName = String.Empty;
            this._facilityReOrdering = true;
            this._disableReorderMessaging = true;
            this._disableFacilityMessaging = true;
            this._disableReorderComment = true;
            // {0} is the placeholder for the drug search text.
            this._drugInformationPath = @"http://search.medscape.com/drug-reference-search?newSearch=1&queryText={0}";
            this._interfaceUploadComputer = String.Empty;
            this.preventReorders = true;
            this.allowManualSplits = true;
        }
        #endregion
    } //Pharmacy
}
