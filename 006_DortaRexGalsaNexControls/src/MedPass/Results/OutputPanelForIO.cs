/*
 * A form panel that edits the notes, output method, output type, fluid volume and event time of an
 * IntakeOutputResult through two-way data bindings. The constructor registers the designer-built
 * rows with the base layout, converts it to a flow layout, then fills the combo boxes. Setting
 * AdminResult rebinds every control to the new object. RegisterTheControls hands the host the two
 * combo boxes, each paired with an action that marks its label as a warning, and ResetControls
 * clears those marks.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Controls.SpellChecker;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class OutputPanelForIO : FlexibleColumnLayout, IPanelExtention
    {
        /// <summary>
        /// Holds null whenever the assigned result is not an IntakeOutputResult, because of the
        /// "as" cast in the setter.
        /// </summary>
        private IntakeOutputResult _adminResult;
        private IContainer components;
        private MandatoryFieldLabel lblOutputType;
        private Label lblVolumeML;
        private Label lblFluidVolume;
        private Simple.NumericTextBox txtFluidVolume;
        private MandatoryFieldLabel lblActivityType;
        private Label lblTime;
        private Label lblNotes;
        private TableLayoutPanel tlpActivityType;
        private TableLayoutPanel tlpTime;
        private TableLayoutPanel tlpFluidVolume;
        private TableLayoutPanel tlpOutputType;
        private TableLayoutPanel tlpNotes;
        private Telerik.WinControls.UI.RadDropDownList cboOutputType;
        private Telerik.WinControls.UI.RadDropDownList cboActivityType;
        private Simple.DateTimePickerWithBounds dtpTime;
        private Telerik.WinControls.UI.RadTextBox txtNotes;

        public OutputPanelForIO()
        {
            InitializeComponent();

            // Registration order sets the row order. Breakers separate the groups, and
            // ConvertPanelToFlowLayout is called only after every row and breaker is in place.
            RegisterCommonCtl(tlpOutputType);
            RegisterCommonCtl(tlpActivityType);
            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpTime);
            AddBreaker(LayoutStyle.TwoColumn);

            RegisterCommonCtl(tlpFluidVolume);
            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpNotes);

            ConvertPanelToFlowLayout();

            // Runs after the layout is converted. It loads the enum values into both combos, with
            // "--SELECT--" standing for Undefined.
            PrepareControls();

            this.IsHiddenFromView = false;
        }

        public BaseAdminResult AdminResult
        {
            get { return _adminResult; }
            internal set
            {
                // Any other BaseAdminResult subtype becomes null here, and BindControls still runs
                // against that value.
                _adminResult = value as IntakeOutputResult;
                BindControls();
            }
        }

        private void PrepareControls()
        {
            SpellCheckHelper.SetupSpellChecker(this.txtNotes);
            ComboBoxHelper.BindEnum<OutputMethod>(this.cboActivityType, OutputMethod.Undefined, "--SELECT--");
            ComboBoxHelper.BindEnum<OutputType>(this.cboOutputType, OutputType.Undefined, "--SELECT--");

            // Re-evaluates the activity-type row each time the output type changes. The designer
            // starts that row disabled.
            cboOutputType.SelectedValueChanged += (s, e) => UpdateStateOfControls();
        }

        private void UpdateStateOfControls()
        {
            // Selecting Urine enables the activity-type row. Any other value, including the
            // Undefined placeholder, disables it.
            tlpActivityType.Enabled = (OutputType)cboOutputType.SelectedValue == OutputType.Urine;
        }

        private void BindControls()
        {
            // Each binding is cleared before it is added, so AdminResult can be set repeatedly.
            // WinForms rejects a second binding to the same control property.
            txtNotes.DataBindings.Clear();
            txtNotes.DataBindings.Add(new Binding("Text", _adminResult, "Notes", true, DataSourceUpdateMode.OnPropertyChanged));

            this.cboActivityType.DataBindings.Clear();
            this.cboActivityType.DataBindings.Add(new Binding("SelectedValue", _adminResult, "OutputMethod", true, DataSourceUpdateMode.OnPropertyChanged));

            this.cboOutputType.DataBindings.Clear();
            this.cboOutputType.DataBindings.Add(new Binding("SelectedValue", _adminResult, "OutputType", true, DataSourceUpdateMode.OnPropertyChanged));
            this.txtFluidVolume.DataBindings.Clear();
            this.txtFluidVolume.DataBindings.Add(new Binding("Value", _adminResult, "FluidVolume", true, DataSourceUpdateMode.OnPropertyChanged));

            this.dtpTime.DataBindings.Clear();
            // MaxDate is set before the binding is added, so the bound EventDateTime is applied
            // against the current upper limit.
            this.dtpTime.MaxDate = DateTime.Now.RoundUpToHour();
            this.dtpTime.DataBindings.Add(new Binding("Value", _adminResult, "EventDateTime", true, DataSourceUpdateMode.OnPropertyChanged));
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so this must be called only once per
        /// dictionary. Each action turns the matching mandatory label to Warning.
        /// </summary>
        public void RegisterTheControls(IDictionary<MissedField, KeyValuePair<Control, Action>> typeToControl)
        {
            typeToControl.Add(MissedField.IO_ActivityType, new KeyValuePair<Control, Action>(cboActivityType, () =>
            {
                lblActivityType.Status = MandatoryFieldLabel.StatusType.Warning;
            }));

            typeToControl.Add(MissedField.IO_OutputType, new KeyValuePair<Control, Action>(cboOutputType, () =>
            {
                lblOutputType.Status = MandatoryFieldLabel.StatusType.Warning;
            }));
        }

        /// <summary>
        /// Returns both labels that RegisterTheControls' actions can flag back to Normal.
        /// </summary>
        public void ResetControls()
        {
            lblActivityType.Status = MandatoryFieldLabel.StatusType.Normal;
            lblOutputType.Status = MandatoryFieldLabel.StatusType.Normal;
        }

        /// <summary>
        /// The panel itself is the control that hosts place.
        /// </summary>
        public Control GetControl()
        {
            return this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Each field sits in a two-column table, with a fixed 100px
        /// label column and the editor filling the rest. Fluid volume adds a third column for the
        /// "mL" unit.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVolumeML = new System.Windows.Forms.Label();
            this.lblFluidVolume = new System.Windows.Forms.Label();
            this.lblActivityType = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.cboOutputType = new Telerik.WinControls.UI.RadDropDownList();
            this.cboActivityType = new Telerik.WinControls.UI.RadDropDownList();
            this.dtpTime = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
            this.lblOutputType = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.txtFluidVolume = new DortaRex.GalsaNex.Controls.Simple.NumericTextBox();
            this.tlpActivityType = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTime = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFluidVolume = new System.Windows.Forms.TableLayoutPanel();
            this.tlpOutputType = new System.Windows.Forms.TableLayoutPanel();
            this.tlpNotes = new System.Windows.Forms.TableLayoutPanel();
            this.txtNotes = new Telerik.WinControls.UI.RadTextBox();
            this.pnlForReplacingOnTheFlowLayaout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboActivityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTime)).BeginInit();
            this.tlpActivityType.SuspendLayout();
            this.tlpTime.SuspendLayout();
            this.tlpFluidVolume.SuspendLayout();
            this.tlpOutputType.SuspendLayout();
            this.tlpNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpActivityType);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpTime);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpFluidVolume);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpOutputType);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpNotes);
            this.pnlForReplacingOnTheFlowLayaout.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpNotes, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpFluidVolume, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpTime, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpActivityType, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpOutputType, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.pnlStarter, 0);
            // 
            // lblVolumeML
            // 
            this.lblVolumeML.AutoSize = true;
            this.lblVolumeML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVolumeML.Location = new System.Drawing.Point(189, 0);
            this.lblVolumeML.Name = "lblVolumeML";
            this.lblVolumeML.Size = new System.Drawing.Size(108, 34);
            this.lblVolumeML.TabIndex = 0;
            this.lblVolumeML.Text = "mL";
            this.lblVolumeML.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFluidVolume
            // 
            this.lblFluidVolume.AutoSize = true;
            this.lblFluidVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFluidVolume.Location = new System.Drawing.Point(3, 0);
            this.lblFluidVolume.Name = "lblFluidVolume";
            this.lblFluidVolume.Size = new System.Drawing.Size(74, 34);
            this.lblFluidVolume.TabIndex = 0;
            this.lblFluidVolume.Text = "Fluid Volume:";
            this.lblFluidVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblActivityType
            // 
            this.lblActivityType.AutoSize = true;
            this.lblActivityType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblActivityType.Location = new System.Drawing.Point(3, 0);
            this.lblActivityType.Name = "lblActivityType";
            this.lblActivityType.Size = new System.Drawing.Size(74, 34);
            this.lblActivityType.TabIndex = 0;
            this.lblActivityType.Text = "Activity Type:";
            this.lblActivityType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblActivityType.RelatedControl = this.cboActivityType;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTime.Location = new System.Drawing.Point(3, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(74, 34);
            this.lblTime.TabIndex = 1;
            this.lblTime.Text = "Time:";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotes.Location = new System.Drawing.Point(3, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(74, 55);
            this.lblNotes.TabIndex = 0;
            this.lblNotes.Text = "Note:";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboOutputType
            // 
            this.cboOutputType.BackColor = System.Drawing.Color.White;
            this.cboOutputType.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboOutputType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboOutputType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboOutputType.Location = new System.Drawing.Point(83, 3);
            this.cboOutputType.Name = "cboOutputType";
            this.cboOutputType.Size = new System.Drawing.Size(214, 20);
            this.cboOutputType.TabIndex = 0;
            // 
            // cboActivityType
            // 
            this.cboActivityType.BackColor = System.Drawing.Color.White;
            this.cboActivityType.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboActivityType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboActivityType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboActivityType.Location = new System.Drawing.Point(83, 3);
            this.cboActivityType.Name = "cboActivityType";
            this.cboActivityType.Size = new System.Drawing.Size(214, 20);
            this.cboActivityType.TabIndex = 0;
            // 
            // dtpTime
            // 
            this.dtpTime.AutoSize = false;
            this.dtpTime.CustomFormat = "g";
            this.dtpTime.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpTime.Location = new System.Drawing.Point(83, 3);
            this.dtpTime.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new System.Drawing.Size(216, 18);
            this.dtpTime.TabIndex = 1;
            this.dtpTime.TabStop = false;
            // 
            // lblOutputType
            // 
            this.lblOutputType.AutoSize = true;
            this.lblOutputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutputType.Location = new System.Drawing.Point(3, 0);
            this.lblOutputType.Name = "lblOutputType";
            this.lblOutputType.Size = new System.Drawing.Size(74, 34);
            this.lblOutputType.TabIndex = 0;
            this.lblOutputType.Text = "Output Type:";
            this.lblOutputType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblOutputType.RelatedControl = this.cboOutputType;
            // 
            // txtFluidVolume
            // 
            this.txtFluidVolume.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtFluidVolume.Location = new System.Drawing.Point(83, 3);
            this.txtFluidVolume.Name = "txtFluidVolume";
            this.txtFluidVolume.Size = new System.Drawing.Size(100, 20);
            this.txtFluidVolume.TabIndex = 9;
            this.txtFluidVolume.Text = "0";
            this.txtFluidVolume.Value = 0;
            // 
            // tlpActivityType
            // 
            this.tlpActivityType.ColumnCount = 2;
            this.tlpActivityType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpActivityType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpActivityType.Controls.Add(this.lblActivityType, 0, 0);
            this.tlpActivityType.Controls.Add(this.cboActivityType, 1, 0);
            this.tlpActivityType.Enabled = false;
            this.tlpActivityType.Location = new System.Drawing.Point(21, 26);
            this.tlpActivityType.Margin = new System.Windows.Forms.Padding(0);
            this.tlpActivityType.Name = "tlpActivityType";
            this.tlpActivityType.RowCount = 1;
            this.tlpActivityType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActivityType.Size = new System.Drawing.Size(300, 30);
            this.tlpActivityType.TabIndex = 0;
            // 
            // tlpTime
            // 
            this.tlpTime.ColumnCount = 2;
            this.tlpTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTime.Controls.Add(this.lblTime, 0, 0);
            this.tlpTime.Controls.Add(this.dtpTime, 1, 0);
            this.tlpTime.Location = new System.Drawing.Point(18, 147);
            this.tlpTime.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTime.Name = "tlpTime";
            this.tlpTime.RowCount = 1;
            this.tlpTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTime.Size = new System.Drawing.Size(302, 30);
            this.tlpTime.TabIndex = 1;
            // 
            // tlpFluidVolume
            // 
            this.tlpFluidVolume.ColumnCount = 3;
            this.tlpFluidVolume.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpFluidVolume.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFluidVolume.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpFluidVolume.Controls.Add(this.lblFluidVolume, 0, 0);
            this.tlpFluidVolume.Controls.Add(this.txtFluidVolume, 1, 0);
            this.tlpFluidVolume.Controls.Add(this.lblVolumeML, 2, 0);
            this.tlpFluidVolume.Location = new System.Drawing.Point(18, 284);
            this.tlpFluidVolume.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFluidVolume.Name = "tlpFluidVolume";
            this.tlpFluidVolume.RowCount = 1;
            this.tlpFluidVolume.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFluidVolume.Size = new System.Drawing.Size(300, 30);
            this.tlpFluidVolume.TabIndex = 1;
            // 
            // tlpOutputType
            // 
            this.tlpOutputType.ColumnCount = 2;
            this.tlpOutputType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpOutputType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOutputType.Controls.Add(this.lblOutputType, 0, 0);
            this.tlpOutputType.Controls.Add(this.cboOutputType, 1, 0);
            this.tlpOutputType.Location = new System.Drawing.Point(18, 429);
            this.tlpOutputType.Margin = new System.Windows.Forms.Padding(0);
            this.tlpOutputType.Name = "tlpOutputType";
            this.tlpOutputType.RowCount = 1;
            this.tlpOutputType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOutputType.Size = new System.Drawing.Size(300, 30);
            this.tlpOutputType.TabIndex = 1;
            // 
            // tlpNotes
            // 
            this.tlpNotes.ColumnCount = 2;
            this.tlpNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNotes.Controls.Add(this.lblNotes, 0, 0);
            this.tlpNotes.Controls.Add(this.txtNotes, 1, 0);
            this.tlpNotes.Location = new System.Drawing.Point(18, 483);
            this.tlpNotes.Margin = new System.Windows.Forms.Padding(0);
            this.tlpNotes.Name = "tlpNotes";
            this.tlpNotes.RowCount = 2;
            this.tlpNotes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpNotes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpNotes.Size = new System.Drawing.Size(200, 66);
            this.tlpNotes.TabIndex = 1;
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.AutoScroll = true;
            this.txtNotes.AutoSize = false;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Location = new System.Drawing.Point(83, 3);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.tlpNotes.SetRowSpan(this.txtNotes, 2);
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(102, 56);
            this.txtNotes.TabIndex = 3;
            // 
            // OutputPanelForIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OutputPanelForIO";
            this.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            this.pnlForReplacingOnTheFlowLayaout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboActivityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTime)).EndInit();
            this.tlpActivityType.ResumeLayout(false);
            this.tlpActivityType.PerformLayout();
            this.tlpTime.ResumeLayout(false);
            this.tlpTime.PerformLayout();
            this.tlpFluidVolume.ResumeLayout(false);
            this.tlpFluidVolume.PerformLayout();
            this.tlpOutputType.ResumeLayout(false);
            this.tlpOutputType.PerformLayout();
            this.tlpNotes.ResumeLayout(false);
            this.tlpNotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
