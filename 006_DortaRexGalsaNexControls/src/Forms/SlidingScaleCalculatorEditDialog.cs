/*
 * Edits a sliding-scale calculator: which vital from the treatment's recorded data it reads, and
 * its rules, each shown as a CalculatorCriteria control. ShowDialog renders the rules and
 * subscribes to the calculator's rule events for the modal session. It detaches those events in a
 * finally block, so the dialog stops reacting once it closes. When rules are added or removed, the
 * whole list is rebuilt; when rules are updated, the existing controls only refresh. OK validates
 * every row and stores the vital index. Delete removes the calculator after confirmation and also
 * closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class SlidingScaleCalculatorEditDialog : SkinnedFormBase
    {
        /// <summary>
        /// Set by ShowDialog; OK and Delete both act on it, so it must be assigned before the form
        /// is shown.
        /// </summary>
        private SlidingScaleCalculator _calc;
        private IContainer components = null;
        private ComboBox cboVital;
        private Label label1;
        private Panel pnlItems;
        private Telerik.WinControls.UI.RadButton OKButton;
        private Telerik.WinControls.UI.RadButton CancelButton2;
        private Telerik.WinControls.UI.RadButton btnDelete;

        public SlidingScaleCalculatorEditDialog()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(Treatment treat, SlidingScaleCalculator calc, Form parentForm)
        {
            DisplayCalculator(calc);
            calc.RuleAdded += calc_RuleAdded;
            calc.RuleRemoved += calc_RuleRemoved;
            calc.RulesUpdated += calc_RulesUpdated;

            _calc = calc;

            // The combo box is filled only when the treatment records data. Otherwise
            // SelectedIndex stays -1 and OK refuses to close.
            if (!string.IsNullOrWhiteSpace(treat.DataToRecord))
            {
                var split = treat.GetNotNullDataToRecords();
                foreach (var s in split)
                    cboVital.Items.Add(s);
                // A stored index past the end falls back to the first item. For example,
                // VitalIndex 3 with two entries selects index 0.
                cboVital.SelectedIndex = calc.VitalIndex >= cboVital.Items.Count ? 0 : calc.VitalIndex;
            }

            // Detaching in finally stops the calculator from calling into this dialog after the
            // modal call returns, even if ShowDialog throws.
            try
            {
                return ShowDialog(parentForm);
            }
            finally
            {
                calc.RuleAdded -= calc_RuleAdded;
                calc.RuleRemoved -= calc_RuleRemoved;
                calc.RulesUpdated -= calc_RulesUpdated;
            }
        }

        private void calc_RulesUpdated(object sender, EventArgs e)
        {
            RefreshCalculator();
        }

        private void calc_RuleRemoved(object sender, EventArgs e)
        {
            DisplayCalculator((SlidingScaleCalculator) sender);
        }

        private void calc_RuleAdded(object sender, EventArgs e)
        {
            DisplayCalculator((SlidingScaleCalculator) sender);
        }

        #region Helpers

        /// <summary>
        /// Rebuilds the panel from scratch. Each new control is moved to child index 0, which
        /// leaves the first rule at the highest index. WinForms docks that index first, so with
        /// Dock Top the rules appear top to bottom in list order.
        /// </summary>
        private void DisplayCalculator(SlidingScaleCalculator calc)
        {
            try
            {
                // Layout is resumed in finally even if building a control throws.
                pnlItems.SuspendLayout();

                //display it
                var i = 0;
                BaseControls.Base.ClearChildControls(pnlItems);
                foreach (var r in calc.Rules)
                {
                    var critCtl = new CalculatorCriteria();
                    critCtl.Rule = r;
                    critCtl.EnableMaxValue = true;
                    // Only Between rules have a lower bound to edit.
                    critCtl.EnableMinValue = r.Comparison == ComparisonType.Between;
                    critCtl.EnableTypeChanges = false;
                    // Only the catch-all (greater than the last range) rule offers add and remove.
                    critCtl.EnableAddRemove = r.Comparison == ComparisonType.GreaterThan;

                    critCtl.Dock = DockStyle.Top;
                    pnlItems.Controls.Add(critCtl);
                    pnlItems.Controls.SetChildIndex(critCtl, 0);
                    i++;
                }
            }
            finally
            {
                pnlItems.ResumeLayout();
            }
        }

        /// <summary>
        /// Re-reads each rule into its existing control without rebuilding, for value changes that
        /// keep the same set of rules.
        /// </summary>
        private void RefreshCalculator()
        {
            foreach (CalculatorCriteria crit in pnlItems.Controls)
            {
                crit.RefreshRule();
            }
        }

        #endregion Helpers

        private void OKButton_Click(object sender, EventArgs e)
        {
            // The index is -1 when the treatment has no recorded data, so OK is refused until a
            // vital exists and is chosen.
            if (cboVital.SelectedIndex < 0)
            {
                MessageBoxOK.ShowMessageBox("Invalid Selection",
                                            "You must select the vital to use for this calculator.", this,
                                            MessageBoxIcon.Warning);
                return;
            }

            //validate
            foreach (CalculatorCriteria crit in pnlItems.Controls)
            {
                // A row needs a nonzero unit count or a message; a null GiveUnits counts as zero.
                // The first invalid row keeps the dialog open, though earlier rows have already
                // been refreshed.
                if (crit.Rule.GiveUnits.GetValueOrDefault() == 0 && string.IsNullOrEmpty(crit.Rule.Message))
                {
                    MessageBoxOK.ShowMessageBox("Invalid Entry",
                                                "You must specify 'Give Units' or a message for each item in the list.",
                                                this, MessageBoxIcon.Warning);
                    return;
                }
                crit.RefreshRule();
            }

            // Written only after every row has passed validation.
            _calc.VitalIndex = cboVital.SelectedIndex;
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            DialogResult = DialogResult.OK;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var result = MessageBoxYesNo.ShowMessageBox("Confirm Delete",
                                                        "This will permanently remove this sliding scale calculator.\r\n\r\nContinue?",
                                                        this);
            // A confirmed delete closes the dialog with OK; declining keeps it open.
            if (result == DialogResult.Yes)
            {
                _calc.Delete();
                DialogResult = DialogResult.OK;
            }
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cboVital = new System.Windows.Forms.ComboBox();
            this.pnlItems = new System.Windows.Forms.Panel();
            this.OKButton = new Telerik.WinControls.UI.RadButton();
            this.CancelButton2 = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OKButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CancelButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnDelete);
            this.contentPanel.Controls.Add(this.OKButton);
            this.contentPanel.Controls.Add(this.CancelButton2);
            this.contentPanel.Controls.Add(this.pnlItems);
            this.contentPanel.Controls.Add(this.cboVital);
            this.contentPanel.Controls.Add(this.label1);
            this.contentPanel.Size = new System.Drawing.Size(640, 295);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(192, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select Vital to Use:";
            // 
            // cboVital
            // 
            this.cboVital.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVital.FormattingEnabled = true;
            this.cboVital.Location = new System.Drawing.Point(303, 8);
            this.cboVital.Name = "cboVital";
            this.cboVital.Size = new System.Drawing.Size(121, 21);
            this.cboVital.TabIndex = 0;
            // 
            // pnlItems
            // 
            this.pnlItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlItems.AutoScroll = true;
            this.pnlItems.Location = new System.Drawing.Point(10, 35);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new System.Drawing.Size(621, 207);
            this.pnlItems.TabIndex = 1;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.OKButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.OKButton.Location = new System.Drawing.Point(475, 248);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 28);
            this.OKButton.TabIndex = 3;
            this.OKButton.TabStop = false;
            this.OKButton.Text = "OK";
            this.OKButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OKButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton2
            // 
            this.CancelButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton2.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.CancelButton2.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.CancelButton2.Location = new System.Drawing.Point(556, 248);
            this.CancelButton2.Name = "CancelButton2";
            this.CancelButton2.Size = new System.Drawing.Size(75, 28);
            this.CancelButton2.TabIndex = 4;
            this.CancelButton2.TabStop = false;
            this.CancelButton2.Text = "Cancel";
            this.CancelButton2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CancelButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnDelete.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(11, 248);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 28);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.TabStop = false;
            this.btnDelete.Text = "Delete";
            this.btnDelete.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // SlidingScaleCalculatorEditDialog
            // 
            this.Caption = "Edit Calculator";
            this.ClientSize = new System.Drawing.Size(649, 355);
            this.Name = "SlidingScaleCalculatorEditDialog";
            this.ShowInTaskbar = true;
            this.Text = "Edit Calculator";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OKButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CancelButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code
    }
}
