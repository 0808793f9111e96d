/*
 * Hosts a treatment control that fills the whole area. When the wound changes, the current patient
 * and the new wound are passed to it. Its compact or full appearance is chosen from the host's
 * height on each resize.
 */
using System;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    public partial class CarePlanControl : Base
    {
        #region variables and properties

        /// <summary>
        /// Setting Patient alone does not reach the treatment control; it is passed only when
        /// PatientWound changes, so set Patient first.
        /// </summary>
        public PatientInfo Patient { get; set; }
        private PatientWound _wound;

        public PatientWound PatientWound
        {
            get => _wound;
            set
            {
                if (_wound == value) return;
                _wound = value;
                ctlTreatment.SetPatientAndWound(Patient, _wound);
            }
        }

        #endregion
 
        #region constructors
        public CarePlanControl()
        {
            InitializeComponent();

        }
        #endregion

        #region methods

        private void CarePlanControl_Resize(object sender, EventArgs e)
        {

            // A width of 0 leaves the width unlimited, so only the height is capped to the host's
            // current height.
            ctlTreatment.MaximumSize = new System.Drawing.Size(0, this.Height);
            // Below 460 pixels, for example at 400, the compact appearance is used; at 460 or more
            // the full appearance is shown.
            if (this.Height < 460)
            {
                ctlTreatment.MinimizeAppearance();
                return;
            }
            ctlTreatment.MaximizeAppearance();
        }
        #endregion
    }
}
