/*
 * Shows a yellow banner with a flag icon, read-only import notes and a button that clears the
 * flag. The host calls InitializeControl to show or hide the banner and to size it to the notes.
 * Clicking the button hides the banner and raises MarkReviewedClick; the subscriber does the
 * clearing. SetOfflineState can later change whether the button is enabled.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls.Dashboard.Controls
{
    public partial class ReviewTreatmentControl : Base
    {
        #region construction
        public ReviewTreatmentControl()
        {
            InitializeComponent();
            // Hidden until InitializeControl reports that review is needed.
            Visible = false;
        }
        #endregion

        #region Public members

        public void InitializeControl(bool needsReview, string importNotes, bool canWritePropertyNeedsReview)
        {
            Visible = needsReview;
            if (needsReview)
            {
                // The flag icon sits over the left end of the text box, so the leading spaces keep
                // the first characters from being drawn under it.
                tbImportNotes.Text = "     " + importNotes;
                var textSize = TextRenderer.MeasureText(tbImportNotes.Text, tbImportNotes.Font, tbImportNotes.ClientSize, TextFormatFlags.TextBoxControl);
                // Example: one measured line of 13 pixels gives 33, which is raised to the 34
                // minimum; three lines of 39 pixels give a height of 59.
                var requiredHeight = Math.Max(textSize.Height + 20, 34); // 2 lines + extra space
                Height = requiredHeight;
                btnClearFlag.Enabled = canWritePropertyNeedsReview;
            }
        }

        /// <summary>
        /// Starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event EventHandler MarkReviewedClick = (a, b) => { };

        #endregion
        #region Private methods

        private void OnClearFlagButtonClick(object sender, EventArgs e)
        {
            // Hides the banner before notifying, so it disappears even if a handler throws.
            Visible = false;
            MarkReviewedClick(this, EventArgs.Empty);
        }

        #endregion

        public override void SetOfflineState(bool offline)
        {
            var hasRx =  UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ReviewOrders);
            // Going offline, or lacking ReviewOrders, disables the button. This
            // overrides the state set in InitializeControl.
            btnClearFlag.Enabled = !offline & hasRx;
            base.SetOfflineState(offline);
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #endregion
        
    }
}
