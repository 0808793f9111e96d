/*
 * Prompts the user for one line of text and returns it through a ref parameter. The static
 * ShowMessageBox builds a new dialog and fills in the caption, prompt and default text. If the
 * prompt wraps past the label's designed height, it grows the label, moves the text box down and
 * enlarges the form by the same amount. It then localizes the form, shows it modally and disposes
 * it. OKButton_Click closes the dialog with OK only when the input is not blank.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.BaseForms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class GetInputDialog : SkinnedFormBase
    {
        private IContainer components = null;
        private RadButton OKButton;
        private RadButton CancelButton2;
        private Label lblPrompt;
        private RadTextBox txtData;

        public GetInputDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Delegates with an empty default, so the text box starts empty.
        /// </summary>
        public static DialogResult ShowMessageBox(string caption, string text, Form parentForm, ref string returnValue)
        {
            return ShowMessageBox(caption, text, parentForm, ref returnValue, "");
        }

        public static DialogResult ShowMessageBox(string caption, string text, Form parentForm, ref string returnValue,
                                                  string defaultValue)
        {
            var form = new GetInputDialog();
            form.Caption = caption;
            form.lblPrompt.Text = text;
            form.txtData.Text = defaultValue;

            // Measures the word-wrapped prompt at the label's client width. For example, a prompt
            // needing 70 pixels against the designed 44 gives hDiff 26, and the text box, label
            // and form each shift or grow by 26 so nothing overlaps.
            var proposedSize = TextRenderer.MeasureText(form.lblPrompt.Text,
                                                        form.lblPrompt.Font,
                                                        form.lblPrompt.ClientSize,
                                                        TextFormatFlags.TextBoxControl |
                                                        TextFormatFlags.WordBreak);
            if (proposedSize.Height > form.lblPrompt.Height)
            {
                var hDiff = proposedSize.Height - form.lblPrompt.Height;
                form.txtData.Top += hDiff;

                form.lblPrompt.Height += hDiff;

                form.Height += hDiff;
            }

            BaseControls.Base.LocalizeForm(form, form.TitleBar);

            // Cleared before showing, so a cancelled dialog reports null rather than the caller's
            // earlier value.
            returnValue = null;
            var result = form.ShowDialog(parentForm);
            if (result == DialogResult.OK)
                returnValue = form.txtData.Text;

            // Disposed only after txtData has been read into returnValue.
            form.Dispose();
            return result;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input leaves DialogResult unset, so the dialog stays open.
            if (string.IsNullOrWhiteSpace(txtData.Text))
            {
                MessageBoxOK.ShowMessageBox("Invalid Entry", "Please enter a value in the space provided.", ParentForm,
                                            MessageBoxIcon.Asterisk);
                return;
            }
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            DialogResult = DialogResult.OK;
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.OKButton = new Telerik.WinControls.UI.RadButton();
            this.CancelButton2 = new Telerik.WinControls.UI.RadButton();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.txtData = new Telerik.WinControls.UI.RadTextBox();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OKButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CancelButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtData)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.txtData);
            this.contentPanel.Controls.Add(this.lblPrompt);
            this.contentPanel.Controls.Add(this.OKButton);
            this.contentPanel.Controls.Add(this.CancelButton2);
            this.contentPanel.Size = new System.Drawing.Size(439, 130);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.OKButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.OKButton.Location = new System.Drawing.Point(278, 86);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 28);
            this.OKButton.TabIndex = 10;
            this.OKButton.TabStop = false;
            this.OKButton.Text = "OK";
            this.OKButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.OKButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton2
            // 
            this.CancelButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton2.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.CancelButton2.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.CancelButton2.Location = new System.Drawing.Point(359, 86);
            this.CancelButton2.Name = "CancelButton2";
            this.CancelButton2.Size = new System.Drawing.Size(75, 28);
            this.CancelButton2.TabIndex = 11;
            this.CancelButton2.TabStop = false;
            this.CancelButton2.Text = "Cancel";
            this.CancelButton2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.CancelButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // lblPrompt
            // 
            this.lblPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrompt.Location = new System.Drawing.Point(12, 10);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(418, 44);
            this.lblPrompt.TabIndex = 12;
            this.lblPrompt.Text = "lblPrompt";
            // 
            // txtData
            // 
            this.txtData.AcceptsReturn = false;
            this.txtData.AcceptsTab = false;
            this.txtData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtData.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtData.HideSelection = true;
            this.txtData.Location = new System.Drawing.Point(12, 57);
            this.txtData.MaxLength = 32767;
            this.txtData.Modified = false;
            this.txtData.Multiline = false;
            this.txtData.Name = "txtData";
            this.txtData.NullText = "";
            this.txtData.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.txtData.PasswordChar = '\0';
            this.txtData.ReadOnly = false;
            this.txtData.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtData.SelectedText = "";
            this.txtData.SelectionLength = 0;
            this.txtData.SelectionStart = 0;
            this.txtData.ShortcutsEnabled = true;
            this.txtData.Size = new System.Drawing.Size(422, 20);
            this.txtData.TabIndex = 0;
            this.txtData.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtData.WordWrap = true;
            // 
            // GetInputDialog
            // 
            this.AcceptButton = this.OKButton;
            this.ClientSize = new System.Drawing.Size(448, 190);
            this.Name = "GetInputDialog";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OKButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CancelButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code
    }
}
