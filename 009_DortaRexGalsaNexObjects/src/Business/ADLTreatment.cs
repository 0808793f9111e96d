/*
 * Defines a Treatment subclass stored under discriminator "A". It adds a two-person flag, an
 * average duration in minutes and an attached OrderTemplateCategory. New instances come from
 * CreateADLOrder, which builds through Treatment.Create and runs the validation rules once. The
 * category is supplied separately through one of the Init overloads. RegisterState copies the two
 * mapped fields and the unmapped category along with the base state.
 */
using System;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Extensions;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{

    [Serializable()]
    [Subclass(DiscriminatorValue = "A", NameType = typeof(ADLTreatment), ExtendsType = typeof(Treatment), SelectBeforeUpdate = true, Lazy = false, DynamicUpdate = true)]
    public class ADLTreatment : Treatment
    {
        #region old Business Methods
        /// <summary>
        /// Mapped with field access, so NHibernate reads and writes this field directly rather than
        /// going through RequireTwoPeople.
        /// </summary>
        [Property(Column = "RequireTwoPeople", Type = "Boolean", Access = "field")]
        private bool _requireTwoPeople;

        [Property(Column = "AvgDurationMinutes", Type = "Int32", Access = "field")]
        private int _avgDurationMinutes;
        #endregion

        /// <summary>
        /// Not mapped to a column; it is set only by the Init overloads and travels with the object
        /// only through RegisterState.
        /// </summary>
        private OrderTemplateCategory _category;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADLTreatment"/> class.
        /// </summary>
        private ADLTreatment()
        {
            /* Require use of factory method */ 
        }

        public override int DataToRecordCount
        {
            get
            {
                return 6;
            }
        }

        public override string OrderTypeCode
        {
            get
            {
                // Matches the DiscriminatorValue "A" in the Subclass attribute, so the code
                // reported here and the stored discriminator agree.
                return "A";
            }
        }



        public bool RequireTwoPeople
        {
            get { return GetPropertyValue(_requireTwoPeople); }
            set { SetPropertyValue(ref _requireTwoPeople, value, "RequireTwoPeople"); }
        }

        public int AvgDurationMinutes
        {
            get { return GetPropertyValue(_avgDurationMinutes); }
            set { SetPropertyValue(ref  _avgDurationMinutes, value, "AvgDurationMinutes"); }
        }

        /// <summary>
        /// Stores the category before calling the base Init, so the category is already in place
        /// while that Init runs; the lazy overload below keeps the same order.
        /// </summary>
        internal void Init(OrderTemplateCategory category)
        {
            _category = category;
            Init();
        }

        internal void Init(bool lazyInit, OrderTemplateCategory category)
        {
            _category = category;
            Init(lazyInit);
        }

        public OrderTemplateCategory Category
        {
            get
            {
                return _category;
            }
        }

        public string CategoryName
        {
            get
            {
                // Returns an empty string rather than null when no category was given and when the
                // category has no name, so callers need no null check.
                if (_category == null){
                    return "";
                } else {
                    return _category.CategoryName ?? "" ;
                }
            }
        }

        /// <summary>
        /// Factory Method - Sets up this new instance "Blank" and ready to edit.
        /// </summary>
        public static ADLTreatment CreateADLOrder(Patient patient)
        {
            // use factory methods and do not use direct creation.
            ADLTreatment treatment = Treatment.Create<ADLTreatment>(patient);

            // Runs the rules on the fresh object so its broken-rule state reflects the blank
            // values before the caller starts editing.
            treatment.ValidationRules.CheckRules();

            return treatment;
        }

        /// <summary>
        /// Left empty, so the data portal create step adds nothing; the blank state is prepared by
        /// CreateADLOrder instead.
        /// </summary>
        protected override void DataPortal_Create()
        {
        }

        /// <summary>
        /// Registers the base state first, then the three fields of this class under their field
        /// names; the same key strings are used in both directions, so renaming one breaks reading
        /// state written earlier.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_requireTwoPeople", ref _requireTwoPeople, getState);
            GetOrSet(info, "_avgDurationMinutes", ref _avgDurationMinutes, getState);
            GetOrSet(info, "_category", ref _category, getState);
        }
    }
}
