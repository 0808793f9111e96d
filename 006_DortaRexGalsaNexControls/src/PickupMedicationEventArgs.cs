/*
 * Carries one MedTreatmentInfo as event data; the settable Item property reads and replaces the
 * field the constructor fills, so handlers may swap it.
 */
using System;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls
{
	public class PickupMedicationEventArgs : EventArgs
	{

		private MedTreatmentInfo _item;

		#region Constructors

		public PickupMedicationEventArgs(MedTreatmentInfo item)
			: base()
		{
			this._item = item;
		}

		#endregion

		#region Properties

		public MedTreatmentInfo Item
		{
			get
			{
				return this._item;
			}
			set
			{
				this._item = value;
			}
		}

		#endregion

	}

}
