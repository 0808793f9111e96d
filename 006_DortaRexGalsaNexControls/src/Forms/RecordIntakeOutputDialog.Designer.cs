namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class RecordIntakeOutputDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblResident = new System.Windows.Forms.Label();
            this.lblApproxTimeOfEvent = new System.Windows.Forms.Label();
            this.lblDocument = new System.Windows.Forms.Label();
            this.pnlDocument = new System.Windows.Forms.FlowLayoutPanel();
            this.optIntake = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optOutput = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.pnlIntake = new System.Windows.Forms.TableLayoutPanel();
            this.lblIntakeRoute = new System.Windows.Forms.Label();
            this.cboIntakeRoute = new Telerik.WinControls.UI.RadDropDownList();
            this.pnlIntakeFluidVolume = new System.Windows.Forms.FlowLayoutPanel();
            this.txtIntakeFluidVolume = new DortaRex.GalsaNex.Controls.Simple.NumericTextBox();
            this.lblIntakeML = new System.Windows.Forms.Label();
            this.lblIntakeType = new System.Windows.Forms.Label();
            this.pnlIntakeType = new System.Windows.Forms.FlowLayoutPanel();
            this.optIntakeFluids = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optIntakeMeal = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optIntakeSnack = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.lblIntakeFluidVolume = new System.Windows.Forms.Label();
            this.pnlIntakeConsumed = new System.Windows.Forms.FlowLayoutPanel();
            this.optConsumed0 = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optConsumed25 = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optConsumed50 = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optConsumed75 = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optConsumed100 = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.lblConsumed = new System.Windows.Forms.Label();
            this.pnlOutput = new System.Windows.Forms.TableLayoutPanel();
            this.lblOutputType = new System.Windows.Forms.Label();
            this.cboOutputType = new Telerik.WinControls.UI.RadDropDownList();
            this.lblOutputActivityType = new System.Windows.Forms.Label();
            this.cboOutputActivityType = new Telerik.WinControls.UI.RadDropDownList();
            this.lblOutputFluidVolume = new System.Windows.Forms.Label();
            this.pnlOutputFluidVolume = new System.Windows.Forms.FlowLayoutPanel();
            this.txtOutputFluidVolume = new DortaRex.GalsaNex.Controls.Simple.NumericTextBox();
            this.lblOutputML = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtNotes = new Telerik.WinControls.UI.RadTextBox();
            this.lblResidentFullName = new System.Windows.Forms.Label();
            this.cboResident = new Telerik.WinControls.UI.RadDropDownList();
            this.dtpApproxTimeOfEvent = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnChangeLog = new System.Windows.Forms.PictureBox();
            this.contentPanel.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlDocument.SuspendLayout();
            this.pnlIntake.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboIntakeRoute)).BeginInit();
            this.pnlIntakeFluidVolume.SuspendLayout();
            this.pnlIntakeType.SuspendLayout();
            this.pnlIntakeConsumed.SuspendLayout();
            this.pnlOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputActivityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            this.pnlOutputFluidVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboResident)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpApproxTimeOfEvent)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.pnlMain);
            this.contentPanel.Controls.Add(this.pnlBottom);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.contentPanel.Size = new System.Drawing.Size(478, 354);
            // 
            // pnlMain
            // 
            this.pnlMain.ColumnCount = 4;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.Controls.Add(this.lblResident, 0, 0);
            this.pnlMain.Controls.Add(this.lblResidentFullName, 1, 0);
            this.pnlMain.Controls.Add(this.cboResident, 1, 0);
            this.pnlMain.Controls.Add(this.btnChangeLog, 3, 0);
            this.pnlMain.Controls.Add(this.lblApproxTimeOfEvent, 0, 1);
            this.pnlMain.Controls.Add(this.dtpApproxTimeOfEvent, 1, 1);
            this.pnlMain.Controls.Add(this.lblDocument, 0, 2);
            this.pnlMain.Controls.Add(this.pnlDocument, 1, 2);
            this.pnlMain.Controls.Add(this.pnlIntake, 0, 3);
            this.pnlMain.Controls.Add(this.pnlOutput, 0, 4);
            this.pnlMain.Controls.Add(this.lblNotes, 0, 5);
            this.pnlMain.Controls.Add(this.txtNotes, 1, 5);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 7;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Size = new System.Drawing.Size(478, 317);
            this.pnlMain.TabIndex = 0;
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeLog.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_history_18;
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(18, 18);
            this.btnChangeLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.btnChangeLog.Visible = false;
            this.ttInfo.SetToolTip(this.btnChangeLog, "Change Log");
            this.btnChangeLog.Click += new System.EventHandler(this.ShowChangeLog);
            this.btnChangeLog.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // lblResident
            // 
            this.lblResident.AutoSize = false;
            this.lblResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResident.Name = "lblResident";
            this.lblResident.Text = "Resident:";
            this.lblResident.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblApproxTimeOfEvent
            // 
            this.lblApproxTimeOfEvent.AutoSize = false;
            this.lblApproxTimeOfEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblApproxTimeOfEvent.Name = "lblApproxTimeOfEvent";
            this.lblApproxTimeOfEvent.Text = "Time:";
            this.lblApproxTimeOfEvent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDocument
            // 
            this.lblDocument.AutoSize = false;
            this.lblDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocument.Name = "lblDocument";
            this.lblDocument.Text = "Document:";
            this.lblDocument.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlDocument
            // 
            this.pnlDocument.AutoSize = true;
            this.pnlDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocument.Controls.Add(this.optIntake);
            this.pnlDocument.Controls.Add(this.optOutput);
            this.pnlDocument.Name = "pnlDocument";
            this.pnlDocument.TabIndex = 0;
            // 
            // optIntake
            // 
            this.optIntake.IsChecked = true;
            this.optIntake.Location = new System.Drawing.Point(4, 5);
            this.optIntake.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optIntake.Name = "optIntake";
            this.optIntake.OneWayToggle = true;
            this.optIntake.Size = new System.Drawing.Size(85, 23);
            this.optIntake.TabIndex = 3;
            this.optIntake.Text = "Intake";
            // 
            // optOutput
            // 
            this.optOutput.Location = new System.Drawing.Point(97, 5);
            this.optOutput.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optOutput.Name = "optOutput";
            this.optOutput.OneWayToggle = true;
            this.optOutput.Size = new System.Drawing.Size(70, 23);
            this.optOutput.TabIndex = 4;
            this.optOutput.Text = "Output";
            // 
            // pnlIntake
            // 
            this.pnlIntake.ColumnCount = 4;
            this.pnlMain.SetColumnSpan(this.pnlIntake, 4);
            this.pnlIntake.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlIntake.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlIntake.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlIntake.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlIntake.Controls.Add(this.lblIntakeRoute, 0, 0);
            this.pnlIntake.Controls.Add(this.cboIntakeRoute, 1, 0);
            this.pnlIntake.Controls.Add(this.lblIntakeType, 0, 1);
            this.pnlIntake.Controls.Add(this.pnlIntakeType, 1, 1);
            this.pnlIntake.Controls.Add(this.lblIntakeFluidVolume, 0, 2);
            this.pnlIntake.Controls.Add(this.pnlIntakeFluidVolume, 1, 2);
            this.pnlIntake.Controls.Add(this.lblConsumed, 0, 3);
            this.pnlIntake.Controls.Add(this.pnlIntakeConsumed, 1, 3);
            this.pnlIntake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIntake.MinimumSize = new System.Drawing.Size(482, 137);
            this.pnlIntake.Name = "pnlIntake";
            this.pnlIntake.RowCount = 4;
            this.pnlIntake.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlIntake.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlIntake.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlIntake.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlIntake.TabIndex = 0;
            this.pnlIntake.Margin = new System.Windows.Forms.Padding(0);
            // 
            // lblIntakeRoute
            // 
            this.lblIntakeRoute.AutoSize = false;
            this.lblIntakeRoute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIntakeRoute.Name = "lblIntakeRoute";
            this.lblIntakeRoute.Text = "Intake Route:";
            this.lblIntakeRoute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboIntakeRoute
            // 
            this.cboIntakeRoute.AutoSize = false;
            this.cboIntakeRoute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboIntakeRoute.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboIntakeRoute.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboIntakeRoute.Name = "cboIntakeRoute";
            // 
            // pnlIntakeFluidVolume
            // 
            this.pnlIntakeFluidVolume.Controls.Add(this.txtIntakeFluidVolume);
            this.pnlIntakeFluidVolume.Controls.Add(this.lblIntakeML);
            this.pnlIntakeFluidVolume.Location = new System.Drawing.Point(123, 72);
            this.pnlIntakeFluidVolume.Name = "pnlIntakeFluidVolume";
            this.pnlIntakeFluidVolume.Size = new System.Drawing.Size(200, 25);
            this.pnlIntakeFluidVolume.TabIndex = 0;
            this.pnlIntake.SetColumnSpan(this.pnlIntakeFluidVolume, 2);
            // 
            // txtIntakeFluidVolume
            // 
            this.txtIntakeFluidVolume.Location = new System.Drawing.Point(3, 3);
            this.txtIntakeFluidVolume.Name = "txtIntakeFluidVolume";
            this.txtIntakeFluidVolume.Size = new System.Drawing.Size(100, 20);
            this.txtIntakeFluidVolume.TabIndex = 9;
            this.txtIntakeFluidVolume.Text = "0";
            this.txtIntakeFluidVolume.Value = 0;
            // 
            // lblIntakeML
            // 
            this.lblIntakeML.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblIntakeML.AutoSize = true;
            this.lblIntakeML.Location = new System.Drawing.Point(109, 6);
            this.lblIntakeML.Name = "lblIntakeML";
            this.lblIntakeML.Size = new System.Drawing.Size(21, 13);
            this.lblIntakeML.TabIndex = 0;
            this.lblIntakeML.Text = "mL";
            // 
            // lblIntakeType
            // 
            this.lblIntakeType.AutoSize = false;
            this.lblIntakeType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIntakeType.Name = "lblIntakeType";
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
            this.pnlIntakeType.Location = new System.Drawing.Point(123, 33);
            this.pnlIntakeType.Name = "pnlIntakeType";
            this.pnlIntakeType.Size = new System.Drawing.Size(356, 33);
            this.pnlIntakeType.TabIndex = 0;
            this.pnlIntake.SetColumnSpan(this.pnlIntakeType, 2);
            // 
            // optIntakeFluids
            // 
            this.optIntakeFluids.IsChecked = true;
            this.optIntakeFluids.Location = new System.Drawing.Point(4, 5);
            this.optIntakeFluids.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optIntakeFluids.Name = "optIntakeFluids";
            this.optIntakeFluids.OneWayToggle = true;
            this.optIntakeFluids.Size = new System.Drawing.Size(70, 23);
            this.optIntakeFluids.TabIndex = 6;
            this.optIntakeFluids.Tag = DortaRex.GalsaNex.Objects.Business.Enums.IntakeType.Fluids;
            this.optIntakeFluids.Text = "Fluids";
            // 
            // optIntakeMeal
            // 
            this.optIntakeMeal.Location = new System.Drawing.Point(82, 5);
            this.optIntakeMeal.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optIntakeMeal.Name = "optIntakeMeal";
            this.optIntakeMeal.OneWayToggle = true;
            this.optIntakeMeal.Size = new System.Drawing.Size(70, 23);
            this.optIntakeMeal.TabIndex = 7;
            this.optIntakeMeal.Tag = DortaRex.GalsaNex.Objects.Business.Enums.IntakeType.Meal;
            this.optIntakeMeal.Text = "Meal";
            // 
            // optIntakeSnack
            // 
            this.optIntakeSnack.Location = new System.Drawing.Point(160, 5);
            this.optIntakeSnack.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optIntakeSnack.Name = "optIntakeSnack";
            this.optIntakeSnack.OneWayToggle = true;
            this.optIntakeSnack.Size = new System.Drawing.Size(70, 23);
            this.optIntakeSnack.TabIndex = 8;
            this.optIntakeSnack.Tag = DortaRex.GalsaNex.Objects.Business.Enums.IntakeType.Snack;
            this.optIntakeSnack.Text = "Snack";
            // 
            // lblIntakeFluidVolume
            // 
            this.lblIntakeFluidVolume.AutoSize = false;
            this.lblIntakeFluidVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIntakeFluidVolume.Location = new System.Drawing.Point(3, 69);
            this.lblIntakeFluidVolume.Name = "lblIntakeFluidVolume";
            this.lblIntakeFluidVolume.Text = "Fluid Volume:";
            this.lblIntakeFluidVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlIntakeConsumed
            // 
            this.pnlIntakeConsumed.AutoSize = true;
            this.pnlIntakeConsumed.Controls.Add(this.optConsumed0);
            this.pnlIntakeConsumed.Controls.Add(this.optConsumed25);
            this.pnlIntakeConsumed.Controls.Add(this.optConsumed50);
            this.pnlIntakeConsumed.Controls.Add(this.optConsumed75);
            this.pnlIntakeConsumed.Controls.Add(this.optConsumed100);
            this.pnlIntakeConsumed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIntakeConsumed.Enabled = false;
            this.pnlIntakeConsumed.Location = new System.Drawing.Point(123, 103);
            this.pnlIntakeConsumed.Name = "pnlIntakeConsumed";
            this.pnlIntakeConsumed.Size = new System.Drawing.Size(356, 33);
            this.pnlIntakeConsumed.TabIndex = 0;
            this.pnlIntake.SetColumnSpan(this.pnlIntakeConsumed, 3);
            // 
            // optConsumed0
            // 
            this.optConsumed0.Location = new System.Drawing.Point(4, 5);
            this.optConsumed0.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optConsumed0.Name = "optConsumed0";
            this.optConsumed0.OneWayToggle = true;
            this.optConsumed0.Size = new System.Drawing.Size(60, 23);
            this.optConsumed0.TabIndex = 10;
            this.optConsumed0.Tag = 0;
            this.optConsumed0.Text = "0 %";
            // 
            // optConsumed25
            // 
            this.optConsumed25.Location = new System.Drawing.Point(72, 5);
            this.optConsumed25.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optConsumed25.Name = "optConsumed25";
            this.optConsumed25.OneWayToggle = true;
            this.optConsumed25.Size = new System.Drawing.Size(60, 23);
            this.optConsumed25.TabIndex = 11;
            this.optConsumed25.Tag = 25;
            this.optConsumed25.Text = "25 %";
            // 
            // optConsumed50
            // 
            this.optConsumed50.Location = new System.Drawing.Point(140, 5);
            this.optConsumed50.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optConsumed50.Name = "optConsumed50";
            this.optConsumed50.OneWayToggle = true;
            this.optConsumed50.Size = new System.Drawing.Size(60, 23);
            this.optConsumed50.TabIndex = 12;
            this.optConsumed50.Tag = 50;
            this.optConsumed50.Text = "50 %";
            // 
            // optConsumed75
            // 
            this.optConsumed75.Location = new System.Drawing.Point(208, 5);
            this.optConsumed75.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optConsumed75.Name = "optConsumed75";
            this.optConsumed75.OneWayToggle = true;
            this.optConsumed75.Size = new System.Drawing.Size(60, 23);
            this.optConsumed75.TabIndex = 13;
            this.optConsumed75.Tag = 75;
            this.optConsumed75.Text = "75 %";
            // 
            // optConsumed100
            // 
            this.optConsumed100.Location = new System.Drawing.Point(276, 5);
            this.optConsumed100.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.optConsumed100.Name = "optConsumed100";
            this.optConsumed100.OneWayToggle = true;
            this.optConsumed100.Size = new System.Drawing.Size(60, 23);
            this.optConsumed100.TabIndex = 14;
            this.optConsumed100.Tag = 100;
            this.optConsumed100.Text = "100 %";
            // 
            // lblConsumed
            // 
            this.lblConsumed.AutoSize = false;
            this.lblConsumed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConsumed.Name = "lblConsumed";
            this.lblConsumed.Text = "Consumed:";
            this.lblConsumed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlOutput
            // 
            this.pnlOutput.AutoSize = true;
            this.pnlOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOutput.ColumnCount = 4;
            this.pnlMain.SetColumnSpan(this.pnlOutput, 4);
            this.pnlOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlOutput.Controls.Add(this.lblOutputType, 0, 0);
            this.pnlOutput.Controls.Add(this.cboOutputType, 1, 0);
            this.pnlOutput.Controls.Add(this.lblOutputActivityType, 0, 1);
            this.pnlOutput.Controls.Add(this.cboOutputActivityType, 1, 1);
            this.pnlOutput.Controls.Add(this.lblOutputFluidVolume, 0, 2);
            this.pnlOutput.Controls.Add(this.pnlOutputFluidVolume, 1, 2);
            this.pnlOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOutput.Location = new System.Drawing.Point(3, 248);
            this.pnlOutput.Name = "pnlOutput";
            this.pnlOutput.RowCount = 3;
            this.pnlOutput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlOutput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlOutput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlOutput.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOutput.TabIndex = 0;
            this.pnlOutput.Visible = false;
            // 
            // lblOutputType
            // 
            this.lblOutputType.AutoSize = false;
            this.lblOutputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutputType.Name = "lblOutputType";
            this.lblOutputType.Text = "Output Type:";
            this.lblOutputType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboOutputType
            // 
            this.cboOutputType.AutoSize = false;
            this.cboOutputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboOutputType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboOutputType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboOutputType.Location = new System.Drawing.Point(123, 8);
            this.cboOutputType.Name = "cboOutputType";
            // 
            // lblOutputActivityType
            // 
            this.lblOutputActivityType.AutoSize = false;
            this.lblOutputActivityType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutputActivityType.Name = "lblOutputActivityType";
            this.lblOutputActivityType.Text = "Activity Type:";
            this.lblOutputActivityType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboOutputActivityType
            // 
            this.cboOutputActivityType.AutoSize = true;
            this.cboOutputActivityType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboOutputActivityType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboOutputActivityType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboOutputActivityType.Name = "cboOutputActivityType";
            this.cboOutputActivityType.Size = new System.Drawing.Size(200, 21);
            this.cboOutputActivityType.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            // 
            // lblOutputFluidVolume
            // 
            this.lblOutputFluidVolume.AutoSize = false;
            this.lblOutputFluidVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOutputFluidVolume.Name = "lblOutputFluidVolume";
            this.lblOutputFluidVolume.Text = "Fluid Volume:";
            this.lblOutputFluidVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlOutputFluidVolume
            // 
            this.pnlOutputFluidVolume.AutoSize = false;
            this.pnlOutputFluidVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOutputFluidVolume.Controls.Add(this.txtOutputFluidVolume);
            this.pnlOutputFluidVolume.Controls.Add(this.lblOutputML);
            this.pnlOutputFluidVolume.Name = "pnlOutputFluidVolume";
            this.pnlOutputFluidVolume.Size = new System.Drawing.Size(200, 25);
            // 
            // txtOutputFluidVolume
            // 
            this.txtOutputFluidVolume.Location = new System.Drawing.Point(3, 3);
            this.txtOutputFluidVolume.Name = "txtOutputFluidVolume";
            this.txtOutputFluidVolume.Size = new System.Drawing.Size(100, 20);
            this.txtOutputFluidVolume.TabIndex = 18;
            this.txtOutputFluidVolume.Text = "0";
            this.txtOutputFluidVolume.Value = 0;
            // 
            // lblOutputML
            // 
            this.lblOutputML.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblOutputML.AutoSize = true;
            this.lblOutputML.Location = new System.Drawing.Point(109, 6);
            this.lblOutputML.Name = "lblOutputML";
            this.lblOutputML.Size = new System.Drawing.Size(21, 13);
            this.lblOutputML.TabIndex = 0;
            this.lblOutputML.Text = "mL";
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = false;
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Text = "Notes:";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.AutoSize = false;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Location = new System.Drawing.Point(122, 391);
            this.txtNotes.Multiline = true;
            this.txtNotes.MaxLength = 1000;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(279, 28);
            this.txtNotes.TabIndex = 20;
            this.pnlMain.SetRowSpan(this.txtNotes, 2);
            this.pnlMain.SetColumnSpan(this.txtNotes, 3);
            // 
            // lblResidentFullName
            // 
            this.lblResidentFullName.AutoSize = false;
            this.lblResidentFullName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResidentFullName.Name = "lblResidentFullName";
            this.lblResidentFullName.Text = "Resident";
            this.lblResidentFullName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblResidentFullName.Visible = false;
            // 
            // cboResident
            // 
            this.cboResident.AutoSize = false;
            this.cboResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboResident.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboResident.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboResident.Name = "cboResident";
            this.cboResident.TabIndex = 1;
            // 
            // dtpApproxTimeOfEvent
            // 
            this.dtpApproxTimeOfEvent.AutoSize = false;
            this.dtpApproxTimeOfEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpApproxTimeOfEvent.CustomFormat = "g";
            this.dtpApproxTimeOfEvent.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpApproxTimeOfEvent.MaxDate = System.DateTime.Now;
            this.dtpApproxTimeOfEvent.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpApproxTimeOfEvent.Name = "dtpApproxTimeOfEvent";
            this.dtpApproxTimeOfEvent.TabIndex = 2;
            this.dtpApproxTimeOfEvent.TabStop = false;
            this.dtpApproxTimeOfEvent.Value = System.DateTime.Now;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.ColumnCount = 4;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.Controls.Add(this.btnSave, 2, 0);
            this.pnlBottom.Controls.Add(this.btnCancel, 3, 0);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 317);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBottom.Size = new System.Drawing.Size(478, 37);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(295, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(84, 25);
            this.btnSave.TabIndex = 21;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.Save);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(388, 6);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 25);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            // 
            // RecordIntakeOutputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Record Intake/Output";
            this.ClientSize = new System.Drawing.Size(510, 420);
            this.MinimumSize = new System.Drawing.Size(510, 420);
            this.Name = "RecordIntakeOutputDialog";
            this.Text = "Record Intake/Output";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlDocument.ResumeLayout(false);
            this.pnlIntake.ResumeLayout(false);
            this.pnlIntake.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboIntakeRoute)).EndInit();
            this.pnlIntakeFluidVolume.ResumeLayout(false);
            this.pnlIntakeFluidVolume.PerformLayout();
            this.pnlIntakeType.ResumeLayout(false);
            this.pnlIntakeConsumed.ResumeLayout(false);
            this.pnlOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputActivityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            this.pnlOutputFluidVolume.ResumeLayout(false);
            this.pnlOutputFluidVolume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboResident)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpApproxTimeOfEvent)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private System.Windows.Forms.Label lblResident;
        private System.Windows.Forms.Label lblResidentFullName;
        private Telerik.WinControls.UI.RadDropDownList cboResident;
        private System.Windows.Forms.Label lblApproxTimeOfEvent;
        private DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds dtpApproxTimeOfEvent;
        private System.Windows.Forms.Label lblDocument;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optIntake;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optOutput;
        private System.Windows.Forms.FlowLayoutPanel pnlDocument;
        private System.Windows.Forms.TableLayoutPanel pnlIntake;
        private System.Windows.Forms.Label lblIntakeRoute;
        private Telerik.WinControls.UI.RadDropDownList cboIntakeRoute;
        private System.Windows.Forms.Label lblIntakeType;
        private System.Windows.Forms.FlowLayoutPanel pnlIntakeType;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optIntakeFluids;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optIntakeMeal;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optIntakeSnack;
        private System.Windows.Forms.Label lblIntakeFluidVolume;
        private DortaRex.GalsaNex.Controls.Simple.NumericTextBox txtIntakeFluidVolume;
        private DortaRex.GalsaNex.Controls.Simple.NumericTextBox txtOutputFluidVolume;
        private System.Windows.Forms.Label lblConsumed;
        private System.Windows.Forms.FlowLayoutPanel pnlIntakeConsumed;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optConsumed0;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optConsumed25;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optConsumed50;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optConsumed75;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optConsumed100;
        private System.Windows.Forms.TableLayoutPanel pnlOutput;
        private System.Windows.Forms.Label lblOutputType;
        private Telerik.WinControls.UI.RadDropDownList cboOutputType;
        private System.Windows.Forms.Label lblOutputActivityType;
        private Telerik.WinControls.UI.RadDropDownList cboOutputActivityType;
        private System.Windows.Forms.Label lblOutputFluidVolume;
        private System.Windows.Forms.Label lblNotes;
        private Telerik.WinControls.UI.RadTextBox txtNotes;
        private System.Windows.Forms.TableLayoutPanel pnlBottom;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnSave;
        private System.Windows.Forms.FlowLayoutPanel pnlIntakeFluidVolume;
        private System.Windows.Forms.FlowLayoutPanel pnlOutputFluidVolume;
        private System.Windows.Forms.Label lblIntakeML;
        private System.Windows.Forms.Label lblOutputML;
        private System.Windows.Forms.PictureBox btnChangeLog;
        private System.Windows.Forms.ToolTip ttInfo;
    }
}
