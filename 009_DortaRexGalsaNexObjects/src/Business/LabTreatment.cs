/*
 * A lab order stored as a Treatment subclass with discriminator "L". It adds a lab-result
 * requirement, a lab type and a specimen type. The nullable backing fields map nullable columns,
 * and the properties expose non-null defaults. Setters call SetPropertyValue only when the value
 * differs from that default-adjusted view. The specimen type is persisted as a string and also
 * cached as a SpecimenTypes value in _specType. New orders come from CreateLabOrder, which runs
 * the validation rules on the defaults.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// This class represents a lab order/treatment for a patient
    /// </summary>    
    [Serializable]
    [Subclass(DiscriminatorValue = "L", NameType = typeof(LabTreatment), ExtendsType = typeof(Treatment), SelectBeforeUpdate = true, Lazy = false, DynamicUpdate = true)]
    public class LabTreatment : Treatment
    {
        /// <summary>
        /// Null in the database reads as false. Because the setter compares against that default,
        /// assigning false while the field is null leaves it null and raises no change.
        /// </summary>
        [Property(Column = "RequireLabResult", Access = "field", Type = "Boolean", NotNull = false)]
        private bool? _requireLabResult;

        /// <summary>
        /// Null reads as Guid.Empty. Assigning Guid.Empty to a null field is likewise ignored, so
        /// the field stays null.
        /// </summary>
        [Property(Column = "LabTypeId", Access = "field", Type = "Guid", NotNull = false)]
        private Guid? _labTypeId;

        [Property(Column = "SpecimenType", Access = "field", Type = "String", Length = 100)]
        private string _specimenType;
        /// <summary>
        /// Enum cache for _specimenType. It has no column mapping but is registered for mobile
        /// serialization, so it travels with the object.
        /// </summary>
        private SpecimenTypes? _specType;

        #region Constructors
        private LabTreatment()
        {
            // Sets the inherited _passTypeCode to "T" for every new lab treatment.
            _passTypeCode = "T";
        }

        #endregion

        public override int DataToRecordCount => 0;

        public override string OrderTypeCode => "L";

        /// <summary>
        /// Name of the sub-class of TreatmentPass that MARData records generated from this treatment (order) will instantiate.
        /// </summary>
        public string PassTypeCode
        {
            // Falls back to "T" when the field is null.
            get { return _passTypeCode ?? "T"; }
            set
            { SetPropertyValue(ref _passTypeCode, value, nameof(PassTypeCode)); }
        }

        public bool RequireLabResult
        {
            get { return _requireLabResult ?? false; }
            set
            {
                if ((_requireLabResult ?? false) != value)
                    SetPropertyValue(ref _requireLabResult, value, nameof(RequireLabResult));
            }
        }

        [ChangeTrackingProperty(FriendlyName = "LabType", TableName = "LabType", TableKeyField = nameof(LabType.Id), TableNameField = nameof(LabType.Title))]
        public Guid LabTypeId
        {
            get { return _labTypeId ?? Guid.Empty; }
            set
            {
                if ((_labTypeId ?? Guid.Empty) != value)
                    SetPropertyValue(ref _labTypeId, value, nameof(LabTypeId));
            }
        }

        public SpecimenTypes SpecimenType
        {
            get
            {
                // Parsing ignores case. A null or unrecognised string becomes Unknown, and that
                // result is cached.
                if (!_specType.HasValue)
                    _specType = Enum.TryParse(_specimenType, true, out SpecimenTypes spec) ? spec : SpecimenTypes.Unknown;
                return _specType.Value;
            }
            set
            {
                // The comparison is against the cache. If the getter has not run yet, _specType is
                // null and any assignment is written.
                if (value != _specType)
                {
                    _specType = value;
                    // Stores the enum name. The getter later parses that name back, ignoring case.
                    SetPropertyValue(ref _specimenType, value.ToString(), nameof(SpecimenType));
                }
            }
        }

        /// <summary>
        /// Create a new TreatmentOrder object.  
        /// </summary>
        /// <returns></returns>
        public static LabTreatment CreateLabOrder(Guid patientGuid)
        {
            // Create<LabTreatment> comes from the Treatment base and associates the order with
            // patientGuid.
            var treatmentOrder = Create<LabTreatment>(patientGuid);

            // run validation rules on default values
            treatmentOrder.ValidationRules.CheckRules();

            // return back the initialized objects
            return treatmentOrder;
        }

        protected override void DataPortal_Create()
        {
            // nothing much to do here
        }

        public override bool AllowAddSplit => false;

        #region Data Access & Database
        /// <summary>
        /// _specType is registered after _specimenType, so the deserialized cache matches the
        /// stored string without reparsing.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_requireLabResult), ref _requireLabResult, getState);
            GetOrSet(info, nameof(_labTypeId), ref _labTypeId, getState);
            GetOrSet(info, nameof(_specimenType), ref _specimenType, getState);
            GetOrSet(info, nameof(_specType), ref _specType, getState);
        }
        #endregion
    }
}
