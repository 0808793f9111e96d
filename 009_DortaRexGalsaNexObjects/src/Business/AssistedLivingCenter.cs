/*
 * Holds one assisted living center's settings as a persisted business object. Its columns live in
 * a table joined to the organization base. It is also the entry point for loading the center's
 * lookup lists, patient lists, carts, time slots and reminders, mostly keyed by the organization
 * GUID or id. Each setting pairs a mapped private field with a property that reads through
 * GetPropertyValue or GetPropertyValue_Fast and writes through SetPropertyValue; several setters
 * add change-log entries by passing a local copy. A nested CyclesInfoHolder stores no settings
 * itself and reaches the center's cycle fields through a back-reference that the constructor and
 * OnSetState must set. RegisterState lists the fields that travel with a serialized copy, and a
 * nested command finds which center owns a pharmacy code.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business.Enums;
using GalsaNex.Security;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Validation;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Business.PrintReportParameters;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Objects.Utils;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

namespace DortaRex.GalsaNex.Objects.Business
{
  [Serializable]
  [JoinedSubclass( Table = "tblAssistedLivingCenter", NameType = typeof( AssistedLivingCenter ), ExtendsType = typeof( OrganizationBase ), SelectBeforeUpdate = true, Lazy = false, DynamicUpdate = true )]
  [ChangeTracking( TypeName = "AssistedLivingCenter", Enabled = true, GUIDMember = "_alcId", VersionMember = "_recordVersion" )]
  public class AssistedLivingCenter : GalsaNexOrganizationBase
  {
    #region BusinessProperties

    /// <summary>
    /// The holder is created here and pointed back at this center because every CyclesInfo member
    /// dereferences Alc. A freshly built center therefore never exposes a holder without its owner.
    /// </summary>
    public AssistedLivingCenter()
    {
      _cyclesInfo = new CyclesInfoHolder
      {
        Alc = this
      };
    }

    /// <summary>
    /// Mapped both as the joined-subclass key and as a property that NHibernate never inserts or
    /// updates. ChangeTracking names it as the GUID member. RegisterState also carries it.
    /// </summary>
    [Key( 1, Column = "AssistedLivingCenterGUID" )]
    [Property( 2, Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field", Insert = false, Update = false )]
    protected Guid _alcId;

    /// <summary>
    /// NHibernate version column, also named as ChangeTracking's VersionMember. NHibernate checks
    /// it and increments it on each update, so saving a copy read before someone else's save fails
    /// instead of overwriting it.
    /// </summary>
    [Version( 3, Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32" )]
    protected int _recordVersion;

    /// <summary>
    /// Overrides supply EditFacilitySettings and this center's OrganizationId as the edit right and
    /// key. Save below also demands EditFacilitySettings directly.
    /// </summary>
    protected override SecurityRight? EditRight => SecurityRight.EditFacilitySettings;
    protected override object EditOrgKey => OrganizationId;

    [Property( Column = "EnableAssessmentFlag", Type = "Boolean", Access = "field" )]
    private bool _enableAssessFlag;
    public bool EnableAssessmentFlag { get { return GetPropertyValue_Fast( _enableAssessFlag ); } set { SetPropertyValue( ref _enableAssessFlag, value ); } }

    [Property( Column = "RequireWitnessOnReceiveCtl", Type = "Boolean", Access = "field" )]
    private bool _requireWitnessOnReceiveCtl;
    public bool RequireWitnessOnReceiveCtl { get { return GetPropertyValue_Fast( _requireWitnessOnReceiveCtl ); } set { SetPropertyValue( ref _requireWitnessOnReceiveCtl, value ); } }
    [Property( Column = "RequireWitnessOnReceiveAll", Type = "Boolean", Access = "field" )]
    private bool _requireWitnessOnReceiveAll;
    public bool RequireWitnessOnReceiveAll { get { return GetPropertyValue_Fast( _requireWitnessOnReceiveAll ); } set { SetPropertyValue( ref _requireWitnessOnReceiveAll, value ); } }

    [Property( Column = "EnableSecondSignatureForMedPass", Type = "Boolean", Access = "field" )]
    private bool _enableSecondSignatureForMedPass;
    public bool EnableSecondSignatureForMedPass { get { return GetPropertyValue_Fast( _enableSecondSignatureForMedPass ); } set { SetPropertyValue( ref _enableSecondSignatureForMedPass, value ); } }
    /// <summary>
    /// Kept as one string column of up to 4000 characters; this class does not parse it.
    /// </summary>
    [Property( Column = "SecondSignatureForUserRoles", Type = "String", Length = 4000, Access = "field" )]
    private string _secondSignatureForUserRoles;
    public string SecondSignatureForUserRoles { get { return GetPropertyValue_Fast( _secondSignatureForUserRoles ); } set { SetPropertyValue( ref _secondSignatureForUserRoles, value ); } }
    [Property( Column = "SecondSignatureForMedPassType", Type = "String", Length = 50, Access = "field" )]
    private string _secondSignatureForMedPassType;
    /// <summary>
    /// The column holds text, not a number. The getter converts the stored string with ToEnum, and
    /// the setter stores value.AsString() in a 50-character column.
    /// </summary>
    public SecondSignatureType SecondSignatureForMedPassType
    {
      get { return GetPropertyValue_Fast( _secondSignatureForMedPassType.ToEnum() ); }
      set { SetPropertyValue( ref _secondSignatureForMedPassType, value.AsString() ); }
    }

    /// <summary>
    /// Must be non-zero and load as a Pharmacy for the ValidPharmacyGuidSpecified rule to pass.
    /// </summary>
    [Property( 4, Column = "PharmacyId", Type = "Int32", Access = "field" )]
    private int _pharmacyId;
    public int PharmacyId { get { return GetPropertyValue_Fast( _pharmacyId ); } set { SetPropertyValue( ref _pharmacyId, value ); } }

    /// <summary>
    /// Starts as an empty string rather than null. PharmacyCodeExistsCommand searches this column
    /// across all centers.
    /// </summary>
    [Property( 5, Column = "PharmacyALCCode", Type = "String", Length = 30, Access = "field" )]
    private string _pharmacyALCCode = string.Empty;
    public string PharmacyALCCode { get { return GetPropertyValue_Fast( _pharmacyALCCode ); } set { SetPropertyValue( ref _pharmacyALCCode, value ); } }

    /// <summary>
    /// A new center starts with three shifts; a loaded row overwrites the value.
    /// </summary>
    [Property( Column = "ShiftsCount", Type = "Int32", Access = "field")]
    private int _shiftsCount = 3;
    public int ShiftsCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPropertyValue_Fast( _shiftsCount );
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => SetPropertyValue( ref _shiftsCount, value );
    }

    /// <summary>
    /// PhysicianOrderText_Bottom keeps the column name PhysicianOrderText and passes that name to
    /// SetPropertyValue. The name recorded for a change therefore differs from the property name.
    /// </summary>
    [Property( 6, Column = "PhysicianOrderText", Type = "StringClob", Access = "field" )]
    private string _physOrderText;
    public string PhysicianOrderText_Bottom { get { return GetPropertyValue( _physOrderText ); } set { SetPropertyValue( ref _physOrderText, value, "PhysicianOrderText" ); } }
    [Property( Column = "PhysicianOrderText_EveryPage", Type = "StringClob", Access = "field" )]
    private string _physOrderText_EveryPage;
    public string PhysicianOrderText_EveryPage { get { return GetPropertyValue( _physOrderText_EveryPage ); } set { SetPropertyValue( ref _physOrderText_EveryPage, value ); } }

    [Property( Column = "LeaveOfAbsenseText", Type = "StringClob", Access = "field" )]
    private string _leaveOfAbsenseText;
    public string LeaveOfAbsenseText { get { return GetPropertyValue( _leaveOfAbsenseText ); } set { SetPropertyValue( ref _leaveOfAbsenseText, value ); } }

    /// <summary>
    /// Mapped with NHibernate's YesNo type, so the column holds a Y or N character rather than a
    /// bit. A new center starts with offline enabled.
    /// </summary>
    [Property( 7, Column = "OfflineEnabled", Type = "YesNo", Access = "field")]
    private bool _offlineEnabled = true;

    public bool OfflineEnabled
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPropertyValue( _offlineEnabled );
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => SetPropertyValue( ref _offlineEnabled, value );
    }

    [Property( 8, Column = "ServicingPharmacyCode", Type = "String", Length = 30, Access = "field" )]
    private string _servicingPharmacyCode;
    public string ServicingPharmacyCode { get { return GetPropertyValue( _servicingPharmacyCode ); } set { SetPropertyValue( ref _servicingPharmacyCode, value ); } }
    /// <summary>
    /// The only flag here mapped with NotNull; new centers start with inventory tracking on.
    /// </summary>
    [Property( 8, Column = "TrackInventory", Type = "Boolean", Access = "field", NotNull = true)]
    private bool _trackInventory = true;
    public bool TrackInventory { get { return GetPropertyValue_Fast( _trackInventory ); } set { SetPropertyValue( ref _trackInventory, value ); } }

    /// <summary>
    /// A new center starts with the text "PRO"; it is exposed through SoftwareLicenseType further
    /// down.
    /// </summary>
    [Property( 8, Column = "SoftwareLicenseType", Type = "String", Length = 50, Access = "field" )]
    private string _softwareLicenseType = "PRO";

    /// <summary>
    /// Only the fields are mapped here; their public properties follow. SepTreatments maps its own
    /// field further down.
    /// </summary>
    [Property( Column = "SepTreatmentCart", Type = "Boolean", Access = "field" )]
    private bool _sepTreatmentCart;
    [Property( Column = "TrackADL", Type = "Boolean", Access = "field" )]
    private bool _trackADL;
    [Property( Column = "RecordDurationADL", Type = "Boolean", Access = "field" )]
    private bool _recordDurationADL;
    [Property( Column = "SepADLCart", Type = "Boolean", Access = "field" )]
    private bool _sepADLCart;

    /// <summary>
    /// Reads and writes _sepTreatments, which is declared later with its mapping. GetPassTimeSlots
    /// uses it to pick the group that ADL borrows time slots from.
    /// </summary>
    public bool SepTreatments
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPropertyValue_Fast( _sepTreatments );
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => SetPropertyValue( ref _sepTreatments, value );
    }

    /// <summary>
    /// Both GetCartReminders overloads copy this into CartOptions.TreatSeparated.
    /// </summary>
    public bool SepTreatmentCart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPropertyValue_Fast( _sepTreatmentCart );
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => SetPropertyValue( ref _sepTreatmentCart, value );
    }

    public bool TrackADL
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPropertyValue_Fast( _trackADL );
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => SetPropertyValue( ref _trackADL, value );
    }


    /// <summary>
    /// Both GetCartReminders overloads copy this into CartOptions.ADLSeparated.
    /// </summary>
    public bool SepADLCart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPropertyValue_Fast( _sepADLCart );
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => SetPropertyValue( ref _sepADLCart, value );
    }

    public bool RecordDurationADL
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => GetPropertyValue_Fast( _recordDurationADL );
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => SetPropertyValue( ref _recordDurationADL, value );
    }


    /// <summary>
    /// True only when ADL tracking is on and ADL also has its own cart; either flag alone gives
    /// false.
    /// </summary>
    public bool ADLCartsEnabled => TrackADL && SepADLCart;

    [Property( Column = "TrialEndDate", Type = "DateTime", Access = "field" )]
    private DateTime? _trialEndDate;
    /// <summary>
    /// Cache for HasPatientsWithPhysicalId, where null means not yet computed. It has no mapping
    /// attribute, so it is no column, but RegisterState still serializes it.
    /// </summary>
    private bool? _hasPatientsWithPhysicalId;


    public string SoftwareLicenseType { get { return GetPropertyValue( _softwareLicenseType ); } set { SetPropertyValue( ref _softwareLicenseType, value ); } }
    public DateTime? TrialEndDate { get { return GetPropertyValue( _trialEndDate ); } set { SetPropertyValue( ref _trialEndDate, value ); } }

    [Property( Column = "AutoUploadData", Type = "Boolean", Access = "field" )]
    private bool _autoUpload = true;
    public bool AutoUploadData { get { return GetPropertyValue( _autoUpload ); } set { SetPropertyValue( ref _autoUpload, value ); } }

    [Property( Column = "SepTreatments", Type = "Boolean", Access = "field" )]
    private bool _sepTreatments = false;
    [Property( Column = "RequirePhysicalID", Type = "Boolean", Access = "field" )]
    private bool _requirePhysicalID = false;
    public bool RequirePhysicalID { get { return GetPropertyValue( _requirePhysicalID ); } set { SetPropertyValue( ref _requirePhysicalID, value ); } }

    /// <summary>
    /// Loads the active patient list once, without extra data, and caches whether any patient has a
    /// PhysicalID that is not null, empty or whitespace. Later reads return the cached answer even
    /// after patients change, since nothing in this class clears it. Example: three active patients
    /// with PhysicalID null, " " and "A1" give true, because only the third counts.
    /// </summary>
    public bool HasPatientsWithPhysicalId
    {
      get
      {
        if ( !_hasPatientsWithPhysicalId.HasValue )
        {
          var patients = GetPatientList( PatientList.Filter.Active, false );
          _hasPatientsWithPhysicalId = patients.Count( x => !string.IsNullOrWhiteSpace( x.PhysicalID ) ) > 0;
        }
        return _hasPatientsWithPhysicalId.Value;
      }
    }

    /// <summary>
    /// Screen hiding starts off for a new center, with a five-minute interval ready once it is
    /// turned on.
    /// </summary>
    [Property( Column = "AutoHideScreen", Type = "Boolean", Access = "field" )]
    private bool _autoHideScreen = false;
    [Property( Column = "AutoHideIntervalInMin", Type = "Int32", Access = "field" )]
    private int _autoHideIntervalInMin = 5;
    [Property( Column = "RequirePasswordWhenUnhiding", Type = "Boolean", Access = "field" )]
    private bool _requirePasswordWhenUnhiding;

    public bool AutoHideScreen { get { return GetPropertyValue( _autoHideScreen ); } set { SetPropertyValue( ref _autoHideScreen, value ); } }
    public int AutoHideIntervalInMin { get { return GetPropertyValue( _autoHideIntervalInMin ); } set { SetPropertyValue( ref _autoHideIntervalInMin, value ); } }
    public bool RequirePasswordWhenUnhiding { get { return GetPropertyValue( _requirePasswordWhenUnhiding ); } set { SetPropertyValue( ref _requirePasswordWhenUnhiding, value ); } }

    [Property( Column = "TrackEmergencySupply", Type = "Boolean", Access = "field" )]
    private bool _trackEmergencySupply = false;
    public bool TrackEmergencySupply { get { return GetPropertyValue( _trackEmergencySupply ); } set { SetPropertyValue( ref _trackEmergencySupply, value ); } }

    /// <summary>
    /// The column holds text written by TreatmentReview.ToString and read back by
    /// TreatmentReview.ToLevelOfReview. A new center starts at ReviewRequired.
    /// </summary>
    [Property( Column = "LevelOfReview", Type = "String", Access = "field" )]
    private string _levelOfReview = TreatmentReview.ToString(TreatmentReview.LevelOfReview.ReviewRequired);
    public TreatmentReview.LevelOfReview LevelOfReview { get { return TreatmentReview.ToLevelOfReview(GetPropertyValue(_levelOfReview)); } set { SetPropertyValue(ref _levelOfReview, TreatmentReview.ToString(value)); } }

    /// <summary>
    /// Stored as an int and cast to the TreatmentReview.ReviewScope flags type.
    /// ReviewEnabledForType tests its individual bits.
    /// </summary>
    [Property( Column = "ReviewScope", Type = "Int32", Access = "field" )]
    private int _reviewScope = 7;
    public TreatmentReview.ReviewScope ReviewScope { get { return (TreatmentReview.ReviewScope)GetPropertyValue(_reviewScope); } set { SetPropertyValue(ref _reviewScope, (int)value); } }

    /// <summary>
    /// Starting password policy for a new center: expiration off with 30 days ready, strong
    /// passwords off with length 6 and at least one non-alphabetic character.
    /// </summary>
    [Property( Column = "UsePasswordExpiration", Type = "Boolean", Access = "field" )]
    private bool _usePasswordExpiration = false;
    [Property( Column = "PasswordExpirationDays", Type = "Int32", Access = "field" )]
    private int _passwordExpirationDays = 30;
    [Property( Column = "UseStrongPassword", Type = "Boolean", Access = "field" )]
    private bool _useStrongPassword = false;
    [Property( Column = "StrongPasswordLength", Type = "Int32", Access = "field" )]
    private int _strongPasswordLength = 6;
    [Property( Column = "StrongPasswordNonAlphaCount", Type = "Int32", Access = "field" )]
    private int _strongPasswordNonAlphaCount = 1;
    /// <summary>
    /// The three flag-day columns are nullable. Their properties turn null into 7, so a row without
    /// a value acts like the default.
    /// </summary>
    [Property( Column = "ShowNewFlagDays", Type = "Int32", Access = "field", NotNull = false)]
    private int? _showNewFlagDays = 7;
    [Property( Column = "ShowExpiringFlagDays", Type = "Int32", Access = "field", NotNull = false)]
    private int? _showExpiringFlagDays = 7;
    [Property( Column = "ShowDCdFlagDays", Type = "Int32", Access = "field", NotNull = false)]
    private int? _showDCdFlagDays = 7;

    public bool UsePasswordExpiration { get => GetPropertyValue( _usePasswordExpiration ); set => SetPropertyValue( ref _usePasswordExpiration, value ); }
    public int PasswordExpirationDays { get => GetPropertyValue( _passwordExpirationDays ); set => SetPropertyValue( ref _passwordExpirationDays, value ); }
    public bool UseStrongPassword { get => GetPropertyValue( _useStrongPassword ); set => SetPropertyValue( ref _useStrongPassword, value ); }
    public int StrongPasswordLength { get => GetPropertyValue( _strongPasswordLength ); set => SetPropertyValue( ref _strongPasswordLength, value ); }
    public int StrongPasswordNonAlphaCount { get => GetPropertyValue( _strongPasswordNonAlphaCount ); set => SetPropertyValue( ref _strongPasswordNonAlphaCount, value ); }
    public int ShowNewFlagDays { get => GetPropertyValue( _showNewFlagDays ) ?? 7; set => SetPropertyValue( ref _showNewFlagDays, value ); }
    /// <summary>
    /// Start of the "new" window: midnight today minus ShowNewFlagDays, worked out from the local
    /// clock on every read. With 7 days it is midnight seven days ago.
    /// </summary>
    public DateTime ShowNewFlagDateTime { get { return DateTime.Now.Date.AddDays( -ShowNewFlagDays ); } }
    public int ShowExpiringFlagDays { get => GetPropertyValue( _showExpiringFlagDays ) ?? 7; set => SetPropertyValue( ref _showExpiringFlagDays, value ); }
    /// <summary>
    /// End of the "expiring" window: midnight today plus ShowExpiringFlagDays plus one day. With 7
    /// it is midnight eight days from today, so the whole seventh day ahead falls inside.
    /// </summary>
    public DateTime ShowExpiringFlagDateTime { get { return DateTime.Now.Date.AddDays( ShowExpiringFlagDays + 1 ); } }
    public int ShowDCdFlagDays { get => GetPropertyValue( _showDCdFlagDays ) ?? 7; set => SetPropertyValue( ref _showDCdFlagDays, value ); }

    /// <summary>
    /// Nullable division GUID. The attribute on the property tells change tracking which table and
    /// columns turn the GUID into a division name, and changes are recorded under "Division".
    /// </summary>
    [Property( Column = "CorporateDivisionGUID", Type = "Guid", Access = "field" )]
    private Guid? _divisionGuid;
    [ChangeTrackingProperty( FriendlyName = "Division", TableName = "tblOrganizationDivision", TableKeyField = "GUID", TableNameField = "DivisionName" )]
    public Guid? CorporateDivisionGuid { get { return GetPropertyValue_Fast( _divisionGuid ); } set { SetPropertyValue( ref _divisionGuid, value, "Division", true ); } }

    /// <summary>
    /// Read-only and read straight from the field, which is mapped in the Roles region at the end
    /// of the class.
    /// </summary>
    public bool DisableBuiltInRoles => _disableBuiltInRoles;

    /// <summary>
    /// Its field, also in the Roles region, starts as "F"; changes are recorded under the name
    /// "RoleScope".
    /// </summary>
    public string RoleScopeCode { get { return GetPropertyValue_Fast( _roleScopeCode ); } set { SetPropertyValue( ref _roleScopeCode, value, "RoleScope", true ); } }

    /// <summary>
    /// Null for a new center and nullable in the mapping; changes are recorded under
    /// "BarcodeFormat".
    /// </summary>
    [Property( Column = "BarcodeFormat", Type = "String", Length = 40, Access = "field", NotNull = false )]
    private string _barcodeFormat = null;
    public string BarcodeFormat { get { return GetPropertyValue_Fast( _barcodeFormat ); } set { SetPropertyValue( ref _barcodeFormat, value, "BarcodeFormat", true ); } }

    /// <summary>
    /// Delegates to TreatmentReview.IsReviewEnabled for the current LevelOfReview.
    /// ReviewEnabledForType returns false whenever this is false.
    /// </summary>
    public bool ReviewEnabled => TreatmentReview.IsReviewEnabled( LevelOfReview );

    /// <summary>
    /// True only when review is on and the treatment's runtime type has its bit set in ReviewScope.
    /// A medication needs the Medications bit, a physical treatment the Treatments bit, a vital
    /// sign the Vitals bit. Any other type, or a null treat, falls through to false. Example: with
    /// only Medications set, a MedicationTreatment gives true and a VitalSignTreatment gives false.
    /// </summary>
    public bool ReviewEnabledForType( Treatment treat )
    {
      if ( ReviewEnabled )
      {
        if ( treat is MedicationTreatment && ( ReviewScope & TreatmentReview.ReviewScope.Medications ) == TreatmentReview.ReviewScope.Medications )
          return true;
        if ( treat is PhysicalTreatment && ( ReviewScope & TreatmentReview.ReviewScope.Treatments ) == TreatmentReview.ReviewScope.Treatments )
          return true;
        if ( treat is VitalSignTreatment && ( ReviewScope & TreatmentReview.ReviewScope.Vitals ) == TreatmentReview.ReviewScope.Vitals )
          return true;
      }
      return false;
    }

    [Property( Column = "AllowOrdersIntervalInHours", Type = "Int32", Access = "field" )]
    private int _allowOrdersIntervalInHours = 0;
    public int AllowOrdersIntervalInHours { get { return GetPropertyValue( _allowOrdersIntervalInHours ); } set { SetPropertyValue( ref _allowOrdersIntervalInHours, value ); } }

    [Property( Column = "RecordSelfAdmin", Type = "Boolean", Access = "field" )]
    private bool _recordSelfAdmin;
    public bool RecordSelfAdmin { get { return GetPropertyValue( _recordSelfAdmin ); } set { SetPropertyValue( ref _recordSelfAdmin, value ); } }

    /// <summary>
    /// A new center starts with this set to true.
    /// </summary>
    [Property( Column = "DisableGatekeeper", Type = "Boolean", Access = "field" )]
    private bool _disableGatekeeper = true;
    public bool DisableGatekeeper { get { return GetPropertyValue( _disableGatekeeper ); } set { SetPropertyValue( ref _disableGatekeeper, value ); } }

    [Property( Column = "LockDisposalConfig", Type = "Boolean", Access = "field" )]
    private bool _lockDisposalConfig = false;
    public bool LockDisposalConfig { get { return GetPropertyValue( _lockDisposalConfig ); } set { SetPropertyValue( ref _lockDisposalConfig, value ); } }

    [Property( Column = "BehaviorsEnabled", Type = "Boolean", Access = "field" )]
    private bool _behaviorEnabled = false;
    public bool BehaviorEnabled { get { return GetPropertyValue( _behaviorEnabled ); } set { SetPropertyValue( ref _behaviorEnabled, value ); } }

    [Property( Column = "CorporateOrganizationId", Type = "Int32", Access = "field" )]
    private int? _corporateOrganizationId = null;
    public int? CorporateOrganizationId { get { return GetPropertyValue( _corporateOrganizationId ); } set { SetPropertyValue( ref _corporateOrganizationId, value ); } }

    [Property( Column = "MAREmailAddress", Type = "String", Length = 100, Access = "field" )]
    private string _marEmailAddress = null;
    public string MAREmailAddress { get { return GetPropertyValue( _marEmailAddress ); } set { SetPropertyValue( ref _marEmailAddress, value ); } }

    /// <summary>
    /// Null means no threshold is set; the property passes null through unchanged.
    /// </summary>
    [Property( Column = "PromptEarlyLateThreshold", Type = "Int32", Access = "field" )]
    private int? _earlyLateThreshold;
    public int? PromptEarlyLateThreshold { get { return GetPropertyValue( _earlyLateThreshold ); } set { SetPropertyValue( ref _earlyLateThreshold, value ); } }

    [Property( Column = "RequireNoteForExceedParams", Type = "Boolean", Access = "field" )]
    private bool _requireNoteForExceedParams = false;
    public bool RequireNoteForExceedParams { get { return GetPropertyValue( _requireNoteForExceedParams ); } set { SetPropertyValue( ref _requireNoteForExceedParams, value ); } }

    [Property( Column = "PreSelectEnabled", Type = "Boolean", Access = "field" )]
    private bool _preSelectEnabled = false;
    public bool PreSelectEnabled { get { return GetPropertyValue( _preSelectEnabled ); } set { SetPropertyValue( ref _preSelectEnabled, value ); } }

    [Property( Column = "PreSelectSameUser", Type = "Boolean", Access = "field" )]
    private bool _preSelectSameUser = false;
    public bool PreSelectSameUser { get { return GetPropertyValue( _preSelectSameUser ); } set { SetPropertyValue( ref _preSelectSameUser, value ); } }

    /// <summary>
    /// A null column reads as 0 through PreSelectTimeout. The setter stores whatever int it gets.
    /// </summary>
    [Property( Column = "PreSelectTimeoutMinutes", Type = "Int32", Access = "field", NotNull = false )]
    private int? _preSelectTimeout;
    public int PreSelectTimeout { get { return GetPropertyValue( _preSelectTimeout ) ?? 0; } set { SetPropertyValue( ref _preSelectTimeout, value ); } }

    /// <summary>
    /// Gates every reminder query below. Before this time comes, GetReminders and both
    /// GetCartReminders return a stub; afterwards it can move the start of their range forward.
    /// CycleStartDate also falls back to it. Changes are recorded under "GoLiveDate".
    /// </summary>
    [Property( Column = "GoLiveDateTime", Type = "DateTime", Access = "field" , NotNull = false)]
    private DateTime? _goLiveDateTime;
    public DateTime? GoLiveDateTime { get { return GetPropertyValue( _goLiveDateTime ); } set { SetPropertyValue( ref _goLiveDateTime, value, "GoLiveDate" ); } }

    [Property( Column = "MAROfRecordDate", Type = "DateTime", Access = "field", NotNull = false )]
    private DateTime? _marOfRecordDate;
    public DateTime? MARofRecordDate { get { return GetPropertyValue( _marOfRecordDate ); } set { SetPropertyValue( ref _marOfRecordDate, value, "MARofRecordDate" ); } }

    /// <summary>
    /// A new center starts at 60 minutes. The reminder methods pass this field to
    /// TreatmentReminders directly, not through the property.
    /// </summary>
    [Property( Column = "DefaultReminderMinutes", Type = "Int32", Access = "field" )]
    private int _defaultReminderMinutes = 60;
    public int DefaultReminderMinutes { get { return GetPropertyValue( _defaultReminderMinutes ); } set { SetPropertyValue( ref _defaultReminderMinutes, value, "ReminderMinutes" ); } }

    #region Hide invnetory from roles

    /// <summary>
    /// Role names kept as one comma-joined string of at most 100 characters, or null when none are
    /// hidden.
    /// </summary>
    [Property( Column = "HideInventoryFromRoles", Type = "String", Length = 100, Access = "field" )]
    private string _hideInventoryFromRoles = null;

    /// <summary>
    /// Array view of the stored list. Reading splits on commas without trimming, so "Aide, Nurse"
    /// yields "Aide" and " Nurse"; null or empty yields an empty array. Writing joins with commas
    /// and stores null for an empty array. A null array throws, because Length is read first.
    /// </summary>
    public string[] HideInventoryFromRoles
    {
      get
      {
        string hideInventoryFromRoles = GetPropertyValue( _hideInventoryFromRoles );
        if ( string.IsNullOrEmpty( hideInventoryFromRoles ) )
          return new string[0];

        return hideInventoryFromRoles.Split( ',' );
      }

      set
      {
        if ( value.Length == 0 )
          SetPropertyValue( ref _hideInventoryFromRoles, null, "HideInventoryFromRoles" );
        else
          SetPropertyValue( ref _hideInventoryFromRoles, String.Join( ",", value ), "HideInventoryFromRoles" );
      }
    }

    /// <summary>
    /// Returns true when no roles are hidden. Otherwise it looks only at the user's entries flagged
    /// IsRole and returns false when every one of them is hidden. Example: with Aide hidden, a user
    /// with Aide and Nurse gets true, but a user with Aide alone gets false. A user with no role
    /// entries also gets false, because All over an empty sequence is true. The hidden list is
    /// split again for each role checked.
    /// </summary>
    public bool GetUserCanSeeInventoryCount( UserIdentity curUser )
    {
      if ( HideInventoryFromRoles.Length == 0 )
        return true;

      return !curUser.UserWithRoleDetails.RolesDetails.Where( x => x.IsRole ).All( x => HideInventoryFromRoles.Contains( x.RoleName ) );
    }

    #endregion

    #region Shift Change Override

    /// <summary>
    /// Null means no value; the property passes it through unchanged.
    /// </summary>
    [Property( Column = "ShiftChangeTryCount", Type = "Int32", Access = "field" )]
    private int? _shiftChangeTryCount = null;
    public int? ShiftChangeTryCount { get { return GetPropertyValue( _shiftChangeTryCount ); } set { SetPropertyValue( ref _shiftChangeTryCount, value ); } }

    #endregion

    #region Lock Shift Count Config

    [Property( Column = "LockShiftCountConfig", Type = "Boolean", Access = "field" )]
    private bool _lockShiftCountConfig = false;
    public bool LockShiftCountConfig { get { return GetPropertyValue( _lockShiftCountConfig ); } set { SetPropertyValue( ref _lockShiftCountConfig, value ); } }

    #endregion

    #region Emergency MAR Download

    /// <summary>
    /// DownloadMARs is true whenever this value is non-empty. The setter passes false as the last
    /// SetPropertyValue argument.
    /// </summary>
    [Property( Column = "EmergencyMarPassword", Type = "String", Length = 100, Access = "field" )]
    private string _emergencyMarPassword = null;
    public string EmergencyMARPassword { get { return GetPropertyValue( _emergencyMarPassword ); } set { SetPropertyValue( ref _emergencyMarPassword, value, "EmergencyMARPassword", false ); } }

    #endregion

    [Property( Column = "EnablePtCenteredCare", Type = "Boolean", Access = "field" )]
    private bool _enablePtCenteredCare = false;
    public bool EnablePtCenteredCare { get { return GetPropertyValue( _enablePtCenteredCare ); } set { SetPropertyValue( ref _enablePtCenteredCare, value ); } }

    [Property( Column = "EnableOrderRequests", Type = "Boolean", Access = "field" )]
    private bool _enableOrderRequests;
    public bool EnableOrderRequests { get { return GetPropertyValue( _enableOrderRequests ); } set { SetPropertyValue( ref _enableOrderRequests, value ); } }

    [Property( Column = "ChartingNotesEnabled", Type = "Boolean", Access = "field" )]
    private bool _chartingNotesEnabled = false;
    public bool ChartingNotesEnabled { get { return GetPropertyValue( _chartingNotesEnabled ); } set { SetPropertyValue( ref _chartingNotesEnabled, value ); } }

    /// <summary>
    /// Depends only on whether an emergency MAR password is set, not on a separate flag.
    /// </summary>
    public bool DownloadMARs { get { return !string.IsNullOrEmpty( EmergencyMARPassword ); } }

    /// <summary>
    /// Mapped to the ServerInstanceName column and starts as an empty string. The setter turns null
    /// into "", so the property never stores null. The getter reads the field directly.
    /// </summary>
    [Property( Column = "ServerInstanceName", Type = "String", Length=100, Access = "field")]
    private string _serverGroup = "";

    public string ServerGroup { get => _serverGroup; set => SetPropertyValue( ref _serverGroup, value ?? "", "ServerGroup" ); }

    [Property( Column = "FacilityType", Type = "String", Length = 40, Access = "field" )]
    private string _facilityType = null;
    /// <summary>
    /// Stored as the type's Code string and turned back into a type by FacilityTypes.CodeToType on
    /// every read, without GetPropertyValue. A null value passed to the setter throws when Code is
    /// read.
    /// </summary>
    public FacilityType FacilityType { get { return FacilityTypes.CodeToType( _facilityType ); } set { SetPropertyValue( ref _facilityType, value.Code, "FacilityType" ); } }

    #region New Inventory

    [Property( Column = "InventoryPromptCtrlOnly", Type = "Boolean", Access = "field" )]
    private bool _inventoryPromptCtrlOnly;
    public bool InventoryPromptCtrlOnly { get { return GetPropertyValue( _inventoryPromptCtrlOnly ); } set { SetPropertyValue( ref _inventoryPromptCtrlOnly, value ); } }

    /// <summary>
    /// Int column used as a flag: the property reads any value above zero as true and writes 1 or
    /// 0.
    /// </summary>
    [Property( Column = "InventoryIncludeAllScope", Type = "Int32", Access = "field" )]
    private int _inventoryIncludeAllScope = 0;
    public bool InventoryIncludeAllScope { get { return GetPropertyValue( _inventoryIncludeAllScope ) > 0; } set { SetPropertyValue( ref _inventoryIncludeAllScope, value ? (short)1 : (short)0 ); } }

    [Property( Column = "BatchReorderEnabled", Type = "Boolean", Access = "field" )]
    private bool _batchReorderEnabled = false;
    public bool BatchReorderEnabled { get { return GetPropertyValue_Fast( _batchReorderEnabled ); } set { SetPropertyValue( ref _batchReorderEnabled, value ); } }

    /// <summary>
    /// These numbers are what the int column stores, so existing members must keep their values.
    /// </summary>
    public enum BatchReorderCycleEnum
    {
      CycleMonthly = 0,
      Cycle14Day = 1,
      Cycle28Day = 2
    }

    /// <summary>
    /// Stored as the enum's int value; a new center starts at CycleMonthly, which is 0.
    /// </summary>
    [Property( Column = "BatchReorderCycleType", Type = "Int32", Access = "field" )]
    private int _batchReorderCycleType = (int)BatchReorderCycleEnum.CycleMonthly;
    public BatchReorderCycleEnum BatchReorderCycleType { get { return (BatchReorderCycleEnum)GetPropertyValue( _batchReorderCycleType ); } set { SetPropertyValue( ref _batchReorderCycleType, (int)value ); } }

    [Property( Column = "ReorderQuantityEnabled", Type = "Boolean", Access = "field" )]
    private bool _reorderQuantityEnabled = false;
    public bool ReorderQuantityEnabled { get { return GetPropertyValue_Fast( _reorderQuantityEnabled ); } set { SetPropertyValue( ref _reorderQuantityEnabled, value ); } }

    /// <summary>
    /// Stored as the int value of ShiftChangeModeEnum, declared below; a new center starts at
    /// ShiftChangeDefault.
    /// </summary>
    [Property( Column = "ShiftChangeMode", Type = "Int32", Access = "field" )]
    private int _shiftChangeMode = (int)ShiftChangeModeEnum.ShiftChangeDefault;
    public ShiftChangeModeEnum ShiftChangeMode { get { return (ShiftChangeModeEnum)GetPropertyValue( _shiftChangeMode ); } set { SetPropertyValue( ref _shiftChangeMode, (int)value ); } }

    #endregion New Inventory

    /// <summary>
    /// The numbers are persisted through _shiftChangeMode, so existing members must keep them.
    /// </summary>
    public enum ShiftChangeModeEnum
    {
      ShiftChangeDefault = 0,
      ShiftChangeAdvanced = 1
    }

    [Property( Column = "StockItemsEnabled", Type = "Boolean", Access = "field" )]
    private bool _stockItemsEnabled = false;
    /// <summary>
    /// The getters of StockItemsEnabled and AlwaysShowPRN read their fields directly, without
    /// GetPropertyValue.
    /// </summary>
    public bool StockItemsEnabled { get { return _stockItemsEnabled; } set { SetPropertyValue( ref _stockItemsEnabled, value ); } }

    [Property( Column = "AlwaysShowPRN", Type = "Boolean", Access = "field" )]
    private bool _alwaysShowPrn = false;
    public bool AlwaysShowPRN { get { return _alwaysShowPrn; } set { SetPropertyValue( ref _alwaysShowPrn, value ); } }

    /// <summary>
    /// Int16 column that starts at 60 for a new center.
    /// </summary>
    [Property( Column = "PRNFollowUpMinutes", Type = "Int16", Access = "field" )]
    private short _prnFollowUpMinutes = 60;
    /// <summary>
    /// Any stored value below 30 reads as 60. Example: 15 reads as 60 and 45 reads as 45. The
    /// setter stores the raw value, so a saved 15 stays 15 in the column.
    /// </summary>
    public short PRNFollowUpMinutes { get { return _prnFollowUpMinutes >= 30 ? _prnFollowUpMinutes : (short)60; } set { SetPropertyValue( ref _prnFollowUpMinutes, value ); } }

    /// <summary>
    /// Nullable in both the column and the property, so null passes through instead of becoming
    /// false.
    /// </summary>
    [Property( Column = "PrintAllOnMAR", Type = "Boolean", Access = "field" , NotNull = false)]
    private bool? _printAllOnMAR;

    public bool? PrintAllOnMAR
    {
      get => _printAllOnMAR;
      set => SetPropertyValue( ref _printAllOnMAR, value );
    }

    #region DefaultCycleType

    /// <summary>
    /// Nullable Int16 columns: null reads as CycleFillType.OnDemand, and the setters cast the enum
    /// to short before storing it.
    /// </summary>
    [Property( Column = "DefaultImportCycleType", Type = "Int16", Access = "field", NotNull = false)]
    private short? _defaultImportCycleType;
    public CycleFillType DefaultImportCycleType { get { return (CycleFillType)(_defaultImportCycleType ?? (short)CycleFillType.OnDemand); } set { SetPropertyValue( ref _defaultImportCycleType, (short)value ); } }

    [Property( Column = "DefaultManualCycleType", Type = "Int16", Access = "field" , NotNull = false)]
    private short? _defaultManualCycleType;
    public CycleFillType DefaultManualCycleType { get { return (CycleFillType)(_defaultManualCycleType ?? (short)CycleFillType.OnDemand); } set { SetPropertyValue( ref _defaultManualCycleType, (short)value ); } }

    #endregion DefaultCycleType

    #region Synchronization With External Services

    /// <summary>
    /// Returns 1 when the column is null. It reads the field directly and has no setter.
    /// </summary>
    public int SyncType => _syncType ?? 1;

    [Property( Column = "SyncType", Type = "Int32", NotNull = false, Access = "field" )]
    private int? _syncType;

    #endregion

    #region Patient Vitals To Show

    [Property( Column = "PatientVitalsShown", Type = "String", Length = 500, Access = "field" , NotNull = false)]
    private string _patientVitalsShown = null;
    public string PatientVitalsShown { get { return GetPropertyValue( _patientVitalsShown ); } set { SetPropertyValue( ref _patientVitalsShown, value ); } }

    #endregion Patient Vitals To Show

    #region DrugInteraction Management

    /// <summary>
    /// Null reads as 0; the setter stores the int it receives.
    /// </summary>
    [Property( Column = "DrugInteractionMgmtLevel", Type = "Int32", NotNull = false, Access="field")]
    private int? _drugInteractionLevel;

    public int DrugInteractionMgmtLevel
    {
      get => _drugInteractionLevel ?? 0;
      set => SetPropertyValue( ref _drugInteractionLevel, value );
    }

    #endregion DrugInteraction Management

    #region Shift Change options

    /// <summary>
    /// This field and the next two have no underscore prefix and no private keyword, but they are
    /// private and are mapped and serialized like the rest. RegisterState names them as they stand.
    /// </summary>
    [Property( Column = "IncludeDcMedsInShiftChange", Type = "Boolean", Access = "field")]
    bool includeDcMedsInShiftChange = false;

    public bool IncludeDcMedsInShiftChange
    {
      get => includeDcMedsInShiftChange;
      set => SetPropertyValue( ref includeDcMedsInShiftChange, value );
    }

    [Property( Column = "StopShowingDcMeds", Type = "Boolean", Access = "field" )]
    bool stopShowingDcMeds = false;

    public bool StopShowingDcMeds
    {
      get => stopShowingDcMeds;
      set => SetPropertyValue( ref stopShowingDcMeds, value );
    }

    /// <summary>
    /// Has no initializer, so a new center starts at 0 days.
    /// </summary>
    [Property( Column = "StopShowingDcMedsDaysCount", Type = "Int32", Access = "field" )]
    int stopShowingDcMedsDaysCount;

    public int StopShowingDcMedsDaysCount
    {
      get => stopShowingDcMedsDaysCount;
      set => SetPropertyValue( ref stopShowingDcMedsDaysCount, value );
    }

    /// <summary>
    /// A new center starts at one day.
    /// </summary>
    [Property( Column = "ShowDischargedResidentInShiftChangeForDays", Type = "Int32", Access = "field" )]
    private int _showDischargedResidentInShiftChangeForDays = 1;

    public int ShowDischargedResidentInShiftChangeForDays
    {
      get => GetPropertyValue( _showDischargedResidentInShiftChangeForDays );
      set => SetPropertyValue( ref _showDischargedResidentInShiftChangeForDays, value );
    }

    #endregion Shift Change options

    #region Require Witness Flag

    /// <summary>
    /// Holds the int value of MedicationActivity.RequireWitness; changes are recorded under
    /// "RequireWitnessFlags".
    /// </summary>
    [Property( Column = "RequireWitnessFlags", Type = "Int32", Access = "field" )]
    private int _requireWitnessFlags;

    public MedicationActivity.RequireWitness RequireWitnessFlag
    {
      get => (MedicationActivity.RequireWitness)GetPropertyValue( _requireWitnessFlags );
      set => SetPropertyValue( ref _requireWitnessFlags, (int)value, "RequireWitnessFlags" );
    }

    #endregion Require Witness Flag

    #region Enable information order acknowledgement

    [Property( Column = "RequireInfoOrderAcknowledgement", Type = "Boolean", Access = "field" )]
    private bool _requireInfoOrderAcknowledgement = false;

    public bool RequireInfoOrderAcknowledgement
    {
      get => GetPropertyValue( _requireInfoOrderAcknowledgement );
      set => SetPropertyValue( ref _requireInfoOrderAcknowledgement, value );
    }

    #endregion Enable information order acknowledgement

    #region Enable Drug Hazard

    [Property( Column = "EnableDrugHazard", Type = "Boolean", Access = "field" )]
    private bool _enableDrugHazard = false;

    public bool EnableDrugHazard
    {
      get => GetPropertyValue( _enableDrugHazard );
      set => SetPropertyValue( ref _enableDrugHazard, value );
    }

    #endregion Enable Drug Hazard

    #region Enable Drug Interaction Check

    /// <summary>
    /// Nullable: the property reads null as true, so a row without a value has the interaction
    /// check on.
    /// </summary>
    [Property( Column = "EnableDrugInteractionCheck", Type = "Boolean", Access = "field" )]
    private bool? _enableDrugInteractionCheck;

    public bool EnableDrugInteractionCheck
    {
      get => _enableDrugInteractionCheck ?? true;
      set => SetPropertyValue( ref _enableDrugInteractionCheck, value );
    }

    #endregion Enable Drug Interaction Check

    #region Enable Non-Pharmacological Interventions

    [Property( Column = "EnableNonPharmInterventions", Type = "Boolean", Access = "field" )]
    private bool _enableNonPharmInterventions = false;

    public bool EnableNonPharmInterventions
    {
      get => _enableNonPharmInterventions;
      set => SetPropertyValue( ref _enableNonPharmInterventions, value );
    }

    #endregion

    #region Exclude PRN follow-ups from treatment alerts

    /// <summary>
    /// Null reads as false through the property. The two nullable flags that follow use the same
    /// rule.
    /// </summary>
    [Property( Column = "ExcludePRNFollowUpFromAlerts", Type = "Boolean", Access = "field", NotNull = false )]
    private bool? _excludePRNFollowUpFromAlerts;

    public bool ExcludePRNFollowUpFromAlerts
    {
      get => GetPropertyValue( _excludePRNFollowUpFromAlerts ) ?? false;
      set => SetPropertyValue( ref _excludePRNFollowUpFromAlerts, value );
    }

    #endregion

    #region Forbid editing chart notes

    [Property( Column = "ForbidEditingChartNote", Type = "Boolean", Access = "field" , NotNull = false)]
    private bool? _forbidEditingChartNote;

    public bool ForbidEditingChartNote
    {
      get => GetPropertyValue( _forbidEditingChartNote ) ?? false;
      set => SetPropertyValue( ref _forbidEditingChartNote, value );
    }

    #endregion
    #region Disable Approve In MedPass

    [Property( Column = "DisableAproveInMedPass", Type = "Boolean", Access = "field", NotNull = false )]
    private bool? _disableAproveInMedPass;

    public bool DisableAproveInMedPass
    {
      get => GetPropertyValue( _disableAproveInMedPass ) ?? false;
      set => SetPropertyValue( ref _disableAproveInMedPass, value );
    }

    #endregion

    #region Disable Approve In Dashboard

    [Property( Column = "DisableAproveInDashboard", Type = "Boolean", Access = "field" )]
    private bool _disableAproveInDashboard = false;

    public bool DisableAproveInDashboard
    {
      get => GetPropertyValue( _disableAproveInDashboard );
      set => SetPropertyValue( ref _disableAproveInDashboard, value );
    }

    #endregion

    #region Adjust order start date to approval date

    [Property( Column = "AdjustOrderStartDateToApprovalDate", Type = "Boolean", Access = "field")]
    private bool _adjustOrderStartDateToApprovalDate = false;

    public bool AdjustOrderStartDateToApprovalDate
    {
      get => GetPropertyValue( _adjustOrderStartDateToApprovalDate );
      set => SetPropertyValue( ref _adjustOrderStartDateToApprovalDate, value );
    }

    #endregion

    #region Biometric Config

    /// <summary>
    /// Text before and after a biometric change. These are not mapped to columns; they only feed
    /// the log entry that BiometricsConfig writes. Set them before assigning BiometricsConfig,
    /// because its setter reads them at that moment.
    /// </summary>
    private string _biometricPreChangeLog;
    private string _biometricPostChangeLog;

    public string BiometricPreChangeLog
    {
      get => _biometricPreChangeLog;
      set => _biometricPreChangeLog = value;
    }

    public string BiometricPostChangeLog
    {
      get => _biometricPostChangeLog;
      set => _biometricPostChangeLog = value;
    }

    [Property( Column = "Biometrics", Type = "String", Access = "field" )]
    private string _biometrics;
    /// <summary>
    /// When the new value differs from the stored field, the setter first logs a change under
    /// "Biometric" from BiometricPreChangeLog to BiometricPostChangeLog. It passes a local copy, so
    /// neither property is altered. It then stores the value with changeLog set to false. An equal
    /// value skips the first step and only reaches the second call.
    /// </summary>
    public string BiometricsConfig
    {
      get => GetPropertyValue(_biometrics);
      set
      {
        if (_biometrics != value)
        {
          var oldValue = this.BiometricPreChangeLog;
          var newValue = this.BiometricPostChangeLog;
          SetPropertyValue(ref oldValue, newValue , "Biometric", true);
        }
        SetPropertyValue(ref _biometrics, value, "Biometrics", changeLog:false);
      } 
    }

    #endregion

    #region Enable of stock inventory feature
    [Property( Column = "EnableStockInventory", Type = "Boolean", Access = "field" )]
    private bool _enableStockInventory;
    public bool EnableStockInventory { get { return GetPropertyValue( _enableStockInventory ); } set { SetPropertyValue( ref _enableStockInventory, value ); } }

    [Property( Column = "ShowCurrentStock", Type = "Boolean", Access = "field" )]
    private bool _showCurrentStock;
    public bool ShowCurrentStock { get { return GetPropertyValue( _showCurrentStock ); } set { SetPropertyValue( ref _showCurrentStock, value ); } }

    /// <summary>
    /// Nullable; null reads as false. Both GetCartPatientList overloads and the cart reminder
    /// options read this.
    /// </summary>
    [Property( Column = "EnableAltMedCart", Type = "Boolean", Access = "field" )]
    private bool? _enableAltMedCart = null;
    public bool EnableAltMedCart { get => _enableAltMedCart ?? false; set => SetPropertyValue( ref _enableAltMedCart, value ); }
    #endregion

    [Property( Column = "IsPPERequired", Type = "Boolean", Access = "field" )]
    private bool _ppeRequired = false;
    public bool IsPPERequired { get => GetPropertyValue( _ppeRequired ); set => SetPropertyValue( ref _ppeRequired, value ); }

    #region Controlled Substance 

    /// <summary>
    /// Mapped with Update = false, as is the trial end date below. NHibernate writes these columns
    /// on insert but leaves them out of updates, so changing them on an existing center does not
    /// reach its row through this mapping.
    /// </summary>
    [Property( Column = "EnableCSManager", Update = false, Type = "Boolean", Access = "field" )]
    private bool _enableCSManager;
    public bool EnableCSManager { get => _enableCSManager; set => SetPropertyValue( ref _enableCSManager, value ); }

    [Property( Column = "CSManagerTrialEndDate", Update = false, Type = "DateTime", Access = "field", NotNull = false )]
    private DateTime? _csManagerTrialEndDate;
    public DateTime? CSManagerTrialEndDate { get => _csManagerTrialEndDate; set => SetPropertyValue( ref _csManagerTrialEndDate, value ); }

    #endregion Controlled Substance 

    #region Reports         

    [Property( Column = "PatientQuickPrintReports", Type = "String", Length = 100, Access = "field", NotNull = false )]
    string _patientQuickPrintReports;   

    public string PatientQuickPrintReports
    {
      set => SetPropertyValue( ref _patientQuickPrintReports, value );
      get => GetPropertyValue( _patientQuickPrintReports );
    }

    [Property( Column = "ReportsForDailyManagement", Type = "String", Length = 100, Access = "field", NotNull = false )]
    string _reportsForDailyManagement; 

    public string ReportsForDailyManagement
    {
      get => GetPropertyValue( _reportsForDailyManagement );
      set => SetPropertyValue( ref _reportsForDailyManagement, value );
    }

    /// <summary>
    /// Whitespace or empty input is stored as null, so the stored value and SendDailyReportEmail
    /// agree on "no address".
    /// </summary>
    [Property( Column = "DailyReportEmailAddress", Type = "String", Length = 200, Access = "field", NotNull = false )]
    string _dailyReportEmailAddress;

    public string DailyReportEmailAddress
    {
      get => GetPropertyValue_Fast( _dailyReportEmailAddress );
      set => SetPropertyValue( ref _dailyReportEmailAddress, string.IsNullOrWhiteSpace( value ) ? null : value );
    }

    /// <summary>
    /// Reads the field directly; true only for an address with at least one non-whitespace
    /// character.
    /// </summary>
    public bool SendDailyReportEmail => !string.IsNullOrWhiteSpace( _dailyReportEmailAddress );

    #endregion Reports         

    #region Enable of Bowel Health Monitoring feature

    [Property( Column = "EnableBowelHealthMonitoring", Type = "Boolean", Access = "field" )]
    private bool _enableBowelHealthMonitoring = false;
    public bool EnableBowelHealthMonitoring { get { return GetPropertyValue( _enableBowelHealthMonitoring ); } set { SetPropertyValue( ref _enableBowelHealthMonitoring, value ); } }

    #endregion Enable of Bowel Health Monitoring feature

    #region Enable of lab mangment feature

    [Property( Column = "EnableLabManagement", Type = "Boolean", Access = "field" )]
    private bool _enableLabManagement = false;
    public bool EnableLabManagement { get => GetPropertyValue( _enableLabManagement ); set => SetPropertyValue( ref _enableLabManagement, value ); }

    #endregion Enable of lab mangment feature

    #region Enable of Wound Mangement feature

    [Property( Column = "EnableWoundManagement", Type = "Boolean", Access = "field" )]
    private bool _enableWoundManagement = false;
    public bool EnableWoundManagement { get => GetPropertyValue( _enableWoundManagement ); set => SetPropertyValue( ref _enableWoundManagement, value ); }

    #endregion Enable Wound Mangement feature

    #region Intake Output

    [Property( Column = "EnableIntakeOutput", Type = "Boolean", Access = "field" )]
    private bool _enableIntakeOutput = false;
    public bool EnableIntakeOutput { get => GetPropertyValue( _enableIntakeOutput ); set => SetPropertyValue( ref _enableIntakeOutput, value ); }

    #endregion

    /// <summary>
    /// A new center starts at 48. The property reads a stored zero or negative value as 48: for
    /// example, 0 reads as 48 and 24 reads as 24.
    /// </summary>
    [Property( Column = "BowelAlertPeriod", Type = "Int32", Access = "field" )]
    private int _bowelAlertPeriod = 48;
    public int BowelAlertPeriod { get => GetPropertyValue( ( _bowelAlertPeriod < 1 ) ? 48 : _bowelAlertPeriod ); set => SetPropertyValue( ref _bowelAlertPeriod, value ); }

    [Property( Column = "RequireNoteForQuickAdjust", Type = "Boolean", Access = "field" )]
    private bool _requireNoteForQuickAdjust = false;
    public bool RequireNoteForQuickAdjust { get { return GetPropertyValue( _requireNoteForQuickAdjust ); } set { SetPropertyValue( ref _requireNoteForQuickAdjust, value ); } }

    [Property( Column = "RequireDeviceActivation", Type = "Boolean", Access = "field" )]
    private bool _requireDeviceActivation = false;
    public bool RequireDeviceActivation { get { return GetPropertyValue( _requireDeviceActivation ); } set { SetPropertyValue( ref _requireDeviceActivation, value ); } }

    #region PartnerSoftware

    /// <summary>
    /// Nullable in the column. The property turns null into Guid.Empty on read and Guid.Empty into
    /// null on write.
    /// </summary>
    [Property( Column = "PartnerSoftwareId", Type = "Guid", Access = "field" )]
    private Guid? _partnerSoftwareId;

    public Guid PartnerSoftwareId
    {
      get => GetPropertyValue( _partnerSoftwareId ?? Guid.Empty );
      // Looks up the old and new ids in PartnerSoftwareList so the change under "PartnerSoftware"
      // is recorded with titles instead of GUIDs. An unknown id gives an empty title. The titles
      // go through a local, so only the log sees them. The id is then stored with changeLog set to
      // false. The list is loaded on every set.
      set
      {
        var partnerSotwareList = PartnerSoftwareList.Get();
        var oldSoftware = partnerSotwareList.FirstOrDefault( x => x.Id == ( _partnerSoftwareId ?? Guid.Empty ) );
        var newSoftware = partnerSotwareList.FirstOrDefault( x => x.Id == value );
        var oldTitle = oldSoftware != null ? oldSoftware.Title : "";
        var newTitle = newSoftware != null ? newSoftware.Title : "";
        SetPropertyValue( ref oldTitle, newTitle, "PartnerSoftware" );
        SetPropertyValue( ref _partnerSoftwareId, value == Guid.Empty ? default(Guid?) : value , "PartnerSoftwareId", changeLog:false );
      }
    }

    #endregion PartnerSoftware

    #region PointClickCare

    /// <summary>
    /// Reads the field directly. True only when a partner id is set and equals
    /// PartnerSoftware.PointClickCare_PartnerId; null gives false.
    /// </summary>
    public bool IsPointClickCareIntegrated
    {
      get
      {
        var partnerSoftwareId = _partnerSoftwareId;

        return partnerSoftwareId != null && partnerSoftwareId == PartnerSoftware.PointClickCare_PartnerId;
      }
    }

    #endregion

    #region Print Setting

    [Property( Column = "PromtAmountForDifferentDosages", Type = "Boolean", Access = "field" )]
    private bool _promtAmountForDifferentDosages = false;
    public bool PromtAmountForDifferentDosages { get { return GetPropertyValue( _promtAmountForDifferentDosages ); } set { SetPropertyValue( ref _promtAmountForDifferentDosages, value ); } }

    #endregion Print Setting

    #region PRN Pass

    [Property( Column = "EnablePRNPass", Type = "Boolean", Access = "field" )]
    private bool _enablePRNPass = false;
    public bool EnablePRNPass { get { return GetPropertyValue( _enablePRNPass ); } set { SetPropertyValue( ref _enablePRNPass, value ); } }

    [Property( Column = "AllowExceptionForPRN", Type = "Boolean", Access = "field" )]
    private bool _allowExceptionForPRN = false;
    public bool AllowExceptionForPRN { get { return GetPropertyValue( _allowExceptionForPRN ); } set { SetPropertyValue( ref _allowExceptionForPRN, value ); } }

    #endregion PRN Pass

    #region Drug Info

    [Property( Column = "DrugDatabase", Type = "String", Length = 40, Access = "field", NotNull = false )]
    private string _drugDatabase = null;
    /// <summary>
    /// A null or empty value is filled on read with "BNF" when the environment's UKOperatingMode
    /// feature is on, and with "MEDISPAN" otherwise. The fill writes the field directly rather than
    /// through SetPropertyValue, and RegisterState then carries the filled value.
    /// </summary>
    public string DrugDatabase
    {
      get
      {
        if ( string.IsNullOrEmpty( _drugDatabase ) )
          _drugDatabase = EnvironmentInfo.FeatureList.UKOperatingMode ? "BNF" : "MEDISPAN";
        return _drugDatabase;
      }
      set { SetPropertyValue( ref _drugDatabase, value ); }
    }

    #endregion Drug Info

    #region Medication Disposition 

    [Property( Column = "MedDispositionOnDC", Type = "Boolean", Access = "field" )]
    private bool _medDispositionOnDC = false;
    public bool MedDispositionOnDC { get { return GetPropertyValue( _medDispositionOnDC ); } set { SetPropertyValue( ref _medDispositionOnDC, value ); } }

    /// <summary>
    /// Returns the inherited _orgGUID that many list loaders in this class use as their key.
    /// </summary>
    public Guid GetALCGuid()
    {
      return _orgGUID;
    }

    public DispositionReasonList GetMedDestructionReasonList()
    {
      return DispositionReasonList.Get( _orgGUID );
    }


    /// <summary>
    /// Starts from the shared static default of 60, which is assigned before any instance field
    /// initializer runs.
    /// </summary>
    [Property( Column = "ShowDispositionMedsDays", Type = "Int32", Access = "field" )]
    private int _showDispositionMedsDays = SHOW_DISPOSITION_MED_DAYS_DEFAULT;
    /// <summary>
    /// Shared default read both by ShowDispositionMedsDaysDefault and by the instance field
    /// initializer above.
    /// </summary>
    private static int SHOW_DISPOSITION_MED_DAYS_DEFAULT = 60;

    /// <summary>
    /// Default value : 60 days
    /// </summary>
    public int ShowDispositionMedsDaysDefault { get { return SHOW_DISPOSITION_MED_DAYS_DEFAULT; } }

    public int ShowDispositionMedsDays
    {
      get => GetPropertyValue(_showDispositionMedsDays);
      set => SetPropertyValue(ref _showDispositionMedsDays, value);
    }

    #endregion Medication Disposition

    [Property( Column = "RequireOrderReview", Type = "Boolean", Access = "field" )]
    private bool _requireOrderReview;
    public bool RequireOrderReview { get { return GetPropertyValue( _requireOrderReview ); } set { SetPropertyValue( ref _requireOrderReview, value ); } }

    [Property( Column = "EnableReceiveMedsWhenApproving", Type = "Boolean", Access = "field" )]
    private bool _enableReceiveMedsWhenApproving;
    public bool EnableReceiveMedsWhenApproving { get { return GetPropertyValue( _enableReceiveMedsWhenApproving ); } set { SetPropertyValue( ref _enableReceiveMedsWhenApproving, value ); } }

    [Property( Column = "ObfuscationLevel", Type = "Int32", Access = "field" )]
    private int _obfuscationLevel = 2;
    public ObfuscationLevelType ObfuscationLevel { get { return (ObfuscationLevelType)GetPropertyValue( _obfuscationLevel ); } set { SetPropertyValue( ref _obfuscationLevel, (int)value ); } }

    /// <summary>
    /// Keyed by OrganizationId rather than the GUID, with local fetch off and
    /// PicturePolicy.PreventPictureTransfer. HasPatientsWithPhysicalId uses this overload.
    /// </summary>
    public PatientList GetPatientList(PatientList.Filter filter, bool getExtraData)
    {
      const bool fetchLocal = false;
      return PatientList.GetForALC( OrganizationId, filter, getExtraData, fetchLocal, PicturePolicy.PreventPictureTransfer );
    }

    /// <summary>
    /// Same query with extra data and local fetch off; the caller chooses the picture policy.
    /// </summary>
    public PatientList GetPatientList( PatientList.Filter filter, PicturePolicy preventPictureTransfer )
    {
      const bool getExtraData = false;
      const bool fetchLocal = false;
      return PatientList.GetForALC( OrganizationId, filter, getExtraData, fetchLocal, preventPictureTransfer);
    }


    /// <summary>
    /// Uses the three-argument GetForALC overload instead of passing a fetch mode and picture
    /// policy.
    /// </summary>
    public PatientList GetPatientList( PatientList.Filter filter )
    {
      return PatientList.GetForALC( OrganizationId, filter, false );
    }

    public DispositionMethodList GetMedDestructionMethodList()
    {
      return DispositionMethodList.Get( _orgGUID );
    }

    /// <summary>
    /// Cart patient lists pass this center's EnableAltMedCart along with the cart GUID.
    /// </summary>
    public PatientList GetCartPatientList( Guid cartGuid, PatientList.Filter filter, bool extraData, bool preferFetchLocal = false )
    {
      return PatientList.GetForCart( cartGuid, EnableAltMedCart, filter, extraData , preferFetchLocal );
    }

    public PatientList GetCartPatientList( Guid cartGuid, PatientList.Filter filter, MedPassTimeSlot timeSlot, IList<PickListItem> cartItems, bool preferFetchLocal )
    {
      return PatientList.GetForCart( cartGuid, EnableAltMedCart, filter, timeSlot, cartItems, preferFetchLocal );
    }

    /// <summary>
    /// The loaders from here on each make a fresh call keyed by _orgGUID. This class keeps none of
    /// their results.
    /// </summary>
    public TreatmentExceptions GetTreatmentExceptions()
    {
      return TreatmentExceptions.Get( _orgGUID );
    }

    /// <summary>
    /// Same as the overload below with fetchLocal false.
    /// </summary>
    public TreatmentExceptionList GetTreatmentExceptionList()
    {
      return GetTreatmentExceptionList(false);
    }

    public TreatmentExceptionList GetTreatmentExceptionList(bool fetchLocal )
    {
      return TreatmentExceptionList.Get( _orgGUID, fetchLocal );
    }

    public MedicationSuppliers GetCustomMedicationSuppliers()
    {
      return MedicationSuppliers.Get( _orgGUID );
    }

    /// <summary>
    /// Gets the chart note categories.
    /// </summary>
    /// <param name="activeOnly">if set to <c>true</c> [active only].</param>
    /// <returns></returns>
    public ChartNoteCategories GetChartNoteCategories(bool activeOnly)
    {
      return ChartNoteCategories.Get( _orgGUID, activeOnly );
    }               

    public DispositionReasons GetCustomMedDestructionReasons()
    {
      return DispositionReasons.Get( _orgGUID );
    }

    public DispositionMethods GetCustomMedDestructionMethods()
    {
      return DispositionMethods.Get( _orgGUID );
    }

    public PRNReasons GetPRNReasons()
    {
      return PRNReasons.Get( _orgGUID );
    }

    public PRNResults GetPRNResults()
    {
      return PRNResults.Get( _orgGUID );
    }

    public MedicationSupplierList GetMedicationSupplierList()
    {
      return MedicationSupplierList.Get( _orgGUID );
    }

    public BodyLocations GetBodyLocations()
    {
      return BodyLocations.Get( _orgGUID );
    }

    public Carts GetCarts( CartGroup group )
    {
      return Carts.Get( _orgGUID, group );
    }

    /// <summary>
    /// Delegates with fetchLocal false.
    /// </summary>
    public CartList GetCartList( CartGroup group )
    {
      const bool fetchLocal = false;
      return GetCartList( group, fetchLocal );
    }

    public CartList GetCartList( CartGroup group , bool fetchLocal )
    {

      return CartList.Get( _orgGUID, group , fetchLocal);
    }

    public UnitOfMeasureList GetUnitOfMeasureList()
    {
      return UnitOfMeasureList.Get( _orgGUID );
    }

    /// <summary>
    /// The two shorter overloads fill in fetchLocal false and then createIfMissing false before
    /// reaching the full version.
    /// </summary>
    public MedPassTimeSlots GetPassTimeSlots( TimeSlotGroup group )
    {
      const bool fetchLocal = false;
      return GetPassTimeSlots( group, fetchLocal);
    }

    public MedPassTimeSlots GetPassTimeSlots(TimeSlotGroup group, bool fetchLocal)
    {
      const bool createIfMissing = false;
      return GetPassTimeSlots( group, fetchLocal, createIfMissing );
    }

    /// <summary>
    /// Loads the group's slots; with createIfMissing and none found, it creates defaults for that
    /// group. If ADL still has none, it borrows treatment-pass slots when treatments are separate,
    /// otherwise med-pass slots. It falls back to med-pass when the treatment group is empty too.
    /// Example: ADL empty, SepTreatments true, TreatmentPass empty and MedPass with 4 slots give
    /// those four slots marked ADL. Other groups are returned even when empty.
    /// </summary>
    public MedPassTimeSlots GetPassTimeSlots( TimeSlotGroup group , bool fetchLocal, bool createIfMissing)
    {
      var timeSlots = MedPassTimeSlots.GetPass( _orgGUID, group, fetchLocal );

      if ( createIfMissing && timeSlots.Count == 0 )
        timeSlots = MedPassTimeSlots.CreateDefault( _orgGUID, group );

      if ( timeSlots.Count == 0 && group == TimeSlotGroup.ADL )
      {
        // No time slots defined for this group. Return these:
        timeSlots = MedPassTimeSlots.GetPass( _orgGUID, SepTreatments ? TimeSlotGroup.TreatmentPass : TimeSlotGroup.MedPass, fetchLocal );
        if ( timeSlots.Count == 0 )
          timeSlots = MedPassTimeSlots.GetPass( _orgGUID, TimeSlotGroup.MedPass, fetchLocal );
        // The loaded slot objects themselves are relabelled; no new slots are created.
        foreach ( MedPassTimeSlot ts in timeSlots )
          ts.PassGroup = TimeSlotGroup.ADL;
      }

      return timeSlots;
    }

    public CommonTimes GetCommonTimes()
    {
      return GetCommonTimes( false );
    }

    public CommonTimes GetCommonTimes( bool includeAutoGenerated )
    {
      return CommonTimes.GetTimes( _orgGUID, includeAutoGenerated );
    }

    public OrderTemplateCategories GetOrderTemplateCategories( OrderTemplateCategoryGroup category )
    {
      return OrderTemplateCategories.Get( _orgGUID, category );
    }

    /// <summary>
    /// Loads all texts with local fetch off.
    /// </summary>
    public CommonTexts GetAllCommonTexts()
    {
      const bool fetchLocal = false;
      return CommonTexts.GetAllTexts( _orgGUID, fetchLocal );
    }

    /// <summary>
    /// Writes one change-log entry per item, named "ReportName : ParameterName"; for example,
    /// report "MAR" and parameter "Days" give "MAR : Days". Each old value is copied into a local
    /// first, so only the log sees the change and the item keeps its OldValue. An empty sequence
    /// logs nothing.
    /// </summary>
    public void LogChangesInReportParameters(IEnumerable<ReportParameterChanges> listOfChanges)
    {
      foreach (var change in listOfChanges)
      {
        var oldValue = change.OldValue;
        SetPropertyValue( ref oldValue, change.NewValue, $"{change.ReportName} : {change.ParameterName}", changeLog:true );
      }
    }
    
    public CommonTexts GetCommonTexts( bool isSchedule )
    {
      const bool fetchLocal = false;
      return CommonTexts.GetTexts( _orgGUID, isSchedule, fetchLocal );
    }

    public CommonTexts GetCommonTexts( bool isSchedule, bool fetchLocal )
    {
      return CommonTexts.GetTexts( _orgGUID, isSchedule, fetchLocal );
    }

    public VitalSigns GetVitalSigns()
    {
      return VitalSigns.Get( _orgGUID );
    }

    /// <summary>
    /// Returns TreatmentReminders.GetStub() while a go-live date is set and still ahead of the
    /// local clock. Otherwise the range starts at the later of startDate and the go-live date, so
    /// nothing before go-live is requested. Example: asked from Monday with go-live on Wednesday,
    /// already past, the query starts Wednesday; with no go-live date the start stays. The end date
    /// is never changed.
    /// </summary>
    public TreatmentReminders GetReminders(DateTime startDate, DateTime endDate, bool behviorEnabled, bool adlEnabled, bool stockCheckEnabled)
    {
      if ( GoLiveDateTime != null && GoLiveDateTime.GetValueOrDefault() > DateTime.Now )
        return TreatmentReminders.GetStub();

      if( GoLiveDateTime == null || GoLiveDateTime.Value <= startDate )
      {
        startDate = startDate;
      }
      else
      {
        startDate = GoLiveDateTime.Value;
      }

      return TreatmentReminders.GetALCReminders( OrganizationId, OrganizationGUID, startDate, endDate, _defaultReminderMinutes, behviorEnabled, 
                                                adlEnabled, stockCheckEnabled);
    }

    /// <summary>
    /// Same go-live handling as GetReminders, for one med cart only. Treatment and ADL cart GUIDs
    /// are Guid.Empty. The separation flags and the alternate-cart setting come from this center;
    /// the ADL and behavior switches come from the arguments.
    /// </summary>
    public TreatmentReminders GetCartReminders( Guid medCartGuid, DateTime startDate, DateTime endDate, bool behviorEnabled, bool adlEnabled, bool stockCheckEnabled )
    {
      if ( GoLiveDateTime != null && GoLiveDateTime.GetValueOrDefault() > DateTime.Now )
        return TreatmentReminders.GetStub();

      if ( GoLiveDateTime == null || GoLiveDateTime.Value <= startDate )
      {
        startDate = startDate;
      }
      else
      {
        startDate = GoLiveDateTime.Value;
      }

      var options = new TreatmentReminders.CartOptions
      {
        MedCart = medCartGuid,
        TreatCart = Guid.Empty,
        TreatSeparated = SepTreatmentCart,
        ADLCart = Guid.Empty,
        ADLEnabled = adlEnabled,
        ADLSeparated = SepADLCart,
        BehaviorsEnabled = behviorEnabled,
        AltMedCartEnabled = EnableAltMedCart
      };
      return TreatmentReminders.GetCartReminders( OrganizationGUID, options, startDate, endDate, _defaultReminderMinutes, stockCheckEnabled );
    }

    /// <summary>
    /// Same as the single-cart overload, but the options carry the caller's treatment and ADL cart
    /// GUIDs.
    /// </summary>
    public TreatmentReminders GetCartReminders( Guid medCartGuid, Guid treatmentCartGuid, Guid adlCartGuid, DateTime startDate, DateTime endDate, bool behviorEnabled, bool adlEnabled, bool stockCheckEnabled )
    {
      if ( GoLiveDateTime != null && GoLiveDateTime.GetValueOrDefault() > DateTime.Now )
        return TreatmentReminders.GetStub();

      if ( GoLiveDateTime == null || GoLiveDateTime.Value <= startDate )
      {
        startDate = startDate;
      }
      else
      {
        startDate = GoLiveDateTime.Value;
      }

      var options = new TreatmentReminders.CartOptions
      {
        MedCart = medCartGuid,
        TreatCart = treatmentCartGuid,
        TreatSeparated = SepTreatmentCart,
        ADLCart = adlCartGuid,
        ADLEnabled = adlEnabled,
        ADLSeparated = SepADLCart,
        BehaviorsEnabled = behviorEnabled,
        AltMedCartEnabled = EnableAltMedCart
      };
      return TreatmentReminders.GetCartReminders( OrganizationGUID, options, startDate, endDate, _defaultReminderMinutes, stockCheckEnabled );
    }

    /// <summary>
    /// Loads this facility's leaves for the range and returns at once when there are none.
    /// Otherwise it removes, in place, each reminder whose patient has an out-of-facility leave
    /// that starts at or before the scheduled time and ends strictly after the scheduled end.
    /// Example: a leave from 08:00 to 12:00 removes a 09:00–10:00 reminder but keeps an 11:00–12:00
    /// one.
    /// </summary>
    public void FilterRemindersByOOFPatients( TreatmentReminders reminders , DateTime startDate , DateTime endDate)
    {
      var oofPatients = PatientLeaveList.GetForFacility( OrganizationId , startDate , endDate);
      if ( oofPatients.Count == 0 ) return;
      // Walks backwards so RemoveAt does not shift items that are still to be checked.
      for ( int index = reminders.Count - 1 ; index >= 0; index--)
      {
        var reminder = reminders[index];
        if ( oofPatients.FirstOrDefault( x => x.PatientId == reminder.PatientGUID && x.PresenceStatusCode.IsOutOfFacility() && x.StartDateTime <= reminder.ScheduledTime && x.EndDateTime > reminder.ScheduledTimeEnd ) != null )
          reminders.RemoveAt(index);
      }
    }

    /// <summary>
    /// Also drops reminders for patients the logged-in restricted user may not see. It returns
    /// early only when the user is unrestricted and no leave records exist. Unlike
    /// FilterRemindersByOOFPatients, any leave record covering the slot counts, with no
    /// IsOutOfFacility test.
    /// </summary>
    public void FilterRemindersByRestrictionAndOOFPatients( TreatmentReminders reminders , DateTime startDate , DateTime endDate ) 
    {
      var oofPatients = PatientLeaveList.GetForFacility( OrganizationId , startDate , endDate);
      if ( !UserIdentity.LoggedInUser.IsRestrictedUser && oofPatients.Count == 0 ) return;

      for ( int index = reminders.Count - 1 ; index >= 0; index--)
      {
        var reminder = reminders[index];
        // && binds before ||, so a reminder is removed when the user is restricted and not allowed
        // that patient, or when a leave covers its slot.
        if ( UserIdentity.LoggedInUser.IsRestrictedUser && !UserIdentity.LoggedInUser.IsAllowed( reminder.PatientGUID ) ||
          (oofPatients.FirstOrDefault( x => x.PatientId == reminder.PatientGUID && x.StartDateTime <= reminder.ScheduledTime && x.EndDateTime > reminder.ScheduledTimeEnd ) != null ))
            reminders.RemoveAt(index);
      }
    }

    public Interventions GetInterventions()
    {
      return Interventions.Get( _orgGUID );
    }

    public InterventionList GetInterventionList( bool onlyNonPharmInterventions )
    {
      return InterventionList.Get( _orgGUID, onlyNonPharmInterventions );
    }

    public SideEffects GetSideEffects()
    {
      return SideEffects.Get( _orgGUID );
    }

    public SideEffectList GetSideEffectList()
    {
      return SideEffectList.Get( _orgGUID );
    }

    public ReceivedMedFlags GetReceivedMedFlags()
    {
      return ReceivedMedFlags.Get( _orgGUID );
    }

    public ReceivedMedFlagList GetReceivedMedFlagList()
    {
      return ReceivedMedFlagList.Get( _orgGUID );
    }

    public Business.FaceSheet.FaceSheetFields GetFaceSheetFields( FaceSheetGroup group )
    {
      return FaceSheetFields.Get( _orgGUID, group );
    }

    public Business.FaceSheet.FaceSheetConfig GetFaceSheetConfig()
    {
      return FaceSheetConfig.Get( _orgGUID);
    }

    public Business.FaceSheet.PatientContacts GetPatientContacts( Guid patientGuid , ContactType contactType )
    {
      return PatientContacts.Get( patientGuid , contactType);
    }

    public Business.FaceSheet.PatientInsurers GetPatientInsurers( Guid patientGuid )
    {
      return PatientInsurers.Get( patientGuid );
    }

    public Business.FaceSheet.PatientAttributes GetPatientAttributes( Guid patientGuid, Business.FaceSheet.Enums.FaceSheetGroup group )
    {
      return PatientAttributes.Get( patientGuid , group);
    }

    /// <summary>
    /// Roles and teams come from one list built for this center through OrganizationInfoForRoles
    /// and split by IsRole or IsTeam; each call loads the list again.
    /// </summary>
    public List<RoleInfo> GetSupportedRoles()
    {
      return GetSupportedRolesOrTeams().Where( x => x.IsRole ).ToList();
    }

    public List<RoleInfo> GetSupportedTeams()
    {
      return GetSupportedRolesOrTeams().Where( x => x.IsTeam ).ToList();
    }

    private List<RoleInfo> GetSupportedRolesOrTeams()
    {
      return RoleList.GetForOrg( new OrganizationInfoForRoles( this ) ).ToList();
    }

    #region Report Parameters

    /// <summary>
    /// These two use only the parameter or report GUID and take nothing from this center.
    /// </summary>
    public ReportParameterValues GetReportParameterValues( Guid parameterGuid )
    {
      return ReportParameterValues.Get( parameterGuid );
    }

    public ReportParameters GetReportParametersForOrg( Guid reportGuid )
    {
      return ReportParameters.Get( reportGuid );
    }

    /// <summary>
    /// Report defaults, contacts and tasks are keyed by OrganizationGUID rather than _orgGUID.
    /// </summary>
    public ReportParameterDefaultList GetReportDefaultsForOrg( Guid reportGuid )
    {
      return ReportParameterDefaultList.Get( OrganizationGUID, reportGuid );
    }

    public OrganizationContacts GetOrganizationContacts( Guid byContactGuid )
    {
      return OrganizationContacts.GetByContact( OrganizationGUID, byContactGuid );
    }

    /// <summary>
    /// Static, so it needs no center instance and covers every organization.
    /// </summary>
    public static OrganizationContacts GetContactsForAllOrganizations( OrganizationContactType byContactType )
    {
      return OrganizationContacts.GetForAllOrganizations( byContactType );
    }

    public OrganizationContacts GetOrganizationContacts( OrganizationContactType byContactType )
    {
      return OrganizationContacts.GetByType( OrganizationGUID, byContactType );
    }

    #endregion Report Parameters

    #region Tasks

    public OrganizationTasks GetOrganizationTasks( bool showDiscontinued )
    {
      return OrganizationTasks.Get( OrganizationGUID, showDiscontinued );
    }

    public OrganizationTask CreateOrganizationTask()
    {
      return OrganizationTask.Create( OrganizationGUID );
    }

    public List<OrganizationTaskCluster> GetResultsForCurrentTask( bool forAllusers, QueryingPeriodType periodType )
    {
      return OrganizationTaskClusterList.GetTaskClustersForOrganization( OrganizationGUID, forAllusers, periodType );
    }

    #endregion Tasks

    /// <summary>
    /// Registers one rule, filed under the name "PharmacyGuid", which checks PharmacyId.
    /// </summary>
    protected override void AddBusinessRules()
    {
      ValidationRules.AddRule<AssistedLivingCenter>( ValidPharmacyGuidSpecified, "PharmacyGuid" );
    }

    /// <summary>
    /// Fails with the same message when PharmacyId is 0 or when loading a Pharmacy with that id
    /// throws for any reason, so a lookup error reads as an invalid id. Example: 0 fails without a
    /// lookup; 12 passes only if Get&lt;Pharmacy&gt;(12) returns without throwing.
    /// </summary>
    private static bool ValidPharmacyGuidSpecified<T>(T target, RuleArgs e) where T : AssistedLivingCenter
    {
      if (target.PharmacyId == 0)
      {
        e.Description = "A valid pharmacy id must be specified in the PharmacyId property.";
        return false;
      }

      try
      {
        Get<Pharmacy>( target.PharmacyId);
        return true;
      }
      catch
      {
        e.Description = "A valid pharmacy id must be specified in the PharmacyId property.";
        return false;
      }
    }


    #endregion BusinessProperties

    #region Overrides

    /// <summary>
    /// Loads the pharmacy list for this center by OrganizationId on every read.
    /// </summary>
    public override OrganizationList AffiliatedOrganizations => OrganizationList.GetPharmacyListForALC(OrganizationId);

    #endregion Overrides

    #region Required fields

    /// <summary>
    /// Flag set kept as a string. RequiredFieldsForPatient parses it on each read and writes back
    /// through this property.
    /// </summary>
    [Property( Column = "RequiredPatientFields", Type = "String", Length = 500, Access = "field" )]
    private string _requiredPatientFields;
    protected string RequiredPatientFields { get => GetPropertyValue( _requiredPatientFields ); set => SetPropertyValue( ref _requiredPatientFields, value ); }

    private RequiredFieldsForPatient _requiredFieldsForPatient;

    /// <summary>
    /// The getter parses RequiredPatientFields again on every read, with Nothing as the default,
    /// and overwrites the backing field. The setter returns early when the parsed current value
    /// already equals the new one, so no SetPropertyValue call happens. Otherwise it turns the
    /// flags into text and assigns that through RequiredPatientFields.
    /// </summary>
    public RequiredFieldsForPatient RequiredFieldsForPatient
    {
      get
      {
        _requiredFieldsForPatient = FlagsHelper.ParseStringToFlags( RequiredPatientFields, RequiredFieldsForPatient.Nothing );

        return _requiredFieldsForPatient;
      }
      set
      {
        if ( RequiredFieldsForPatient == value )
          return;

        _requiredFieldsForPatient = value;
          RequiredPatientFields = FlagsHelper.ConvertFlagsToString( _requiredFieldsForPatient );
      }
    }

    [Property( Column = "RequiredOrderFields", Type = "String", Length = 500, Access = "field" )]
    private string _requiredOrderFields;
    protected string RequiredOrderFields { get { return GetPropertyValue( _requiredOrderFields ); } set { SetPropertyValue( ref _requiredOrderFields, value ); } }

    private RequiredFieldsForOrder _requiredFieldsForOrder;

    /// <summary>
    /// Same parse-on-read, compare-then-write pattern as RequiredFieldsForPatient, over
    /// RequiredOrderFields.
    /// </summary>
    public RequiredFieldsForOrder RequiredFieldsForOrder
    {
      get
      {
        _requiredFieldsForOrder = FlagsHelper.ParseStringToFlags( RequiredOrderFields, RequiredFieldsForOrder.Nothing );

        return _requiredFieldsForOrder;
      }
      set
      {
        if ( RequiredFieldsForOrder == value ) return;

        _requiredFieldsForOrder = value;
        RequiredOrderFields = FlagsHelper.ConvertFlagsToString( _requiredFieldsForOrder );
      }
    }
    #endregion Required fields

    #region Require change log reason

    /// <summary>
    /// Int flags column; the mapping allows null, but the field is a plain int starting at 0.
    /// </summary>
    [Property( Column = "RequireChangeLogReasonFlags", Type = "Int32", NotNull = false , Access = "field")]
    private int _requireChangeLogReasonFlags = 0;
    /// <summary>
    /// The setter captures the old flags as text with ChangeLogReasonHelper.ReasonsToString, stores
    /// the new int with changeLog set to false, and then writes a readable entry under
    /// RequireChangeLogReason through the captured local. The old text must be taken before the
    /// field changes, or both sides of the entry would show the new flags.
    /// </summary>
    public ChangeLogReasonFlags RequireChangeLogReason { get { return (ChangeLogReasonFlags)GetPropertyValue( _requireChangeLogReasonFlags ); } set { var oldValue = ChangeLogReasonHelper.ReasonsToString( (ChangeLogReasonFlags)_requireChangeLogReasonFlags );  SetPropertyValue( ref _requireChangeLogReasonFlags, (int)value , "RequireChangeLogReasonFlags", changeLog:false); SetPropertyValue( ref oldValue, ChangeLogReasonHelper.ReasonsToString( value ), nameof(RequireChangeLogReason)); } }

    #endregion

    #region Cycles

    /// <summary>
    /// Cycle fields live on the center but are reached through CyclesInfo. A null start date falls
    /// back to GoLiveDateTime and then to today.
    /// </summary>
    [Property( Column = "CycleStartDate", Type = "DateTime", Access = "field", NotNull = false )]
    private DateTime? _cycleStartDate;

    [Property( Column = "ShowNextCycleDays", Type = "Int32", Access = "field", NotNull = false )]
    private int? _showNextCycleDays;

    [Property( Column = "MultipleCycles", Type = "Boolean", Access = "field" )]
    private bool _multipleCycles;    
    /// <summary>
    /// Created in the constructor, serialized by RegisterState and pointed back at this center in
    /// OnSetState.
    /// </summary>
    private CyclesInfoHolder _cyclesInfo;

    public CyclesInfoHolder CyclesInfo => _cyclesInfo;

    /// <summary>
    /// Exposes the 28-day cycle settings and the calculations built on them. Each property forwards
    /// to the owning center's fields and property methods, so changes are tracked on the center.
    /// Its only state of its own is the lazily loaded cart-cycle list.
    /// </summary>
    [Serializable]
    public class CyclesInfoHolder : MobileObject
    {
      public CyclesInfoHolder()
      {
      }

      /// <summary>
      /// Excluded from mobile serialization; the center's OnSetState restores it. Every member
      /// below dereferences it, so a holder without it throws NullReferenceException.
      /// </summary>
      [field: NonMobileSerialized]
      public AssistedLivingCenter Alc { get; set; }

      /// <summary>
      /// Static cycle length used by every calculation below; it is the same for all centers.
      /// </summary>
      public static int AmountOfDaysInCycle { get; } = 28;
      /// <summary>
      /// Used when the center's ShowNextCycleDays column is null.
      /// </summary>
      public static int ShowNextCycleDaysDefault { get; } = 3;

      public int ShowNextCycleDays
      {
        get => Alc.GetPropertyValue( Alc._showNextCycleDays ) ?? ShowNextCycleDaysDefault;
        set => Alc.SetPropertyValue( ref Alc._showNextCycleDays, value );
      }

      public bool MultipleCycles
      {
        get => Alc.GetPropertyValue( Alc._multipleCycles );
        set => Alc.SetPropertyValue( ref Alc._multipleCycles, value );
      }

      /// <summary>
      /// Falls back from the stored cycle start to the go-live date and then to today, so it always
      /// yields a value. A go-live date with a time of day carries that time into the day-number
      /// calculation.
      /// </summary>
      public DateTime CycleStartDate
      {
        get => Alc.GetPropertyValue( Alc._cycleStartDate ) ?? Alc.GoLiveDateTime ?? DateTime.Today;
        set => Alc.SetPropertyValue( ref Alc._cycleStartDate, value );
      }

      /// <summary>
      /// Today minus the current day number, at midnight. Example: day number 5 gives midnight five
      /// days ago.
      /// </summary>
      public DateTime GetCurrentCycleStartDate( Guid cartGuid )
      {
        return DateTime.Today.AddDays( -GetCurrentCycleDayNumber( cartGuid ) );
      }

      /// <summary>
      /// Current cycle start plus 28 days.
      /// </summary>
      public DateTime GetNextCycleStartDate( Guid cartGuid )
      {
        return GetCurrentCycleStartDate( cartGuid ).AddDays( AmountOfDaysInCycle );
      }

      /// <summary>
      /// Uses the facility CycleStartDate, or with MultipleCycles the cart's own cached start when
      /// the cart is found and has one. Returns the zero-based day in the 28-day cycle. Example: 30
      /// days after the start gives 30 % 28 = 2; a start 5 days ahead gives (28 - 5) % 28 = 23; a
      /// start exactly 28 days ahead gives 0.
      /// </summary>
      public int GetCurrentCycleDayNumber( Guid cartGuid )
      {
        DateTime startDate = CycleStartDate;
        if ( MultipleCycles )
        {
          CartAndCycle cartCycle = CartAndCycleCache.FirstOrDefault( x => x.Guid == cartGuid );
          if ( cartCycle != null )
          {
            if ( cartCycle.CycleStartDate.HasValue )
              startDate = cartCycle.CycleStartDate.Value;
          }
        }

        // TimeSpan.Days drops partial days. A start at 10:00 today is after Today's midnight,
        // gives Days 0 and then (28 - 0) % 28 = 0; the outer modulo keeps every result in 0 to 27.
        return ( DateTime.Today >= startDate ) ? 
          DateTime.Today.Subtract( startDate ).Days % AmountOfDaysInCycle : 
          ( AmountOfDaysInCycle - startDate.Subtract( DateTime.Today ).Days % AmountOfDaysInCycle ) % AmountOfDaysInCycle;
      }

      /// <summary>
      /// Ranges from 1 to 28: day 0 gives 28 and day 27 gives 1.
      /// </summary>
      public int GetCurrentCycleDaysLeft( Guid cartGuid )
      {
        return AmountOfDaysInCycle - GetCurrentCycleDayNumber( cartGuid );
      }

      /// <summary>
      /// Loaded on first use and serialized with the holder; nothing here reloads it afterwards.
      /// </summary>
      private CartAndCycleList _cartAndCycleList;

      /// <summary>
      /// ??= calls CartAndCycleList.Get only while the field is null, keyed on the center's
      /// OrganizationGUID.
      /// </summary>
      private CartAndCycleList CartAndCycleCache
      {
        get => _cartAndCycleList ??= CartAndCycleList.Get( Alc.OrganizationGUID );
      }

      /// <summary>
      /// Without MultipleCycles, returns one item computed with Guid.Empty, since the cart is
      /// ignored then. With it, returns one entry per cached cart; an empty cache gives an empty
      /// list.
      /// </summary>
      public List<DateTime> GetStartDateForAllCycles()
      {
        if ( !MultipleCycles )
          return new List<DateTime>() { GetCurrentCycleStartDate( Guid.Empty ) }; // The same for every cart

        List<DateTime> dateList = new List<DateTime>();
        foreach ( CartAndCycle cartCycle in CartAndCycleCache )
        {
          // Each cached cart's current cycle start, as GetCurrentCycleStartDate gives it (its own
          // start date or the facility's; a start date still ahead counts back from it). The list
          // has one entry per cached cart, in cache order.
          dateList.Add( GetCurrentCycleStartDate( cartCycle.Guid ) );
        }

        return dateList;
      }

      /// <summary>
      /// Serializes only the cached cart list; the center restores Alc.
      /// </summary>
      protected override void RegisterState( SerializationInfo info, bool getState = false )
      {
        base.RegisterState( info, getState );
        GetOrSet( info, nameof( _cartAndCycleList ), ref _cartAndCycleList, getState );
      }

    }

    #endregion


    #region Business Methods

    /// <summary>
    /// Demands EditFacilitySettings before the base save, so a user without that right fails before
    /// anything is written.
    /// </summary>
    public override OrganizationBase Save()
    {
      CheckAllowed( SecurityRight.EditFacilitySettings );
      return base.Save();
    }

    #endregion Business Methods

    #region Data Access

    /// <summary>
    /// After the base insert, creates default time slots for MedPass, TreatmentPass and ADL in that
    /// order. A new center thus starts with slots in each group that GetPassTimeSlots reads.
    /// </summary>
    protected override void DataPortal_Insert()
    {
      base.DataPortal_Insert();
      MedPassTimeSlots.CreateDefault( _orgGUID, TimeSlotGroup.MedPass );
      MedPassTimeSlots.CreateDefault( _orgGUID, TimeSlotGroup.TreatmentPass );
      MedPassTimeSlots.CreateDefault( _orgGUID, TimeSlotGroup.ADL );
    }

    /// <summary>
    /// Expects IdentityCriteria whose ObjectId is a boxed int; other criteria or id types fail the
    /// casts. It checks the logged-in user's access to that center before the base fetch runs.
    /// </summary>
    protected override void DataPortal_Fetch( object criteria )
    {
      int alcId = (int)( (IdentityCriteria)criteria ).ObjectId;
      ServerSecurityHelper.CheckUserAllowed( UserIdentity.LoggedInUser, alcId );
      base.DataPortal_Fetch( criteria );
    }

    #endregion Data Access

    #region Serialization

    /// <summary>
    /// Each GetOrSet writes its field into info or reads it back, depending on getState. A field
    /// must appear here to survive this serialization, and its nameof key changes if the field is
    /// renamed.
    /// </summary>
    protected override void RegisterState( SerializationInfo info, bool getState = false )
    {
      base.RegisterState( info, getState );
      GetOrSet( info, nameof( _alcId ), ref _alcId, getState );
      GetOrSet( info, nameof( _recordVersion ), ref _recordVersion, getState );
      GetOrSet( info, nameof( _pharmacyId ), ref _pharmacyId, getState );
      GetOrSet( info, nameof( _pharmacyALCCode ), ref _pharmacyALCCode, getState );
      GetOrSet( info, nameof( _physOrderText ), ref _physOrderText, getState );
      GetOrSet( info, nameof( _offlineEnabled ), ref _offlineEnabled, getState );
      GetOrSet( info, nameof( _trackInventory ), ref _trackInventory, getState );
      GetOrSet( info, nameof( _softwareLicenseType ), ref _softwareLicenseType, getState );
      GetOrSet( info, nameof( _trialEndDate ), ref _trialEndDate, getState );
      GetOrSet( info, nameof( _autoUpload ), ref _autoUpload, getState );
      GetOrSet( info, nameof( _sepTreatments ), ref _sepTreatments, getState );
      GetOrSet( info, nameof( _requirePhysicalID ), ref _requirePhysicalID, getState );
      GetOrSet( info, nameof( _autoHideScreen ), ref _autoHideScreen, getState );
      GetOrSet( info, nameof( _autoHideIntervalInMin ), ref _autoHideIntervalInMin, getState );
      GetOrSet( info, nameof( _requirePasswordWhenUnhiding ), ref _requirePasswordWhenUnhiding, getState );
      GetOrSet( info, nameof( _trackEmergencySupply ), ref _trackEmergencySupply, getState );
      GetOrSet( info, nameof( _levelOfReview ), ref _levelOfReview, getState );
      GetOrSet( info, nameof( _allowOrdersIntervalInHours ), ref _allowOrdersIntervalInHours, getState );
      GetOrSet( info, nameof( _shiftsCount ), ref _shiftsCount, getState );
      GetOrSet( info, nameof( _lockDisposalConfig ), ref _lockDisposalConfig, getState );
      GetOrSet( info, nameof( _behaviorEnabled ), ref _behaviorEnabled, getState );
      GetOrSet( info, nameof( _corporateOrganizationId ), ref _corporateOrganizationId, getState );
      GetOrSet( info, nameof( _marEmailAddress ), ref _marEmailAddress, getState );
      GetOrSet( info, nameof( _earlyLateThreshold ), ref _earlyLateThreshold, getState );
      GetOrSet( info, nameof( _requireNoteForExceedParams ), ref _requireNoteForExceedParams, getState );
      GetOrSet( info, nameof( _recordSelfAdmin ), ref _recordSelfAdmin, getState );
      GetOrSet( info, nameof( _disableGatekeeper ), ref _disableGatekeeper, getState );
      GetOrSet( info, nameof( _shiftChangeTryCount ), ref _shiftChangeTryCount, getState );
      GetOrSet( info, nameof( _hideInventoryFromRoles ), ref _hideInventoryFromRoles, getState );
      GetOrSet( info, nameof( _lockShiftCountConfig ), ref _lockShiftCountConfig, getState );
      GetOrSet( info, nameof( _emergencyMarPassword ), ref _emergencyMarPassword, getState );
      GetOrSet( info, nameof( _preSelectEnabled ), ref _preSelectEnabled, getState );
      GetOrSet( info, nameof( _preSelectSameUser ), ref _preSelectSameUser, getState );
      GetOrSet( info, nameof( _preSelectTimeout ), ref _preSelectTimeout, getState );
      GetOrSet( info, nameof( _reviewScope ), ref _reviewScope, getState );
      GetOrSet( info, nameof( _showNewFlagDays ), ref _showNewFlagDays, getState );
      GetOrSet( info, nameof( _showExpiringFlagDays ), ref _showExpiringFlagDays, getState );
      GetOrSet( info, nameof( _showDCdFlagDays ), ref _showDCdFlagDays, getState );
      GetOrSet( info, nameof( _sepTreatmentCart ), ref _sepTreatmentCart, getState );
      GetOrSet( info, nameof( _usePasswordExpiration ), ref _usePasswordExpiration, getState );
      GetOrSet( info, nameof( _passwordExpirationDays ), ref _passwordExpirationDays, getState );
      GetOrSet( info, nameof( _useStrongPassword ), ref _useStrongPassword, getState );
      GetOrSet( info, nameof( _strongPasswordLength ), ref _strongPasswordLength, getState );
      GetOrSet( info, nameof( _strongPasswordNonAlphaCount ), ref _strongPasswordNonAlphaCount, getState );
      GetOrSet( info, nameof( _roleScopeCode ), ref _roleScopeCode, getState );
      GetOrSet( info, nameof( _divisionGuid ), ref _divisionGuid, getState );
      GetOrSet( info, nameof( _disableBuiltInRoles ), ref _disableBuiltInRoles, getState );
      GetOrSet( info, nameof( _goLiveDateTime ), ref _goLiveDateTime, getState );
      GetOrSet( info, nameof( _marOfRecordDate ), ref _marOfRecordDate, getState );
      GetOrSet( info, nameof( _defaultReminderMinutes ), ref _defaultReminderMinutes, getState );
      GetOrSet( info, nameof( _serverGroup ), ref _serverGroup, getState );
      GetOrSet( info, nameof( _trackADL ), ref _trackADL, getState );
      GetOrSet( info, nameof( _recordDurationADL ), ref _recordDurationADL, getState );
      GetOrSet( info, nameof( _sepADLCart ), ref _sepADLCart, getState );
      GetOrSet( info, nameof( _enablePtCenteredCare ), ref _enablePtCenteredCare, getState );
      GetOrSet( info, nameof( _chartingNotesEnabled ), ref _chartingNotesEnabled, getState );
      GetOrSet( info, nameof( _inventoryPromptCtrlOnly ), ref _inventoryPromptCtrlOnly, getState );
      GetOrSet( info, nameof( _inventoryIncludeAllScope ), ref _inventoryIncludeAllScope, getState );
      GetOrSet( info, nameof( _enableSecondSignatureForMedPass ), ref _enableSecondSignatureForMedPass, getState );
      GetOrSet( info, nameof( _secondSignatureForMedPassType ), ref _secondSignatureForMedPassType, getState );
      GetOrSet( info, nameof( _requireWitnessOnReceiveCtl ), ref _requireWitnessOnReceiveCtl, getState );
      GetOrSet( info, nameof( _batchReorderEnabled ), ref _batchReorderEnabled, getState );
      GetOrSet( info, nameof( _batchReorderCycleType ), ref _batchReorderCycleType, getState );
      GetOrSet( info, nameof( _reorderQuantityEnabled ), ref _reorderQuantityEnabled, getState );
      GetOrSet( info, nameof( _shiftChangeMode ), ref _shiftChangeMode, getState );
      GetOrSet( info, nameof( _stockItemsEnabled ), ref _stockItemsEnabled, getState );
      GetOrSet( info, nameof( _alwaysShowPrn ), ref _alwaysShowPrn, getState );
      GetOrSet( info, nameof( _prnFollowUpMinutes ), ref _prnFollowUpMinutes, getState );
      GetOrSet( info, nameof( _servicingPharmacyCode ), ref _servicingPharmacyCode, getState );
      GetOrSet( info, nameof( _facilityType ), ref _facilityType, getState );
      GetOrSet( info, nameof( _enableOrderRequests ), ref _enableOrderRequests, getState );
      GetOrSet( info, nameof( _defaultImportCycleType ), ref _defaultImportCycleType, getState );
      GetOrSet( info, nameof( _defaultManualCycleType ), ref _defaultManualCycleType, getState );
      GetOrSet( info, nameof( _printAllOnMAR ), ref _printAllOnMAR, getState );
      GetOrSet( info, nameof( _enableAssessFlag ), ref _enableAssessFlag, getState );
      GetOrSet( info, nameof( _physOrderText_EveryPage ), ref _physOrderText_EveryPage, getState );
      GetOrSet( info, nameof( _barcodeFormat ), ref _barcodeFormat, getState );
      GetOrSet( info, nameof( _syncType ), ref _syncType, getState );
      GetOrSet( info, nameof( includeDcMedsInShiftChange ), ref includeDcMedsInShiftChange, getState );
      GetOrSet( info, nameof( stopShowingDcMeds ), ref stopShowingDcMeds, getState );
      GetOrSet( info, nameof( stopShowingDcMedsDaysCount ), ref stopShowingDcMedsDaysCount, getState );
      GetOrSet( info, nameof( _requireWitnessFlags ), ref _requireWitnessFlags, getState );
      GetOrSet( info, nameof( _requireInfoOrderAcknowledgement ), ref _requireInfoOrderAcknowledgement, getState );
      GetOrSet( info, nameof( _enableDrugHazard ), ref _enableDrugHazard, getState );
      GetOrSet( info, nameof( _drugInteractionLevel ), ref _drugInteractionLevel, getState );
      GetOrSet( info, nameof( _requiredPatientFields ), ref _requiredPatientFields, getState );
      GetOrSet( info, nameof( _requiredOrderFields ), ref _requiredOrderFields, getState );
      GetOrSet( info, nameof( _enableDrugInteractionCheck ), ref _enableDrugInteractionCheck, getState );
      GetOrSet( info, nameof( _cycleStartDate ), ref _cycleStartDate, getState );
      GetOrSet( info, nameof( _showNextCycleDays ), ref _showNextCycleDays, getState );
      GetOrSet( info, nameof( _multipleCycles ), ref _multipleCycles, getState );
      GetOrSet( info, nameof( _requireChangeLogReasonFlags ), ref _requireChangeLogReasonFlags, getState );
      GetOrSet( info, nameof( _dailyReportEmailAddress ), ref _dailyReportEmailAddress, getState );
      GetOrSet( info, nameof( _enableStockInventory ), ref _enableStockInventory, getState );
      GetOrSet( info, nameof( _excludePRNFollowUpFromAlerts ), ref _excludePRNFollowUpFromAlerts, getState );
      GetOrSet( info, nameof( _forbidEditingChartNote ), ref _forbidEditingChartNote, getState );
      GetOrSet( info, nameof( _disableAproveInMedPass ), ref _disableAproveInMedPass, getState );
      GetOrSet( info, nameof( _disableAproveInDashboard ), ref _disableAproveInDashboard, getState );
      GetOrSet( info, nameof( _adjustOrderStartDateToApprovalDate ), ref _adjustOrderStartDateToApprovalDate, getState );
      GetOrSet( info, nameof( _biometrics ), ref _biometrics, getState );
      GetOrSet( info, nameof( _patientVitalsShown ), ref _patientVitalsShown, getState );
      GetOrSet( info, nameof( _enablePRNPass ), ref _enablePRNPass, getState );
      GetOrSet( info, nameof( _allowExceptionForPRN ), ref _allowExceptionForPRN, getState );
      GetOrSet( info, nameof( _enableAltMedCart ), ref _enableAltMedCart, getState );
      GetOrSet( info, nameof( _ppeRequired ), ref _ppeRequired, getState );
      GetOrSet( info, nameof( _enableCSManager ), ref _enableCSManager, getState );
      GetOrSet( info, nameof( _csManagerTrialEndDate ), ref _csManagerTrialEndDate, getState );
      GetOrSet( info, nameof( _patientQuickPrintReports ), ref _patientQuickPrintReports, getState );
      GetOrSet( info, nameof( _reportsForDailyManagement ), ref _reportsForDailyManagement, getState );
      GetOrSet( info, nameof( _enableNonPharmInterventions ), ref _enableNonPharmInterventions, getState );
      GetOrSet( info, nameof( _enableBowelHealthMonitoring ), ref _enableBowelHealthMonitoring, getState );
      GetOrSet( info, nameof( _enableLabManagement ), ref _enableLabManagement, getState );
      GetOrSet( info, nameof( _enableWoundManagement ), ref _enableWoundManagement, getState );
      GetOrSet( info, nameof( _bowelAlertPeriod ), ref _bowelAlertPeriod, getState );
      GetOrSet( info, nameof( _partnerSoftwareId ), ref _partnerSoftwareId, getState );
      GetOrSet( info, nameof( _showDispositionMedsDays ), ref _showDispositionMedsDays, getState );
      GetOrSet( info, nameof( _requireNoteForQuickAdjust ), ref _requireNoteForQuickAdjust, getState );
      GetOrSet( info, nameof( _enableIntakeOutput ), ref _enableIntakeOutput, getState );
      GetOrSet( info, nameof( _obfuscationLevel ), ref _obfuscationLevel, getState );
      GetOrSet( info, nameof( _leaveOfAbsenseText ), ref _leaveOfAbsenseText, getState );
      GetOrSet( info, nameof( _requireDeviceActivation ), ref _requireDeviceActivation, getState );
      GetOrSet( info, nameof( _showDischargedResidentInShiftChangeForDays ), ref _showDischargedResidentInShiftChangeForDays, getState );
      GetOrSet( info, nameof( _promtAmountForDifferentDosages ), ref _promtAmountForDifferentDosages, getState );
      GetOrSet( info, nameof( _drugDatabase ), ref _drugDatabase, getState );
      GetOrSet( info, nameof( _medDispositionOnDC ), ref _medDispositionOnDC, getState );
      GetOrSet( info, nameof( _requireOrderReview ), ref _requireOrderReview, getState );
      // The physical-ID cache travels too, so a deserialized copy keeps the cached answer.
      GetOrSet( info, nameof( _hasPatientsWithPhysicalId ), ref _hasPatientsWithPhysicalId, getState );
      GetOrSet( info, nameof( _requiredFieldsForPatient ), ref _requiredFieldsForPatient, getState );
      GetOrSet( info, nameof( _requiredFieldsForOrder ), ref _requiredFieldsForOrder, getState );
      // The holder travels with its cart cache but without its Alc link, which OnSetState
      // restores.
      GetOrSet( info, nameof( _cyclesInfo ), ref _cyclesInfo, getState );
      GetOrSet( info, nameof( _biometricPreChangeLog ), ref _biometricPreChangeLog, getState );
      GetOrSet( info, nameof( _biometricPostChangeLog ), ref _biometricPostChangeLog, getState );
      GetOrSet( info, nameof( _secondSignatureForUserRoles ), ref _secondSignatureForUserRoles, getState );
      GetOrSet( info, nameof( _requireWitnessOnReceiveAll ), ref _requireWitnessOnReceiveAll, getState );
      GetOrSet( info, nameof( _showCurrentStock ), ref _showCurrentStock, getState );
      GetOrSet( info, nameof( _enableReceiveMedsWhenApproving ), ref _enableReceiveMedsWhenApproving, getState );
    }

    /// <summary>
    /// Runs after state is restored. Without re-linking Alc, every CyclesInfo property would throw
    /// on the deserialized copy.
    /// </summary>
    protected override void OnSetState( SerializationInfo info )
    {
      base.OnSetState( info );
      _cyclesInfo.Alc = this;
    }

    #endregion Serialization

    #region Command Objects

    /// <summary>
    /// Runs the lookup through DataPortal.Execute and returns the finished command; its Exists and
    /// OrganizationId hold the answer.
    /// </summary>
    public static PharmacyCodeExistsCommand PharmacyCodeExists( string pharmacyCode )
    {
      return DataPortal.Execute( new PharmacyCodeExistsCommand( pharmacyCode ) );
    }

    /// <summary>
    /// Finds which center, if any, uses a given pharmacy code. RegisterState carries the input and
    /// the results, so both survive the trip through the data portal.
    /// </summary>
    [Serializable]
    public class PharmacyCodeExistsCommand : CommandBase
    {
      private string _pharmacyALCCode = null;

      public bool Exists
      {
        get => _exists;
      }

      public int OrganizationId { get => _organizationId; }

      private bool _exists = false;
      /// <summary>
      /// Stays -1 when no center matches.
      /// </summary>
      private int _organizationId = -1;

      public PharmacyCodeExistsCommand(string pharmacyALCCode )
      {
        _pharmacyALCCode = pharmacyALCCode;
      }

      /// <summary>
      /// Joins the center table to the organization table on the GUID and filters by the code
      /// through a bound parameter. ExecuteScalar returns the first column of the first row: with
      /// several matches only one OrganizationId is reported, and with none it returns null and
      /// Exists stays false.
      /// </summary>
      protected override void DataPortal_Execute()
      {
        using ( IDbConnection conn = DortaRex.GalsaNex.Core.NHibernate.DBMgr.GetDBConnection() )
        {
          using ( IDbCommand cmd = conn.CreateCommand() )
          {
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "SELECT OrganizationId FROM tblAssistedLivingCenter INNER JOIN tblOrganization on tblOrganization.GUID = tblAssistedLivingCenter.AssistedLivingCenterGUID WHERE PharmacyALCCode = @pharmacyALCCode";
            Database.BuildCommandParameters( cmd, "@pharmacyALCCode", _pharmacyALCCode );

            object organizationId = cmd.ExecuteScalar();
            if ( organizationId != null )
            {
              _exists = true;
              _organizationId = (int)organizationId;
            }
            else
              _exists = false;
          }
          conn.Close();
        }
      }

      protected override void RegisterState( SerializationInfo info, bool getState = false )
      {
        base.RegisterState( info, getState );

        GetOrSet( info, nameof( _pharmacyALCCode ), ref _pharmacyALCCode, getState );
        GetOrSet( info, nameof( _exists ), ref _exists, getState );
        GetOrSet( info, nameof( _organizationId ), ref _organizationId, getState );
      }
    }

    #endregion Command Objects

    #region Roles

    /// <summary>
    /// Read through the read-only DisableBuiltInRoles property; false for a new center.
    /// </summary>
    [Property( Column = "DisableBuiltInRoles", Type = "Boolean", Access = "field" )]
    private bool _disableBuiltInRoles = false;

    /// <summary>
    /// Starts as "F"; RoleScopeCode reads and writes it and records changes under "RoleScope".
    /// </summary>
    [Property( Column = "RoleScopeCode", Type = "String", Access = "field" )]
    private string _roleScopeCode = "F";
    #endregion Roles

  }
}
