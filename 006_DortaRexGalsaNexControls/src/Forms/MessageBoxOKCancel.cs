/*
 * A skinned message box with three buttons, left to right btnOK, btnNo and btnCancel. The static
 * ShowMessageBox overloads give each button a DialogResult and a label, and a result of None hides
 * that button. Once shown, the box grows to fit its text and picks its Accept and Cancel buttons
 * from those still visible. On closing it turns a Cancel or None result into the Cancel button's
 * own result. The dialog is disposed when ShowMessageBox returns, so only the DialogResult comes
 * back.
 */
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Message box with two or three answers. By default OK and Cancel; the static overloads give
    /// the buttons other results (Yes/No, Yes/No/Cancel), each button labelled with its result.
    /// Closing the window answers as the last button (Cancel, or No where No stands last).
    /// </summary>
    public class MessageBoxOKCancel : SkinnedFormBase
    {
        private PictureBox picIcon;
        private Label message;
        private FlowLayoutPanel buttonPanel;
        private RadButton btnOK;
        private RadButton btnNo;
        private RadButton btnCancel;
        /// <summary>
        /// Starts empty, so the label shows nothing until Text is set; a null assignment keeps the
        /// last text.
        /// </summary>
        private string text = "";

        public MessageBoxOKCancel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The message body; it hides Form.Text as MessageBoxOK does.
        /// </summary>
        public new string Text
        {
            get { return text; }
            set
            {
                if (value != null)
                {
                    text = value;
                }
                message.Text = text;
            }
        }

        public string OKButtonLabel
        {
            get { return btnOK.Text; }
            set { btnOK.Text = value; }
        }

        public string CancelButtonLabel
        {
            get { return btnCancel.Text; }
            set { btnCancel.Text = value; }
        }

        public void SetIcon(MessageBoxIcon icon)
        {
            picIcon.Image = MessageBoxOK.GetMessageIconAndPlaySound(icon);
        }

        public static DialogResult ShowMessageBox(string caption, string text, Form parentForm, MessageBoxIcon icon)
        {
            return ShowMessageBox(caption, text, parentForm, DialogResult.OK, DialogResult.None, DialogResult.Cancel, icon, 0);
        }

        public static DialogResult ShowMessageBox(string caption, string text, Form parentForm, DialogResult okResult,
                                                  DialogResult cancelResult, MessageBoxIcon icon)
        {
            // The middle button is hidden (None). MessageBoxYesNo, for example, passes Yes and No,
            // so No sits on the last button, the one closing the window answers as.
            return ShowMessageBox(caption, text, parentForm, okResult, DialogResult.None, cancelResult, icon, 0);
        }

        /// <summary>
        /// Up to three buttons, left to right; a button whose result is None is not shown. A width of
        /// 0 keeps the dialog's own width.
        /// </summary>
        public static DialogResult ShowMessageBox(string caption, string text, Form parentForm, DialogResult firstResult,
                                                  DialogResult secondResult, DialogResult thirdResult, MessageBoxIcon icon,
                                                  int width)
        {
            using (var dlg = new MessageBoxOKCancel())
            {
                dlg.Caption = caption;
                dlg.Text = text;
                dlg.SetIcon(icon);
                dlg.SetButton(dlg.btnOK, firstResult);
                dlg.SetButton(dlg.btnNo, secondResult);
                dlg.SetButton(dlg.btnCancel, thirdResult);
                // A width of 0 or less leaves the designer's 400.
                if (width > 0)
                {
                    dlg.Width = width;
                }
                return dlg.ShowDialog(parentForm);
            }
        }

        private void SetButton(RadButton button, DialogResult result)
        {
            button.DialogResult = result;
            // The label is the enum name: Yes gives "Yes", OK gives "OK".
            button.Text = result.ToString();
            button.Visible = result != DialogResult.None;
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // The box grows to its message (as far as the screen lets it), so a long one is read whole; measured once shown, as
            // the label then has its laid-out width.
            int more = TextRenderer.MeasureText(message.Text, message.Font, new System.Drawing.Size(message.Width, 0), TextFormatFlags.WordBreak).Height - message.Height;
            // A height of 0 with WordBreak measures the wrapped text at the label's width. If 260
            // is needed against 190, the form grows by 70, capped at the screen's working height,
            // and the label's four-side anchor lets it grow along.
            if (more > 0)
            {
                Height = System.Math.Min(Height + more, Screen.FromControl(this).WorkingArea.Height);
            }
            // With OK hidden, Enter answers through the middle button; with Cancel hidden, Escape
            // and closing answer as the middle one.
            AcceptButton = btnOK.Visible ? btnOK : btnNo;
            CancelButton = btnCancel.Visible ? btnCancel : btnNo;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A result of Cancel or None is replaced by the Cancel button's own result, e.g. No in
            // a Yes/No box. A result set by pressing a button with any other answer is kept.
            if ((DialogResult == DialogResult.Cancel || DialogResult == DialogResult.None) && CancelButton is RadButton last)
            {
                DialogResult = last.DialogResult;
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.message = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnNo = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(7, 11);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabStop = false;
            // 
            // message
            // 
            this.message.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.message.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.message.Location = new System.Drawing.Point(49, 15);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(330, 190);
            this.message.TabIndex = 0;
            // 
            // buttonPanel: the buttons stand right-aligned in the order btnOK, btnNo, btnCancel
            // 
            this.buttonPanel.Controls.Add(this.btnCancel);
            this.buttonPanel.Controls.Add(this.btnNo);
            this.buttonPanel.Controls.Add(this.btnOK);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(388, 40);
            this.buttonPanel.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(90, 28);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "No";
            this.btnNo.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.message);
            this.contentPanel.Controls.Add(this.picIcon);
            this.contentPanel.Controls.Add(this.buttonPanel);
            // 
            // MessageBoxOKCancel
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "MessageBoxOKCancel";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
