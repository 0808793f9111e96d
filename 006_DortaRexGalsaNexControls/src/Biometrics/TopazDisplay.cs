/*
 * A user control that holds the signature capture control, a question text box, a fingerprint
 * picture and the action buttons that device classes drive. ShowFingerprintArea resizes this
 * control between widths 504 and 623. When the control sits in a SignaturePadDialog, it also
 * resizes the parent form in step. SetFingerprintImage switches to the UI thread, so worker
 * threads can call it. Reset puts the controls back into their hidden starting state.
 */
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using Topaz;

namespace DortaRex.GalsaNex.Controls.Biometrics
{
    public class TopazDisplay : UserControl
    {
        public TopazDisplay()
        {
            // The layout is applied first, then SetSaveButtonVisible(false) moves Skip from its
            // designer position at x 212 to x 293.
            InitializeComponent();
            //Initialized our theme to the ClearButton so that the whole control has a single GalsaNex theme
            //But we'll reset the font back the default to avoid distorting the image below.
            btnClear.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);

            SetSaveButtonVisible(false);
        }

        /// <summary>
        /// The extended width is 119 px wider, which fits the 114 px fingerprint box placed at x
        /// 500.
        /// </summary>
        private const int DEFAULT_WIDTH = 504;
        private const int EXTENDED_WIDTH = 623;
        private const int DEFAULT_HEIGHT = 205;

