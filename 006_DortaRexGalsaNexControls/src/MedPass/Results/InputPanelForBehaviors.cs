/*
 * Edits a behavior result's episode or duration count and its interventions, placed in columns by
 * the base flexible layout. In the constructor, the order of RegisterCommonCtl and AddBreaker
 * calls decides which column each control group lands in. Assigning AdminResult rebinds the spin
 * editor to DosesGivenValue and passes the treatment to the intervention panel. Later changes from
 * that panel are copied back into the result. The count editor is also registered for missed-field
 * highlighting, and ResetControls clears that warning.
 */
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;



namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class InputPanelForBehaviors : FlexibleColumnLayout, IPanelExtention
    {
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tlpEpisodesOrDuration;
        private MandatoryFieldLabel lblEpisodesOrDuration;
        private Telerik.WinControls.UI.RadSpinEditor edtEpisodesOrDuration;
        private InterventionPanel ctlInterventionPanel;

        public InputPanelForBehaviors()
        {
            InitializeComponent();
            // for resizing
            RegisterCommonCtl(tlpEpisodesOrDuration);
            // Break the layout out into two/Hard layout for ThreeColumn (no break to two columns or one column)
            // Two column is the halfway when it's half an aspect ratio and one column is when it is under the MaxWidthForTwoColumn
            AddBreaker(LayoutStyle.ThreeColumn);
            AddBreaker(LayoutStyle.TwoColumn);
            // for resizing
            RegisterCommonCtl(ctlInterventionPanel);

            // Column two starts after this point
            AddBreaker(LayoutStyle.ThreeColumn);
            // Column two ends after this point (two column layout only)
            ConvertPanelToFlowLayout();

            // For updating window height
            ctlInterventionPanel.Resize += CtlInterventionPanel_Resize;
            // Change the Aspect ratio for change to Two column.
            TwoColumnAspectRatio = 33;
            // Not allowed to change Two column to One column no matter how the ratio becomes. 
            MaxWidthForTwoColumn = 2000;
            // set whole height as default for easy to see
            IsHiddenFromView = false;
        }

        /// <summary>
        /// When the intervention panel changes size, the layout is recalculated for the current
        /// width so the whole panel follows its height.
        /// </summary>
        private void CtlInterventionPanel_Resize(object sender, EventArgs e)
        {
            AdoptLayoutToCurrentWidth();
        }

        private BehaviorTreatmentResult _adminResult;
        public BehaviorTreatmentResult AdminResult
        {
            get
            {
                return _adminResult;
            }
            set
            {
                _adminResult = value;
                // Every assignment rebinds. BindControls reads the result's Treatment, so the
                // value must not be null.
                BindControls();
            }
        }

        private void BindControls()
        {
            // Handle nulls...
            Binding valueBinding = new Binding("Value", _adminResult, "DosesGivenValue", true);
            // The Format handler shows a null dose as 0. Because formatting is enabled by the true
            // argument, edits parse back into DosesGivenValue.
            valueBinding.Format += (object sender, ConvertEventArgs e) =>
            {
                e.Value = ((decimal?)e.Value).GetValueOrDefault();
            };
            // Any earlier Value binding is removed before the new one is added, because the
            // bindings collection rejects a second binding to the same property when AdminResult
            // is set again.
            Binding oldValueBinding = edtEpisodesOrDuration.DataBindings["Value"];
            if (oldValueBinding != null)
                edtEpisodesOrDuration.DataBindings.Remove(oldValueBinding);
            edtEpisodesOrDuration.DataBindings.Add(valueBinding);
            // Bind Intervention Panel
            ctlInterventionPanel.ShowColumnLabels = true;
            ctlInterventionPanel.Behavior = _adminResult.Treatment;
            // Unsubscribing before subscribing keeps exactly one handler however often AdminResult
            // is assigned.
            ctlInterventionPanel.OnInterventionDataChanged -= CtlInterventionPanel_OnInterventionDataChanged;
            ctlInterventionPanel.OnInterventionDataChanged += CtlInterventionPanel_OnInterventionDataChanged;
            // The panel's current data is copied at once, so the result holds interventions even
            // if no change event ever fires.
            _adminResult.InterventionData = ctlInterventionPanel.InterventionData;
        }

        private void CtlInterventionPanel_OnInterventionDataChanged(object sender, EventArgs e)
        {
            _adminResult.InterventionData = ctlInterventionPanel.InterventionData;
        }

        public Control GetControl()
        {
            return this;
        }

        /// <summary>
        /// Uses Dictionary Add under the DosesGiven key, so calling it twice on one dictionary
        /// throws. The registered action turns the label to a warning when that field is reported
        /// missing.
        /// </summary>
        public void RegisterTheControls(IDictionary<MissedField, KeyValuePair<Control, Action>> typeToControl)
        {
            typeToControl.Add(MissedField.DosesGiven,
                new KeyValuePair<Control, Action>(edtEpisodesOrDuration, () =>
                {
                    lblEpisodesOrDuration.Status = MandatoryFieldLabel.StatusType.Warning;
                }));
        }

        public void ResetControls()
        {
            lblEpisodesOrDuration.Status = MandatoryFieldLabel.StatusType.Normal;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tlpEpisodesOrDuration = new TableLayoutPanel();
            this.lblEpisodesOrDuration = new MandatoryFieldLabel();
            this.edtEpisodesOrDuration = new Telerik.WinControls.UI.RadSpinEditor();
            this.ctlInterventionPanel = new InterventionPanel();
            this.pnlForReplacingOnTheFlowLayaout.SuspendLayout();
            this.tlpEpisodesOrDuration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtEpisodesOrDuration)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpEpisodesOrDuration);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.ctlInterventionPanel);
            this.pnlForReplacingOnTheFlowLayaout.Size = new System.Drawing.Size(728, 533);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.ctlInterventionPanel, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpEpisodesOrDuration, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.pnlStarter, 0);
            // 
            // tlpEpisodesOrDuration
            // 
            this.tlpEpisodesOrDuration.ColumnCount = 2;
            this.tlpEpisodesOrDuration.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tlpEpisodesOrDuration.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpEpisodesOrDuration.Controls.Add(this.lblEpisodesOrDuration, 0, 0);
            this.tlpEpisodesOrDuration.Controls.Add(this.edtEpisodesOrDuration, 1, 0);
            this.tlpEpisodesOrDuration.Location = new System.Drawing.Point(6, 37);
            this.tlpEpisodesOrDuration.Name = "tlpEpisodesOrDuration";
            this.tlpEpisodesOrDuration.Padding = new Padding(0, 11, 0, 0);
            this.tlpEpisodesOrDuration.RowCount = 1;
            this.tlpEpisodesOrDuration.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpEpisodesOrDuration.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tlpEpisodesOrDuration.Size = new System.Drawing.Size(285, 44);
            this.tlpEpisodesOrDuration.TabIndex = 7;
            // 
            // lblEpisodesOrDuration
            // 
            this.lblEpisodesOrDuration.AutoSize = true;
            this.lblEpisodesOrDuration.Dock = DockStyle.Fill;
            this.lblEpisodesOrDuration.Location = new System.Drawing.Point(3, 11);
            this.lblEpisodesOrDuration.Name = "lblEpisodesOrDuration";
            this.lblEpisodesOrDuration.RelatedControl = this.edtEpisodesOrDuration;
            this.lblEpisodesOrDuration.Size = new System.Drawing.Size(94, 33);
            this.lblEpisodesOrDuration.TabIndex = 0;
            this.lblEpisodesOrDuration.Text = "Episodes or Duration";
            this.lblEpisodesOrDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtEpisodesOrDuration
            // 
            this.edtEpisodesOrDuration.Dock = DockStyle.Top;
            this.edtEpisodesOrDuration.Location = new System.Drawing.Point(103, 18);
            this.edtEpisodesOrDuration.Margin = new Padding(3, 7, 3, 3);
            this.edtEpisodesOrDuration.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.edtEpisodesOrDuration.Name = "edtEpisodesOrDuration";
            this.edtEpisodesOrDuration.ShowUpDownButtons = false;
            this.edtEpisodesOrDuration.Size = new System.Drawing.Size(179, 20);
            this.edtEpisodesOrDuration.TabIndex = 1;
            // 
            // ctlInterventionPanel
            // 
            this.ctlInterventionPanel.AutoScroll = true;
            this.ctlInterventionPanel.Location = new System.Drawing.Point(6, 259);
            this.ctlInterventionPanel.Margin = new Padding(3, 5, 3, 3);
            this.ctlInterventionPanel.Name = "ctlInterventionPanel";
            this.ctlInterventionPanel.RaiseDataChangedEvents = false;
            this.ctlInterventionPanel.ShowColumnLabels = false;
            this.ctlInterventionPanel.Size = new System.Drawing.Size(606, 25);
            this.ctlInterventionPanel.TabIndex = 8;
            // 
            // InputPanelForBehaviors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "InputPanelForBehaviors";
            this.Size = new System.Drawing.Size(728, 533);
            this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            this.tlpEpisodesOrDuration.ResumeLayout(false);
            this.tlpEpisodesOrDuration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtEpisodesOrDuration)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
