using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business;

namespace GalsaNexPharmacyAdmin.Forms
{
    /// <summary>
    /// Edits who owns each resident and order field that the imports touch (the pharmacy, the
    /// facility, ...): one row per field with its owner; OK writes the owners into the settings,
    /// which the caller saves.
    /// </summary>
    public class EditFieldOwnership : SkinnedFormBase
    {
        private DataGridView grdFields;
        private DataGridViewTextBoxColumn colField;
        private DataGridViewComboBoxColumn colOwner;
        private Telerik.WinControls.UI.RadButton btnOK;
        private Telerik.WinControls.UI.RadButton btnCancel;

        public EditFieldOwnership()
        {
            InitializeComponent();
            // The owners' names: Mono's combo cell selects a row's owner in its list only among items it
            // holds (given a data source, its list showed the first owner, stored once the list was left).
            colOwner.Items.AddRange(Enum.GetNames(typeof(ImportSettings.FieldOwnership)));
            colOwner.ValueType = typeof(ImportSettings.FieldOwnership);
            // Mono's grid makes its form's BindingContext on its first combo edit and rebinds, which dropped that edit (a click on a
            // selected Owner cell opened no list); with its own context the edit stays (as BatchDisposeList's).
            grdFields.BindingContext = new BindingContext();
        }

        public DialogResult ShowDialog(Form parentForm, ImportSettings settings)
        {
            foreach (ImportSettings.PatientFields field in Enum.GetValues(typeof(ImportSettings.PatientFields)))
            {
                grdFields.Rows[grdFields.Rows.Add("Resident: " + field, settings.GetPatientFieldOwnership(field))].Tag = field;
            }
            foreach (ImportSettings.OrderFields field in Enum.GetValues(typeof(ImportSettings.OrderFields)))
            {
                grdFields.Rows[grdFields.Rows.Add("Order: " + field, settings.GetOrderFieldOwnership(field))].Tag = field;
            }

            var result = ShowDialog(parentForm);
            if (result == DialogResult.OK)
            {
                grdFields.EndEdit();
                foreach (DataGridViewRow row in grdFields.Rows)
                {
                    var owner = (ImportSettings.FieldOwnership)row.Cells[colOwner.Index].Value;
                    // Only an owner changed is written: an unchanged mask stays as stored (null: each field's default).
                    if (row.Tag is ImportSettings.PatientFields)
                    {
                        if (owner != settings.GetPatientFieldOwnership((ImportSettings.PatientFields)row.Tag))
                            settings.SettPatientFieldOwnership((ImportSettings.PatientFields)row.Tag, owner);
                    }
                    else if (owner != settings.GetOrderFieldOwnership((ImportSettings.OrderFields)row.Tag))
                    {
                        settings.SetOrderFieldOwnership((ImportSettings.OrderFields)row.Tag, owner);
                    }
                }
            }
            return result;
        }

        private void InitializeComponent()
        {
            this.grdFields = new DataGridView();
            this.colField = new DataGridViewTextBoxColumn();
            this.colOwner = new DataGridViewComboBoxColumn();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grdFields);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Size = new System.Drawing.Size(420, 460);
            // 
            // grdFields
            // 
            this.grdFields.AllowUserToAddRows = false;
            this.grdFields.AllowUserToDeleteRows = false;
            this.grdFields.Columns.AddRange(new DataGridViewColumn[] { this.colField, this.colOwner });
            this.grdFields.Location = new System.Drawing.Point(8, 8);
            this.grdFields.Name = "grdFields";
            this.grdFields.RowHeadersVisible = false;
            this.grdFields.Size = new System.Drawing.Size(404, 410);
            this.grdFields.TabIndex = 0;
            // 
            // colField
            // 
            this.colField.HeaderText = "Field";
            this.colField.ReadOnly = true;
            this.colField.Width = 200;
            // 
            // colOwner
            // 
            this.colOwner.HeaderText = "Owner";
            this.colOwner.Width = 180;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(256, 428);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(338, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // EditFieldOwnership
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Field Ownership";
            this.ClientSize = new System.Drawing.Size(432, 516);
            this.Name = "EditFieldOwnership";
            this.Text = "Field Ownership";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