        /// <summary>
        /// This method shows or hides the fingerprint area.  This is for devices that capture both the fingerprint
        /// and signature, this will allow the operator to see the fingerprint after enrollment for a brief spell and allow
        /// them to decide whether to continue with the signature or start over.
        /// </summary>
        /// <param name="visible"></param>
        public void ShowFingerprintArea(bool visible)
        {
            // This is null when the control is not hosted in a SignaturePadDialog, and then the
            // form is not resized.
            SignaturePadDialog spDlg = this.ParentForm as SignaturePadDialog;

            if (visible)
            {
                if (spDlg != null) spDlg.ShowFingerprint(true);
                this.Size = new Size(EXTENDED_WIDTH, DEFAULT_HEIGHT);
                FingerprintImage.Visible = true;

            }
            else
            {
                // The form's widths of 516 and 635 are each 12 px wider than this control's 504
                // and 623.
                this.Size = new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT);

                FingerprintImage.Visible = false;
                if (spDlg != null) spDlg.ShowFingerprint(false);
            }

        }

        /// <summary>
        /// This method will display the fingerprint image on the screen.
        /// </summary>
        /// <param name="image"></param>
        public void SetFingerprintImage(Bitmap image)
        {
            if (FingerprintImage.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call again, so the image is set
                // when this returns.
                this.Invoke(new MethodInvoker(delegate { SetFingerprintImage(image); }));
                return;
            }
            // Only a non-null image opens the area. Passing null clears the picture but leaves the
            // area open, which is why Reset hides it separately.
            if (!FingerprintImage.Visible && image != null)
            {
                ShowFingerprintArea(true);
            }

            FingerprintImage.Image = image;
        }

        // reset the device by clearing the pad so the user can resume signing.
        public void Reset()
        {
            sigPlusNET1.BackgroundImage = null;
            SetFingerprintImage(null);
            ShowFingerprintArea(false);
            // Clearing the label and question text removes the previous transaction's prompt
            // before the next one.
            lblSignatureAccepted.Text = string.Empty;
            pnlQuestions.BackgroundImage = null;
            lblQuestion.Text = string.Empty;
            sigPlusNET1.Visible = false;
            btnClear.Visible = false;
            SetSaveButtonVisible(false);
            btnSave.Visible = false;
        }

        // this method will toggle the visibility of the save button depending on whether the device anticipates 
        // the use of a save button to accept the signature, or it's using it's own color scheme to make if obvious
        // when the operator can continue after signing.
        public void SetSaveButtonVisible(bool turnOn)
        {
            // move the skip to the left to make this work because the location is currently based on the button not being
            // visible.
            btnSkipBiometric.Location = turnOn ? new Point(212, 158) : new Point(293, 158);
            // The Skip button's position depends on Accept's visibility: x 212 when Accept shows,
            // x 293 otherwise.
            btnSave.Visible = turnOn;
        }

        #region WinFormsDesignerLayoutCode

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The sizes and positions set here are what the width constants and the Skip coordinates
        /// above assume.
        /// </summary>
        private void InitializeComponent()
        {
            lblSignatureAccepted = new Label();
            btnCancel = new Telerik.WinControls.UI.RadButton();
            btnSave = new Telerik.WinControls.UI.RadButton();
            btnClear = new Telerik.WinControls.UI.RadButton();
            pnlQuestions = new Panel();
            sigPlusNET1 = new SigPlusNET();
            lblQuestion = new TextBox();
            btnRestart = new Telerik.WinControls.UI.RadButton();
            btnSkipBiometric = new Telerik.WinControls.UI.RadButton();
            FingerprintImage = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnSave).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnClear).BeginInit();
            pnlQuestions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnRestart).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnSkipBiometric).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FingerprintImage).BeginInit();
            SuspendLayout();
            // 
            // lblSignatureAccepted
            // 
            lblSignatureAccepted.AutoEllipsis = true;
            lblSignatureAccepted.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblSignatureAccepted.ForeColor = Color.Green;
            lblSignatureAccepted.Location = new Point(10, 140);
            lblSignatureAccepted.Name = "lblSignatureAccepted";
            lblSignatureAccepted.Size = new Size(479, 15);
            lblSignatureAccepted.TabIndex = 20;
            lblSignatureAccepted.Text = "Signature Accepted - Press Save to finish";
            lblSignatureAccepted.Visible = false;
            // 
            // btnCancel
            // 
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.Location = new Point(417, 158);
            btnCancel.Name = "btnCancel";
            btnCancel.RootElement.ToolTipText = "Cancel this dialog and return to the previous screen";
            btnCancel.Size = new Size(75, 28);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.ThemeName = "GalsaNex_Theme";
            // 
            // btnSave
            // 
            btnSave.Cursor = Cursors.Hand;
            btnSave.Location = new Point(336, 158);
            btnSave.Name = "btnSave";
            btnSave.RootElement.ToolTipText = "Accept the Signature Image as displayed\r\nand continue with this transaction.";
            btnSave.Size = new Size(75, 28);
            btnSave.TabIndex = 5;
            btnSave.Text = "Accept";
            btnSave.ThemeName = "GalsaNex_Theme";
            btnSave.Visible = false;
            // 
            // btnClear
            // 
            btnClear.Cursor = Cursors.Hand;
            btnClear.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnClear.Location = new Point(10, 15);
            btnClear.Name = "btnClear";
            btnClear.RootElement.ToolTipText = "Clear the signature from the Signature Pad device.";
            btnClear.Size = new Size(75, 20);
            btnClear.TabIndex = 1;
            btnClear.Text = "Clear";
            btnClear.ThemeName = "GalsaNex_Theme";
            btnClear.Visible = false;
            // 
            // pnlQuestions
            // 
            pnlQuestions.BackgroundImageLayout = ImageLayout.Center;
            pnlQuestions.BorderStyle = BorderStyle.FixedSingle;
            pnlQuestions.Controls.Add(btnClear);
            pnlQuestions.Controls.Add(sigPlusNET1);
            pnlQuestions.Controls.Add(lblQuestion);
            pnlQuestions.Font = new Font("Arial Narrow", 20.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            pnlQuestions.Location = new Point(11, 12);
            pnlQuestions.Name = "pnlQuestions";
            pnlQuestions.Size = new Size(482, 125);
            pnlQuestions.TabIndex = 16;
            // 
            // sigPlusNET1
            // 
            sigPlusNET1.BackColor = Color.White;
            sigPlusNET1.BackgroundImage = Properties.Resources.SignGUI;
            sigPlusNET1.BackgroundImageLayout = ImageLayout.Zoom;            
            sigPlusNET1.Font = new Font("Arial Narrow", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            sigPlusNET1.ForeColor = Color.Black;
            sigPlusNET1.Location = new Point(-1, -1);
            sigPlusNET1.Name = "sigPlusNET1";
            sigPlusNET1.Size = new Size(478, 121);
            sigPlusNET1.TabIndex = 1;
            sigPlusNET1.Text = "sigPlusNET1";
            sigPlusNET1.Visible = false;
            // 
            // lblQuestion
            // 
            lblQuestion.BackColor = Color.White;
            lblQuestion.BorderStyle = BorderStyle.None;
            lblQuestion.Location = new Point(0, 0);
            lblQuestion.Multiline = true;
            lblQuestion.Name = "lblQuestion";
            lblQuestion.ReadOnly = true;
            lblQuestion.ShortcutsEnabled = false;
            lblQuestion.Size = new Size(480, 94);
            lblQuestion.TabIndex = 2;
            lblQuestion.TabStop = false;
            lblQuestion.Text = "Please wait...... initializing signature pad";
            // 
            // btnRestart
            // 
            btnRestart.Cursor = Cursors.Hand;
            btnRestart.Location = new Point(11, 157);
            btnRestart.Name = "btnRestart";
            btnRestart.RootElement.ToolTipText = "Start the entire process from the beginning";
            btnRestart.Size = new Size(75, 28);
            btnRestart.TabIndex = 0;
            btnRestart.Text = "Start Over";
            btnRestart.ThemeName = "GalsaNex_Theme";
            // 
            // btnSkipBiometric
            // 
            btnSkipBiometric.Cursor = Cursors.Hand;
            btnSkipBiometric.Location = new Point(212, 158);
            btnSkipBiometric.Name = "btnSkipBiometric";
            btnSkipBiometric.RootElement.ToolTipText = "Continues without collecting a fingerprint or signature.\r\nTransaction will be marked as having been Skipped.";
            btnSkipBiometric.Size = new Size(118, 28);
            btnSkipBiometric.TabIndex = 3;
            btnSkipBiometric.Text = "Skip Fingerprint";
            btnSkipBiometric.ThemeName = "GalsaNex_Theme";
            // 
            // FingerprintImage
            // 
            FingerprintImage.BorderStyle = BorderStyle.FixedSingle;
            FingerprintImage.Location = new Point(500, 13);
            FingerprintImage.Name = "FingerprintImage";
            FingerprintImage.Size = new Size(114, 124);
            FingerprintImage.SizeMode = PictureBoxSizeMode.Zoom;
            FingerprintImage.TabIndex = 23;
            FingerprintImage.TabStop = false;
            FingerprintImage.Visible = false;
            // 
            // TopazDisplay
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(FingerprintImage);
            Controls.Add(btnSkipBiometric);
            Controls.Add(lblSignatureAccepted);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(pnlQuestions);
            Controls.Add(btnRestart);
            Name = "TopazDisplay";
            Size = new Size(624, 199);
            ((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnSave).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnClear).EndInit();
            pnlQuestions.ResumeLayout(false);
            pnlQuestions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)btnRestart).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnSkipBiometric).EndInit();
            ((System.ComponentModel.ISupportInitialize)FingerprintImage).EndInit();
            ResumeLayout(false);
        }

        #endregion WinFormsDesignerLayoutCode

        /// <summary>
        /// The controls are internal so that device classes in this assembly, such as T_S460_HSB_R,
        /// can drive them directly.
        /// </summary>
        private global::System.ComponentModel.IContainer components;
        internal Label lblSignatureAccepted;
        internal Telerik.WinControls.UI.RadButton btnCancel;
        internal Telerik.WinControls.UI.RadButton btnSave;
        internal Telerik.WinControls.UI.RadButton btnClear;
        internal Panel pnlQuestions;
        internal SigPlusNET sigPlusNET1;
        internal Telerik.WinControls.UI.RadButton btnRestart;
        internal Telerik.WinControls.UI.RadButton btnSkipBiometric;
        internal TextBox lblQuestion;
        internal PictureBox FingerprintImage;
    }
}
