/*
 * Lists the inventory-tracked results of a pass with the quantity expected to remain and a
 * checkbox, ticked by default, for whether the count is right. OnLoad filters AdminResults into
 * _items, keeping only controlled items when the current facility's InventoryPromptCtrlOnly is
 * set, and adds one grid row per item in the same order. Confirm turns each unticked row into a
 * recount task for the resident. AdminResults and PatientInfo must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Confirms a pass whose items track inventory: each tracked item (only controlled ones when the
    /// facility asks so) shows what should remain; an item whose count the user finds different gets a
    /// task for the resident to recount it.
    /// </summary>
    public class InventoryTrackingAcknowledgement : SkinnedFormBase
    {
        /// <summary>
        /// The items shown, in grid order: row i belongs to _items[i], which the Confirm handler
        /// relies on.
        /// </summary>
        private List<TreatmentAdminResult> _items;
        private Label lblPrompt;
        private DataGridView gridItems;
        private DataGridViewTextBoxColumn colOrder;
        private DataGridViewTextBoxColumn colRemaining;
        private DataGridViewCheckBoxColumn colCorrect;
        private RadButton btnOK;
        private RadButton btnCancel;

        public InventoryTrackingAcknowledgement()
        {
            InitializeComponent();
        }

        public IEnumerable<TreatmentAdminResult> AdminResults { get; set; }

        public PatientInfo PatientInfo { get; set; }

        /// <summary>
        /// The recount tasks of the items whose count was found different.
        /// </summary>
        public Objects.Business.Task[] NewTasks { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var promptControlledOnly = EnvironmentInfo.CurrentFacility.InventoryPromptCtrlOnly;
            _items = AdminResults.Where(r => r.TrackInventory && (r.IsControlled || !promptControlledOnly)).ToList();
            lblPrompt.Text = "Please confirm the inventory left for " + PatientInfo.PatientFullName + " after this pass:";
            foreach (var item in _items)
            {
                // Example: a remaining 12.5 shows as 12.5 and a remaining 3 as 3.0, followed by
                // the give units.
                gridItems.Rows.Add(item.Title, string.Format("{0:0.0##} {1}", item.RemainingInventory, item.GiveUnits), true);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a checkbox still being edited, so a box just clicked is counted.
            gridItems.EndEdit();
            var tasks = new List<Objects.Business.Task>();
            for (var i = 0; i < _items.Count; i++)
            {
                if (!(bool)gridItems.Rows[i].Cells[colCorrect.Index].Value)
                {
                    var task = PatientInfo.Patient.CreateTask();
                    task.TaskName = "Recount inventory";
                    task.TaskDescription = string.Format("The count of {0} differs from {1:0.0##} {2}, the inventory expected after the pass of {3:g}.",
                        _items[i].Title, _items[i].RemainingInventory, _items[i].GiveUnits, _items[i].AdministeredTime);
                    task.ScheduledTime = DateTime.Now;
                    tasks.Add(task);
                }
            }
            // Stays null when the dialog is cancelled, since only Confirm assigns it; an
            // all-ticked grid gives an empty array.
            NewTasks = tasks.ToArray();
        }

        private void InitializeComponent()
        {
            this.lblPrompt = new System.Windows.Forms.Label();
            this.gridItems = new System.Windows.Forms.DataGridView();
            this.colOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRemaining = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCorrect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new System.Drawing.Point(8, 8);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(520, 20);
            // 
            // gridItems
            // 
            this.gridItems.AllowUserToAddRows = false;
            this.gridItems.AllowUserToDeleteRows = false;
            this.gridItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colOrder, this.colRemaining, this.colCorrect });
            this.gridItems.Location = new System.Drawing.Point(8, 32);
            this.gridItems.Name = "gridItems";
            this.gridItems.RowHeadersVisible = false;
            this.gridItems.Size = new System.Drawing.Size(520, 200);
            this.gridItems.TabIndex = 0;
            // 
            // colOrder
            // 
            this.colOrder.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colOrder.HeaderText = "Order";
            this.colOrder.Name = "colOrder";
            this.colOrder.ReadOnly = true;
            // 
            // colRemaining
            // 
            this.colRemaining.HeaderText = "Remaining";
            this.colRemaining.Name = "colRemaining";
            this.colRemaining.ReadOnly = true;
            this.colRemaining.Width = 120;
            // 
            // colCorrect
            // 
            this.colCorrect.HeaderText = "Count correct";
            this.colCorrect.Name = "colCorrect";
            this.colCorrect.Width = 90;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(372, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Confirm";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(453, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblPrompt);
            this.contentPanel.Controls.Add(this.gridItems);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // InventoryTrackingAcknowledgement
            // 
            this.CancelButton = this.btnCancel;
            this.Caption = "Confirm $(Med Pass)";
            this.ClientSize = new System.Drawing.Size(550, 330);
            this.Name = "InventoryTrackingAcknowledgement";
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
