/*
 * Holds an installation's branding and feature switches. Most boolean features read _enableFlags,
 * an array of nullable flags indexed by FeatureItemEnum, where a null entry means the feature uses
 * a default: true unless the property passes another. Messaging, Reordering and PharmacyOrders all
 * follow a single field. Name, icon, logo and website fall back to built-in values when no custom
 * one is set. Contact and support URLs prefer the values in EnvironmentInfo.ReportSettings.
 * EnvironmentInfo builds instances from a license type string.
 */
using GalsaNex.Security;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AppUpdaterObjects;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable()]
    public partial class SoftwareFeatureList
    {
        private string _diagnosticsDialogTitle = "GalsaNex Diagnostics";

        private bool _enablePharmacyFeatures = false;
        private bool _hideUnsupportedFeatures = false;
        private bool _allowFutureMerge = true;
        private Color _borderColor = Color.FromArgb(1, 181, 213);
        private Color _borderColorDark = Color.FromArgb(52, 91, 123);
        private string _applicationSuffix = null;
        private string _appName = "GalsaNex EMR";
        private string _appShortName = null;
        private string _customWebsite = null;
        private string _contactUrl = "http://www.vendor.example/contact.aspx";
        private string _supportUrl = null;
        private string _supportSessionUrl = null;
        private string _supportPhone = null;
        private bool _showSupportPhone = false;
        /// <summary>
        /// Indexed by the integer value of FeatureItemEnum; a null entry means the feature's
        /// default applies.
        /// </summary>
        private bool?[] _enableFlags = null;
        private string _facilityNaming = "Facility";
        private string _demoEnv = null;
        private Icon _appIcon = null;
        private Image _appLogo = null;
        private SecurityRight[] _hiddenRights;
        private SecurityGroup[] _hiddenGroups;

        public bool HideUnsupportedFeatures { get { return _hideUnsupportedFeatures; } }

        public bool IsSecurityGroupHidden(SecurityGroup grp)
        {
            // A null array hides nothing; matching uses Array.IndexOf equality.
            return _hiddenGroups != null && Array.IndexOf(_hiddenGroups, grp) >= 0;
        }

        public bool IsSecurityRightHidden(SecurityRight right)
        {
            return _hiddenRights != null && Array.IndexOf(_hiddenRights, right) >= 0;
        }

        private void SetFlag(FeatureItemEnum item, bool? enable)
        {
            // Passing null returns the feature to its default.
            _enableFlags[(int)item] = enable;
        }

        private bool GetFlag(FeatureItemEnum item)
        {
            // For example, a null entry gives true and an entry of false gives false.
            return _enableFlags[(int)item].GetValueOrDefault(true);
        }
        private bool GetFlag(FeatureItemEnum item, bool defaultVal)
        {
            return _enableFlags[(int)item].GetValueOrDefault(defaultVal);
        }
        /// <summary>
        /// Always uses the one-argument overload, so an unset feature reports true here even when
        /// its own property passes false as default. For example, UKOperatingMode is false while
        /// IsSupported(UKOperatingMode) is true.
        /// </summary>
        public bool IsSupported(FeatureItemEnum feature)
        {
            return GetFlag(feature);
        }

        public string ApplicationSuffix{
            get{return _applicationSuffix;}
        }
        public string ApplicationFullName
        {
            // With no suffix the result is just "GalsaNex EMR"; a space is added only when a
            // suffix is set.
            get { return _appName + (string.IsNullOrEmpty(_applicationSuffix) ? "" : " " + _applicationSuffix); }
        }
        public string ApplicationShortName
        {
            // Falls back to the full name when no short name is set. With app name "GalsaNex EMR"
            // and suffix "Plus" both give "GalsaNex EMR Plus".
            get { return _appShortName ?? (_appName + (string.IsNullOrEmpty(_applicationSuffix) ? "" : " " + _applicationSuffix)); }
        }
        public string FacilityNaming { get { return _facilityNaming; } }
        public Color BorderColor { get { return _borderColor; } }
        public Color BorderColorDark { get { return _borderColorDark; } }


        public bool Offline { get { return GetFlag(FeatureItemEnum.Offline); } }
        public bool Inventory { get { return GetFlag(FeatureItemEnum.Inventory); } }


        public bool CycleFill { get { return GetFlag(FeatureItemEnum.CycleFill); } }
        /// <summary>
        /// These three properties return the same field and always agree.
        /// </summary>
        public bool Messaging { get { return _enablePharmacyFeatures; } }
        public bool Reordering { get { return _enablePharmacyFeatures; } }
        public bool PharmacyOrders { get { return _enablePharmacyFeatures; } }
        /// <summary>
        /// Reads _allowFutureMerge, not an entry of the flag array.
        /// </summary>
        public bool AllowFutureFlip { get { return _allowFutureMerge; } }
        public bool Behavior { get { return GetFlag(FeatureItemEnum.Behavior); } }
        public bool MergeMeds { get { return GetFlag(FeatureItemEnum.MergeMeds); } }
        public bool MedReview { get { return GetFlag(FeatureItemEnum.MedReview); } }
        public bool EKit { get { return GetFlag(FeatureItemEnum.EKit); } }
        public bool Dashboard { get { return GetFlag(FeatureItemEnum.Dashboard); } }
       
        public bool PassSelection { get { return GetFlag(FeatureItemEnum.PassSelection); } }
        public bool VitalsWithMed { get { return GetFlag(FeatureItemEnum.VitalsWithMed); } }
        public bool SSCalc { get { return GetFlag(FeatureItemEnum.SSCalc); } }
        public bool OrderLibrary { get { return GetFlag(FeatureItemEnum.OrderLibrary); } }
        public bool UtilityMenu { get { return GetFlag(FeatureItemEnum.UtilityMenu); } }
        public bool EmergencyMAR { get { return GetFlag(FeatureItemEnum.EmergencyMAR); } }
        public bool PreSelection { get { return GetFlag(FeatureItemEnum.PreSelection); } }
        public bool MergePatients { get { return GetFlag(FeatureItemEnum.MergePatients); } }
        public bool CustomRoles { get { return GetFlag(FeatureItemEnum.CustomRoles); } }
        public bool CustomPassTimes { get { return GetFlag(FeatureItemEnum.CustomPassTimes); } }
        public bool SeperateTreatments { get { return GetFlag(FeatureItemEnum.SeperateTreatments); } }
        public bool CustomAlertTimes { get { return GetFlag(FeatureItemEnum.CustomAlertTimes); } }
        public bool DrugDatabase {
            get { return GetFlag(FeatureItemEnum.DrugDatabase); }
        }
        /// <summary>
        /// The explicit true matches the one-argument default.
        /// </summary>
        public bool JalmeBexBranding { get { return GetFlag(FeatureItemEnum.JalmeBexBranding, true); } }

        /// <summary>
        /// These features are off when unset, unlike the properties above.
        /// </summary>
        public bool UKOperatingMode { get { return GetFlag(FeatureItemEnum.UKOperatingMode, false); } }
        public bool ShowMedPassDosage { get { return GetFlag(FeatureItemEnum.MedPassDosageDisplay, false); } }
        public bool StockInventory { get { return GetFlag(FeatureItemEnum.StockInventory, false); } }
		/// <summary>
		/// Passes true explicitly, so these features are on when unset.
		/// </summary>
		public bool IntakeOutput { get { return GetFlag(FeatureItemEnum.IntakeOutput, true); } }
        public bool BowelHealth { get { return GetFlag(FeatureItemEnum.BowelHealth, true); } }
        public bool Labs { get { return GetFlag(FeatureItemEnum.Labs, true); } }
        public bool Wounds { get { return GetFlag(FeatureItemEnum.Wounds, true); } }
        public bool BiometricDevice { get { return GetFlag(FeatureItemEnum.BiometricDevice, true); } }
        public bool HazardousDrugs { get { return GetFlag(FeatureItemEnum.HazardousDrugs, true); } }
        public bool PasswordReset { get { return GetFlag(FeatureItemEnum.PasswordReset, true); } }
        public bool PatientStockCheckAlerts { get { return GetFlag(FeatureItemEnum.PatientStockCheckAlerts, false); } }


        public bool DisplayChartingButton { get { return GetFlag(FeatureItemEnum.DisplayChartingButton, true); } }
        public bool DisplayModuleMenuItem { get { return GetFlag(FeatureItemEnum.DisplayModuleMenuItem, true); } }

        /// <summary>
        /// Falls back to embedded resources when no custom icon or logo is set.
        /// </summary>
        public Icon ApplicationIcon { get { return _appIcon ?? Properties.Resources.jalmeBex_icon; } }
        public Image ApplicationLogo { get { return _appLogo ?? Properties.Resources.jalmeBexHealth; } }

        public string Website { get { return _customWebsite ?? "www.vendor.example"; } }

        public string WebsiteUrl { get { return "http://" + this.Website; } }
        /// <summary>
        /// Each read goes through BuildContactURL, appending the current app and user parameters,
        /// and may trigger a fetch of ReportSettings. A URL from ReportSettings takes precedence
        /// over the local field.
        /// </summary>
        public string ContactUrl { get { return EnvironmentInfo.BuildContactURL(EnvironmentInfo.ReportSettings.ContactUrl ?? _contactUrl); } }
        public string SupportUrl { get { return EnvironmentInfo.ReportSettings.SupportUrl ?? _supportUrl; } }
        public string SupportSessionUrl { get { return _supportSessionUrl; } }
        public string SupportPhone { get { return _supportPhone; } }

        public bool ShowSupportPhone { get { return _showSupportPhone; } }

        public string DiagnosticsDialogTitle { get { return _diagnosticsDialogTitle; } }

        /// <summary>
        /// Off when unset, while the two following properties default to on.
        /// </summary>
        public bool CycleSettings { get { return GetFlag(FeatureItemEnum.CycleSettings, false); } }
        public bool ReorderingInMedPassAndOrders { get { return GetFlag(FeatureItemEnum.ReorderingInMedPassAndOrders); } }
        public bool DrugInteraction { get { return GetFlag(FeatureItemEnum.DrugInteraction); } }

        public string DemoEnvironmentName{ get{return _demoEnv;} }
    }
}
