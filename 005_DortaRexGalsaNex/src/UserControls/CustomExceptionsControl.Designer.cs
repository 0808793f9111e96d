namespace DortaRex.GalsaNex.UserControls
{
    partial class CustomExceptionsControl
    {
        private System.ComponentModel.IContainer components;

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
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOrderTypes = new System.Windows.Forms.TableLayoutPanel();
            this.chkRequireNote = new System.Windows.Forms.CheckBox();
            this.chkRequireWitness = new System.Windows.Forms.CheckBox();
            this.chkDecreaseInventory = new System.Windows.Forms.CheckBox();
            this.chkRecordDisposition = new System.Windows.Forms.CheckBox();
            this.chkADLs = new System.Windows.Forms.CheckBox();
            this.chkBehaviors = new System.Windows.Forms.CheckBox();
            this.chkLabs = new System.Windows.Forms.CheckBox();
            this.chkMedications = new System.Windows.Forms.CheckBox();
            this.chkTreatments = new System.Windows.Forms.CheckBox();
            this.chkVitals = new System.Windows.Forms.CheckBox();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.btMoveUp = new System.Windows.Forms.Button();
            this.tbDescription = new Telerik.WinControls.UI.RadTextBox();
            this.btnsControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.gvExceptions = new Telerik.WinControls.UI.RadGridView();
            this.gbAddSettings = new System.Windows.Forms.GroupBox();
            this.gbScheduleType = new System.Windows.Forms.GroupBox();
            this.gbOrderTypes = new System.Windows.Forms.GroupBox();
            this.rbScheduleTypeAll = new System.Windows.Forms.RadioButton();
            this.rbScheduleTypeRoutine = new System.Windows.Forms.RadioButton();
            this.rbScheduleTypePRN = new System.Windows.Forms.RadioButton();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pnlOrderTypes.SuspendLayout();
            this.radPanel1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExceptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExceptions.MasterTemplate)).BeginInit();
            this.gbAddSettings.SuspendLayout();
            this.gbScheduleType.SuspendLayout();
            this.gbOrderTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.pnlMain);
            this.radPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radPanel1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radPanel1.Size = new System.Drawing.Size(522, 418);
            // 
            // pnlMain
            // 
            this.pnlMain.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.pnlMain.ColumnCount = 4;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlMain.Controls.Add(this.lblCaption, 0, 0);
            this.pnlMain.Controls.Add(this.tbDescription, 0, 1);
            this.pnlMain.Controls.Add(this.gbOrderTypes, 0, 2);
            this.pnlMain.Controls.Add(this.gbScheduleType, 1, 2);
            this.pnlMain.Controls.Add(this.gbAddSettings, 1, 3);
            this.pnlMain.Controls.Add(this.btnsControl, 0, 4);
            this.pnlMain.Controls.Add(this.btMoveUp, 3, 5);
            this.pnlMain.Controls.Add(this.btMoveDown, 3, 6);
            this.pnlMain.Controls.Add(this.gvExceptions, 0, 5);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.Color.Black;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 8;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.Size = new System.Drawing.Size(516, 414);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlOrderTypes
            // 
            this.pnlOrderTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrderTypes.ColumnCount = 2;
            this.pnlOrderTypes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlOrderTypes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlOrderTypes.Controls.Add(this.chkADLs, 1, 0);
            this.pnlOrderTypes.Controls.Add(this.chkBehaviors, 1, 1);
            this.pnlOrderTypes.Controls.Add(this.chkLabs, 1, 2);
            this.pnlOrderTypes.Controls.Add(this.chkMedications, 1, 3);
            this.pnlOrderTypes.Controls.Add(this.chkTreatments, 1, 4);
            this.pnlOrderTypes.Controls.Add(this.chkVitals, 1, 5);
            this.pnlOrderTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrderTypes.ForeColor = System.Drawing.Color.Black;
            this.pnlOrderTypes.Name = "pnlOrderTypes";
            this.pnlOrderTypes.RowCount = 7;
            this.pnlOrderTypes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlOrderTypes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlOrderTypes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlOrderTypes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlOrderTypes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlOrderTypes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlOrderTypes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlOrderTypes.Size = new System.Drawing.Size(114, 196);
            this.pnlOrderTypes.TabIndex = 0;
            // 
            // chkRequireNote
            // 
            this.chkRequireNote.AutoSize = true;
            this.chkRequireNote.Location = new System.Drawing.Point(20, 25);
            this.chkRequireNote.Name = "chkRequireNote";
            this.chkRequireNote.Text = "Require Note";
            this.chkRequireNote.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            // 
            // chkRequireWitness
            // 
            this.chkRequireWitness.AutoSize = true;
            this.chkRequireWitness.Location = new System.Drawing.Point(20, 50);
            this.chkRequireWitness.Name = "chkRequireWitness";
            this.chkRequireWitness.Text = "Require Witness";
            this.chkRequireWitness.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            // 
            // chkDecreaseInventory
            // 
            this.chkDecreaseInventory.AutoSize = true;
            this.chkDecreaseInventory.Location = new System.Drawing.Point(20, 75);
            this.chkDecreaseInventory.Name = "chkDecreaseInventory";
            this.chkDecreaseInventory.Text = "Decrease Inventory";
            this.chkDecreaseInventory.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            this.chkDecreaseInventory.Enabled = false;
            // 
            // chkRecordDisposition
            // 
            this.chkRecordDisposition.AutoSize = true;
            this.chkRecordDisposition.Location = new System.Drawing.Point(40, 100);
            this.chkRecordDisposition.Name = "chkRecordDisposition";
            this.chkRecordDisposition.Text = "Record $(Med Disposition)";
            this.chkRecordDisposition.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            this.chkRecordDisposition.Enabled = false;
            // 
            // chkADLs
            // 
            this.chkADLs.AutoSize = true;
            this.chkADLs.Location = new System.Drawing.Point(20, 25);
            this.chkADLs.Name = "chkADLs";
            this.chkADLs.Text = "ADLs";
            this.chkADLs.Tag = DortaRex.GalsaNex.Objects.Business.Enums.OrderTypeCode.A;
            this.chkADLs.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            this.chkADLs.Visible = false;
            // 
            // chkBehaviors
            // 
            this.chkBehaviors.AutoSize = true;
            this.chkBehaviors.Location = new System.Drawing.Point(20, 50);
            this.chkBehaviors.Name = "chkBehaviors";
            this.chkBehaviors.Text = "Behaviors";
            this.chkBehaviors.Tag = DortaRex.GalsaNex.Objects.Business.Enums.OrderTypeCode.B;
            this.chkBehaviors.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            this.chkBehaviors.Visible = false;
            // 
            // chkLabs
            // 
            this.chkLabs.AutoSize = true;
            this.chkLabs.Location = new System.Drawing.Point(20, 75);
            this.chkLabs.Name = "chkLabs";
            this.chkLabs.Text = "Labs";
            this.chkLabs.Tag = DortaRex.GalsaNex.Objects.Business.Enums.OrderTypeCode.L;
            this.chkLabs.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            this.chkLabs.Visible = false;
            // 
            // chkMedications
            // 
            this.chkMedications.AutoSize = true;
            this.chkMedications.Location = new System.Drawing.Point(20, 100);
            this.chkMedications.Name = "chkMedications";
            this.chkMedications.Text = "Medications";
            this.chkMedications.Tag = DortaRex.GalsaNex.Objects.Business.Enums.OrderTypeCode.M;
            this.chkMedications.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            // 
            // chkTreatments
            // 
            this.chkTreatments.AutoSize = true;
            this.chkTreatments.Location = new System.Drawing.Point(20, 125);
            this.chkTreatments.Name = "chkTreatments";
            this.chkTreatments.Text = "Treatments";
            this.chkTreatments.Tag = DortaRex.GalsaNex.Objects.Business.Enums.OrderTypeCode.T;
            this.chkTreatments.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            // 
            // chkVitals
            // 
            this.chkVitals.AutoSize = true;
            this.chkVitals.Location = new System.Drawing.Point(20, 150);
            this.chkVitals.Name = "chkVitals";
            this.chkVitals.Text = "Vitals";
            this.chkVitals.Tag = DortaRex.GalsaNex.Objects.Business.Enums.OrderTypeCode.V;
            this.chkVitals.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            // 
            // btMoveDown
            // 
            this.btMoveDown.Location = new System.Drawing.Point(434, 232);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btMoveDown.TabIndex = 17;
            this.btMoveDown.Text = "Move Down";
            this.btMoveDown.UseVisualStyleBackColor = true;
            this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
            // 
            // btMoveUp
            // 
            this.btMoveUp.Location = new System.Drawing.Point(434, 204);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btMoveUp.TabIndex = 16;
            this.btMoveUp.Text = "Move Up";
            this.btMoveUp.UseVisualStyleBackColor = true;
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // tbDescription
            // 
            this.tbDescription.ForeColor = System.Drawing.Color.Black;
            this.tbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.TextChanged += new System.EventHandler(this.DescriptionTextChanged);
            this.pnlMain.SetColumnSpan(this.tbDescription, 2);
            // 
            // btnsControl
            // 
            this.btnsControl.AutoScroll = true;
            this.btnsControl.EditButtonVisible = false;
            this.btnsControl.Location = new System.Drawing.Point(17, 136);
            this.btnsControl.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnsControl.Name = "btnsControl";
            this.btnsControl.RaiseDataChangedEvents = false;
            this.btnsControl.Size = new System.Drawing.Size(200, 56);
            this.btnsControl.TabIndex = 2;
            this.btnsControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClick);
            this.btnsControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClick);
            this.btnsControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClick);
            this.btnsControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClick);
            this.pnlMain.SetColumnSpan(this.btnsControl, 2);
            // 
            // gvExceptions
            // 
            this.gvExceptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvExceptions.ForeColor = System.Drawing.Color.Black;
            this.gvExceptions.Location = new System.Drawing.Point(0, 0);
            this.gvExceptions.MasterTemplate.AllowAddNewRow = false;
            this.gvExceptions.MasterTemplate.AllowDeleteRow = false;
            this.gvExceptions.MasterTemplate.AllowEditRow = false;
            this.gvExceptions.MasterTemplate.AutoGenerateColumns = false;
            this.gvExceptions.MasterTemplate.EnableGrouping = false;
            this.gvExceptions.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvExceptions.MasterTemplate.EnableSorting = false;
            this.gvExceptions.MasterTemplate.EnableCustomSorting = false;
            this.gvExceptions.MasterTemplate.AllowMultiColumnSorting = false;
            this.gvExceptions.MasterTemplate.AllowDragToGroup = false;
            this.gvExceptions.MasterTemplate.MultiSelect = false;
            this.gvExceptions.MasterTemplate.SelectionMode = (Telerik.WinControls.UI.GridViewSelectionMode)2;
            this.gvExceptions.MasterTemplate.AutoSizeColumnsMode = (Telerik.WinControls.UI.GridViewAutoSizeColumnsMode)2;
            this.gvExceptions.MasterTemplate.ViewDefinition = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvExceptions.Name = "gvExceptions";
            this.gvExceptions.NewRowEnterKeyMode = Telerik.WinControls.UI.RadGridViewNewRowEnterKeyMode.None;
            this.gvExceptions.ReadOnly = true;
            this.gvExceptions.ShowGroupPanel = false;
            this.gvExceptions.TabIndex = 0;
            this.gvExceptions.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.GridListCurrentRowChanged);
            this.pnlMain.SetColumnSpan(this.gvExceptions, 3);
            this.pnlMain.SetRowSpan(this.gvExceptions, 3);
            // 
            // gbAddSettings
            // 
            this.gbAddSettings.AutoSize = true;
            this.gbAddSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAddSettings.Controls.Add(this.chkRequireNote);
            this.gbAddSettings.Controls.Add(this.chkRequireWitness);
            this.gbAddSettings.Controls.Add(this.chkDecreaseInventory);
            this.gbAddSettings.Controls.Add(this.chkRecordDisposition);
            this.gbAddSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAddSettings.Name = "gbAddSettings";
            this.gbAddSettings.Text = "Additional Settings:";
            // 
            // gbOrderTypes
            // 
            this.gbOrderTypes.AutoSize = true;
            this.gbOrderTypes.Controls.Add(this.pnlOrderTypes);
            this.gbOrderTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOrderTypes.Location = new System.Drawing.Point(10, 10);
            this.gbOrderTypes.Name = "gbOrderTypes";
            this.gbOrderTypes.Size = new System.Drawing.Size(120, 300);
            this.gbOrderTypes.Text = "Order Types:";
            this.pnlMain.SetRowSpan(this.gbOrderTypes, 2);
            // 
            // gbScheduleType
            // 
            this.gbScheduleType.Controls.Add(this.rbScheduleTypeAll);
            this.gbScheduleType.Controls.Add(this.rbScheduleTypeRoutine);
            this.gbScheduleType.Controls.Add(this.rbScheduleTypePRN);
            this.gbScheduleType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbScheduleType.Name = "gbScheduleType";
            this.gbScheduleType.Text = "Schedule Type:";
            // 
            // rbScheduleTypeAll
            // 
            this.rbScheduleTypeAll.AutoSize = true;
            this.rbScheduleTypeAll.Location = new System.Drawing.Point(20, 25);
            this.rbScheduleTypeAll.Name = "rbScheduleTypeAll";
            this.rbScheduleTypeAll.Text = "All";
            this.rbScheduleTypeAll.Tag = DortaRex.GalsaNex.Objects.Business.Enums.OrderScheduleType.All;
            this.rbScheduleTypeAll.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            // 
            // rbScheduleTypeRoutine
            // 
            this.rbScheduleTypeRoutine.AutoSize = true;
            this.rbScheduleTypeRoutine.Location = new System.Drawing.Point(20, 50);
            this.rbScheduleTypeRoutine.Name = "rbScheduleTypeRoutine";
            this.rbScheduleTypeRoutine.TabIndex = 1;
            this.rbScheduleTypeRoutine.Text = "Routine";
            this.rbScheduleTypeRoutine.Tag = DortaRex.GalsaNex.Objects.Business.Enums.OrderScheduleType.Routine;
            this.rbScheduleTypeRoutine.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            // 
            // rbScheduleTypePRN
            // 
            this.rbScheduleTypePRN.AutoSize = true;
            this.rbScheduleTypePRN.Location = new System.Drawing.Point(20, 75);
            this.rbScheduleTypePRN.Name = "rbScheduleTypePRN";
            this.rbScheduleTypePRN.Text = "PRN";
            this.rbScheduleTypePRN.Tag = DortaRex.GalsaNex.Objects.Business.Enums.OrderScheduleType.PRN;
            this.rbScheduleTypePRN.CheckedChanged += new System.EventHandler(this.OnCheckboxChanged);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Text = "Order Exceptions";
            this.pnlMain.SetColumnSpan(this.lblCaption, 2);
            // 
            // CustomExceptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "CustomExceptionsControl";
            this.Size = new System.Drawing.Size(522, 418);
            this.pnlOrderTypes.ResumeLayout(false);
            this.pnlOrderTypes.PerformLayout();
            this.radPanel1.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExceptions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExceptions)).EndInit();
            this.gbAddSettings.ResumeLayout(false);
            this.gbAddSettings.PerformLayout();
            this.gbScheduleType.ResumeLayout(false);
            this.gbScheduleType.PerformLayout();
            this.gbOrderTypes.ResumeLayout(false);
            this.gbOrderTypes.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.GroupBox gbAddSettings;
        private System.Windows.Forms.GroupBox gbScheduleType;
        private System.Windows.Forms.GroupBox gbOrderTypes;
        private System.Windows.Forms.TableLayoutPanel pnlOrderTypes;
        private System.Windows.Forms.RadioButton rbScheduleTypeAll;
        private System.Windows.Forms.RadioButton rbScheduleTypeRoutine;
        private System.Windows.Forms.RadioButton rbScheduleTypePRN;
        private Telerik.WinControls.UI.RadGridView gvExceptions;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl btnsControl;
        private Telerik.WinControls.UI.RadTextBox tbDescription;
        private System.Windows.Forms.Button btMoveDown;
        private System.Windows.Forms.Button btMoveUp;
        private System.Windows.Forms.CheckBox chkRequireNote;
        private System.Windows.Forms.CheckBox chkRequireWitness;
        private System.Windows.Forms.CheckBox chkDecreaseInventory;
        private System.Windows.Forms.CheckBox chkRecordDisposition;
        private System.Windows.Forms.CheckBox chkADLs;
        private System.Windows.Forms.CheckBox chkBehaviors;
        private System.Windows.Forms.CheckBox chkLabs;
        private System.Windows.Forms.CheckBox chkMedications;
        private System.Windows.Forms.CheckBox chkTreatments;
        private System.Windows.Forms.CheckBox chkVitals;
    }
}
