/*
 * Shows, read-only, the items counted in one shift change attempt. The constructor defines five
 * columns. ShowDialog sets the caption from the attempt date and fills a top label with the user
 * and witness. It then binds the rows fetched by attempt Guid and shows the dialog modally.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Commands;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// The items counted in one passed shift change attempt, with the user and the witness who
    /// counted them.
    /// </summary>
    public class ShiftChangeReconcilationDetailsDialog : SkinnedFormBase
    {
        private Label lblUsers;
        private RadGridView radGridView1;

        public ShiftChangeReconcilationDetailsDialog()
        {
            InitializeComponent();
            // AutoGenerateColumns is off, so only these five columns appear; Count uses a decimal
            // column.
            radGridView1.AddGridTextColumn(typeof(string), "Resident", "Resident", 150);
            radGridView1.AddGridTextColumn(typeof(string), "Medication", "Medication", 250);
            radGridView1.AddGridTextColumn(typeof(string), "PRN", "PRN", 50);
            radGridView1.AddGridTextColumn(typeof(decimal), "Count", "Count", 80);
            radGridView1.AddGridTextColumn(typeof(string), "PharmacyRXCode", "Rx #", 100);
        }

        public DialogResult ShowDialog(Form parentForm, Guid attemptGuid, DateTime attemptDate, string user, string witness)
        {
            Caption = Glossary.ApplyGlossary("$(Shift Change) of ") + attemptDate.ToString("d-MMM-yyyy h:mm tt");
            // The user and witness names are shown as given, with no check for empty values.
            lblUsers.Text = string.Format("User: {0}     Witness: {1}", user, witness);
            // Rows are fetched on each call, so one instance can show different attempts.
            radGridView1.DataSource = GetShiftChangeHistortyDetailsCommand.GetDetailsForRecancilation(attemptGuid);
            return ShowDialog(parentForm);
        }

        private void InitializeComponent()
        {
            this.lblUsers = new System.Windows.Forms.Label();
            this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUsers
            // 
            this.lblUsers.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUsers.Name = "lblUsers";
            this.lblUsers.Padding = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.lblUsers.Size = new System.Drawing.Size(788, 28);
            // 
            // radGridView1
            // 
            this.radGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radGridView1.Name = "radGridView1";
            this.radGridView1.MasterTemplate.AllowAddNewRow = false;
            this.radGridView1.MasterTemplate.AllowDeleteRow = false;
            this.radGridView1.MasterTemplate.AutoGenerateColumns = false;
            this.radGridView1.ReadOnly = true;
            this.radGridView1.ShowGroupPanel = false;
            this.radGridView1.TabIndex = 0;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.radGridView1);
            this.contentPanel.Controls.Add(this.lblUsers);
            // 
            // ShiftChangeReconcilationDetailsDialog
            // 
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Name = "ShiftChangeReconcilationDetailsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
