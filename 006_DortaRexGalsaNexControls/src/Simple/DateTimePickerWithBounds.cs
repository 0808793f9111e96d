/*
 * Date picker whose lower bound starts at 1 January 2000; any value outside MinDate..MaxDate is
 * pulled back to the nearest bound.
 */
using System;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class DateTimePickerWithBounds : RadDateTimePicker
    {
        public DateTimePickerWithBounds()
        {
            MinDate = new DateTime(2000, 1, 1);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // Out-of-range values are replaced and the method returns early, so
            // base.OnValueChanged is not called with them.
            if (Value > MaxDate)
            {
                Value = MaxDate;
                return;
            }

            if (Value < MinDate)
            {
                Value = MinDate;
                return;
            }

            base.OnValueChanged(e);
        }
    }
}
