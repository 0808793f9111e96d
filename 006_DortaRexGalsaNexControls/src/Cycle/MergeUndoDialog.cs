using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Cycle
{
    /// <summary>
    /// Lists a resident's merges of one kind made in the last cycle and not undone yet. Undo puts
    /// the kept order back as it was before the merge (description, instructions, pharmacy codes,
    /// bar codes, form, strength, dates), returns the merged-away order to the resident and marks
    /// the merge undone; moved documents, requests and stock stay with the kept order.
    /// </summary>
    public class MergeUndoDialog : SkinnedFormBase
    {
        private Guid _patientGuid;

        private ListView lvMerges;
        private RadButton btnUndo;
        private RadButton btnClose;

        public MergeUndoDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK when at least one merge was undone.
        /// </summary>
        public DialogResult ShowDialog(Form parent, Guid patientGuid, TreatmentMergedCommand.MergeType mergeType)
        {
            _patientGuid = patientGuid;
            var since = DateTime.Today.AddDays(-AssistedLivingCenter.CyclesInfoHolder.AmountOfDaysInCycle);
            foreach (var merge in TreatmentMergedList.Get(patientGuid, since)
                         .Where(m => m.MergeType == mergeType && m.UndoDateTime == null && m.Data != null))
            {
                var item = new ListViewItem(new[]
                {
                    merge.MergeDateTime.ToString("g"),
                    merge.MergeUser,
                    merge.Data.ManuallyEnteredOrder?.Descripition + " \u2192 " + merge.Data.ImportedOrder?.Descripition
                }) { Tag = merge };
                lvMerges.Items.Add(item);
            }
            UpdateButtons();
            return ShowDialog(parent);
        }

        private void UndoMerge(TreatmentMergedItem merge)
        {
            var before = merge.Data.ImportedOrder;
            var order = Treatment.Get<MedicationTreatment>(merge.ImportedTreatmentGUID);
            order.BeginEdit();
            order.Description = before.Descripition;
            order.Instructions = before.Instructions;
            order.PharmacyUniqueId = before.UniqueId;
            order.PharmacyRXCode = before.RXNumber;
            order.AltPharmacyRXCode = before.AltRXNumber;
            order.BarCode = before.BarCode;
            order.AltBarCode = before.AltBarCode;
            order.DrugForm = before.DrugForm;
            order.DrugStrength = before.DrugStrength;
            order.StartDateTime = before.StartDate;
            order.EndDateTime = before.EndDate;

            var commands = new SessionCommandList();
            commands.Add(TreatmentMergedCommand.MoveTreatmentToDummyPatient(merge.ManualTreatmentGUID, _patientGuid));
            order.CommandToExecute = commands;
            order.ApplyEdit();
            order.Save();

            TreatmentMergeUndoCommand.UndoMerge(merge.Guid, UserIdentity.LoggedInUser.ContactGUID);
        }

        private void OnUndoClick(object sender, EventArgs e)
        {
            var selected = lvMerges.SelectedItems.Cast<ListViewItem>().FirstOrDefault();
            if (selected == null) return;

            if (MessageBoxYesNo.ShowMessageBox("Undo Merge", "Undo the merge of " + selected.SubItems[2].Text + "?", this) != DialogResult.Yes)
                return;

            try
            {
                Cursor = Cursors.WaitCursor;
                UndoMerge((TreatmentMergedItem)selected.Tag);
                lvMerges.Items.Remove(selected);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void UpdateButtons()
        {
            btnUndo.Enabled = lvMerges.SelectedItems.Count > 0;
        }

        private void InitializeComponent()
        {
            this.lvMerges = new System.Windows.Forms.ListView();
            this.btnUndo = new Telerik.WinControls.UI.RadButton();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            // Sized before its controls are placed: their bottom anchors keep the distance they are given from the content's
            // bottom edge, which is the base's smaller one until then.
            this.ClientSize = new System.Drawing.Size(590, 360);
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvMerges
            // 
            this.lvMerges.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvMerges.Columns.Add("Merged", 120);
            this.lvMerges.Columns.Add("By", 120);
            this.lvMerges.Columns.Add("Orders", 300);
            this.lvMerges.FullRowSelect = true;
            this.lvMerges.HideSelection = false;
            this.lvMerges.Location = new System.Drawing.Point(8, 8);
            this.lvMerges.MultiSelect = false;
            this.lvMerges.Name = "lvMerges";
            this.lvMerges.Size = new System.Drawing.Size(560, 260);
            this.lvMerges.TabIndex = 0;
            this.lvMerges.View = System.Windows.Forms.View.Details;
            this.lvMerges.SelectedIndexChanged += (s, e) => this.UpdateButtons();
            // 
            // btnUndo
            // 
            this.btnUndo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnUndo.Location = new System.Drawing.Point(412, 276);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(75, 28);
            this.btnUndo.TabIndex = 1;
            this.btnUndo.Text = "Undo";
            this.btnUndo.Click += new System.EventHandler(this.OnUndoClick);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(493, 276);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += (s, e) => this.Close();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lvMerges);
            this.contentPanel.Controls.Add(this.btnUndo);
            this.contentPanel.Controls.Add(this.btnClose);
            // 
            // MergeUndoDialog
            // 
            this.Caption = "Undo Merge";
            this.Name = "MergeUndoDialog";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
