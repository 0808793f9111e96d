/*
 * Holds the treatment rows of one pharmacy transfer, loaded by transfer id through the data portal
 * and editable in place. Get is internal and is called from PharmacyTransferPatients during its
 * fetch; Add appends a new child made by PharmacyTransferTreatment.CreateChild.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business.Transfer
{
	[Serializable]
	public class PharmacyTransferTreatments : Base.BusinessListBase<PharmacyTransferTreatments, PharmacyTransferTreatment>
	{
        #region Constructors

		PharmacyTransferTreatments() 
        {
			this.AllowEdit = true;
			this.AllowNew = true;
			this.AllowRemove = true;
		}

		#endregion

        #region Factory Methods
        internal static PharmacyTransferTreatments Get(Guid pharmacyTransferId)
        {
            return DataPortal.Fetch<PharmacyTransferTreatments>(
                new ListCriteria(typeof(PharmacyTransferTreatments))
                {
                    Filter = ExtraFilter.Equals("PharmacyTransferId", pharmacyTransferId)
                }
            );
        }

		public PharmacyTransferTreatment Add()
		{
            return (PharmacyTransferTreatment)AddNewCore();
		}

		/// <summary>
		/// The new child is appended at index Items.Count, after every existing row.
		/// </summary>
		protected override object AddNewCore()
		{
            var next = PharmacyTransferTreatment.CreateChild();
            var count = Items.Count;
			InsertItem(count, next);
			return next;
		}
        #endregion

		#region MobileObject Overrides

		/// <summary>
		/// No state of its own is registered; the base call covers the rows.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
		}

		#endregion
	}
}
