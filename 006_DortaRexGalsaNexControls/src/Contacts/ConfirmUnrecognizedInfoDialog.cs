/*
 * Fills a three-column list of field, earlier value and current value from two dictionaries keyed
 * by field name, then shows it modally and returns the result of the button pressed, with Enter
 * bound to Save and Escape to Cancel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Contacts
{
    /// <summary>
    /// Asked before a personal contact holding information its fields cannot show is saved: lists
    /// each such entry beside what the field holds now, since saving replaces it. OK saves.
    /// </summary>
    public class ConfirmUnrecognizedInfoDialog : SkinnedFormBase
    {
        private Label lblMessage;
        private ListView lvValues;
        private FlowLayoutPanel pnlButtons;
        private RadButton btnOK;
        private RadButton btnCancel;

        public ConfirmUnrecognizedInfoDialog()
        {
            InitializeComponent();
        }

        /// <param name="unrecognizedInformation">Field name to the value entered before.</param>
        /// <param name="currentValues">Field name to the value the field holds now.</param>
        public DialogResult ShowDialog(IWin32Window owner, IDictionary<string, string> unrecognizedInformation,
            IDictionary<string, string> currentValues)
        {
            // Cleared first so that showing the same instance again does not keep the rows of an
            // earlier call.
            lvValues.Items.Clear();
            foreach (var entry in unrecognizedInformation)
            {
                string current;
                // A null currentValues, or a field it lacks, gives an empty Now cell: an entry for
                // field "A" with no "A" key in currentValues shows as A, its earlier value, and a
                // blank cell.
                if (currentValues == null || !currentValues.TryGetValue(entry.Key, out current))
                {
                    current = string.Empty;
                }
                lvValues.Items.Add(new ListViewItem(new[] { entry.Key, entry.Value, current }));
            }
            return ShowDialog(owner);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.lvValues = new System.Windows.Forms.ListView();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(4);
            this.lblMessage.Size = new System.Drawing.Size(440, 44);
            this.lblMessage.Text = "The previously entered information below cannot be displayed in these fields. " +
                "Saving the contact replaces it with the values shown now. Do you want to save?";
            // 
            // lvValues
            // 
            this.lvValues.Columns.Add("Field", 110);
            this.lvValues.Columns.Add("Previously entered", 160);
            this.lvValues.Columns.Add("Now", 160);
            this.lvValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvValues.FullRowSelect = true;
            this.lvValues.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvValues.Name = "lvValues";
            this.lvValues.TabIndex = 0;
            this.lvValues.View = System.Windows.Forms.View.Details;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Save";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(440, 34);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lvValues);
            this.contentPanel.Controls.Add(this.pnlButtons);
            this.contentPanel.Controls.Add(this.lblMessage);
            // 
            // ConfirmUnrecognizedInfoDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Unrecognized Information";
            this.ClientSize = new System.Drawing.Size(460, 260);
            this.Name = "ConfirmUnrecognizedInfoDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unrecognized Information";
            this.contentPanel.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
