using System;

using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Stored in the Treatment table with discriminator "V"; the row is selected before update and
    /// only changed columns are written.
    /// </summary>
    [Serializable]
    [Subclass(NameType = typeof(VitalSignTreatment), DiscriminatorValue = "V", ExtendsType = typeof(Treatment), SelectBeforeUpdate = true, Lazy = false, DynamicUpdate = true)]
    public class VitalSignTreatment : Treatment
    {

        #region Properties

        /// <summary>
        /// Matches the six VitalResult columns kept for each result.
        /// </summary>
        public override int DataToRecordCount { get { return 6; } }

        public override string OrderTypeCode
        {
            get { return "V"; }
        }

        /// <summary>
        /// Gets or sets the flag indicating if treatment was a treatment pass or a med pass.
        /// </summary>
        public bool TreatmentPass
        {
            // Anything other than "T", including the default "M", counts as a med pass.
            get { return PassTypeCode == "T"; }
            set { PassTypeCode = (value ? "T" : "M"); }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether pass type code is Med i.e. not a treatment pass.
        /// </summary>
        public bool MedPass
        {
            get { return !TreatmentPass; }
            set { TreatmentPass = !value; }
        }

        /// <summary>
        /// Vital sign treatments always record data, so the getter ignores the stored value.
        /// </summary>
        public override bool RecordData
        {
            get
            {
                return true;
            }
            set
            {
                // we override the record data to always be true for vital sign treatments.  so we don't
                // worry about the value they set it to.  we just always keep it true.
                base.RecordData = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the pass type code; "M" when none is set.
        /// </summary>
        public string PassTypeCode 
        {
            // A null stored code reads as "M", so MedPass is true until a treatment pass is set.
            get { return _passTypeCode ?? "M"; }
            set { this.SetPropertyValue(ref _passTypeCode, value, "PassTypeCode"); }
        }
        #endregion

        #region OBSOLETE STUFF

        /// <summary>
        /// Gets or sets DataToRecord.
        /// </summary>
        [Obsolete("Use DataToRecord instead")]
        public string DataToCollect
        {
            get { return DataToRecord; }
            set { DataToRecord = value; } 
        }


        #endregion




        #region Constructors
        /// <summary>
        /// Private so that instances come from the data portal or NHibernate rather than from
        /// callers.
        /// </summary>
        private VitalSignTreatment()  { /* Require use of factory methods */ }
        #endregion

        #region Data Access

        internal void Init(bool lazyInit)
        {
            base.Init(lazyInit);
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Left empty so that creating an instance for lazy loading touches no data.
        /// </summary>
        protected override void DataPortal_Create()
        {/* for lazy loading */}


        #endregion

        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

    }
}
