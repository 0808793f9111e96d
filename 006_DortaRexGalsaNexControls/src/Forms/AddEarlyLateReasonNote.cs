/*
 * A dialog listing the given results in a grid, one row each. The order title, schedule and given
 * time are read-only, and an editable reason is prefilled from the result's notes. It is opened
 * through the ShowDialog overload that takes the results. OK requires a reason on every row and
 * writes each one back to its result's notes, row by row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Asks the reason for each result given early or late (outside its schedule window by more than
    /// the facility allows); each reason becomes the result's note.
    /// </summary>
    public class AddEarlyLateReasonNote : SkinnedFormBase
    {
        private List<TreatmentAdminResult> _results;
        private Label lblPrompt;
        private DataGridView gridReasons;
        private DataGridViewTextBoxColumn colOrder;
        private DataGridViewTextBoxColumn colGiven;
        private DataGridViewTextBoxColumn colReason;
        private RadButton btnOK;
        private RadButton btnCancel;

        public AddEarlyLateReasonNote()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(Form parentForm, IEnumerable<TreatmentAdminResult> results)
        {
            // Copied to a list so grid row i matches _results[i] when OK writes the reasons back.
            _results = results.ToList();
            foreach (var result in _results)
            {
                gridReasons.Rows.Add(result.Title, result.Schedule + " / given " + result.AdministeredTime.ToShortTimeString(), result.Notes);
            }
            return ShowDialog(parentForm);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited so its text is in the values read below.
            gridReasons.EndEdit();
            var reasons = gridReasons.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[colReason.Index].Value)).ToList();
            // One blank reason keeps the dialog open and changes no result.
            if (reasons.Any(string.IsNullOrWhiteSpace))
            {
                MessageBoxOK.ShowMessageBox("Reason Required", "Please enter the reason for each early or late administration.", this, MessageBoxIcon.Warning);
                return;
            }
            for (var i = 0; i < _results.Count; i++)
            {
                _results[i].Notes = reasons[i];
            }
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPrompt = new System.Windows.Forms.Label();
            this.gridReasons = new System.Windows.Forms.DataGridView();
            this.colOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiven = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridReasons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new System.Drawing.Point(8, 8);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(560, 20);
            this.lblPrompt.Text = "These items are given early or late. Please enter the reason for each:";
            // 
            // gridReasons
            // 
            this.gridReasons.AllowUserToAddRows = false;
            this.gridReasons.AllowUserToDeleteRows = false;
            this.gridReasons.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colOrder, this.colGiven, this.colReason });
            this.gridReasons.Location = new System.Drawing.Point(8, 32);
            this.gridReasons.Name = "gridReasons";
            this.gridReasons.RowHeadersVisible = false;
            this.gridReasons.Size = new System.Drawing.Size(560, 200);
            this.gridReasons.TabIndex = 0;
            // 
            // colOrder
            // 
            this.colOrder.HeaderText = "Order";
            this.colOrder.Name = "colOrder";
            this.colOrder.ReadOnly = true;
            this.colOrder.Width = 200;
            // 
            // colGiven
            // 
            this.colGiven.HeaderText = "Scheduled / Given";
            this.colGiven.Name = "colGiven";
            this.colGiven.ReadOnly = true;
            this.colGiven.Width = 140;
            // 
            // colReason
            // 
            this.colReason.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colReason.HeaderText = "Reason";
            this.colReason.Name = "colReason";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(412, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(493, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblPrompt);
            this.contentPanel.Controls.Add(this.gridReasons);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // AddEarlyLateReasonNote
            // 
            this.CancelButton = this.btnCancel;
            this.Caption = "Early / Late Administration";
            this.ClientSize = new System.Drawing.Size(590, 330);
            this.Name = "AddEarlyLateReasonNote";
            ((System.ComponentModel.ISupportInitialize)(this.gridReasons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
