/*
 * Holds the flags of one pharmacy transfer as an editable list that allows new items. Get fetches
 * every flag row whose PharmacyTransferId matches, cleared ones included. Items are not marked as
 * children, so each flag keeps the non-child state that Create gives it.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System;

namespace DortaRex.GalsaNex.Objects.Business.Transfer {
    [Serializable]
    public class PharmacyTransferTreatmentFlags
        : Base.BusinessListBase<PharmacyTransferTreatmentFlags, PharmacyTransferTreatmentFlag> {
        private PharmacyTransferTreatmentFlags() {
            AllowEdit = true;
            AllowNew = true;
        }

        /// <summary>
        /// Override so we can apply our children criteria to items that are added through the grid.
        /// </summary>
        protected override bool MarkItemsAsChildren {
            get { return false; }
        }

        public static PharmacyTransferTreatmentFlags Get(Guid pharmacyTransferId) {
            var crit = new ListCriteria(typeof(PharmacyTransferTreatmentFlags));
            crit.Filter = Core.Sql.Filtration.ExtraFilter.Equals("PharmacyTransferId", pharmacyTransferId);
            return Core.DataPortal.Fetch<PharmacyTransferTreatmentFlags>(crit);
        }

        /// <summary>
        /// Adds no state of its own; only the base list state is registered.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);
        }
    }
}
