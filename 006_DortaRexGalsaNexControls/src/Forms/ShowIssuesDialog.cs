/*
 * Shows a message with an icon above a read-only text box of issues. The issue text is built by
 * pairing titles and details by index. OK and Cancel close the dialog through their preset
 * DialogResult values. Cancel is hidden for errors.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Lists issues, each a title with its details. Errors can only be acknowledged (OK); warnings
    /// are accepted with OK or turned down with Cancel.
    /// </summary>
    public class ShowIssuesDialog : SkinnedFormBase
    {
        private PictureBox picIcon;
        private Label lblMessage;
        private TextBox txtIssues;
        private RadButton btnOK;
        private RadButton btnCancel;

        public ShowIssuesDialog()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(Form parentForm, string message, string[] titles, string[] details, string titleLabel,
                                       string detailsLabel, MessageBoxIcon icon)
        {
            lblMessage.Text = message;
            picIcon.Image = MessageBoxOK.GetMessageIconAndPlaySound(icon);
            var text = new StringBuilder();
            // Runs to the longer array so nothing is dropped. With 3 titles and 2 details, the
            // third entry has only its title line. Each entry ends with a blank line.
            for (var i = 0; i < Math.Max(titles.Length, details.Length); i++)
            {
                if (i < titles.Length)
                {
                    text.AppendLine(titleLabel + " " + titles[i]);
                }
                if (i < details.Length)
                {
                    text.AppendLine(detailsLabel + " " + details[i]);
                }
                text.AppendLine();
            }
            txtIssues.Text = text.ToString();
            // Hidden for errors, so OK, also the AcceptButton, is the only answer. Any other icon
            // allows Cancel.
            btnCancel.Visible = icon != MessageBoxIcon.Error;
            return ShowDialog(parentForm);
        }

        private void InitializeComponent()
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtIssues = new System.Windows.Forms.TextBox();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(8, 8);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(48, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(420, 28);
            // 
            // txtIssues
            // 
            this.txtIssues.Location = new System.Drawing.Point(8, 46);
            this.txtIssues.Multiline = true;
            this.txtIssues.Name = "txtIssues";
            this.txtIssues.ReadOnly = true;
            this.txtIssues.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtIssues.Size = new System.Drawing.Size(460, 200);
            this.txtIssues.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(312, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(393, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.picIcon);
            this.contentPanel.Controls.Add(this.lblMessage);
            this.contentPanel.Controls.Add(this.txtIssues);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // ShowIssuesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.Caption = "Issues";
            this.ClientSize = new System.Drawing.Size(490, 340);
            this.Name = "ShowIssuesDialog";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
