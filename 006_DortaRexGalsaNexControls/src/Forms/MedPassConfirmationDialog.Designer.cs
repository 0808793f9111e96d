using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class MedPassConfirmationDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        protected RadButton btnOK;
        protected RadButton btnCancel;
        private TableLayoutPanel tlpMain;
        private TableLayoutPanel mainTableLayout;
        private Label label7;
        private Label label8;
        private Panel panel1;
        private Panel pnlInformation;
        private Label label1;
        private Label lblCaregiver;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label _lblMessage;
        private PictureBox picIcon;
        private TableLayoutPanel secondaryTableLayout;
        private Label label5;
        private Label label6;
        private Panel panel2;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnOK = new RadButton();
            btnCancel = new RadButton();
            tlpMain = new TableLayoutPanel();
            pnlInformation = new Panel();
            label1 = new Label();
            lblCaregiver = new Label();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            _lblMessage = new Label();
            picIcon = new PictureBox();
            secondaryTableLayout = new TableLayoutPanel();
            label5 = new Label();
            label6 = new Label();
            panel2 = new Panel();
            mainTableLayout = new TableLayoutPanel();
            label7 = new Label();
            label8 = new Label();
            panel1 = new Panel();
            contentPanel.SuspendLayout();
            ((ISupportInitialize)btnOK).BeginInit();
            ((ISupportInitialize)btnCancel).BeginInit();
            tlpMain.SuspendLayout();
            pnlInformation.SuspendLayout();
            ((ISupportInitialize)picIcon).BeginInit();
            secondaryTableLayout.SuspendLayout();
            mainTableLayout.SuspendLayout();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(tlpMain);
            contentPanel.Location = new System.Drawing.Point(8, 50);
            contentPanel.Margin = new Padding(4, 4, 4, 4);
            contentPanel.Padding = new Padding(2, 0, 2, 6);
            contentPanel.Size = new System.Drawing.Size(383, 270);
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(220, 237);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 24);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(301, 237);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 24);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            // 
            // tlpMain
            // 
            tlpMain.AutoSize = true;
            tlpMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpMain.ColumnCount = 2;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.ColumnStyles.Add(new ColumnStyle());
            tlpMain.Controls.Add(pnlInformation, 0, 0);
            tlpMain.Controls.Add(secondaryTableLayout, 0, 2);
            tlpMain.Controls.Add(btnOK, 0, 4);
            tlpMain.Controls.Add(btnCancel, 1, 4);
            tlpMain.Controls.Add(mainTableLayout, 0, 1);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(2, 0);
            tlpMain.MinimumSize = new System.Drawing.Size(360, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 5;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpMain.Size = new System.Drawing.Size(379, 264);
            tlpMain.TabIndex = 8;
            // 
            // pnlInformation
            // 
            tlpMain.SetColumnSpan(pnlInformation, 2);
            pnlInformation.Controls.Add(label1);
            pnlInformation.Controls.Add(lblCaregiver);
            pnlInformation.Controls.Add(label4);
            pnlInformation.Controls.Add(label3);
            pnlInformation.Controls.Add(label2);
            pnlInformation.Controls.Add(_lblMessage);
            pnlInformation.Controls.Add(picIcon);
            pnlInformation.Dock = DockStyle.Fill;
            pnlInformation.Location = new System.Drawing.Point(3, 3);
            pnlInformation.Name = "pnlInformation";
            pnlInformation.Size = new System.Drawing.Size(373, 144);
            pnlInformation.TabIndex = 29;
            // 
            // label1
            // 
            label1.AutoEllipsis = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.Color.Blue;
            label1.Location = new System.Drawing.Point(149, 61);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(204, 46);
            label1.TabIndex = 8;
            label1.Text = "Patient Name Here";
            // 
            // lblCaregiver
            // 
            lblCaregiver.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblCaregiver.ForeColor = System.Drawing.Color.Blue;
            lblCaregiver.Location = new System.Drawing.Point(149, 33);
            lblCaregiver.Name = "lblCaregiver";
            lblCaregiver.Size = new System.Drawing.Size(204, 23);
            lblCaregiver.TabIndex = 9;
            lblCaregiver.Text = "Caregiver Name Here";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.Location = new System.Drawing.Point(60, 63);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(99, 20);
            label4.TabIndex = 10;
            label4.Text = "for resident:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(60, 36);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(69, 20);
            label3.TabIndex = 11;
            label3.Text = "by user:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(39, 111);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(344, 20);
            label2.TabIndex = 12;
            label2.Text = "(Can't be undone except by an administrator)";
            // 
            // _lblMessage
            // 
            _lblMessage.AutoSize = true;
            _lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _lblMessage.Location = new System.Drawing.Point(60, 10);
            _lblMessage.Name = "_lblMessage";
            _lblMessage.Size = new System.Drawing.Size(265, 20);
            _lblMessage.TabIndex = 13;
            _lblMessage.Text = "Click OK to confirm administration";
            // 
            // picIcon
            // 
            picIcon.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.error;
            picIcon.Location = new System.Drawing.Point(2, 2);
            picIcon.Name = "picIcon";
            picIcon.Size = new System.Drawing.Size(32, 32);
            picIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            picIcon.TabIndex = 14;
            picIcon.TabStop = false;
            // 
            // secondaryTableLayout
            // 
            secondaryTableLayout.AutoSize = true;
            secondaryTableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            secondaryTableLayout.ColumnCount = 2;
            tlpMain.SetColumnSpan(secondaryTableLayout, 2);
            secondaryTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 155F));
            secondaryTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 192F));
            secondaryTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            secondaryTableLayout.Controls.Add(label5, 1, 0);
            secondaryTableLayout.Controls.Add(label6, 0, 0);
            secondaryTableLayout.Controls.Add(panel2, 0, 1);
            secondaryTableLayout.Location = new System.Drawing.Point(3, 202);
            secondaryTableLayout.Margin = new Padding(3, 10, 3, 10);
            secondaryTableLayout.MinimumSize = new System.Drawing.Size(360, 0);
            secondaryTableLayout.Name = "secondaryTableLayout";
            secondaryTableLayout.RowCount = 2;
            secondaryTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            secondaryTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 2F));
            secondaryTableLayout.Size = new System.Drawing.Size(360, 22);
            secondaryTableLayout.TabIndex = 30;
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.None;
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(158, 1);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(199, 17);
            label5.TabIndex = 0;
            label5.Text = "Assumed Remaining Inventory";
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.None;
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(60, 1);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(34, 17);
            label6.TabIndex = 0;
            label6.Text = "Item";
            // 
            // panel2
            // 
            panel2.BorderStyle = BorderStyle.FixedSingle;
            secondaryTableLayout.SetColumnSpan(panel2, 2);
            panel2.Location = new System.Drawing.Point(3, 23);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(354, 1);
            panel2.TabIndex = 3;
            // 
            // mainTableLayout
            // 
            mainTableLayout.AutoSize = true;
            mainTableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mainTableLayout.ColumnCount = 2;
            tlpMain.SetColumnSpan(mainTableLayout, 2);
            mainTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 155F));
            mainTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 192F));
            mainTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            mainTableLayout.Controls.Add(label7, 1, 0);
            mainTableLayout.Controls.Add(label8, 0, 0);
            mainTableLayout.Controls.Add(panel1, 0, 1);
            mainTableLayout.Location = new System.Drawing.Point(3, 160);
            mainTableLayout.Margin = new Padding(3, 10, 3, 10);
            mainTableLayout.MinimumSize = new System.Drawing.Size(360, 0);
            mainTableLayout.Name = "mainTableLayout";
            mainTableLayout.RowCount = 2;
            mainTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            mainTableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 2F));
            mainTableLayout.Size = new System.Drawing.Size(360, 22);
            mainTableLayout.TabIndex = 28;
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.None;
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(189, 1);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(137, 17);
            label7.TabIndex = 0;
            label7.Text = "Remaining Inventory";
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.None;
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(60, 1);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(34, 17);
            label8.TabIndex = 0;
            label8.Text = "Item";
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            mainTableLayout.SetColumnSpan(panel1, 2);
            panel1.Location = new System.Drawing.Point(3, 23);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(354, 1);
            panel1.TabIndex = 3;
            // 
            // MedPassConfirmationDialog
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Caption = "Confirm $(Med Pass) Results";
            ClientSize = new System.Drawing.Size(399, 340);
            Margin = new Padding(4, 4, 4, 4);
            Name = "MedPassConfirmationDialog";
            Padding = new Padding(8, 2, 8, 20);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Confirm $(Med Pass) Results";
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            ((ISupportInitialize)btnOK).EndInit();
            ((ISupportInitialize)btnCancel).EndInit();
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            pnlInformation.ResumeLayout(false);
            pnlInformation.PerformLayout();
            ((ISupportInitialize)picIcon).EndInit();
            secondaryTableLayout.ResumeLayout(false);
            secondaryTableLayout.PerformLayout();
            mainTableLayout.ResumeLayout(false);
            mainTableLayout.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
