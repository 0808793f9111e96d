namespace DortaRex.GalsaNex.UserControls
{
    partial class InterventionsControl
    {
        private System.ComponentModel.IContainer components = null;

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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pnlMain = new Telerik.WinControls.UI.RadPanel();
            this.rbIsAMed = new System.Windows.Forms.RadioButton();
            this.rbIsNotAMed = new System.Windows.Forms.RadioButton();
            this.description = new Telerik.WinControls.UI.RadTextBox();
            this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.chkPrompt = new System.Windows.Forms.CheckBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.listPanel = new Telerik.WinControls.UI.RadPanel();
            this.gridList = new Telerik.WinControls.UI.RadGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.description)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listPanel)).BeginInit();
            this.listPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridList.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.pnlMain);
            this.radPanel1.Size = new System.Drawing.Size(658, 400);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.rbIsAMed);
            this.pnlMain.Controls.Add(this.rbIsNotAMed);
            this.pnlMain.Controls.Add(this.description);
            this.pnlMain.Controls.Add(this.editorControl);
            this.pnlMain.Controls.Add(this.chkPrompt);
            this.pnlMain.Controls.Add(this.radLabel1);
            this.pnlMain.Controls.Add(this.listPanel);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.radLabel2);
            this.pnlMain.Controls.Add(this.txtCode);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.Color.Black;
            this.pnlMain.Location = new System.Drawing.Point(2, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(654, 396);
            this.pnlMain.TabIndex = 0;
            // 
            // rbIsAMed
            // 
            this.rbIsAMed.AutoSize = true;
            this.rbIsAMed.Location = new System.Drawing.Point(409, 58);
            this.rbIsAMed.Name = "rbIsAMed";
            this.rbIsAMed.Size = new System.Drawing.Size(68, 17);
            this.rbIsAMed.TabIndex = 3;
            this.rbIsAMed.TabStop = true;
            this.rbIsAMed.Text = "Is a Med";
            this.rbIsAMed.UseVisualStyleBackColor = true;
            this.rbIsAMed.CheckedChanged += new System.EventHandler(this.rbIsAMed_CheckedChanged);
            // 
            // rbIsNotAMed
            // 
            this.rbIsNotAMed.AutoSize = true;
            this.rbIsNotAMed.Location = new System.Drawing.Point(314, 58);
            this.rbIsNotAMed.Name = "rbIsNotAMed";
            this.rbIsNotAMed.Size = new System.Drawing.Size(89, 17);
            this.rbIsNotAMed.TabIndex = 2;
            this.rbIsNotAMed.TabStop = true;
            this.rbIsNotAMed.Text = "Is not a Med";
            this.rbIsNotAMed.UseVisualStyleBackColor = true;
            // 
            // description
            // 
            this.description.Enabled = false;
            this.description.ForeColor = System.Drawing.Color.Black;
            this.description.Location = new System.Drawing.Point(70, 57);
            this.description.Name = "description";
            this.description.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.description.Size = new System.Drawing.Size(237, 22);
            this.description.TabIndex = 1;
            this.description.TextChanged += new System.EventHandler(this.description_TextChanged);
            // 
            // editorControl
            // 
            this.editorControl.AutoScroll = true;
            this.editorControl.EditButtonVisible = false;
            this.editorControl.Location = new System.Drawing.Point(17, 82);
            this.editorControl.Name = "editorControl";
            this.editorControl.RaiseDataChangedEvents = false;
            this.editorControl.Size = new System.Drawing.Size(200, 56);
            this.editorControl.TabIndex = 5;
            this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButton_Click);
            this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClick);
            this.editorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClick);
            this.editorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClick);
            // 
            // chkPrompt
            // 
            this.chkPrompt.AutoSize = true;
            this.chkPrompt.Location = new System.Drawing.Point(483, 58);
            this.chkPrompt.Name = "chkPrompt";
            this.chkPrompt.Size = new System.Drawing.Size(142, 17);
            this.chkPrompt.TabIndex = 4;
            this.chkPrompt.Text = "Prompt for Drug Name";
            this.chkPrompt.UseVisualStyleBackColor = true;
            this.chkPrompt.CheckedChanged += new System.EventHandler(this.ChkItemCheckedChanged);
            // 
            // radLabel1
            // 
            this.radLabel1.ForeColor = System.Drawing.Color.Black;
            this.radLabel1.Location = new System.Drawing.Point(70, 35);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(66, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Description:";
            this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listPanel
            // 
            this.listPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listPanel.Controls.Add(this.gridList);
            this.listPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listPanel.ForeColor = System.Drawing.Color.Black;
            this.listPanel.Location = new System.Drawing.Point(17, 144);
            this.listPanel.Name = "listPanel";
            this.listPanel.Size = new System.Drawing.Size(608, 230);
            this.listPanel.TabIndex = 24;
            this.listPanel.Text = "radPanelBar1";
            // 
            // gridList
            // 
            this.gridList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridList.ForeColor = System.Drawing.Color.Black;
            this.gridList.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.gridList.MasterTemplate.AllowAddNewRow = false;
            this.gridList.MasterTemplate.AllowDeleteRow = false;
            this.gridList.MasterTemplate.AllowEditRow = false;
            this.gridList.MasterTemplate.AutoGenerateColumns = false;
            this.gridList.MasterTemplate.EnableGrouping = false;
            this.gridList.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridList.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gridList.Name = "gridList";
            this.gridList.NewRowEnterKeyMode = Telerik.WinControls.UI.RadGridViewNewRowEnterKeyMode.None;
            this.gridList.ReadOnly = true;
            this.gridList.ShowGroupPanel = false;
            this.gridList.Size = new System.Drawing.Size(608, 230);
            this.gridList.TabIndex = 0;
            this.gridList.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.GridListCurrentRowChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(13, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(264, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Common Behaviour Interventions";
            // 
            // radLabel2
            // 
            this.radLabel2.ForeColor = System.Drawing.Color.Black;
            this.radLabel2.Location = new System.Drawing.Point(20, 35);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(35, 18);
            this.radLabel2.TabIndex = 25;
            this.radLabel2.Text = "Code:";
            this.radLabel2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCode
            // 
            this.txtCode.Enabled = false;
            this.txtCode.Location = new System.Drawing.Point(20, 57);
            this.txtCode.MaxLength = 2;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(44, 20);
            this.txtCode.TabIndex = 0;
            this.txtCode.TextChanged += new System.EventHandler(this.description_TextChanged);
            // 
            // InterventionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "InterventionsControl";
            this.Size = new System.Drawing.Size(658, 400);
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.description)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listPanel)).EndInit();
            this.listPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridList.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            this.ResumeLayout(false);

        }

        private Telerik.WinControls.UI.RadPanel pnlMain;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadPanel listPanel;
        private Telerik.WinControls.UI.RadGridView gridList;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private System.Windows.Forms.CheckBox chkPrompt;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private System.Windows.Forms.TextBox txtCode;
        private Telerik.WinControls.UI.RadTextBox description;
        private System.Windows.Forms.RadioButton rbIsAMed;
        private System.Windows.Forms.RadioButton rbIsNotAMed;
    }
}
