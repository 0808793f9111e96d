/*
 * Shows, read-only, the detail rows of one failed shift change attempt. The constructor defines
 * six columns. ShowDialog sets the caption, fetches the rows for the attempt's Guid, binds them to
 * the grid, and shows the dialog modally.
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
    /// The items of one failed shift change attempt: each order whose count the user entered
    /// differs from the system's count.
    /// </summary>
    public class ShiftChangeFailedDetailsDialog : SkinnedFormBase
    {
        private RadGridView radGridView1;

        public ShiftChangeFailedDetailsDialog()
        {
            InitializeComponent();
            // AutoGenerateColumns is off, so only these six columns appear; the counts use decimal
            // columns.
            radGridView1.AddGridTextColumn(typeof(string), "Resident", "Resident", 150);
            radGridView1.AddGridTextColumn(typeof(string), "Order", "Order", 250);
            radGridView1.AddGridTextColumn(typeof(decimal), "UserCount", "User Count", 90);
            radGridView1.AddGridTextColumn(typeof(decimal), "SystemCount", "System Count", 90);
            radGridView1.AddGridTextColumn(typeof(string), "UserName", "User", 130);
            radGridView1.AddGridTextColumn(typeof(string), "Result", "Result", 60);
        }

        public DialogResult ShowDialog(Form parentForm, Guid attemptGuid, DateTime attemptDate)
        {
            // ApplyGlossary replaces the $(Shift Change) term. The date is printed as an unpadded
            // day, the short month name, a four-digit year and 12-hour time with AM/PM.
            Caption = Glossary.ApplyGlossary("Failed $(Shift Change) of ") + attemptDate.ToString("d-MMM-yyyy h:mm tt");
            // Rows are loaded on each call, so one dialog instance can show different attempts.
            radGridView1.DataSource = GetShiftChangeHistortyDetailsCommand.GetDetailsForFailed(attemptGuid);
            return ShowDialog(parentForm);
        }

        private void InitializeComponent()
        {
            this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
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
            // 
            // ShiftChangeFailedDetailsDialog
            // 
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Name = "ShiftChangeFailedDetailsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
