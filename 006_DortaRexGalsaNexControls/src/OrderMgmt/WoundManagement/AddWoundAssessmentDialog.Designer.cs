
namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    using Enums = DortaRex.GalsaNex.Objects.Business.Enums;

    partial class AddWoundAssessmentDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private System.Windows.Forms.Label lblResident;
        private System.Windows.Forms.Label txtResident;
        private Telerik.WinControls.UI.RadDropDownList cboResident;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblAttachment;
        private System.Windows.Forms.TableLayoutPanel pnlAttachment;
        private Telerik.WinControls.UI.RadButton btnAttach;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Button btnRemoveFile;
        private System.Windows.Forms.Label lblWound;
        private System.Windows.Forms.Label txtWound;
        private Telerik.WinControls.UI.RadDropDownList cboWound;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblWoundStatus;
        private System.Windows.Forms.Label lblCompleted;
        private System.Windows.Forms.Label lblNextDue;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblCompletedBy;
        private System.Windows.Forms.Label lblStage;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblDrainageAmount;
        private System.Windows.Forms.Label lblDrainageType;
        private System.Windows.Forms.Label lblWoundBed;
        private System.Windows.Forms.Label lblWoundDressing;
        private System.Windows.Forms.Label lblNotes;
        private Telerik.WinControls.UI.RadDropDownList cboWoundStatus;
        private DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds dtpCompleted;
        private DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds dtpNextDue;
        private Telerik.WinControls.UI.RadTextBox txtCompletedBy;
        private System.Windows.Forms.FlowLayoutPanel pnlStage;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optStageI;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optStageII;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optStageIII;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optStageIV;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optDeepTissueInjury;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optUnstageable;
        private System.Windows.Forms.FlowLayoutPanel pnlSize;
        private System.Windows.Forms.Label lblSizeHint;
        private Telerik.WinControls.UI.RadDropDownList cboDrainageAmount;
        private System.Windows.Forms.FlowLayoutPanel pnlDrainageType;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optSanguineous;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optSerous;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optPurulent;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optFoulPerulent;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optSerosanguineous;
        private Telerik.WinControls.UI.RadTextBox txtWoundBed;
        private System.Windows.Forms.FlowLayoutPanel pnlWoundDressing;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optAdhesive;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optGauze;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optCompression;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optCurlex;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optBorderDressing;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optHydrocolloid;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optCoban;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optUnaboot;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optXeroform;
        private System.Windows.Forms.TableLayoutPanel pnlOtherWoundDressing;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optOther;
        private Telerik.WinControls.UI.RadTextBox txtOtherWoundDressing;
        private Telerik.WinControls.UI.RadTextBox txtNotes;
        private System.Windows.Forms.TableLayoutPanel pnlBottom;
        private System.Windows.Forms.PictureBox btnChangeLog;
        private System.Windows.Forms.ToolTip ttInfo;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadTextBox txtSize;
        private Telerik.WinControls.UI.RadLabel lblRequiredFields;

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
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblResident = new System.Windows.Forms.Label();
            this.txtResident = new System.Windows.Forms.Label();
            this.cboResident = new Telerik.WinControls.UI.RadDropDownList();
            this.lblAttachment = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.pnlAttachment = new System.Windows.Forms.TableLayoutPanel();
            this.btnAttach = new Telerik.WinControls.UI.RadButton();
            this.lblFileName = new System.Windows.Forms.Label();
            this.btnRemoveFile = new System.Windows.Forms.Button();
            this.lblWound = new System.Windows.Forms.Label();
            this.txtWound = new System.Windows.Forms.Label();
            this.cboWound = new Telerik.WinControls.UI.RadDropDownList();
            this.lblWoundStatus = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.lblCompleted = new System.Windows.Forms.Label();
            this.lblNextDue = new System.Windows.Forms.Label();
            this.lblCompletedBy = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.lblStage = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblDrainageAmount = new System.Windows.Forms.Label();
            this.lblDrainageType = new System.Windows.Forms.Label();
            this.lblWoundBed = new System.Windows.Forms.Label();
            this.lblWoundDressing = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.cboWoundStatus = new Telerik.WinControls.UI.RadDropDownList();
            this.dtpCompleted = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
            this.dtpNextDue = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
            this.txtCompletedBy = new Telerik.WinControls.UI.RadTextBox();
            this.pnlStage = new System.Windows.Forms.FlowLayoutPanel();
            this.optStageI = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optStageII = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optStageIII = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optStageIV = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optDeepTissueInjury = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optUnstageable = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.pnlSize = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSizeHint = new System.Windows.Forms.Label();
            this.cboDrainageAmount = new Telerik.WinControls.UI.RadDropDownList();
            this.pnlDrainageType = new System.Windows.Forms.FlowLayoutPanel();
            this.optSanguineous = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optSerous = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optPurulent = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optFoulPerulent = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optSerosanguineous = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.txtWoundBed = new Telerik.WinControls.UI.RadTextBox();
            this.pnlWoundDressing = new System.Windows.Forms.FlowLayoutPanel();
            this.optAdhesive = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optGauze = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optCompression = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optCurlex = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optBorderDressing = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optHydrocolloid = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optCoban = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optUnaboot = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optXeroform = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optOther = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.txtNotes = new Telerik.WinControls.UI.RadTextBox();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOtherWoundDressing = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnChangeLog = new System.Windows.Forms.PictureBox();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.txtOtherWoundDressing = new Telerik.WinControls.UI.RadTextBox();
            this.txtSize = new Telerik.WinControls.UI.RadTextBox();
            this.lblRequiredFields = new Telerik.WinControls.UI.RadLabel();
            this.contentPanel.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAttach)).BeginInit();
            this.pnlSize.SuspendLayout();
            this.pnlDrainageType.SuspendLayout();
            this.pnlWoundDressing.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlOtherWoundDressing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCompleted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpNextDue)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.AutoSize = true;
            this.contentPanel.Controls.Add(this.pnlMain);
            this.contentPanel.Controls.Add(this.pnlBottom);
            this.contentPanel.Size = new System.Drawing.Size(630, 650);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.ColumnCount = 3;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlMain.Controls.Add(this.lblRequiredFields, 0, 0);
            this.pnlMain.Controls.Add(this.btnChangeLog, 2, 1);
            this.pnlMain.Controls.Add(this.btnAttach, 2, 2);
            this.pnlMain.Controls.Add(this.pnlAttachment, 1, 2);
            this.pnlMain.Controls.Add(this.lblResident, 0, 1);
            this.pnlMain.Controls.Add(this.txtResident, 1, 1);
            this.pnlMain.Controls.Add(this.cboResident, 1, 1);
            this.pnlMain.Controls.Add(this.lblAttachment, 0, 2);
            this.pnlMain.Controls.Add(this.lblWound, 0, 3);
            this.pnlMain.Controls.Add(this.txtWound, 1, 3);
            this.pnlMain.Controls.Add(this.cboWound, 1, 3);
            this.pnlMain.Controls.Add(this.lblWoundStatus, 0, 4);
            this.pnlMain.Controls.Add(this.lblCompleted, 0, 5);
            this.pnlMain.Controls.Add(this.lblNextDue, 0, 6);
            this.pnlMain.Controls.Add(this.lblCompletedBy, 0, 7);
            this.pnlMain.Controls.Add(this.lblStage, 0, 8);
            this.pnlMain.Controls.Add(this.lblSize, 0, 9);
            this.pnlMain.Controls.Add(this.lblDrainageAmount, 0, 10);
            this.pnlMain.Controls.Add(this.lblDrainageType, 0, 11);
            this.pnlMain.Controls.Add(this.lblWoundBed, 0, 12);
            this.pnlMain.Controls.Add(this.lblWoundDressing, 0, 13);
            this.pnlMain.Controls.Add(this.lblNotes, 0, 15);
            this.pnlMain.Controls.Add(this.cboWoundStatus, 1, 4);
            this.pnlMain.Controls.Add(this.dtpCompleted, 1, 5);
            this.pnlMain.Controls.Add(this.dtpNextDue, 1, 6);
            this.pnlMain.Controls.Add(this.txtCompletedBy, 1, 7);
            this.pnlMain.Controls.Add(this.pnlStage, 1, 8);
            this.pnlMain.Controls.Add(this.pnlSize, 1, 9);
            this.pnlMain.Controls.Add(this.cboDrainageAmount, 1, 10);
            this.pnlMain.Controls.Add(this.pnlDrainageType, 1, 11);
            this.pnlMain.Controls.Add(this.txtWoundBed, 1, 12);
            this.pnlMain.Controls.Add(this.pnlWoundDressing, 1, 13);
            this.pnlMain.Controls.Add(this.pnlOtherWoundDressing, 1, 14);
            this.pnlMain.Controls.Add(this.txtNotes, 1, 15);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(8, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 17;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Size = new System.Drawing.Size(622, 560);
            this.pnlMain.TabIndex = 0;
            // 
            // lblResident
            // 
            this.lblResident.AutoSize = true;
            this.lblResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResident.Location = new System.Drawing.Point(3, 0);
            this.lblResident.Name = "lblForResident";
            this.lblResident.Size = new System.Drawing.Size(114, 30);
            this.lblResident.TabIndex = 0;
            this.lblResident.Text = "Resident:";
            this.lblResident.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtResident
            // 
            this.txtResident.AutoSize = true;
            this.txtResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResident.Location = new System.Drawing.Point(123, 0);
            this.txtResident.Name = "lblResident";
            this.txtResident.Size = new System.Drawing.Size(396, 30);
            this.txtResident.TabIndex = 1;
            this.txtResident.Text = "Resident";
            this.txtResident.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboResident
            // 
            this.cboResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboResident.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboResident.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboResident.FormattingEnabled = true;
            this.cboResident.Location = new System.Drawing.Point(0, 0);
            this.cboResident.Name = "cboResident";
            this.cboResident.Size = new System.Drawing.Size(200, 21);
            this.cboResident.TabIndex = 0;
            this.cboResident.Visible = false;
            // 
            // lblAttachment
            // 
            this.lblAttachment.AutoSize = false;
            this.lblAttachment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAttachment.Location = new System.Drawing.Point(3, 30);
            this.lblAttachment.Name = "lblAttachment";
            this.lblAttachment.Size = new System.Drawing.Size(114, 22);
            this.lblAttachment.TabIndex = 2;
            this.lblAttachment.Text = "Attachment:";
            this.lblAttachment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAttachment.RelatedControl = this.lblFileName;
            // 
            // pnlAttachment
            // 
            this.pnlAttachment.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.pnlAttachment.ColumnCount = 2;
            this.pnlAttachment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlAttachment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.pnlAttachment.Controls.Add(this.lblFileName, 0, 0);
            this.pnlAttachment.Controls.Add(this.btnRemoveFile, 1, 0);
            this.pnlAttachment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAttachment.Location = new System.Drawing.Point(123, 28);
            this.pnlAttachment.Name = "pnlAttachment";
            this.pnlAttachment.Size = new System.Drawing.Size(396, 22);
            this.pnlAttachment.TabIndex = 9;
            // 
            // btnAttach
            // 
            this.btnAttach.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAttach.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.folder_open;
            this.btnAttach.Location = new System.Drawing.Point(525, 33);
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Size = new System.Drawing.Size(94, 25);
            this.btnAttach.TabIndex = 10;
            this.btnAttach.Text = "Select File...";
            this.btnAttach.Click += new System.EventHandler(this.btnAttach_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = false;
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFileName.UseCompatibleTextRendering = true;
            this.lblFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileName.Size = new System.Drawing.Size(100, 20);
            // 
            // btnRemoveFile
            // 
            this.btnRemoveFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRemoveFile.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.btnRemoveFile.Text = string.Empty;
            this.btnRemoveFile.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.clean;
            this.btnRemoveFile.TabStop = false;
            this.btnRemoveFile.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRemoveFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveFile.FlatAppearance.BorderSize = 0;
            this.btnRemoveFile.Visible = false;
            // 
            // lblWound
            // 
            this.lblWound.AutoSize = true;
            this.lblWound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWound.Location = new System.Drawing.Point(3, 86);
            this.lblWound.Name = "lblWound";
            this.lblWound.Size = new System.Drawing.Size(114, 25);
            this.lblWound.TabIndex = 13;
            this.lblWound.Text = "Wound:";
            this.lblWound.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWound
            // 
            this.txtWound.AutoSize = true;
            this.txtWound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWound.Location = new System.Drawing.Point(123, 86);
            this.txtWound.Name = "txtWound";
            this.txtWound.Size = new System.Drawing.Size(396, 25);
            this.txtWound.TabIndex = 14;
            this.txtWound.Text = "Wound Description";
            this.txtWound.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboWound
            // 
            this.cboWound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboWound.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboWound.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboWound.FormattingEnabled = true;
            this.cboWound.Location = new System.Drawing.Point(0, 0);
            this.cboWound.Name = "cboWound";
            this.cboWound.Size = new System.Drawing.Size(200, 21);
            this.cboWound.Visible = false;
            this.cboWound.TabIndex = 0;
            // 
            // lblWoundStatus
            // 
            this.lblWoundStatus.AutoSize = true;
            this.lblWoundStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWoundStatus.Location = new System.Drawing.Point(3, 111);
            this.lblWoundStatus.Name = "lblWoundStatus";
            this.lblWoundStatus.Size = new System.Drawing.Size(114, 27);
            this.lblWoundStatus.ShowAsterisk = true;
            this.lblWoundStatus.TabIndex = 15;
            this.lblWoundStatus.Text = "Wound Status:";
            this.lblWoundStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWoundStatus.RelatedControl = this.cboWoundStatus;
            // 
            // lblCompleted
            // 
            this.lblCompleted.AutoSize = true;
            this.lblCompleted.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompleted.Location = new System.Drawing.Point(3, 138);
            this.lblCompleted.Name = "lblCompleted";
            this.lblCompleted.Size = new System.Drawing.Size(114, 26);
            this.lblCompleted.TabIndex = 16;
            this.lblCompleted.Text = "Completed:";
            this.lblCompleted.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNextDue
            // 
            this.lblNextDue.AutoSize = true;
            this.lblNextDue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNextDue.Location = new System.Drawing.Point(3, 164);
            this.lblNextDue.Name = "lblNextDue";
            this.lblNextDue.Size = new System.Drawing.Size(114, 26);
            this.lblNextDue.TabIndex = 17;
            this.lblNextDue.Text = "Next Due:";
            this.lblNextDue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCompletedBy
            // 
            this.lblCompletedBy.AutoSize = true;
            this.lblCompletedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompletedBy.Location = new System.Drawing.Point(3, 190);
            this.lblCompletedBy.Name = "lblCompletedBy";
            this.lblCompletedBy.Size = new System.Drawing.Size(114, 26);
            this.lblCompletedBy.ShowAsterisk = true;
            this.lblCompletedBy.TabIndex = 18;
            this.lblCompletedBy.Text = "Assessed by:";
            this.lblCompletedBy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCompletedBy.RelatedControl = this.txtCompletedBy;
            // 
            // lblStage
            // 
            this.lblStage.AutoSize = true;
            this.lblStage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStage.Location = new System.Drawing.Point(3, 190);
            this.lblStage.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblStage.Name = "lblStage";
            this.lblStage.Size = new System.Drawing.Size(114, 26);
            this.lblStage.TabIndex = 18;
            this.lblStage.Text = "Stage:";
            this.lblStage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSize.Location = new System.Drawing.Point(3, 216);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(114, 26);
            this.lblSize.TabIndex = 19;
            this.lblSize.Text = "Size:";
            this.lblSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDrainageAmount
            // 
            this.lblDrainageAmount.AutoSize = true;
            this.lblDrainageAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDrainageAmount.Location = new System.Drawing.Point(3, 242);
            this.lblDrainageAmount.Name = "lblDrainageAmount";
            this.lblDrainageAmount.Size = new System.Drawing.Size(114, 27);
            this.lblDrainageAmount.TabIndex = 20;
            this.lblDrainageAmount.Text = "Drainage Amount:";
            this.lblDrainageAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDrainageType
            // 
            this.lblDrainageType.AutoSize = true;
            this.lblDrainageType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDrainageType.Location = new System.Drawing.Point(3, 269);
            this.lblDrainageType.Name = "lblDrainageType";
            this.lblDrainageType.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblDrainageType.Size = new System.Drawing.Size(114, 58);
            this.lblDrainageType.TabIndex = 21;
            this.lblDrainageType.Text = "Drainage Type:";
            this.lblDrainageType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblWoundBed
            // 
            this.lblWoundBed.AutoSize = true;
            this.lblWoundBed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWoundBed.Location = new System.Drawing.Point(3, 327);
            this.lblWoundBed.Name = "lblWoundBed";
            this.lblWoundBed.Size = new System.Drawing.Size(114, 26);
            this.lblWoundBed.TabIndex = 22;
            this.lblWoundBed.Text = "Wound Bed:";
            this.lblWoundBed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWoundDressing
            // 
            this.lblWoundDressing.AutoSize = true;
            this.lblWoundDressing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWoundDressing.Location = new System.Drawing.Point(3, 353);
            this.lblWoundDressing.Name = "lblWoundDressing";
            this.lblWoundDressing.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblWoundDressing.Size = new System.Drawing.Size(114, 121);
            this.lblWoundDressing.TabIndex = 23;
            this.lblWoundDressing.Text = "Wound Dressing:";
            this.lblWoundDressing.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotes.Location = new System.Drawing.Point(3, 474);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblNotes.Size = new System.Drawing.Size(114, 49);
            this.lblNotes.TabIndex = 24;
            this.lblNotes.Text = "Notes:";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboWoundStatus
            // 
            this.cboWoundStatus.FormattingEnabled = true;
            this.cboWoundStatus.Location = new System.Drawing.Point(123, 114);
            this.cboWoundStatus.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboWoundStatus.Name = "comboBox1";
            this.cboWoundStatus.Size = new System.Drawing.Size(200, 21);
            this.cboWoundStatus.TabIndex = 25;
            // 
            // dtpCompleted
            // 
            this.dtpCompleted.Location = new System.Drawing.Point(123, 141);
            this.dtpCompleted.Name = "dtpCompleted";
            this.dtpCompleted.Size = new System.Drawing.Size(200, 20);
            this.dtpCompleted.TabIndex = 26;
            this.dtpCompleted.CustomFormat = "g";
            this.dtpCompleted.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCompleted.MaxDate = System.DateTime.Now;
            // 
            // dtpNextDue
            // 
            this.dtpNextDue.Location = new System.Drawing.Point(123, 167);
            this.dtpNextDue.Name = "dtpNextDue";
            this.dtpNextDue.Size = new System.Drawing.Size(200, 20);
            this.dtpNextDue.TabIndex = 27;
            this.dtpNextDue.CustomFormat = "g";
            this.dtpNextDue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpNextDue.Value = System.DateTime.Now.AddDays(1);
            this.dtpNextDue.NullText = "not applicable";
            // 
            // txtCompletedBy
            // 
            this.txtCompletedBy.AutoSize = false;
            this.txtCompletedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCompletedBy.Location = new System.Drawing.Point(123, 193);
            this.txtCompletedBy.Name = "txtCompletedBy";
            this.txtCompletedBy.Size = new System.Drawing.Size(396, 20);
            this.txtCompletedBy.TabIndex = 28;
            // 
            // pnlStage
            // 
            this.pnlStage.AutoSize = true;
            this.pnlStage.Controls.Add(this.optStageI);
            this.pnlStage.Controls.Add(this.optStageII);
            this.pnlStage.Controls.Add(this.optStageIII);
            this.pnlStage.Controls.Add(this.optStageIV);
            this.pnlStage.Controls.Add(this.optDeepTissueInjury);
            this.pnlStage.Controls.Add(this.optUnstageable);
            this.pnlStage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStage.Location = new System.Drawing.Point(120, 269);
            this.pnlStage.Name = "pnlStage";
            this.pnlStage.Size = new System.Drawing.Size(402, 58);
            this.pnlStage.TabIndex = 31;
            // 
            // optStageI
            // 
            this.optStageI.Location = new System.Drawing.Point(3, 3);
            this.optStageI.Name = "optStageI";
            this.optStageI.OneWayToggle = false;
            this.optStageI.Size = new System.Drawing.Size(75, 23);
            this.optStageI.TabIndex = 1;
            this.optStageI.Text = "Stage I";
            this.optStageI.Tag = Enums.Stage.StageI;
            // 
            // optStageII
            // 
            this.optStageII.Location = new System.Drawing.Point(94, 3);
            this.optStageII.Name = "optStageII";
            this.optStageII.OneWayToggle = false;
            this.optStageII.Size = new System.Drawing.Size(75, 23);
            this.optStageII.TabIndex = 2;
            this.optStageII.Text = "Stage II";
            this.optStageII.Tag = Enums.Stage.StageII;
            // 
            // optStageIII
            // 
            this.optStageIII.Location = new System.Drawing.Point(165, 3);
            this.optStageIII.Name = "optStageIII";
            this.optStageIII.OneWayToggle = false;
            this.optStageIII.Size = new System.Drawing.Size(75, 23);
            this.optStageIII.TabIndex = 3;
            this.optStageIII.Text = "Stage III";
            this.optStageIII.Tag = Enums.Stage.StageIII;
            // 
            // optStageIV
            // 
            this.optStageIV.Location = new System.Drawing.Point(246, 3);
            this.optStageIV.Name = "optStageIV";
            this.optStageIV.OneWayToggle = false;
            this.optStageIV.Size = new System.Drawing.Size(75, 23);
            this.optStageIV.TabIndex = 4;
            this.optStageIV.Text = "Stage IV";
            this.optStageIV.Tag = Enums.Stage.StageIV;
            // 
            // optDeepTissueInjury
            // 
            this.optDeepTissueInjury.Location = new System.Drawing.Point(3, 32);
            this.optDeepTissueInjury.Name = "optDeepTissueInjury";
            this.optDeepTissueInjury.OneWayToggle = false;
            this.optDeepTissueInjury.Size = new System.Drawing.Size(125, 23);
            this.optDeepTissueInjury.TabIndex = 5;
            this.optDeepTissueInjury.Text = "Deep Tissue Injury";
            this.optDeepTissueInjury.Tag = Enums.Stage.DeepTissueInjury;
            // 
            // optUnstageable
            // 
            this.optUnstageable.Location = new System.Drawing.Point(131, 32);
            this.optUnstageable.Name = "optUnstageable";
            this.optUnstageable.OneWayToggle = false;
            this.optUnstageable.Size = new System.Drawing.Size(125, 23);
            this.optUnstageable.TabIndex = 5;
            this.optUnstageable.Text = "Unstageable";
            this.optUnstageable.Tag = Enums.Stage.Unstageable;
            // 
            // pnlSize
            // 
            this.pnlSize.AutoSize = true;
            this.pnlSize.Controls.Add(this.txtSize);
            this.pnlSize.Controls.Add(this.lblSizeHint);
            this.pnlSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSize.Location = new System.Drawing.Point(120, 216);
            this.pnlSize.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSize.Name = "pnlSize";
            this.pnlSize.Size = new System.Drawing.Size(402, 26);
            this.pnlSize.TabIndex = 29;
            // 
            // lblSizeHint
            // 
            this.lblSizeHint.AutoSize = true;
            this.lblSizeHint.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSizeHint.Location = new System.Drawing.Point(209, 0);
            this.lblSizeHint.Name = "lblSizeHint";
            this.lblSizeHint.Size = new System.Drawing.Size(60, 26);
            this.lblSizeHint.TabIndex = 1;
            this.lblSizeHint.Text = "(L x W x D)";
            this.lblSizeHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboDrainageAmount
            // 
            this.cboDrainageAmount.FormattingEnabled = true;
            this.cboDrainageAmount.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDrainageAmount.Location = new System.Drawing.Point(123, 245);
            this.cboDrainageAmount.Name = "cbDrainageAmount";
            this.cboDrainageAmount.Size = new System.Drawing.Size(200, 21);
            this.cboDrainageAmount.TabIndex = 30;
            // 
            // pnlDrainageType
            // 
            this.pnlDrainageType.AutoSize = true;
            this.pnlDrainageType.Controls.Add(this.optSanguineous);
            this.pnlDrainageType.Controls.Add(this.optSerous);
            this.pnlDrainageType.Controls.Add(this.optPurulent);
            this.pnlDrainageType.Controls.Add(this.optFoulPerulent);
            this.pnlDrainageType.Controls.Add(this.optSerosanguineous);
            this.pnlDrainageType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDrainageType.Location = new System.Drawing.Point(120, 269);
            this.pnlDrainageType.Name = "flpDrainageType";
            this.pnlDrainageType.Size = new System.Drawing.Size(402, 58);
            this.pnlDrainageType.TabIndex = 31;
            // 
            // optSanguineous
            // 
            this.optSanguineous.Location = new System.Drawing.Point(3, 3);
            this.optSanguineous.Name = "optSanguineous";
            this.optSanguineous.OneWayToggle = false;
            this.optSanguineous.Size = new System.Drawing.Size(105, 23);
            this.optSanguineous.TabIndex = 1;
            this.optSanguineous.Text = "Sanguineous";
            this.optSanguineous.Tag = Enums.DrainageType.Sanguineous;
            // 
            // optSerous
            // 
            this.optSerous.Location = new System.Drawing.Point(94, 3);
            this.optSerous.Name = "optSerous";
            this.optSerous.OneWayToggle = false;
            this.optSerous.Size = new System.Drawing.Size(75, 23);
            this.optSerous.TabIndex = 2;
            this.optSerous.Text = "Serous";
            this.optSerous.Tag = Enums.DrainageType.Serous;
            // 
            // optPurulent
            // 
            this.optPurulent.Location = new System.Drawing.Point(165, 3);
            this.optPurulent.Name = "optPurulent";
            this.optPurulent.OneWayToggle = false;
            this.optPurulent.Size = new System.Drawing.Size(75, 23);
            this.optPurulent.TabIndex = 3;
            this.optPurulent.Text = "Purulent";
            this.optPurulent.Tag = Enums.DrainageType.Purulent;
            // 
            // optFoulPerulent
            // 
            this.optFoulPerulent.Location = new System.Drawing.Point(246, 3);
            this.optFoulPerulent.Name = "optFoulPerulent";
            this.optFoulPerulent.OneWayToggle = false;
            this.optFoulPerulent.Size = new System.Drawing.Size(108, 23);
            this.optFoulPerulent.TabIndex = 4;
            this.optFoulPerulent.Text = "Foul Purulent";
            this.optFoulPerulent.Tag = Enums.DrainageType.FoulPurulent;
            // 
            // optSerosanguineous
            // 
            this.optSerosanguineous.Location = new System.Drawing.Point(3, 32);
            this.optSerosanguineous.Name = "optSerosanguineous";
            this.optSerosanguineous.OneWayToggle = false;
            this.optSerosanguineous.Size = new System.Drawing.Size(125, 23);
            this.optSerosanguineous.TabIndex = 5;
            this.optSerosanguineous.Text = "Serosanguineous";
            this.optSerosanguineous.Tag = Enums.DrainageType.Serosanguineous;
            // 
            // txtWoundBed
            // 
            this.txtWoundBed.AutoSize = true;
            this.txtWoundBed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWoundBed.Location = new System.Drawing.Point(123, 330);
            this.txtWoundBed.Name = "edtWoundBed";
            this.txtWoundBed.Size = new System.Drawing.Size(396, 20);
            this.txtWoundBed.TabIndex = 32;
            this.txtWoundBed.NullText = "Adherents, Tissue Types and Amount";
            // 
            // pnlWoundDressing
            // 
            this.pnlWoundDressing.AutoSize = true;
            this.pnlWoundDressing.Controls.Add(this.optAdhesive);
            this.pnlWoundDressing.Controls.Add(this.optGauze);
            this.pnlWoundDressing.Controls.Add(this.optCompression);
            this.pnlWoundDressing.Controls.Add(this.optCurlex);
            this.pnlWoundDressing.Controls.Add(this.optBorderDressing);
            this.pnlWoundDressing.Controls.Add(this.optHydrocolloid);
            this.pnlWoundDressing.Controls.Add(this.optCoban);
            this.pnlWoundDressing.Controls.Add(this.optUnaboot);
            this.pnlWoundDressing.Controls.Add(this.optXeroform);
            this.pnlWoundDressing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWoundDressing.Location = new System.Drawing.Point(123, 356);
            this.pnlWoundDressing.Name = "pnlWoundDressing";
            this.pnlWoundDressing.Size = new System.Drawing.Size(396, 115);
            this.pnlWoundDressing.TabIndex = 33;
            // 
            // optAdhesive
            // 
            this.optAdhesive.Location = new System.Drawing.Point(3, 3);
            this.optAdhesive.Name = "optAdhesive";
            this.optAdhesive.OneWayToggle = false;
            this.optAdhesive.Size = new System.Drawing.Size(85, 23);
            this.optAdhesive.TabIndex = 2;
            this.optAdhesive.Text = "Adhesive";
            this.optAdhesive.Tag = Enums.WoundDressingType.Adhesive;
            // 
            // optGauze
            // 
            this.optGauze.Location = new System.Drawing.Point(79, 3);
            this.optGauze.Name = "optGauze";
            this.optGauze.OneWayToggle = false;
            this.optGauze.Size = new System.Drawing.Size(70, 23);
            this.optGauze.TabIndex = 3;
            this.optGauze.Text = "Gauze";
            this.optGauze.Tag = Enums.WoundDressingType.Gauze;
            // 
            // optCompression
            // 
            this.optCompression.Location = new System.Drawing.Point(150, 3);
            this.optCompression.Name = "optCompression";
            this.optCompression.OneWayToggle = false;
            this.optCompression.Size = new System.Drawing.Size(105, 23);
            this.optCompression.TabIndex = 4;
            this.optCompression.Text = "Compression";
            this.optCompression.Tag = Enums.WoundDressingType.Compression;
            // 
            // optCurlex
            // 
            this.optCurlex.Location = new System.Drawing.Point(251, 3);
            this.optCurlex.Name = "optCurlex";
            this.optCurlex.OneWayToggle = false;
            this.optCurlex.Size = new System.Drawing.Size(70, 23);
            this.optCurlex.TabIndex = 5;
            this.optCurlex.Text = "Curlex";
            this.optCurlex.Tag = Enums.WoundDressingType.Curlex;
            // 
            // optBorderDressing
            // 
            this.optBorderDressing.Location = new System.Drawing.Point(3, 32);
            this.optBorderDressing.Name = "optBorderDressing";
            this.optBorderDressing.OneWayToggle = false;
            this.optBorderDressing.Size = new System.Drawing.Size(120, 23);
            this.optBorderDressing.TabIndex = 6;
            this.optBorderDressing.Text = "Border Dressing";
            this.optBorderDressing.Tag = Enums.WoundDressingType.BorderDressing;
            // 
            // optHydrocolloid
            // 
            this.optHydrocolloid.Location = new System.Drawing.Point(109, 32);
            this.optHydrocolloid.Name = "optHydrocolloid";
            this.optHydrocolloid.OneWayToggle = false;
            this.optHydrocolloid.Size = new System.Drawing.Size(105, 23);
            this.optHydrocolloid.TabIndex = 7;
            this.optHydrocolloid.Text = "Hydro Colloid";
            this.optHydrocolloid.Tag = Enums.WoundDressingType.HydroColloid;
            // 
            // optCoban
            // 
            this.optCoban.Location = new System.Drawing.Point(200, 32);
            this.optCoban.Name = "optCoban";
            this.optCoban.OneWayToggle = false;
            this.optCoban.Size = new System.Drawing.Size(70, 23);
            this.optCoban.TabIndex = 8;
            this.optCoban.Text = "Coban";
            this.optCoban.Tag = Enums.WoundDressingType.Coban;
            // 
            // optUnaboot
            // 
            this.optUnaboot.Location = new System.Drawing.Point(261, 32);
            this.optUnaboot.Name = "optUnaboot";
            this.optUnaboot.OneWayToggle = false;
            this.optUnaboot.Size = new System.Drawing.Size(82, 23);
            this.optUnaboot.TabIndex = 9;
            this.optUnaboot.Text = "Unaboot";
            this.optUnaboot.Tag = Enums.WoundDressingType.Unaboot;
            // 
            // optXeroform
            // 
            this.optXeroform.Location = new System.Drawing.Point(3, 61);
            this.optXeroform.Name = "optXeroform";
            this.optXeroform.OneWayToggle = false;
            this.optXeroform.Size = new System.Drawing.Size(85, 23);
            this.optXeroform.TabIndex = 10;
            this.optXeroform.Text = "Xeroform";
            this.optXeroform.Tag = Enums.WoundDressingType.Xeroform;
            // 
            // optOther
            // 
            this.optOther.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.optOther.Location = new System.Drawing.Point(70, 61);
            this.optOther.Name = "optOther";
            this.optOther.OneWayToggle = false;
            this.optOther.Size = new System.Drawing.Size(75, 23);
            this.optOther.TabIndex = 11;
            this.optOther.Text = "Other";
            this.optOther.Tag = Enums.WoundDressingType.Other;
            // 
            // txtNotes
            // 
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.Multiline = true;
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Location = new System.Drawing.Point(123, 477);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(396, 43);
            this.txtNotes.TabIndex = 34;
            this.pnlMain.SetRowSpan(this.txtNotes, 2);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.ColumnCount = 4;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBottom.Controls.Add(this.btnSave, 2, 0);
            this.pnlBottom.Controls.Add(this.btnCancel, 3, 0);
            this.pnlBottom.Size = new System.Drawing.Size(350, 37);
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeLog.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_history_18;
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(18, 18);
            this.btnChangeLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.btnChangeLog.TabIndex = 8;
            this.btnChangeLog.TabStop = false;
            this.btnChangeLog.Visible = false;
            this.ttInfo.SetToolTip(this.btnChangeLog, "Change Log");
            this.btnChangeLog.Click += new System.EventHandler(this.ShowChangeLog);
            this.btnChangeLog.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.Location = new System.Drawing.Point(393, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 25);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSave.Location = new System.Drawing.Point(287, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(84, 25);
            this.btnSave.TabIndex = 17;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.SaveAssessment);
            this.btnSave.Enabled = true;
            // 
            // pnlOtherWoundDressing
            // 
            this.pnlOtherWoundDressing.AutoSize = true;
            this.pnlOtherWoundDressing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOtherWoundDressing.ColumnCount = 2;
            this.pnlOtherWoundDressing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.pnlOtherWoundDressing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlOtherWoundDressing.Name = "pnlOtherWoundDressing";
            this.pnlOtherWoundDressing.RowCount = 1;
            this.pnlOtherWoundDressing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlOtherWoundDressing.Controls.Add(this.optOther, 0, 0);
            this.pnlOtherWoundDressing.Controls.Add(this.txtOtherWoundDressing, 1, 0);
            this.pnlOtherWoundDressing.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pnlOtherWoundDressing.TabIndex = 0;
            // 
            // txtOtherWoundDressing
            // 
            this.txtOtherWoundDressing.AutoSize = false;
            this.txtOtherWoundDressing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOtherWoundDressing.Location = new System.Drawing.Point(0, 0);
            this.txtOtherWoundDressing.MaxLength = 50;
            this.txtOtherWoundDressing.Name = "txtOtherWoundDressing";
            this.txtOtherWoundDressing.TabIndex = 12;
            this.txtOtherWoundDressing.NullText = "please specify";
            this.txtOtherWoundDressing.Enabled = false;
            // 
            // txtSize
            // 
            this.txtSize.Location = new System.Drawing.Point(3, 3);
            this.txtSize.Name = "edtSize";
            this.txtSize.Size = new System.Drawing.Size(200, 20);
            this.txtSize.TabIndex = 0;
            // 
            // lblRequiredFields
            // 
            this.lblRequiredFields.AutoSize = true;
            this.lblRequiredFields.Visible = false;
            this.lblRequiredFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRequiredFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequiredFields.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.lblRequiredFields.ForeColor = System.Drawing.Color.Red;
            this.lblRequiredFields.Name = "lblRequiredFields";
            this.lblRequiredFields.TabIndex = 0;
            this.lblRequiredFields.Text = "       Please complete all required fields.";
            this.lblRequiredFields.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRequiredFields.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_exclamation_circle_red;
            this.lblRequiredFields.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlMain.SetColumnSpan(this.lblRequiredFields, 3);
            // 
            // AddWoundAssessmentDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Add Wound Assessment";
            this.ClientSize = new System.Drawing.Size(600, 680);
            this.MinimumSize = new System.Drawing.Size(600, 680);
            this.Name = "AddWoundAssessmentDialog";
            this.Text = "Add Wound Assessment";
            this.contentPanel.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAttach)).EndInit();
            this.pnlSize.ResumeLayout(false);
            this.pnlSize.PerformLayout();
            this.pnlDrainageType.ResumeLayout(false);
            this.pnlWoundDressing.ResumeLayout(false);
            this.pnlWoundDressing.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlOtherWoundDressing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCompleted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpNextDue)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
