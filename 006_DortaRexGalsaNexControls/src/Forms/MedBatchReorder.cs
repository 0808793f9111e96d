/*
 * Lists the patient's reorderable medications in a grid, lets the user tick rows and, where the
 * facility enables it, edit a quantity, then saves a requested reorder for each ticked row. The
 * public ShowDialog(patient, treatments) overload is the entry point: it stores the patient,
 * builds the columns, localizes, loads data through RefreshValues, sets the title and only then
 * shows the form modally. The grid is bound directly to _reorderMeds, so ticks and quantities
 * edited in the grid are what btnSend_Click hands to CreateReorders.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using PatientInfo = DortaRex.GalsaNex.Objects.ReadOnly.PatientInfo;
using TreatmentList = DortaRex.GalsaNex.Objects.ReadOnly.TreatmentList;
using ReadOnlyBatchReorderList = DortaRex.GalsaNex.Objects.ReadOnly.BatchReorderList;
using ReadOnlyBatchReorderInfo = DortaRex.GalsaNex.Objects.ReadOnly.BatchReorderInfo;
using Telerik.WinControls.Data;
using DortaRex.GalsaNex.Controls.Properties;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class MedBatchReorder : SkinnedFormBase
    {
        public MedBatchReorder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by ShowDialog before RefreshValues reads its PatientGUID.
        /// </summary>
        private PatientInfo _patient;
        /// <summary>
        /// Both the grid's data source and the list read on Send, so grid edits reach
        /// CreateReorders through this field.
        /// </summary>
        private ReadOnlyBatchReorderList _reorderMeds;

        private void CreateGridColumns()
        {          
            // Cleared first so the columns, and the sort descriptor added at the end, are built
            // from an empty grid.
            this.gridReorders.Columns.Clear();

            this.gridReorders.AddGridBooleanColumn("Reorder", "Reorder", 65, false, true);

            GridViewImageColumn col = gridReorders.AddGridImageColumn("InfoImage", "", 50, 50);
            // Replaces the width of 50 passed above with the row height, so the info column is as
            // wide as a row is tall.
            col.Width = this.gridReorders.TableElement.RowHeight;
            col.ImageAlignment = ContentAlignment.MiddleCenter;
            col.ImageLayout = ImageLayout.Center;
            col.HeaderImage = Properties.Resources.info_small;
            
            // Hidden column that keeps each row's instructions for the InfoImage tooltip set in
            // CellFormatting.
            this.gridReorders.AddGridTextColumn(typeof(string), "Instructions", "Instructions", 0, true).IsVisible = false;

            this.gridReorders.AddGridTextColumn(typeof(string), "Description", "Medication", 200, true);
            this.gridReorders.AddGridTextColumn(typeof(string), "DrugStrength", "Strength", 55, true);
            this.gridReorders.AddGridTextColumn(typeof(string), "LastReorderDate", "Last Ordered", 80, true, null, ContentAlignment.MiddleCenter);
            this.gridReorders.AddGridTextColumn(typeof(string), "Info", "Information", 80, true, null, ContentAlignment.MiddleCenter);
            
            // Reorder quantity      
            if (EnvironmentInfo.CurrentFacility != null)
            {
                int colCounter = 0;
                if (EnvironmentInfo.CurrentFacility.ReorderQuantityEnabled)
                {
                    // ReorderQuantity is the only text column passed false where the others pass
                    // true in that argument; gridReorders_EditorRequired configures the spin
                    // editor that edits it.
                    this.gridReorders.AddGridTextColumn(typeof(decimal), "ReorderQuantity", "Reorder\r\nQuantity", 60, false, "{0:0.0##}", ContentAlignment.MiddleRight);
                    colCounter++;
                }

                // Inventory is shown unless every role of the user is listed in
                // HideInventoryFromRoles; a user with no roles gets All() == true, so the column
                // is hidden.
                if (!(from x in UserIdentity.LoggedInUser.UserWithRoleDetails.RolesDetails where x.IsRole select x).All(
                        x => EnvironmentInfo.CurrentFacility.HideInventoryFromRoles.Contains(x.RoleName)))
                {
                    this.gridReorders.AddGridTextColumn(typeof(decimal), "CurrentQuantity", "Current\r\nInventory", 60, true, "{0:0.0##}", ContentAlignment.MiddleRight);
                    colCounter++;
                }
                
                // Make the form wider if reorder quantity and inventory are shown
                Size = new Size(Size.Width + (colCounter*90), Size.Height);                
            }

            // Added after the designer's descending "colMed" descriptor, which stays in the
            // collection.
            this.gridReorders.MasterTemplate.SortDescriptors.Add(new SortDescriptor("Description", ListSortDirection.Ascending));
            gridReorders.CloseEditorWhenValidationFails = false;
        }

        public void ShowDialog(PatientInfo patient, TreatmentList treatments)
        {
            this._patient = patient;
            CreateGridColumns();
            this.LocalizeControl();
            RefreshValues();
            this.lblTitle.Text = String.Format("Batch Reorder for {0}", patient.PatientFullName);
            ShowDialog();
        }

        private void RefreshValues()
        {          
            // Loads the reorder list for the patient as of today's date.
            this._reorderMeds = ReadOnlyBatchReorderList.Get(_patient.PatientGUID, DateTime.Today.Date);

            if (EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.ReorderQuantityEnabled)
            {
                DateTime today = DateTime.Today;
                // Estimates cover today through the cycle end; only treatments already in the
                // reorder list get their ReorderQuantity overwritten, others are ignored.
                DateTime cycleEndDate = ReorderEstimateHelper.GetCycleEndDate(today);
                // Get estimates for current recommended order quantity per med
                var meds = MedicationTreatments.Get(_patient.PatientGUID);
                foreach (var med in meds)
                {
                    if (_reorderMeds.ContainsTreatment(med.GUID))
                        _reorderMeds.ByTreatmentGuid(med.GUID).ReorderQuantity = ReorderEstimateHelper.EstimateForTreatment(med, today, cycleEndDate);
                }

            }

            this.gridReorders.DataSource = this._reorderMeds;
            // Clearing the current row leaves no row selected when the dialog opens.
            this.gridReorders.CurrentRow = null;
        }

        private void gridReorders_EditorRequired(object sender, EditorRequiredEventArgs e)
        {
            // Supplies a spin editor only when no editor was given and the requested type is not
            // already a spin editor; any spin editor is then set to steps of 1, three decimals and
            // a maximum of 2000.
            if (e.Editor == null && e.EditorType != typeof(GridSpinEditor))
            {
                e.Editor = new GridSpinEditor();
            }

            var spinEditor = e.Editor as GridSpinEditor;
            if (spinEditor == null)
                return;

            spinEditor.Step = 1.0m;
            spinEditor.DecimalPlaces = 3;
            spinEditor.MaxValue = 2000.0m;
            spinEditor.ValueType = typeof(decimal);
        }

        /// <summary>
        /// btnSend has DialogResult OK, so the dialog closes after this handler saves the reorders.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            CreateReorders(_reorderMeds);            
        }

        /// <summary>
        /// Saves one TreatmentReorder per ticked row, stamped with the logged-in user's contact,
        /// the current time and Requested status; the quantity is copied only when the facility
        /// enables reorder quantities.
        /// </summary>
        private static void CreateReorders(ReadOnlyBatchReorderList batchReorderList)
        {
            foreach (ReadOnlyBatchReorderInfo reorderMed in batchReorderList.Where(rom => rom.Reorder))
            {
                var reorder = TreatmentReorder.Create(reorderMed.TreatmentGuid);
                reorder.ContactId = UserIdentity.LoggedInUser.ContactId;
                reorder.EnteredDateTime = DateTime.Now;
                reorder.Status = ReorderStatus.Requested;
                if (EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.ReorderQuantityEnabled)
                    reorder.ReorderQty = reorderMed.ReorderQuantity;                
                reorder.Save();
            }            
        }

        /// <summary>
        /// Every branch that sets a colour also resets it to ControlText otherwise, since Telerik
        /// reuses cell elements and would keep a colour from another row.
        /// </summary>
        private void gridReorders_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "ReorderQuantity":
                    decimal rQty;
                    // A quantity of zero shows in dark orange.
                    if (Decimal.TryParse(e.CellElement.Value.ToString(), out rQty))
                        e.CellElement.ForeColor = rQty == 0 ? Color.DarkOrange : SystemColors.ControlText;
                    else
                        e.CellElement.ForeColor = SystemColors.ControlText;
                    break;
                case "LastReorderDate":
                    DateTime lastReorderDate;
                    // Red for orders within the last week: a date 7 days ago gives Days of 7 and
                    // is red, 8 days ago is not.
                    if (DateTime.TryParse(e.CellElement.Value.ToString(), out lastReorderDate)
                        && (DateTime.Today - lastReorderDate).Days <= 7)
                        e.CellElement.ForeColor = Color.Red;                            
                    else
                        e.CellElement.ForeColor = SystemColors.ControlText;
                    break;                
                case "InfoImage":
                    // The tooltip comes from the hidden Instructions cell of the same row; when
                    // that value is null no tooltip is set.
                    if (e.Row.Cells["Instructions"].Value != null)                        
                        e.CellElement.ToolTipText = e.Row.Cells["Instructions"].Value.ToString();
                    
                    break;
                    
            }
        }        

    }
}
