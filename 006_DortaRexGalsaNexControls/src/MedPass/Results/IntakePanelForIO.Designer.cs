namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    partial class IntakePanelForIO
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblIntakeType = new System.Windows.Forms.Label();
            this.pnlIntakeType = new System.Windows.Forms.FlowLayoutPanel();
            this.optIntakeFluids = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optIntakeMeal = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optIntakeSnack = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.lblVolumeML = new System.Windows.Forms.Label();
            this.lblFluidVolume = new System.Windows.Forms.Label();
            this.pnlIntakeConsumed = new System.Windows.Forms.FlowLayoutPanel();
            this.optConsumed0 = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optConsumed25 = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optConsumed50 = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optConsumed75 = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optConsumed100 = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.lblIntakeRoute = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblConsumed = new System.Windows.Forms.Label();
            this.cboIntakeRoute = new Telerik.WinControls.UI.RadDropDownList();
            this.txtNotes = new Telerik.WinControls.UI.RadTextBox();
            this.txtFluidVolume = new DortaRex.GalsaNex.Controls.Simple.NumericTextBox();
            this.dtpTime = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
            this.tlpIntakeRoute = new System.Windows.Forms.TableLayoutPanel();
            this.tlpIntakeConsumed = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTime = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFluidVolume = new System.Windows.Forms.TableLayoutPanel();
            this.tlpIntakeType = new System.Windows.Forms.TableLayoutPanel();
            this.tlpNotes = new System.Windows.Forms.TableLayoutPanel();
            this.pnlForReplacingOnTheFlowLayaout.SuspendLayout();
            this.pnlIntakeType.SuspendLayout();
            this.pnlIntakeConsumed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboIntakeRoute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTime)).BeginInit();
            this.tlpIntakeRoute.SuspendLayout();
            this.tlpIntakeConsumed.SuspendLayout();
            this.tlpTime.SuspendLayout();
            this.tlpFluidVolume.SuspendLayout();
            this.tlpIntakeType.SuspendLayout();
            this.tlpNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpIntakeRoute);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpIntakeConsumed);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpTime);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpFluidVolume);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpIntakeType);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpNotes);
            this.pnlForReplacingOnTheFlowLayaout.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpNotes, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpIntakeConsumed, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpFluidVolume, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpTime, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpIntakeType, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpIntakeRoute, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.pnlStarter, 0);
            // 
            // lblVolumeML
            // 
            this.lblVolumeML.AutoSize = true;
            this.lblVolumeML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVolumeML.Location = new System.Drawing.Point(189, 0);
            this.lblVolumeML.Name = "lblVolumeML";
            this.lblVolumeML.Size = new System.Drawing.Size(104, 34);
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
            // lblIntakeRoute
            // 
            this.lblIntakeRoute.AutoSize = true;
            this.lblIntakeRoute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIntakeRoute.Location = new System.Drawing.Point(3, 0);
            this.lblIntakeRoute.Name = "lblIntakeRoute";
            this.lblIntakeRoute.Size = new System.Drawing.Size(74, 30);
            this.lblIntakeRoute.TabIndex = 0;
            this.lblIntakeRoute.Text = "Route:";
            this.lblIntakeRoute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.lblNotes.Size = new System.Drawing.Size(74, 20);
            this.lblNotes.TabIndex = 0;
            this.lblNotes.Text = "Note:";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboIntakeRoute
            // 
            this.cboIntakeRoute.BackColor = System.Drawing.Color.White;
            this.cboIntakeRoute.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboIntakeRoute.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboIntakeRoute.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboIntakeRoute.Location = new System.Drawing.Point(83, 3);
            this.cboIntakeRoute.Name = "cboIntakeRoute";
            this.cboIntakeRoute.Size = new System.Drawing.Size(214, 20);
            this.cboIntakeRoute.TabIndex = 0;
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
            this.txtNotes.Size = new System.Drawing.Size(114, 56);
            this.txtNotes.TabIndex = 2;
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
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "g";
            this.dtpTime.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpTime.Location = new System.Drawing.Point(83, 3);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new System.Drawing.Size(214, 18);
            this.dtpTime.TabIndex = 1;
            this.dtpTime.TabStop = false;
            // 
            // lblIntakeType
            // 
            this.lblIntakeType.AutoSize = true;
            this.lblIntakeType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIntakeType.Location = new System.Drawing.Point(3, 0);
            this.lblIntakeType.Name = "lblIntakeType";
            this.lblIntakeType.Size = new System.Drawing.Size(74, 42);
            this.lblIntakeType.TabIndex = 0;
            this.lblIntakeType.Text = "Intake Type:";
            this.lblIntakeType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlIntakeType
            // 
            this.pnlIntakeType.AutoSize = true;
            this.pnlIntakeType.Controls.Add(this.optIntakeFluids);
            this.pnlIntakeType.Controls.Add(this.optIntakeMeal);
            this.pnlIntakeType.Controls.Add(this.optIntakeSnack);
            this.pnlIntakeType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIntakeType.Location = new System.Drawing.Point(83, 3);
            this.pnlIntakeType.Margin = new System.Windows.Forms.Padding(0);
            this.pnlIntakeType.Name = "pnlIntakeType";
            this.tlpIntakeType.SetRowSpan(this.pnlIntakeType, 2);
            this.pnlIntakeType.Size = new System.Drawing.Size(254, 30);
            this.pnlIntakeType.TabIndex = 0;
            // 
            // optIntakeFluids
            // 
            this.optIntakeFluids.IsChecked = true;
            this.optIntakeFluids.Location = new System.Drawing.Point(4, 5);
            this.optIntakeFluids.Name = "optIntakeFluids";
            this.optIntakeFluids.OneWayToggle = true;
            this.optIntakeFluids.Size = new System.Drawing.Size(70, 23);
            this.optIntakeFluids.TabIndex = 6;
            this.optIntakeFluids.Tag = DortaRex.GalsaNex.Objects.Business.Enums.IntakeType.Fluids;
            this.optIntakeFluids.Text = "Fluids";
            this.optIntakeFluids.IsCheckedChanged += new System.EventHandler(this.IntakeTypeChanged);
            // 
            // optIntakeMeal
            // 
            this.optIntakeMeal.Location = new System.Drawing.Point(82, 5);
            this.optIntakeMeal.Name = "optIntakeMeal";
            this.optIntakeMeal.OneWayToggle = true;
            this.optIntakeMeal.Size = new System.Drawing.Size(70, 23);
            this.optIntakeMeal.TabIndex = 7;
            this.optIntakeMeal.Tag = DortaRex.GalsaNex.Objects.Business.Enums.IntakeType.Meal;
            this.optIntakeMeal.Text = "Meal";
            this.optIntakeMeal.IsCheckedChanged += new System.EventHandler(this.IntakeTypeChanged);
            // 
            // optIntakeSnack
            // 
            this.optIntakeSnack.Location = new System.Drawing.Point(160, 5);
            this.optIntakeSnack.Name = "optIntakeSnack";
            this.optIntakeSnack.OneWayToggle = true;
            this.optIntakeSnack.Size = new System.Drawing.Size(70, 23);
            this.optIntakeSnack.TabIndex = 8;
            this.optIntakeSnack.Tag = DortaRex.GalsaNex.Objects.Business.Enums.IntakeType.Snack;
            this.optIntakeSnack.Text = "Snack";
            this.optIntakeSnack.IsCheckedChanged += new System.EventHandler(this.IntakeTypeChanged);
            // 
            // pnlIntakeConsumed
            // 
            this.pnlIntakeConsumed.Controls.Add(this.optConsumed0);
            this.pnlIntakeConsumed.Controls.Add(this.optConsumed25);
            this.pnlIntakeConsumed.Controls.Add(this.optConsumed50);
            this.pnlIntakeConsumed.Controls.Add(this.optConsumed75);
            this.pnlIntakeConsumed.Controls.Add(this.optConsumed100);
            this.pnlIntakeConsumed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIntakeConsumed.Location = new System.Drawing.Point(83, 3);
            this.tlpIntakeConsumed.SetRowSpan(this.pnlIntakeConsumed, 2);
            this.pnlIntakeConsumed.Margin = new System.Windows.Forms.Padding(0);
            this.pnlIntakeConsumed.Name = "pnlIntakeConsumed";
            this.pnlIntakeConsumed.Size = new System.Drawing.Size(300, 30);
            this.pnlIntakeConsumed.TabIndex = 0;
            // 
            // optConsumed0
            // 
            this.optConsumed0.Location = new System.Drawing.Point(4, 5);
            this.optConsumed0.Name = "optConsumed0";
            this.optConsumed0.OneWayToggle = true;
            this.optConsumed0.Size = new System.Drawing.Size(60, 23);
            this.optConsumed0.TabIndex = 10;
            this.optConsumed0.Tag = 0;
            this.optConsumed0.Text = "0 %";
            this.optConsumed0.IsCheckedChanged += new System.EventHandler(this.ConsumedVolumeChanged);
            // 
            // optConsumed25
            // 
            this.optConsumed25.Location = new System.Drawing.Point(62, 5);
            this.optConsumed25.Name = "optConsumed25";
            this.optConsumed25.OneWayToggle = true;
            this.optConsumed25.Size = new System.Drawing.Size(60, 23);
            this.optConsumed25.TabIndex = 11;
            this.optConsumed25.Tag = 25;
            this.optConsumed25.Text = "25 %";
            this.optConsumed25.IsCheckedChanged += new System.EventHandler(this.ConsumedVolumeChanged);
            // 
            // optConsumed50
            // 
            this.optConsumed50.Location = new System.Drawing.Point(120, 5);
            this.optConsumed50.Name = "optConsumed50";
            this.optConsumed50.OneWayToggle = true;
            this.optConsumed50.Size = new System.Drawing.Size(60, 23);
            this.optConsumed50.TabIndex = 12;
            this.optConsumed50.Tag = 50;
            this.optConsumed50.Text = "50 %";
            this.optConsumed50.IsCheckedChanged += new System.EventHandler(this.ConsumedVolumeChanged);
            // 
            // optConsumed75
            // 
            this.optConsumed75.Location = new System.Drawing.Point(178, 5);
            this.optConsumed75.Name = "optConsumed75";
            this.optConsumed75.OneWayToggle = true;
            this.optConsumed75.Size = new System.Drawing.Size(60, 23);
            this.optConsumed75.TabIndex = 13;
            this.optConsumed75.Tag = 75;
            this.optConsumed75.Text = "75 %";
            this.optConsumed75.IsCheckedChanged += new System.EventHandler(this.ConsumedVolumeChanged);
            // 
            // optConsumed100
            // 
            this.optConsumed100.Location = new System.Drawing.Point(236, 5);
            this.optConsumed100.Name = "optConsumed100";
            this.optConsumed100.OneWayToggle = true;
            this.optConsumed100.Size = new System.Drawing.Size(60, 23);
            this.optConsumed100.TabIndex = 14;
            this.optConsumed100.Tag = 100;
            this.optConsumed100.Text = "100 %";
            this.optConsumed100.IsCheckedChanged += new System.EventHandler(this.ConsumedVolumeChanged);
            // 
            // lblConsumed
            // 
            this.lblConsumed.AutoSize = false;
            this.lblConsumed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConsumed.Location = new System.Drawing.Point(3, 0);
            this.lblConsumed.Name = "lblConsumed";
            this.lblConsumed.Size = new System.Drawing.Size(74, 20);
            this.lblConsumed.TabIndex = 0;
            this.lblConsumed.Text = "Consumed:";
            this.lblConsumed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpIntakeRoute
            // 
            this.tlpIntakeRoute.ColumnCount = 2;
            this.tlpIntakeRoute.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpIntakeRoute.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpIntakeRoute.Controls.Add(this.lblIntakeRoute, 0, 0);
            this.tlpIntakeRoute.Controls.Add(this.cboIntakeRoute, 1, 0);
            this.tlpIntakeRoute.Location = new System.Drawing.Point(80, 26);
            this.tlpIntakeRoute.Margin = new System.Windows.Forms.Padding(0);
            this.tlpIntakeRoute.Name = "tlpIntakeRoute";
            this.tlpIntakeRoute.RowCount = 1;
            this.tlpIntakeRoute.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpIntakeRoute.Size = new System.Drawing.Size(300, 30);
            this.tlpIntakeRoute.TabIndex = 0;
            // 
            // tlpIntakeConsumed
            // 
            this.tlpIntakeConsumed.ColumnCount = 2;
            this.tlpIntakeConsumed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpIntakeConsumed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpIntakeConsumed.Controls.Add(this.lblConsumed, 0, 0);
            this.tlpIntakeConsumed.Controls.Add(this.pnlIntakeConsumed, 1, 0);
            this.tlpIntakeConsumed.Enabled = false;
            this.tlpIntakeConsumed.Location = new System.Drawing.Point(80, 62);
            this.tlpIntakeConsumed.Margin = new System.Windows.Forms.Padding(0);
            this.tlpIntakeConsumed.Name = "tlpIntakeConsumed";
            this.tlpIntakeConsumed.RowCount = 2;
            this.tlpIntakeConsumed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpIntakeConsumed.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpIntakeConsumed.Size = new System.Drawing.Size(300, 66);
            this.tlpIntakeConsumed.TabIndex = 1;
            // 
            // tlpTime
            // 
            this.tlpTime.ColumnCount = 2;
            this.tlpTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTime.Controls.Add(this.lblTime, 0, 0);
            this.tlpTime.Controls.Add(this.dtpTime, 1, 0);
            this.tlpTime.Location = new System.Drawing.Point(30, 215);
            this.tlpTime.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTime.Name = "tlpTime";
            this.tlpTime.RowCount = 1;
            this.tlpTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTime.Size = new System.Drawing.Size(300, 30);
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
            this.tlpFluidVolume.Location = new System.Drawing.Point(34, 333);
            this.tlpFluidVolume.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFluidVolume.Name = "tlpFluidVolume";
            this.tlpFluidVolume.RowCount = 1;
            this.tlpFluidVolume.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFluidVolume.Size = new System.Drawing.Size(296, 30);
            this.tlpFluidVolume.TabIndex = 1;
            // 
            // tlpIntakeType
            // 
            this.tlpIntakeType.ColumnCount = 2;
            this.tlpIntakeType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpIntakeType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpIntakeType.Controls.Add(this.lblIntakeType, 0, 0);
            this.tlpIntakeType.Controls.Add(this.pnlIntakeType, 1, 0);
            this.tlpIntakeType.Location = new System.Drawing.Point(34, 446);
            this.tlpIntakeType.Margin = new System.Windows.Forms.Padding(0);
            this.tlpIntakeType.Name = "tlpIntakeType";
            this.tlpIntakeType.RowCount = 1;
            this.tlpIntakeType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpIntakeType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpIntakeType.Size = new System.Drawing.Size(340, 66);
            this.tlpIntakeType.TabIndex = 1;
            // 
            // tlpNotes
            // 
            this.tlpNotes.ColumnCount = 2;
            this.tlpNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNotes.Controls.Add(this.lblNotes, 0, 0);
            this.tlpNotes.Controls.Add(this.txtNotes, 1, 0);
            this.tlpNotes.Location = new System.Drawing.Point(34, 507);
            this.tlpNotes.Margin = new System.Windows.Forms.Padding(0);
            this.tlpNotes.Name = "tlpNotes";
            this.tlpNotes.RowCount = 2;
            this.tlpNotes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpNotes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpNotes.Size = new System.Drawing.Size(200, 66);
            this.tlpNotes.TabIndex = 1;
            // 
            // IntakePanelForIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "IntakePanelForIO";
            this.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            this.pnlIntakeType.ResumeLayout(false);
            this.pnlIntakeConsumed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboIntakeRoute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTime)).EndInit();
            this.tlpIntakeRoute.ResumeLayout(false);
            this.tlpIntakeRoute.PerformLayout();
            this.tlpIntakeConsumed.ResumeLayout(false);
            this.tlpTime.ResumeLayout(false);
            this.tlpTime.PerformLayout();
            this.tlpFluidVolume.ResumeLayout(false);
            this.tlpFluidVolume.PerformLayout();
            this.tlpIntakeType.ResumeLayout(false);
            this.tlpIntakeType.PerformLayout();
            this.tlpNotes.ResumeLayout(false);
            this.tlpNotes.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblIntakeType;
        private System.Windows.Forms.FlowLayoutPanel pnlIntakeType;
        private Simple.ToggleButton optIntakeFluids;
        private Simple.ToggleButton optIntakeMeal;
        private Simple.ToggleButton optIntakeSnack;
        private System.Windows.Forms.Label lblVolumeML;
        private System.Windows.Forms.Label lblFluidVolume;
        private Simple.NumericTextBox txtFluidVolume;
        private System.Windows.Forms.Label lblIntakeRoute;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label lblConsumed;
        private System.Windows.Forms.FlowLayoutPanel pnlIntakeConsumed;
        private Simple.ToggleButton optConsumed0;
        private Simple.ToggleButton optConsumed25;
        private Simple.ToggleButton optConsumed50;
        private Simple.ToggleButton optConsumed75;
        private Simple.ToggleButton optConsumed100;
        private System.Windows.Forms.TableLayoutPanel tlpIntakeRoute;
        private System.Windows.Forms.TableLayoutPanel tlpIntakeConsumed;
        private System.Windows.Forms.TableLayoutPanel tlpTime;
        private System.Windows.Forms.TableLayoutPanel tlpFluidVolume;
        private System.Windows.Forms.TableLayoutPanel tlpIntakeType;
        private System.Windows.Forms.TableLayoutPanel tlpNotes;
        private Telerik.WinControls.UI.RadDropDownList cboIntakeRoute;
        private Simple.DateTimePickerWithBounds dtpTime;
        private Telerik.WinControls.UI.RadTextBox txtNotes;
    }
}
