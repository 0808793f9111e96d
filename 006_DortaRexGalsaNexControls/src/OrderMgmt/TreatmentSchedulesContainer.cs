using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    /// <summary>
    /// Displays a list of <see cref="TreatmentSchedule"/> details.
    /// </summary>
    public partial class TreatmentSchedulesContainer : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TreatmentSchedulesContainer()
        {
            InitializeComponent();
            Disposed += delegate { labelFont.Dispose(); };
        }

        /// <summary>
        /// Font shared by all schedule labels.
        /// </summary>
        private readonly Font labelFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);

        #region Load Schedules

        /// <summary>
        /// Loads details about the given <see cref="TreatmentSchedule"/> objects.
        /// </summary>
        public void LoadSchedules(IList<TreatmentSchedule> schedules)
        {
            // Track whether there are any schedules; their absence indicates a PRN order.
            Boolean hasSchedules = false;

            if (schedules != null && schedules.Count > 0)  // Normal order processing
            {
                hasSchedules = true;

                try
                {
                    // Suspending layout lets the TopDown flow place all labels in one pass. The
                    // finally block resumes it even if clearing or adding throws.
                    flpnlContainer.SuspendLayout();

                    // Dispose any potential child controls already in the main container,
                    //  but don't bother disposing what's already nothing in the PRN container.
                    Base.ClearChildControls(flpnlContainer);

                    // Add a label to the container for each of the schedules
                    foreach (TreatmentSchedule ts in schedules)
                    {
                        Label label = new Label();
                        label.Text = ts.Description;
                        // AutoSize lets each label size itself to its description, giving one line
                        // per schedule.
                        label.AutoSize = true;
                        label.Margin = new Padding(0, 2, 0, 4);
                        label.Font = labelFont;

                        flpnlContainer.Controls.Add(label);
                    }
                }
                finally
                {
                    flpnlContainer.ResumeLayout();
                }
            }

            // Switch between the appropriate container controls
            pnlPRN.Visible = !hasSchedules;
            // Both panels dock Fill in the same parent, so exactly one must be visible. Null or
            // empty input only hides the schedule labels and does not remove them.
            flpnlContainer.Visible = hasSchedules;
        }

        #endregion Load Schedules
    }
}
