using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Base
{
    /// <summary>
    /// A tab of the resident's profile that edits face sheet data. The derived tab puts its
    /// sections into pnlContent; the Save and Cancel buttons under it call the tab's Save and
    /// Cancel.
    /// </summary>
    public abstract class BaseUserProfileTabControl : UserControl
    {
        protected Panel pnlContent;
        private Panel pnlButtons;
        private RadButton btnSave;
        private RadButton btnCancel;

        protected BaseUserProfileTabControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the resident's data. The tab is enabled; its entries and buttons only when the
        /// user may edit the profile.
        /// </summary>
        public void SetPatient(Guid patientGuid, bool canEdit)
        {
            Enabled = true;
            RefreshData(patientGuid);
            pnlContent.Enabled = btnSave.Enabled = btnCancel.Enabled = canEdit;
        }

        /// <summary>
        /// Hands the field definitions to the sections once they are loaded; derived tabs call
        /// the base first. The content goes back to its top.
        /// </summary>
        protected virtual void InitializeData()
        {
            pnlContent.AutoScrollPosition = System.Drawing.Point.Empty;
        }

        protected abstract void RefreshData(Guid patientGuid);

        protected abstract void Save();

        protected abstract void Cancel();

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Save();
            }
            catch (Exception ex)
            {
                Forms.ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            Cancel();
        }

        private void InitializeComponent()
        {
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.AutoScroll = true;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(410, 15);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(491, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(576, 53);
            this.pnlButtons.TabIndex = 1;
            // 
            // BaseUserProfileTabControl
            // 
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlButtons);
            this.Name = "BaseUserProfileTabControl";
            this.Size = new System.Drawing.Size(576, 186);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
