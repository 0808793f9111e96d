/*
 * Edits one TimeCode's code and times of day in a modal dialog. ShowDialog keeps the TimeCode in
 * _sched and fills the controls. btnOK_Click writes the text boxes straight into that object and
 * closes with OK only if both setters succeed; otherwise it puts the old code back and shows the
 * exception.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataInterface.Forms {
    public class TimeCodeEditDialog : Form {
        private TimeCode _sched;
        private IContainer components;
        private Label _lblSig;
        private TextBox txtSIGCode;
        private Label _lblAdminTimes;
        private TextBox txtTimes;
        private Button btnOK;
        private Button btnCancel;

        public TimeCodeEditDialog() {
            this.InitializeComponent();
        }

        /// <summary>
        /// ShowDialog must run first, because _sched is used without a null check. On failure only
        /// Code is restored, and the dialog stays open so the input can be corrected.
        /// </summary>
        private void btnOK_Click(Object sender, EventArgs e) {
            var oldCode = this._sched.Code;
            try {
                this._sched.Code = this.txtSIGCode.Text;
                this._sched.TimesOfDay = this.txtTimes.Lines;
                // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
                this.DialogResult = DialogResult.OK;
            } catch (Exception ex) {
                // Object.Equals also compares correctly when either code is null.
                if (!Object.Equals(this._sched.Code, oldCode)) {
                    this._sched.Code = oldCode;
                }
                MessageBox.Show(this, "Error: " + ex.GetType().Name + " - " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal DialogResult ShowDialog(Form parent, TimeCode sched, Boolean showTimes, Boolean showOneOnly) {
            this._sched = sched;
            this._lblAdminTimes.Visible = this.txtTimes.Visible = showTimes;
            this.txtSIGCode.Text = this._sched.Code;
            // The code box is editable only while the TimeCode has no code, so an existing code
            // cannot be renamed here. Input is upper-cased by the text box.
            this.txtSIGCode.Enabled = String.IsNullOrEmpty(this._sched.Code);
            if (showOneOnly) {
                this._lblAdminTimes.Text = "Admin Time:";
                this.txtTimes.Multiline = false;
            }
            // Each time goes on its own line, so two entries show as two lines, which Lines splits
            // back apart on OK.
            this.txtTimes.Text = String.Join("\r\n", this._sched.TimesOfDay);

            return base.ShowDialog(parent);
        }

        protected override void Dispose(Boolean disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this._lblSig = new Label();
            this.txtSIGCode = new TextBox();
            this._lblAdminTimes = new Label();
            this.txtTimes = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // _lblSig
            // 
            this._lblSig.AutoSize = true;
            this._lblSig.Location = new Point(13, 13);
            this._lblSig.Name = "_lblSig";
            this._lblSig.Size = new Size(61, 13);
            this._lblSig.TabIndex = 0;
            this._lblSig.Text = "Time Code:";
            // 
            // txtSIGCode
            // 
            this.txtSIGCode.CharacterCasing = CharacterCasing.Upper;
            this.txtSIGCode.Location = new Point(97, 10);
            this.txtSIGCode.Name = "txtSIGCode";
            this.txtSIGCode.Size = new Size(161, 20);
            this.txtSIGCode.TabIndex = 1;
            // 
            // _lblAdminTimes
            // 
            this._lblAdminTimes.Location = new Point(12, 43);
            this._lblAdminTimes.Name = "_lblAdminTimes";
            this._lblAdminTimes.Size = new Size(79, 39);
            this._lblAdminTimes.TabIndex = 17;
            this._lblAdminTimes.Text = "Admin Times (one per line)";
            this._lblAdminTimes.TextAlign = ContentAlignment.TopCenter;
            this._lblAdminTimes.Visible = false;
            // 
            // txtTimes
            // 
            this.txtTimes.Location = new Point(97, 42);
            this.txtTimes.Multiline = true;
            this.txtTimes.Name = "txtTimes";
            this.txtTimes.Size = new Size(161, 40);
            this.txtTimes.TabIndex = 18;
            this.txtTimes.Visible = false;
            this.txtTimes.WordWrap = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(101, 91);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 26);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(183, 91);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 26);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // TimeCodeEditDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(272, 127);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this._lblAdminTimes);
            this.Controls.Add(this.txtTimes);
            this.Controls.Add(this.txtSIGCode);
            this.Controls.Add(this._lblSig);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "TimeCodeEditDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Time Code";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
