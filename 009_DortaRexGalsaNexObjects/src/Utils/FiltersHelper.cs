/*
 * Builds SQL filter expressions that select patient rows, either by assisted living center or by
 * the carts in the given cart options, optionally limited to active patients. GetPatients combines
 * the cart conditions and, when asked, ANDs in the active-patient rule from GetActivePatients.
 * Both methods prefix every column with the caller's table alias.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using static DortaRex.GalsaNex.Objects.Business.TreatmentReminders;

namespace DortaRex.GalsaNex.Objects.Utils
{
    internal static class FiltersHelper
    {
        /// <summary>
        /// The alias must match the patient table's alias in the surrounding query; the default p
        /// gives columns such as p.PresenceCode.
        /// </summary>
        public static IFilterExpression GetActivePatients(string patientTableAlias = "p")
        {
            return ExtraFilter.Or(
                //Patient is in facility, whatever IsActive is
                ExtraFilter.Equals(patientTableAlias + ".PresenceCode", "InFacility")
                ,
                //or PresenceCode is null and IsActive is Y
                ExtraFilter.And
                (
                    ExtraFilter.IsNull(patientTableAlias + ".PresenceCode"),
                    ExtraFilter.Equals(patientTableAlias + ".IsActive", "Y")
                )
            );
        }

        public static IFilterExpression GetPatients(int? alcId, CartOptions cartOptions, bool onlyActivePatients, string patientTableAlias = "p")
        {
            if(string.IsNullOrEmpty(patientTableAlias))
            {
                throw new ArgumentException("Can't be null or empty.", "patientTableAlias");
            }

            // A center id other than null or -1 wins outright: carts and the active-patient flag
            // are then ignored, and cartOptions may be null.
            if(alcId.HasValue && alcId != -1)
            {
                return ExtraFilter.Equals(patientTableAlias + ".AssistedLivingCenterId", alcId);
            }

            if(cartOptions == null)
            {
                throw new ArgumentNullException("cartOptions");
            }

            // Each chosen cart adds one condition. Guid.Empty means no cart of that kind, and the
            // ADL cart also needs ADLEnabled. The conditions are ORed, so a patient on any chosen
            // cart matches.
            var filters = new List<IFilterExpression>();
            if(cartOptions.ADLEnabled && cartOptions.ADLCart != Guid.Empty)
            {
                filters.Add(ExtraFilter.Equals(patientTableAlias + ".ADLCartGUID", cartOptions.ADLCart));
            }

            if(cartOptions.TreatCart != Guid.Empty)
            {
                filters.Add(ExtraFilter.Equals(patientTableAlias + ".TreatmentCartGUID", cartOptions.TreatCart));
            }

            if(cartOptions.MedCart != Guid.Empty)
            {
                var medCartFilter = ExtraFilter.Equals(patientTableAlias + ".CartGUID", cartOptions.MedCart);

                // With alternate med carts enabled, the med cart id may match either CartGUID or
                // AltCartGUID.
                filters.Add(cartOptions.AltMedCartEnabled
                    ? ExtraFilter.Or(medCartFilter, ExtraFilter.Equals(patientTableAlias + ".AltCartGUID", cartOptions.MedCart))
                    : medCartFilter);
            }

            if(!onlyActivePatients)
            {
                return ExtraFilter.Or(filters);
            }

            return ExtraFilter.And(ExtraFilter.Or(filters), GetActivePatients(patientTableAlias));
        }
    }
}
