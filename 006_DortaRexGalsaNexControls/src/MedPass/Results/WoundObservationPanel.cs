/*
 * Edits a wound observation result: an observation code chosen from a drop-down list, the observed
 * date and time, and free-text notes, each bound two-way to the result object. Setting AdminResult
 * stores the result, prepares the controls on the first assignment only, and then rebinds all
 * three controls to the new object. Through IPanelExtention a caller registers the observation
 * drop-down for the WO_Observation missed field, whose action marks its label as a warning.
 * ResetControls returns that label to normal.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.SpellChecker;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Business.Enums;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class WoundObservationPanel : FlexibleColumnLayout, IPanelExtention
    {
        WoundObservationResult _adminResult;
        bool _controlsPrepared;

        /// <summary>
        /// The three label-and-input groups are registered in display order, with breakers between
        /// them, before the panel is converted to a flow layout.
        /// </summary>
        public WoundObservationPanel()
        {
            InitializeComponent();
            this.MaxWidthForTwoColumn = 5000;
            this.TwoColumnAspectRatio = 33;

            RegisterCommonCtl(tlpObservation);
            AddBreaker(LayoutStyle.ThreeColumn);
            RegisterCommonCtl(tlpObserved);
            AddBreaker(LayoutStyle.TwoColumn);
            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpNotes);

            ConvertPanelToFlowLayout();
            IsHiddenFromView = false;
        }

        public BaseAdminResult AdminResult
        {
            get { return _adminResult; }
            internal set
            {
                // A result of any other type is stored as null, because this uses as rather than a
                // cast.
                _adminResult = value as WoundObservationResult;
                // Preparation runs first so the drop-down already holds the enum items when its
                // SelectedValue binding is attached.
                PrepareControls();
                BindControls();
            }
        }

        void PrepareControls()
        {
            // The guard keeps the spell checker setup, enum binding and SelectedValueChanged
            // subscription from repeating when AdminResult is assigned again. Without it, each
            // assignment would add another handler.
            if (_controlsPrepared)
                return;
            _controlsPrepared = true;
            txtNotes.SetupSpellChecker();
            ComboBoxHelper.BindEnum<WoundObservationCode>(cboObservation, default(WoundObservationCode), "--SELECT--");
            cboObservation.SelectedValueChanged += (s, e) => UpdateStateOfControls();
        }

        void BindControls()
        {
            // Each Clear is needed because adding a second binding for the same control property
            // throws. With OnPropertyChanged, the result object is updated on every change, not
            // only on validation.
            txtNotes.DataBindings.Clear();
            txtNotes.DataBindings.Add("Text", _adminResult, "Notes", true, DataSourceUpdateMode.OnPropertyChanged);
            cboObservation.DataBindings.Clear();
            cboObservation.DataBindings.Add("SelectedValue", _adminResult, "ObservationCode", true, DataSourceUpdateMode.OnPropertyChanged);
            dtpObserved.DataBindings.Clear();
            dtpObserved.DataBindings.Add("Value", _adminResult, "ObservedDateTime", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        void UpdateStateOfControls()
        {
        }

        public void RegisterTheControls(IDictionary<Enums.MissedField, KeyValuePair<Control, Action>> typeToControl)
        {
            // Dictionary Add throws if WO_Observation is already a key, so a second call with the
            // same dictionary fails.
            typeToControl.Add(Enums.MissedField.WO_Observation, new KeyValuePair<Control, Action>(cboObservation, (() => lblObservation.Status = MandatoryFieldLabel.StatusType.Warning)));
        }

        public void ResetControls()
        {
            lblObservation.Status = MandatoryFieldLabel.StatusType.Normal;
        }

        public Control GetControl()
        {
            return this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The observed picker's MaxDate is the time this runs, so the latest selectable
        /// observation time is fixed when the panel is built.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblObservation = new Controls.BaseControls.MandatoryFieldLabel();
            this.lblObserved = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.cboObservation = new Telerik.WinControls.UI.RadDropDownList();
            this.txtNotes = new Telerik.WinControls.UI.RadTextBox();
            this.dtpObserved = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
            this.tlpObservation = new System.Windows.Forms.TableLayoutPanel();
            this.tlpObserved = new System.Windows.Forms.TableLayoutPanel();
            this.tlpNotes = new System.Windows.Forms.TableLayoutPanel();
            this.pnlForReplacingOnTheFlowLayaout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboObservation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpObserved)).BeginInit();
            this.tlpObservation.SuspendLayout();
            this.tlpObserved.SuspendLayout();
            this.tlpNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpObservation);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpObserved);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpNotes);
            this.pnlForReplacingOnTheFlowLayaout.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpNotes, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpObserved, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.pnlStarter, 0);
            // 
            // lblObservation
            // 
            this.lblObservation.AutoSize = true;
            this.lblObservation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObservation.Location = new System.Drawing.Point(4, 1);
            this.lblObservation.Name = "lblObservation";
            this.lblObservation.Size = new System.Drawing.Size(74, 26);
            this.lblObservation.TabIndex = 0;
            this.lblObservation.Text = "Observation:";
            this.lblObservation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblObservation.RelatedControl = this.cboObservation;
            // 
            // lblObserved
            // 
            this.lblObserved.AutoSize = true;
            this.lblObserved.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObserved.Location = new System.Drawing.Point(4, 28);
            this.lblObserved.Name = "lblObserved";
            this.lblObserved.Size = new System.Drawing.Size(74, 26);
            this.lblObserved.TabIndex = 1;
            this.lblObserved.Text = "Observed:";
            this.lblObserved.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotes.Location = new System.Drawing.Point(3, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(54, 20);
            this.lblNotes.TabIndex = 0;
            this.lblNotes.Text = "Note:";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboObservation
            // 
            this.cboObservation.BackColor = System.Drawing.Color.White;
            this.cboObservation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboObservation.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboObservation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboObservation.Location = new System.Drawing.Point(85, 4);
            this.cboObservation.Name = "cboObservation";
            this.cboObservation.Size = new System.Drawing.Size(214, 20);
            this.cboObservation.TabIndex = 0;
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.AutoScroll = true;
            this.txtNotes.AutoSize = false;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Location = new System.Drawing.Point(63, 3);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.tlpNotes.SetRowSpan(this.txtNotes, 2);
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(134, 56);
            this.txtNotes.TabIndex = 2;
            // 
            // dtpObserved
            // 
            this.dtpObserved.CustomFormat = "g";
            this.dtpObserved.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dtpObserved.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpObserved.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpObserved.Location = new System.Drawing.Point(85, 31);
            this.dtpObserved.MaxDate = System.DateTime.Now;
            this.dtpObserved.Name = "dtpObserved";
            this.dtpObserved.Size = new System.Drawing.Size(214, 68);
            this.dtpObserved.TabIndex = 1;
            this.dtpObserved.TabStop = false;
            // 
            // tlpObservation
            // 
            this.tlpObservation.ColumnCount = 2;
            this.tlpObservation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpObservation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpObservation.Controls.Add(this.lblObservation, 0, 0);
            this.tlpObservation.Controls.Add(this.cboObservation, 1, 0);
            this.tlpObservation.Location = new System.Drawing.Point(80, 79);
            this.tlpObservation.Margin = new System.Windows.Forms.Padding(0);
            this.tlpObservation.Name = "tlpObservation";
            this.tlpObservation.RowCount = 1;
            this.tlpObservation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpObservation.Size = new System.Drawing.Size(303, 30);
            this.tlpObservation.TabIndex = 0;
            // 
            // tlpObserved
            // 
            this.tlpObserved.ColumnCount = 2;
            this.tlpObserved.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpObserved.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpObserved.Controls.Add(this.lblObserved, 0, 0);
            this.tlpObserved.Controls.Add(this.dtpObserved, 1, 0);
            this.tlpObserved.Location = new System.Drawing.Point(80, 26);
            this.tlpObserved.Margin = new System.Windows.Forms.Padding(0);
            this.tlpObserved.Name = "tlpObserved";
            this.tlpObserved.RowCount = 1;
            this.tlpObserved.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpObserved.Size = new System.Drawing.Size(303, 30);
            this.tlpObserved.TabIndex = 0;
            // 
            // tlpNotes
            // 
            this.tlpNotes.ColumnCount = 2;
            this.tlpNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNotes.Controls.Add(this.lblNotes, 0, 0);
            this.tlpNotes.Controls.Add(this.txtNotes, 1, 0);
            this.tlpNotes.Location = new System.Drawing.Point(100, 284);
            this.tlpNotes.Margin = new System.Windows.Forms.Padding(0);
            this.tlpNotes.Name = "tlpNotes";
            this.tlpNotes.RowCount = 2;
            this.tlpNotes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpNotes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpNotes.Size = new System.Drawing.Size(200, 66);
            this.tlpNotes.TabIndex = 1;
            // 
            // WoundObservationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WoundObservationPanel";
            this.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboObservation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpObserved)).EndInit();
            this.tlpObservation.ResumeLayout(false);
            this.tlpObservation.PerformLayout();
            this.tlpObserved.ResumeLayout(false);
            this.tlpObserved.PerformLayout();
            this.tlpNotes.ResumeLayout(false);
            this.tlpNotes.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Controls.BaseControls.MandatoryFieldLabel lblObservation;
        private System.Windows.Forms.Label lblObserved;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.TableLayoutPanel tlpObservation;
        private System.Windows.Forms.TableLayoutPanel tlpObserved;
        private System.Windows.Forms.TableLayoutPanel tlpNotes;
        private Telerik.WinControls.UI.RadDropDownList cboObservation;
        private DateTimePickerWithBounds dtpObserved;
        private Telerik.WinControls.UI.RadTextBox txtNotes;
    }
}
