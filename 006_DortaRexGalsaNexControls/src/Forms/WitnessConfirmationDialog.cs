/*
 * Lists what a witness must confirm and waits until a witness signs in through the login dialog or
 * the user cancels. Each Show method fills the prompt and the list and stores the physical-ID
 * flag, which the sign-in button reads while the dialog is open. After OK, the signed-in witness
 * is set on each result or handed back as its contact GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Business.Security;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Shows what a witness must confirm (the results of a pass, or the changes of an order) and
    /// has the witness sign in; the witness is then set on each result, or handed back.
    /// </summary>
    public class WitnessConfirmationDialog : SkinnedFormBase
    {
        private Label lblPrompt;
        private ListBox lstItems;
        private RadButton btnWitness;
        private RadButton btnCancel;
        /// <summary>
        /// Both Show methods set this before ShowDialog, because btnWitness_Click passes it to the
        /// login dialog while this form is open.
        /// </summary>
        private bool _requirePhysicalId;
        /// <summary>
        /// Set only by a successful sign-in, just before the dialog closes with OK; the Show
        /// methods read it only on OK.
        /// </summary>
        private UserIdentity _witness;

        public WitnessConfirmationDialog()
        {
            InitializeComponent();
        }

        public DialogResult ShowMedPassDialog(Form parentForm, IEnumerable<BaseAdminResult> results, string patientName, bool requirePhysicalId)
        {
            // Enumerated once, so the titles shown and the results that later get the witness are
            // the same objects.
            var list = results.ToList();
            lblPrompt.Text = "A witness must confirm these results for " + patientName + ":";
            lstItems.Items.AddRange(list.Select(r => (object)Localization.Glossary.ApplyGlossary(r.Title)).ToArray());
            _requirePhysicalId = requirePhysicalId;
            var result = ShowDialog(parentForm);
            if (result == DialogResult.OK)
            {
                // The results get a witness only on OK; on Cancel they are left as they were.
                list.ForEach(r => r.Witness = _witness);
            }
            return result;
        }

        public DialogResult ShowMedChangesDialog(Form parentForm, IEnumerable<KeyValuePair<string, object>> changedValues, string patientName,
                                                 string description, bool requirePhysicalId, out Guid? witnessGuid)
        {
            lblPrompt.Text = "A witness must confirm these changes to " + description + " for " + patientName + ":";
            foreach (var change in changedValues)
            {
                var value = change.Value as Objects.Business.Base.BusinessBase<Treatment>.ChangedValue;
                // A ChangedValue shows as "key: old -> new", e.g. "Dose: 1 -> 2"; any other value
                // shows its key alone.
                lstItems.Items.Add(value == null ? change.Key : change.Key + ": " + value.OldValue + " -> " + value.NewValue);
            }
            _requirePhysicalId = requirePhysicalId;
            var result = ShowDialog(parentForm);
            // Null when the dialog is cancelled, so the caller can tell that no witness signed in.
            witnessGuid = result == DialogResult.OK ? _witness.ContactGUID : (Guid?)null;
            return result;
        }

        private void btnWitness_Click(object sender, EventArgs e)
        {
            using (var login = new AccessLoginDialog(true, true, _requirePhysicalId))
            {
                // A cancelled login leaves this dialog open, for another try or Cancel.
                if (login.ShowDialog(this) == DialogResult.OK)
                {
                    _witness = login.LoggedInUser;
                    // Setting DialogResult ends ShowDialog with OK; the login dialog is disposed
                    // only after its user has been read.
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void InitializeComponent()
        {
            this.lblPrompt = new System.Windows.Forms.Label();
            this.lstItems = new System.Windows.Forms.ListBox();
            this.btnWitness = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnWitness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new System.Drawing.Point(8, 8);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(440, 34);
            // 
            // lstItems
            // 
            this.lstItems.Location = new System.Drawing.Point(8, 44);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(440, 160);
            this.lstItems.TabIndex = 0;
            // 
            // btnWitness
            // 
            this.btnWitness.Location = new System.Drawing.Point(262, 214);
            this.btnWitness.Name = "btnWitness";
            this.btnWitness.Size = new System.Drawing.Size(105, 28);
            this.btnWitness.TabIndex = 1;
            this.btnWitness.Text = "Witness Sign In";
            this.btnWitness.Click += new System.EventHandler(this.btnWitness_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(373, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblPrompt);
            this.contentPanel.Controls.Add(this.lstItems);
            this.contentPanel.Controls.Add(this.btnWitness);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // WitnessConfirmationDialog
            // 
            this.AcceptButton = this.btnWitness;
            this.CancelButton = this.btnCancel;
            this.Caption = "Witness Required";
            this.ClientSize = new System.Drawing.Size(470, 300);
            this.Name = "WitnessConfirmationDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnWitness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
