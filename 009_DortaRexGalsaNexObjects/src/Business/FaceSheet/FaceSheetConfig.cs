/*
 * Holds one assisted living center's face sheet settings: which resident fields and contact
 * sections appear, plus Guid filters for the contacts that are listed. The center Guid serves as
 * both the NHibernate id and the base class's id value. All on/off choices live in one nullable
 * int mask. Every boolean property tests its own bit, and each setter goes through
 * SetFieldIncluded, which flips that bit only when the value actually changes. The four filter
 * strings go through the base class's property helpers. Save requires the EditFaceSheetConfig
 * right, and RegisterState carries every mapped field for mobile serialization.
 */
using System;
using System.Linq;

using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Business.Base;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet
{
    /// <summary>
    /// Mapped with Lazy = false, so NHibernate loads the row as this class directly rather than
    /// through a proxy.
    /// </summary>
    [Serializable]
    [Class(0, Table = "tblFaceSheetConfig", Lazy = false)]
    public class FaceSheetConfig : BusinessBase<FaceSheetConfig>
    {
        #region Base Data Members

        /// <summary>
        /// The id column is the center's Guid, so each center has at most one config row; for a new
        /// row, NHibernate's guid.comb generator supplies the value.
        /// </summary>
        [Id(1, Name = "_alcGuid", Column = "AssistedLivingCenterGUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(2, Class = "guid.comb")]
        private Guid _alcGuid;

        /// <summary>
        /// A bit mask with one bit per face sheet field, from 1 for name up to 524288 for PPE
        /// requirements. When null every bit test (a lifted != 0) is true, so every field reads as included.
        /// </summary>
        [Property(Column = "IncludeFields", Type = "Int32", Access = "field")] 
        private int? _includeFields;

        // The contacts section's filters: the Guids of the duties, relationships and contact types
        // shown, joined by ","; empty when the section is not filtered.
        [Property(Column = "PersonalContactDutyFilter", Type = "String", Access = "field")]
        private string _personalContactDutyFilter;

        /// <summary>
        /// Uses the same comma-joined Guid format as the duty filter, and both of them narrow the
        /// personal contacts.
        /// </summary>
        [Property(Column = "PersonalContactRelationshipFilter", Type = "String", Access = "field")]
        private string _personalContactRelationshipFilter;

        [Property(Column = "CareProvidersTypeFilter", Type = "String", Access = "field")]
        private string _careProvidersTypeFilter;

        [Property(Column = "CompaniesTypeFilter", Type = "String", Access = "field")]
        private string _companiesTypeFilter;


        // Stops NHibernate from doing a lookup for us here, which in turn means
        // we don't have to implement Version hack for NHibernate in derived
        // entities etc. - (Need this for the saving of object graphs rather
        // than editing singleton instances).
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        #endregion

        #region Business Methods

        /// <summary>
        /// Read-only: the key is set only by NHibernate through the field or by RegisterState,
        /// never through a public setter.
        /// </summary>
        public Guid AssistedLivingCenterGuid
        {
            get { return _alcGuid; }
        }

        /// <summary>
        /// Gives the base class the same center Guid as the mapped Id, to use as this object's
        /// identity value.
        /// </summary>
        protected override object GetIdValue()
        {
            return _alcGuid;
        }

        /// <summary>
        /// Each Is…Included getter ANDs its own bit. With a mask of 6 (date of birth and gender),
        /// this one reads (6 &amp; 1) != 0, which is false. The setter passes its mask and its own
        /// property name to SetFieldIncluded.
        /// </summary>
        public bool IsNameFieldIncluded
        {
            get { return (_includeFields & 1) != 0; }
            set
            {
                SetFieldIncluded(1, value, "IsNameFieldIncluded");
            }
        }

        public bool IsDateOfBirthFieldIncluded
        {
            get { return (_includeFields & 2) != 0; }
            set
            {
                SetFieldIncluded(2, value, "IsDateOfBirthFieldIncluded");
            }
        }

        public bool IsGenderFieldIncluded
        {
            get { return (_includeFields & 4) != 0; }
            set
            {
                SetFieldIncluded(4, value, "IsGenderFieldIncluded");
            }
        }

        /// <summary>
        /// The bits double from one property to the next (room is 8, WingCart 16, and so on), so
        /// each field owns exactly one bit of the mask.
        /// </summary>
        public bool IsRoomFieldIncluded
        {
            get { return (_includeFields & 8) != 0; }
            set
            {
                SetFieldIncluded(8, value, "IsRoomFieldIncluded");
            }
        }


        public bool IsWingCartFieldIncluded
        {
            get { return (_includeFields & 16) != 0; }
            set
            {
                SetFieldIncluded(16, value, "IsWingCartFieldIncluded");
            }
        }


        public bool IsAdmissionDateFieldIncluded
        {
            get { return (_includeFields & 32) != 0; }
            set
            {
                SetFieldIncluded(32, value, "IsAdmissionDateFieldIncluded");
            }
        }

        public bool IsAllergiesFieldIncluded
        {
            get { return (_includeFields & 64) != 0; }
            set
            {
                SetFieldIncluded(64, value, "IsAllergiesFieldIncluded");
            }
        }

        public bool IsDiagnosisFieldIncluded
        {
            get { return (_includeFields & 128) != 0; }
            set
            {
                SetFieldIncluded(128, value, "IsDiagnosisFieldIncluded");
            }
        }

        public bool IsDietFieldIncluded
        {
            get { return (_includeFields & 256) != 0; }
            set
            {
                SetFieldIncluded(256, value, "IsDietFieldIncluded");
            }
        }

        public bool IsStatusFieldIncluded
        {
            get { return (_includeFields & 512) != 0; }
            set
            {
                SetFieldIncluded(512, value, "IsStatusFieldIncluded");
            }
        }

        public bool IsMedicalRecordNumberFieldIncluded
        {
            get { return (_includeFields & 1024) != 0; }
            set
            {
                SetFieldIncluded(1024, value, "IsMedicalRecordNumberFieldIncluded");
            }
        }

        public bool IsAgeFieldIncluded
        {
            get { return (_includeFields & 2048) != 0; }
            set
            {
                SetFieldIncluded(2048, value, "IsAgeFieldIncluded");
            }
        }

        public bool IsDischargeDateFieldIncluded
        {
            get { return (_includeFields & 4096) != 0; }
            set
            {
                SetFieldIncluded(4096, value, "IsDischargeDateFieldIncluded");
            }
        }

        public bool IsPCPFieldIncluded
        {
            get { return (_includeFields & 8192) != 0; }
            set
            {
                SetFieldIncluded(8192, value, "IsPCPFieldIncluded");
            }
        }

        public bool IsCodeStatusFieldIncluded
        {
            get { return (_includeFields & 16384) != 0; }
            set
            {
                SetFieldIncluded(16384, value, "IsCodeStatusFieldIncluded");
            }
        }

        public bool IsImmunizationsFieldIncluded
        {
            get { return (_includeFields & 32768) != 0; }
            set
            {
                SetFieldIncluded(32768, value, "IsImmunizationsFieldIncluded");
            }
        }

        public bool IsPhysicalIdFieldIncluded
        {
            get { return (_includeFields & 65536) != 0; }
            set
            {
                // The name passed for change notification matches this property's own name.
                SetFieldIncluded(65536, value, "IsPhysicalIdFieldIncluded");
            }
        }

        public bool IsMedicalHistoryIncluded
        {
            get { return (_includeFields & 131072) != 0; }
            set
            {
                SetFieldIncluded(131072, value, "IsMedicalHistoryIncluded");
            }
        }

        public bool IsPrimaryPharmacyIncluded
        {
            get { return (_includeFields & 262144) != 0; }
            set
            {
                SetFieldIncluded(262144, value, "IsPrimaryPharmacyIncluded");
            }
        }

        public bool IsPPERequirementsFieldIncluded
        {
            // 524288 is bit 19, the last of the field bits; the contact-section flags below
            // continue from bit 20.
            get { return (_includeFields & 524288) != 0; }
            set
            {
                SetFieldIncluded(524288, value, "IsPPERequirementsFieldIncluded");
            }
        }

        // The contacts section: which kinds of the resident's contacts the face sheet lists.
        public bool ShowPrimaryContact
        {
            // A null _includeFields makes this true as well, so a config that was never set shows
            // every kind of contact.
            get { return (_includeFields & 1048576) != 0; }
            set { SetFieldIncluded(1048576, value, "ShowPrimaryContact"); }
        }

        public bool ShowOtherPersonalContact
        {
            get { return (_includeFields & 2097152) != 0; }
            set { SetFieldIncluded(2097152, value, "ShowOtherPersonalContact"); }
        }

        public bool ShowPCP
        {
            get { return (_includeFields & 4194304) != 0; }
            set { SetFieldIncluded(4194304, value, "ShowPCP"); }
        }

        public bool ShowOtherCareProvider
        {
            get { return (_includeFields & 8388608) != 0; }
            set { SetFieldIncluded(8388608, value, "ShowOtherCareProvider"); }
        }

        public bool ShowCompanies
        {
            // 16777216 is bit 24, the highest bit that any property here reads or writes.
            get { return (_includeFields & 16777216) != 0; }
            set { SetFieldIncluded(16777216, value, "ShowCompanies"); }
        }

        public string PersonalContactDutyFilter
        {
            // The filters don't use the mask. They are read and written through the base class
            // helpers, which receive the property name for change notification.
            get { return GetPropertyValue(_personalContactDutyFilter); }
            set { SetPropertyValue(ref _personalContactDutyFilter, value, "PersonalContactDutyFilter"); }
        }

        public string PersonalContactRelationshipFilter
        {
            get { return GetPropertyValue(_personalContactRelationshipFilter); }
            set { SetPropertyValue(ref _personalContactRelationshipFilter, value, "PersonalContactRelationshipFilter"); }
        }

        public string CareProvidersTypeFilter
        {
            get { return GetPropertyValue(_careProvidersTypeFilter); }
            set { SetPropertyValue(ref _careProvidersTypeFilter, value, "CareProvidersTypeFilter"); }
        }

        public string CompaniesTypeFilter
        {
            get { return GetPropertyValue(_companiesTypeFilter); }
            set { SetPropertyValue(ref _companiesTypeFilter, value, "CompaniesTypeFilter"); }
        }


        /// <summary>
        /// colName is the property name, not a database column; every caller passes its own
        /// property name.
        /// </summary>
        private void SetFieldIncluded(int mask, bool enable, string colName)
        {
            // The & is lifted: when _includeFields is null this becomes null != 0, which is true.
            // So asking to include a field on a null mask does nothing, and the mask stays null.
            bool isFieldIncluded = ((_includeFields & mask) != 0);
            // The bit is XORed only when it differs from the requested value, so XOR here acts as
            // a plain set or clear and never as an unwanted toggle. An unchanged value makes no
            // SetPropertyValue call at all.
            if(isFieldIncluded != enable)
            {
                // If _includeFields is null every field reads as included, so it is treated as all
                // bits set and only the requested bit is flipped.
                int? fieldVal = (_includeFields ?? -1) ^ mask;
                // Example: with mask 5 (name, gender), enabling date of birth gives 5 ^ 2 = 7.
                // Disabling name on a null mask gives -1 ^ 1 = -2, which has all 32 bits set
                // except bit 0.
                this.SetPropertyValue(ref _includeFields, fieldVal, colName);
            }
        }

        public override FaceSheetConfig Save()
        {
            // The right check comes before base.Save, so persistence runs only after CheckAllowed
            // returns.
            CheckAllowed(SecurityRight.EditFaceSheetConfig);

            return base.Save();

        }

        #endregion

        /*************************************************************
         * NON-BUSINESS CODE, GENERATED CODE, CONFIGURATION, UTILTY, 
         * AND DOMAIN SPECIFIC LOGIC GOES BELOW 
         * (factories, data access methods, validation rules)    
       *************************************************************/

        #region Validation Rules

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        // made internal for Mock.  The configuration info is really to be created
        // at install time via a maintenance page.
        internal static FaceSheetConfig Get(Guid assistedLivingCenterGuid)
        {
            // The criteria pair this type with the center Guid, the same key as the mapped Id, and
            // DataPortal.Fetch loads the config for that center.
            IdentityCriteria criteria = new IdentityCriteria(typeof(FaceSheetConfig), assistedLivingCenterGuid);
            return DataPortal.Fetch<FaceSheetConfig>(criteria);
        }
        #endregion

        #region Mobile Related Code
        /// <summary>
        /// Base state goes first, then each field under a key equal to its own name. The same calls
        /// write or read depending on getState, so the keys must stay in step, and any new
        /// persisted field needs its own line here.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_includeFields", ref _includeFields, getState);
            GetOrSet(info, "_personalContactDutyFilter", ref _personalContactDutyFilter, getState);
            GetOrSet(info, "_personalContactRelationshipFilter", ref _personalContactRelationshipFilter, getState);
            GetOrSet(info, "_careProvidersTypeFilter", ref _careProvidersTypeFilter, getState);
            GetOrSet(info, "_companiesTypeFilter", ref _companiesTypeFilter, getState);
            // The version travels too, so a restored config still carries the value that
            // NHibernate's version check compares on update.
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
        }
        #endregion
    }
}
