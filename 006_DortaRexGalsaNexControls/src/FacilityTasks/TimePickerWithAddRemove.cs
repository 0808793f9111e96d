/*
 * One row of the specific-times list, made of a time picker that starts at 08:00 today and a
 * delete button. It never removes itself: a delete click only raises RemoveTimePicker, and every
 * picker change raises TimeIsChanged, leaving the owner to update its list. Time and
 * RemovingIsEnabled pass straight through to the picker and the button.
 */
using System;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.Localization;

namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
    public partial class TimePickerWithAddRemove : UserControl
    {
        public event EventHandler RemoveTimePicker;

        public event EventHandler TimeIsChanged;

        const int SPECIFIC_TIME_DEFAULT_HOURS = 8;

        public TimePickerWithAddRemove()
        {
            InitializeComponent();

            // No handler can be subscribed yet inside the constructor, so the ValueChanged fired
            // here raises nothing outward.
            dtpTime.Value = DateTime.Today.AddHours(SPECIFIC_TIME_DEFAULT_HOURS);
            
            dtpTime.CustomFormat = DateFormat.ShortTimeFormat;
        }

        public bool RemovingIsEnabled
        {
            get
            {
                return btnDelete.Enabled;
            }
            set
            {
                btnDelete.Enabled = value;
            }
        }

        public DateTime Time
        {
            get
            {
                return dtpTime.Value;
            }
            set
            {
                // Because this goes through the picker, setting Time raises TimeIsChanged, which
                // owners must suppress while loading.
                dtpTime.Value = value;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (RemoveTimePicker != null)
            {
                RemoveTimePicker(this, new EventArgs());
            }
        }

        private void dtpTime_ValueChanged(object sender, EventArgs e)
        {
            if (TimeIsChanged != null)
            {
                TimeIsChanged(this, new EventArgs());
            }
        }

    }
}
