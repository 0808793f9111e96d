/*
 * Shows a multiline note that the caller fills through Note and reads back after OK; OK and Cancel
 * close by their DialogResult alone. ReadOnly switches editing and the Cancel button together, and
 * setting Text also sets the caption. On show the caret goes to the end of the text.
 */
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// A free-text note: the user writes it and confirms with OK, or, read-only, it shows a long text
    /// (a disclaimer, error details) that OK closes. The window text is also the title.
    /// </summary>
    public class NoteForm : SkinnedFormBase
    {
        private TextBox txtNote;
        private RadButton btnOK;
        private RadButton btnCancel;

        public NoteForm()
        {
            InitializeComponent();
        }

        public string Note
        {
            get { return txtNote.Text; }
            set { txtNote.Text = value; }
        }

        /// <summary>
        /// A read-only note cannot be edited and has only the OK button.
        /// </summary>
        public bool ReadOnly
        {
            get { return txtNote.ReadOnly; }
            set
            {
                txtNote.ReadOnly = value;
                btnCancel.Visible = !value;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // The caption follows only once TitleBar exists; before that, only the Form text
                // is set.
                if (TitleBar != null)
                {
                    Caption = value;
                }
            }
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // The caret goes to the end so typing continues after any preset text.
            txtNote.SelectionStart = txtNote.TextLength;
            txtNote.Focus();
        }

        private void InitializeComponent()
        {
            this.txtNote = new System.Windows.Forms.TextBox();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNote
            // 
            this.txtNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNote.Location = new System.Drawing.Point(8, 8);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.Size = new System.Drawing.Size(472, 230);
            this.txtNote.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(324, 246);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(405, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(488, 284);
            this.contentPanel.Controls.Add(this.txtNote);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // NoteForm
            // 
            this.CancelButton = this.btnCancel;
            this.Caption = "Note";
            this.ClientSize = new System.Drawing.Size(500, 330);
            this.Name = "NoteForm";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
