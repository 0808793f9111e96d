namespace DortaRex.GalsaNex.UserControls
{
    partial class PpeRequirementControl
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
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblLevel = new System.Windows.Forms.Label();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.picStandart = new System.Windows.Forms.PictureBox();
            this.picContact = new System.Windows.Forms.PictureBox();
            this.picDroplet = new System.Windows.Forms.PictureBox();
            this.picAirborne = new System.Windows.Forms.PictureBox();
            this.edtStandartLevel = new Telerik.WinControls.UI.RadTextBox();
            this.edtContactLevel = new Telerik.WinControls.UI.RadTextBox();
            this.edtDropletLevel = new Telerik.WinControls.UI.RadTextBox();
            this.edtAirborneLevel = new Telerik.WinControls.UI.RadTextBox();
            this.edtStandardInstruction = new Telerik.WinControls.UI.RadTextBox();
            this.edtContactInstuction = new Telerik.WinControls.UI.RadTextBox();
            this.edtDropletInstruction = new Telerik.WinControls.UI.RadTextBox();
            this.edtAirborneInstruction = new Telerik.WinControls.UI.RadTextBox();
            this.radPanel1.SuspendLayout();
            this.tlpBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStandart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDroplet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAirborne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStandartLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtContactLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDropletLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAirborneLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStandardInstruction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtContactInstuction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDropletInstruction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAirborneInstruction)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.tlpBase);
            this.radPanel1.Size = new System.Drawing.Size(802, 281);
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 5;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 76.92308F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.07692F));
            this.tlpBase.Controls.Add(this.editorControl, 1, 7);
            this.tlpBase.Controls.Add(this.lblTitle, 1, 1);
            this.tlpBase.Controls.Add(this.lblLevel, 2, 2);
            this.tlpBase.Controls.Add(this.lblInstruction, 3, 2);
            this.tlpBase.Controls.Add(this.picStandart, 1, 3);
            this.tlpBase.Controls.Add(this.picContact, 1, 4);
            this.tlpBase.Controls.Add(this.picDroplet, 1, 5);
            this.tlpBase.Controls.Add(this.picAirborne, 1, 6);
            this.tlpBase.Controls.Add(this.edtStandartLevel, 2, 3);
            this.tlpBase.Controls.Add(this.edtContactLevel, 2, 4);
            this.tlpBase.Controls.Add(this.edtDropletLevel, 2, 5);
            this.tlpBase.Controls.Add(this.edtAirborneLevel, 2, 6);
            this.tlpBase.Controls.Add(this.edtStandardInstruction, 3, 3);
            this.tlpBase.Controls.Add(this.edtContactInstuction, 3, 4);
            this.tlpBase.Controls.Add(this.edtDropletInstruction, 3, 5);
            this.tlpBase.Controls.Add(this.edtAirborneInstruction, 3, 6);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(2, 2);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 9;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Size = new System.Drawing.Size(798, 277);
            this.tlpBase.TabIndex = 0;
            // 
            // editorControl
            // 
            this.editorControl.AutoScroll = true;
            this.tlpBase.SetColumnSpan(this.editorControl, 2);
            this.editorControl.DeleteButtonVisible = false;
            this.editorControl.EditButtonVisible = false;
            this.editorControl.Location = new System.Drawing.Point(23, 198);
            this.editorControl.Name = "editorControl";
            this.editorControl.NewButtonVisible = false;
            this.editorControl.RaiseDataChangedEvents = false;
            this.editorControl.Size = new System.Drawing.Size(124, 64);
            this.editorControl.TabIndex = 16;
            this.editorControl.SaveButtonClicked += new System.EventHandler(this.editorControl_SaveButtonClicked);
            this.editorControl.CancelButtonClicked += new System.EventHandler(this.editorControl_CancelButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.tlpBase.SetColumnSpan(this.lblTitle, 3);
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(23, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(160, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "PPE Requirements";
            // 
            // lblLevel
            // 
            this.lblLevel.AutoSize = true;
            this.lblLevel.Location = new System.Drawing.Point(53, 50);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(60, 13);
            this.lblLevel.TabIndex = 2;
            this.lblLevel.Text = "PPE Level ";
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Location = new System.Drawing.Point(153, 50);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(85, 13);
            this.lblInstruction.TabIndex = 3;
            this.lblInstruction.Text = "PPE Instructions";
            // 
            // picStandart
            // 
            this.picStandart.Location = new System.Drawing.Point(23, 78);
            this.picStandart.Name = "picStandart";
            this.picStandart.Padding = new System.Windows.Forms.Padding(2, 0, 2, 4);
            this.picStandart.Size = new System.Drawing.Size(24, 24);
            this.picStandart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picStandart.TabIndex = 4;
            this.picStandart.TabStop = false;
            // 
            // picContact
            // 
            this.picContact.Location = new System.Drawing.Point(23, 108);
            this.picContact.Name = "picContact";
            this.picContact.Padding = new System.Windows.Forms.Padding(2, 0, 2, 4);
            this.picContact.Size = new System.Drawing.Size(24, 24);
            this.picContact.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picContact.TabIndex = 5;
            this.picContact.TabStop = false;
            // 
            // picDroplet
            // 
            this.picDroplet.Location = new System.Drawing.Point(23, 138);
            this.picDroplet.Name = "picDroplet";
            this.picDroplet.Padding = new System.Windows.Forms.Padding(2, 0, 2, 4);
            this.picDroplet.Size = new System.Drawing.Size(24, 24);
            this.picDroplet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDroplet.TabIndex = 6;
            this.picDroplet.TabStop = false;
            // 
            // picAirborne
            // 
            this.picAirborne.Location = new System.Drawing.Point(23, 168);
            this.picAirborne.Name = "picAirborne";
            this.picAirborne.Padding = new System.Windows.Forms.Padding(2, 0, 2, 4);
            this.picAirborne.Size = new System.Drawing.Size(24, 24);
            this.picAirborne.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAirborne.TabIndex = 7;
            this.picAirborne.TabStop = false;
            // 
            // edtStandartLevel
            // 
            this.edtStandartLevel.BackColor = System.Drawing.Color.LightGray;
            this.edtStandartLevel.Enabled = false;
            this.edtStandartLevel.Location = new System.Drawing.Point(53, 78);
            this.edtStandartLevel.Name = "edtStandartLevel";
            this.edtStandartLevel.ReadOnly = true;
            this.edtStandartLevel.Size = new System.Drawing.Size(94, 20);
            this.edtStandartLevel.TabIndex = 8;
            // 
            // edtContactLevel
            // 
            this.edtContactLevel.BackColor = System.Drawing.Color.LightGray;
            this.edtContactLevel.Enabled = false;
            this.edtContactLevel.Location = new System.Drawing.Point(53, 108);
            this.edtContactLevel.Name = "edtContactLevel";
            this.edtContactLevel.ReadOnly = true;
            this.edtContactLevel.Size = new System.Drawing.Size(94, 20);
            this.edtContactLevel.TabIndex = 9;
            // 
            // edtDropletLevel
            // 
            this.edtDropletLevel.BackColor = System.Drawing.Color.LightGray;
            this.edtDropletLevel.Enabled = false;
            this.edtDropletLevel.Location = new System.Drawing.Point(53, 138);
            this.edtDropletLevel.Name = "edtDropletLevel";
            this.edtDropletLevel.ReadOnly = true;
            this.edtDropletLevel.Size = new System.Drawing.Size(94, 20);
            this.edtDropletLevel.TabIndex = 10;
            // 
            // edtAirborneLevel
            // 
            this.edtAirborneLevel.BackColor = System.Drawing.Color.LightGray;
            this.edtAirborneLevel.Enabled = false;
            this.edtAirborneLevel.Location = new System.Drawing.Point(53, 168);
            this.edtAirborneLevel.Name = "edtAirborneLevel";
            this.edtAirborneLevel.ReadOnly = true;
            this.edtAirborneLevel.Size = new System.Drawing.Size(94, 20);
            this.edtAirborneLevel.TabIndex = 11;
            // 
            // edtStandardInstruction
            // 
            this.edtStandardInstruction.Dock = System.Windows.Forms.DockStyle.Top;
            this.edtStandardInstruction.Location = new System.Drawing.Point(153, 78);
            this.edtStandardInstruction.MaxLength = 499;
            this.edtStandardInstruction.Name = "edtStandardInstruction";
            this.edtStandardInstruction.Size = new System.Drawing.Size(492, 20);
            this.edtStandardInstruction.TabIndex = 12;
            this.edtStandardInstruction.TextChanged += new System.EventHandler(this.edtStandardInstruction_TextChanged);
            // 
            // edtContactInstuction
            // 
            this.edtContactInstuction.Dock = System.Windows.Forms.DockStyle.Top;
            this.edtContactInstuction.Location = new System.Drawing.Point(153, 108);
            this.edtContactInstuction.MaxLength = 499;
            this.edtContactInstuction.Name = "edtContactInstuction";
            this.edtContactInstuction.Size = new System.Drawing.Size(492, 20);
            this.edtContactInstuction.TabIndex = 13;
            this.edtContactInstuction.TextChanged += new System.EventHandler(this.edtStandardInstruction_TextChanged);
            // 
            // edtDropletInstruction
            // 
            this.edtDropletInstruction.Dock = System.Windows.Forms.DockStyle.Top;
            this.edtDropletInstruction.Location = new System.Drawing.Point(153, 138);
            this.edtDropletInstruction.MaxLength = 499;
            this.edtDropletInstruction.Name = "edtDropletInstruction";
            this.edtDropletInstruction.Size = new System.Drawing.Size(492, 20);
            this.edtDropletInstruction.TabIndex = 14;
            this.edtDropletInstruction.TextChanged += new System.EventHandler(this.edtStandardInstruction_TextChanged);
            // 
            // edtAirborneInstruction
            // 
            this.edtAirborneInstruction.Dock = System.Windows.Forms.DockStyle.Top;
            this.edtAirborneInstruction.Location = new System.Drawing.Point(153, 168);
            this.edtAirborneInstruction.MaxLength = 499;
            this.edtAirborneInstruction.Name = "edtAirborneInstruction";
            this.edtAirborneInstruction.Size = new System.Drawing.Size(492, 20);
            this.edtAirborneInstruction.TabIndex = 15;
            this.edtAirborneInstruction.TextChanged += new System.EventHandler(this.edtStandardInstruction_TextChanged);
            // 
            // PpeRequirementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PpeRequirementControl";
            this.Size = new System.Drawing.Size(802, 281);
            this.radPanel1.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStandart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDroplet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAirborne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStandartLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtContactLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDropletLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAirborneLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStandardInstruction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtContactInstuction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDropletInstruction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAirborneInstruction)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.Label lblInstruction;
        private System.Windows.Forms.PictureBox picStandart;
        private System.Windows.Forms.PictureBox picContact;
        private System.Windows.Forms.PictureBox picDroplet;
        private System.Windows.Forms.PictureBox picAirborne;
        private Telerik.WinControls.UI.RadTextBox edtStandartLevel;
        private Telerik.WinControls.UI.RadTextBox edtContactLevel;
        private Telerik.WinControls.UI.RadTextBox edtDropletLevel;
        private Telerik.WinControls.UI.RadTextBox edtAirborneLevel;
        private Telerik.WinControls.UI.RadTextBox edtStandardInstruction;
        private Telerik.WinControls.UI.RadTextBox edtContactInstuction;
        private Telerik.WinControls.UI.RadTextBox edtDropletInstruction;
        private Telerik.WinControls.UI.RadTextBox edtAirborneInstruction;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl;
    }
}
