/*
 * A dialog with a fixed-width, non-wrapping text box for one message. Send and Cancel close it
 * with DialogResult OK or Cancel, and the caller reads Message afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataInterface.Forms {
    /// <summary>
    /// Asks for the raw text of one message to send from the message sender; segment line breaks
    /// are sent as carriage returns, as HL7 expects.
    /// </summary>
    public class MessagePrompt : Form {
        private IContainer components;
        private TextBox txtMessage;
        private Button btnOK;
        private Button btnCancel;

        public MessagePrompt() {
            this.InitializeComponent();
        }

        public string Message {
            // "\r\n" is replaced before any lone "\n", so a Windows line break becomes one "\r",
            // not two. For example, "MSH|a\r\nPID|b" reads "MSH|a\rPID|b".
            get { return this.txtMessage.Text.Replace("\r\n", "\r").Replace("\n", "\r"); }
            set { this.txtMessage.Text = value; }
        }

        protected override void Dispose(Boolean disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.txtMessage = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMessage.Font = new Font("Courier New", 8.25F);
            this.txtMessage.Location = new Point(12, 12);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = ScrollBars.Both;
            this.txtMessage.Size = new Size(560, 300);
            this.txtMessage.TabIndex = 0;
            this.txtMessage.WordWrap = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(416, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&Send";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(497, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // MessagePrompt
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(584, 358);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMessage);
            this.Name = "MessagePrompt";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Message to Send";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
