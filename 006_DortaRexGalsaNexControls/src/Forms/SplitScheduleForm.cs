/*
 * Lets the user give one part of a treatment its own start date, end date and, for medication
 * treatments when the SSCalc feature is on, a sliding-scale calculator. ShowDialog fills the
 * controls from the TreatmentSplit, falling back to the treatment's actual dates, then shows the
 * form modally and writes back to the split only on OK. The check-box handlers enable the pickers
 * and show the calculator icon, and clicking the icon edits a working copy of the calculator XML
 * until ShowDialog copies it to the split.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class SplitScheduleForm : SkinnedFormBase
    {
        #region private fields

        private Treatment _treat;
        private TreatmentSplit _split;
        /// <summary>
        /// Working copy of the calculator XML, edited by picSSCalc_Click and copied to the split
        /// only on OK, so a cancelled form leaves the split's XML unchanged.
        /// </summary>
        private string _calculatorXML;
        #endregion

        #region controls

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadButton FormCancelButton;
        private Telerik.WinControls.UI.RadButton FormOkButton;
        private Simple.DateTimePicker dpStartDateTime;
        private Simple.DateTimePicker dpEndDateTime;
        private System.Windows.Forms.CheckBox chkSetStart;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.CheckBox chkSetEnd;
        private System.Windows.Forms.CheckBox chkSlidingScale;
        private System.Windows.Forms.PictureBox picSSCalc;
        #endregion

        #region constructor

        public SplitScheduleForm()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Use this overload rather than the plain ShowDialog, since it sets _treat and _split,
        /// which the event handlers read; the modal result is returned as is.
        /// </summary>
        public DialogResult ShowDialog(Form parentForm, Treatment treat, TreatmentSplit split)
        {
            this.Caption = "Advanced Settings for Part " + split.SequenceNo;
            MedicationTreatment medTreat = treat as MedicationTreatment;
            // Only a MedicationTreatment with the SSCalc feature enabled gets the sliding-scale
            // option, and this flag also decides whether sliding-scale values are written back on
            // OK.
            bool isMarSchedular = medTreat != null && EnvironmentInfo.FeatureList.SSCalc;
            this.chkSlidingScale.Visible = isMarSchedular;

            _treat = treat;
            _split = split;
            if (isMarSchedular)
            {
                if (_split.IsSlidingScale)
                {
                    _calculatorXML = _split.CalculatorXML;
                }
                // When this changes the check state it raises chkSlidingScale_CheckedChanged,
                // which runs the vital check and shows the calculator icon.
                this.chkSlidingScale.Checked = _split.IsSlidingScale;
            }

            // Preset from split
            this.chkSetStart.Checked = this.dpStartDateTime.Enabled = split.StartDateTime.HasValue;
            // The picker always holds a date, so an unset split shows the treatment's actual
            // start; this is only a default and becomes null again on OK if the box stays clear.
            this.dpStartDateTime.Value = split.StartDateTime ?? treat.StartDateActual;

            this.chkSetEnd.Checked = this.dpEndDateTime.Enabled = split.EndDateTime.HasValue;
            this.dpEndDateTime.Value = split.EndDateTime ?? treat.EndDateActual;

            DialogResult result = base.ShowDialog(parentForm);
            if (result == DialogResult.OK)
            {
                //Update the split
                split.StartDateTime = chkSetStart.Checked ? dpStartDateTime.Value : (DateTime?)null;
                split.EndDateTime =  chkSetEnd.Checked ? dpEndDateTime.Value : (DateTime?)null ;

                if (isMarSchedular)
                {
                    split.IsSlidingScale = this.chkSlidingScale.Checked;
                    split.CalculatorXML = _calculatorXML;
                    // On OK the treatment-level sliding-scale flag is cleared whether or not this
                    // part is checked for a sliding scale.
                    medTreat.IsSlidingScale = false;
                }
            }
            return result;
        }

        #region methods
        private void chkSetStart_CheckedChanged(object sender, EventArgs e)
        {
            ///  Enable StartDateTime
            dpStartDateTime.Enabled = chkSetStart.Checked;
        }

        private void chkSetEnd_CheckedChanged(object sender, EventArgs e)
        {
            /// Enable EndDateTime
            dpEndDateTime.Enabled = chkSetEnd.Checked;
        }

        private void chkSlidingScale_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSlidingScale.Checked)
            {
                // Ensure valid state
                if (!this._treat.RecordData || String.IsNullOrEmpty(this._treat.DataToRecord))
                {
                    MessageBoxOK.ShowMessageBox("No Vital Selected", "You must specify a Vital to record before you can setup a Sliding Scale Calculator.", this.ParentForm, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    // Unchecking here raises this handler again with Checked false, and that
                    // second run hides the calculator icon.
                    chkSlidingScale.Checked = false;
                    return;
                }
                MedicationTreatment medTreat = this._treat as MedicationTreatment;
                if (medTreat == null)
                {
                    return;
                }

                if (medTreat.IsSlidingScale)
                {
                    // When the treatment already uses a sliding scale its calculator XML becomes
                    // the starting point, replacing any value taken from the split.
                    _calculatorXML = medTreat.CalculatorXML;
                }
            }

            picSSCalc.Visible = chkSlidingScale.Checked;
        }

        private void picSSCalc_Click(object sender, EventArgs e)
        {
            // Get the scale
            CalculatorList calcList = new CalculatorList(_calculatorXML);
            // Create and Show the form
            SlidingScaleCalculatorEditDialog dialog = new SlidingScaleCalculatorEditDialog();

            // Get a calculator, creating one if none exists.
            SlidingScaleCalculator scaleCalc = (SlidingScaleCalculator)calcList.GetCalculatorOfType("SlidingScaleCalculator", true);

            try
            {
                // The dialog edits scaleCalc in place inside calcList; only on OK is the whole
                // list serialized back to _calculatorXML, so cancelled edits are dropped with the
                // list.
                if (dialog.ShowDialog(_treat, scaleCalc, this.ParentForm) == DialogResult.OK)
                {
                    // Persist changes to the xml
                    _calculatorXML = calcList.GetXMLString();
                }
            }
            finally
            {
                dialog.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.FormCancelButton = new Telerik.WinControls.UI.RadButton();
            this.FormOkButton = new Telerik.WinControls.UI.RadButton();
            this.dpStartDateTime = new Simple.DateTimePicker();
            this.dpEndDateTime = new Simple.DateTimePicker();
            this.chkSetStart = new System.Windows.Forms.CheckBox();
            this.chkSetEnd = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkSlidingScale = new System.Windows.Forms.CheckBox();
            this.picSSCalc = new System.Windows.Forms.PictureBox();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FormCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSSCalc)).BeginInit();
            this.SuspendLayout();

            this.contentPanel.Controls.Add(this.picSSCalc);
            this.contentPanel.Controls.Add(this.chkSlidingScale);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Controls.Add(this.chkSetEnd);
            this.contentPanel.Controls.Add(this.chkSetStart);
            this.contentPanel.Controls.Add(this.dpStartDateTime);
            this.contentPanel.Controls.Add(this.dpEndDateTime);
            this.contentPanel.Controls.Add(this.FormCancelButton);
            this.contentPanel.Controls.Add(this.FormOkButton);
            this.contentPanel.Size = new System.Drawing.Size(313, 174);

            this.FormCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FormCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.FormCancelButton.Location = new System.Drawing.Point(226, 134);
            this.FormCancelButton.Name = "FormCancelButton";
            this.FormCancelButton.Size = new System.Drawing.Size(75, 28);
            this.FormCancelButton.TabIndex = 5;
            this.FormCancelButton.TabStop = false;
            this.FormCancelButton.Text = "Cancel";

            this.FormOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FormOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.FormOkButton.Location = new System.Drawing.Point(145, 134);
            this.FormOkButton.Name = "FormOkButton";
            this.FormOkButton.Size = new System.Drawing.Size(75, 28);
            this.FormOkButton.TabIndex = 4;
            this.FormOkButton.TabStop = false;
            this.FormOkButton.Text = "OK";

            this.dpStartDateTime.AllDayTimeOfDay = "00:00";
            this.dpStartDateTime.DatePartEnabled = true;
            this.dpStartDateTime.Location = new System.Drawing.Point(126, 47);
            this.dpStartDateTime.Name = "dpStartDateTime";
            this.dpStartDateTime.Size = new System.Drawing.Size(162, 23);
            this.dpStartDateTime.TabIndex = 1;
            this.dpStartDateTime.TimePartVisible = true;
            this.dpStartDateTime.Value = new System.DateTime(2008, 10, 24, 0, 0, 0, 0);

            this.dpEndDateTime.AllDayTimeOfDay = "23:59:59";
            this.dpEndDateTime.DatePartEnabled = true;
            this.dpEndDateTime.Location = new System.Drawing.Point(126, 76);
            this.dpEndDateTime.Name = "dpEndDateTime";
            this.dpEndDateTime.Size = new System.Drawing.Size(162, 23);
            this.dpEndDateTime.TabIndex = 3;
            this.dpEndDateTime.TimePartVisible = true;
            this.dpEndDateTime.Value = new System.DateTime(2008, 10, 24, 18, 0, 0, 0);

            this.chkSetStart.AutoSize = true;
            this.chkSetStart.Location = new System.Drawing.Point(25, 50);
            this.chkSetStart.Name = "chkSetStart";
            this.chkSetStart.Size = new System.Drawing.Size(96, 17);
            this.chkSetStart.TabIndex = 0;
            this.chkSetStart.Text = "Set Start Date:";
            this.chkSetStart.UseVisualStyleBackColor = true;
            this.chkSetStart.CheckedChanged += new System.EventHandler(this.chkSetStart_CheckedChanged);

            this.chkSetEnd.AutoSize = true;
            this.chkSetEnd.Location = new System.Drawing.Point(25, 78);
            this.chkSetEnd.Name = "chkSetEnd";
            this.chkSetEnd.Size = new System.Drawing.Size(93, 17);
            this.chkSetEnd.TabIndex = 2;
            this.chkSetEnd.Text = "Set End Date:";
            this.chkSetEnd.UseVisualStyleBackColor = true;
            this.chkSetEnd.CheckedChanged += new System.EventHandler(this.chkSetEnd_CheckedChanged);

            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(11, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(288, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Settings at the part level override settings as the order level.";

            this.chkSlidingScale.AutoSize = true;
            this.chkSlidingScale.Location = new System.Drawing.Point(25, 106);
            this.chkSlidingScale.Name = "chkSlidingScale";
            this.chkSlidingScale.Size = new System.Drawing.Size(90, 17);
            this.chkSlidingScale.TabIndex = 6;
            this.chkSlidingScale.Text = "Sliding Scale:";
            this.chkSlidingScale.UseVisualStyleBackColor = true;
            this.chkSlidingScale.CheckedChanged += new System.EventHandler(this.chkSlidingScale_CheckedChanged);

            this.picSSCalc.BackgroundImage = DortaRex.GalsaNex.Controls.Properties.Resources.fa_calculator;
            this.picSSCalc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picSSCalc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSSCalc.Location = new System.Drawing.Point(126, 103);
            this.picSSCalc.Name = "picSSCalc";
            this.picSSCalc.Size = new System.Drawing.Size(22, 22);
            this.picSSCalc.TabIndex = 50;
            this.picSSCalc.TabStop = false;
            this.picSSCalc.Visible = false;
            this.picSSCalc.Click += new System.EventHandler(this.picSSCalc_Click);

            this.AcceptButton = this.FormOkButton;
            this.CancelButton = this.FormCancelButton;
            this.Caption = "Advanced Settings for Part {0}";
            this.ClientSize = new System.Drawing.Size(325, 230);
            this.Name = "SplitScheduleForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Settings for Part {0}";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FormCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSSCalc)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion


    }
}
