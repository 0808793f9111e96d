/*
 * Lets the user convert a treatment order to one of the two other treatment kinds, after warning
 * which fields will be lost. ShowDialog takes the source field list from the order's runtime type.
 * It hides that kind's toggle and pre-checks a different one. Each toggle change reruns
 * UpdateDisplay, which lists the source fields the chosen destination lacks. On OK the conversion
 * runs through ChangeTreatmentTypeCommand and the outcome is reported in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class ConvertOrderTypeDialog : BaseForms.SkinnedFormBase
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label _lblChangeTo;
        private System.Windows.Forms.ListBox lstMissingFields;
        private Telerik.WinControls.UI.RadToggleButton optVital;
        private Telerik.WinControls.UI.RadToggleButton optTreat;
        private Telerik.WinControls.UI.RadToggleButton optMed;
        private System.Windows.Forms.Label lblWarning;
        protected Telerik.WinControls.UI.RadButton btnOK;
        protected Telerik.WinControls.UI.RadButton btnCancel;
        
        public ConvertOrderTypeDialog()
        {
            InitializeComponent();

            // Field names each order kind carries; UpdateDisplay compares them as exact strings,
            // so a shared field must be spelled the same in every list.
            medFields = new String[]
            {
                "Form",
                    "Strength",
                    "Controlled Flag",
                    "Inventory",
                    "Equivalent",
                    "Sliding Scale",
                    "Supplier",
                    "Vital",
                    "Vital Sign Results"
            };

            vitalFields = new String[]
            {
                "Vital",
                    "Vital Sign Results"
            };

            treatFields = new String[]
            {
                "Vital",
                    "Print On MAR Flag",
                    "Vital Sign Results"
            };
        }

        private String[] medFields;
        private String[] treatFields;
        private String[] vitalFields;

        /// <summary>
        /// Field list of the order being converted; ShowDialog sets it before UpdateDisplay reads
        /// it.
        /// </summary>
        private String[] sourceTypeFields;

        public DialogResult ShowDialog(Form parent, Treatment treat)
        {
            // The type tests pick the source list, hide the toggle for the kind the order already
            // is, and check another toggle so a destination is chosen from the start.
            // sourceTypeFields is assigned before IsChecked, so a toggle handler that reruns
            // UpdateDisplay already sees it.
            if (treat is MedicationTreatment)
            {
                sourceTypeFields = medFields;
                optMed.Visible = false;
                optTreat.IsChecked = true;
            }
            else if (treat is PhysicalTreatment)
            {
                sourceTypeFields = treatFields;
                optTreat.Visible = false;
                optMed.IsChecked = true;
            }
            else if (treat is VitalSignTreatment)
            {
                sourceTypeFields = vitalFields;
                optVital.Visible = false;
                optTreat.IsChecked = true;
            }

            UpdateDisplay();
            DialogResult dr = base.ShowDialog(parent);

            if (dr == DialogResult.OK)
            {
                String errorMessage = "";

                // An empty errorMessage after this call is taken as success; any text is shown to
                // the user as the reason for failure.
                ChangeTreatmentTypeCommand.ChangeTreatment(treat, DestinationType, true, ref errorMessage);

                if (String.IsNullOrEmpty(errorMessage))
                {
                    MessageBoxOK.ShowMessageBox("Change Successful", "Order has been successfully changed.", parent, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBoxOK.ShowMessageBox("Change Failed", "Order could not be changed for the following reason:\r\n\r\n" + errorMessage, parent, MessageBoxIcon.Error);
                }

            }

            // The dialog result is returned whether or not the conversion succeeded, so OK alone
            // does not mean the order changed.
            return dr;
        }

        /// <summary>
        /// Checks the toggles in the order medication, treatment, vital sign and returns the first
        /// that is checked; null when none is.
        /// </summary>
        private Type DestinationType
        {
            get
            {
                if (optMed.IsChecked)
                {
                    return typeof(MedicationTreatment);
                }
                else if (optTreat.IsChecked)
                {
                    return typeof(PhysicalTreatment);
                }
                else if (optVital.IsChecked)
                {
                    return typeof(VitalSignTreatment);
                }

                return null;
            }
        }

        private void UpdateDisplay()
        {
            // With no destination chosen this stays empty, so every source field is listed as
            // lost.
            String[] destinationFields = new String[] { };

            if (DestinationType == typeof(MedicationTreatment))
            {
                destinationFields = medFields;
            }
            if (DestinationType == typeof(PhysicalTreatment))
            {
                destinationFields = treatFields;
            }
            if (DestinationType == typeof(VitalSignTreatment))
            {
                destinationFields = vitalFields;
            }

            lstMissingFields.Items.Clear();
            // Lost fields are source fields absent from the destination list. Example: medication
            // to treatment keeps Vital and Vital Sign Results and lists the other seven, Form
            // through Supplier.
            foreach (String field in sourceTypeFields)
            {
                if (Array.IndexOf(destinationFields, field) < 0)
                {
                    lstMissingFields.Items.Add(field);
                }
            }

            // Vital sign to treatment loses nothing, so a placeholder row is shown instead of an
            // empty box.
            if (lstMissingFields.Items.Count == 0)
            {
                lstMissingFields.Items.Add("- No fields found -");
            }
        }

        private void OrderType_Click(object sender, EventArgs e)
        {
            // Makes the three toggles act as a radio group: the clicked one ends checked, even if
            // it was already checked, and the others are cleared.
            foreach (Telerik.WinControls.UI.RadToggleButton cb in new Telerik.WinControls.UI.RadToggleButton[] { optVital, optMed, optTreat })
            {
                if (sender == cb)
                {
                    cb.IsChecked = true;
                }
                else
                {
                    cb.IsChecked = false;
                }
            }
        }

        private void OrderType_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // This fires both for the toggle being cleared and for the one being checked, so the
            // list is rebuilt and each toggle is bold only while checked.
            UpdateDisplay();

            Telerik.WinControls.UI.RadToggleButton checkBox = (Telerik.WinControls.UI.RadToggleButton)sender;
            checkBox.Font = new Font(checkBox.Font, checkBox.IsChecked ? FontStyle.Bold : FontStyle.Regular);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstMissingFields = new System.Windows.Forms.ListBox();
            this._lblChangeTo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.optVital = new Telerik.WinControls.UI.RadToggleButton();
            this.optTreat = new Telerik.WinControls.UI.RadToggleButton();
            this.optMed = new Telerik.WinControls.UI.RadToggleButton();
            this.lblWarning = new System.Windows.Forms.Label();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optVital)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optTreat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optMed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Controls.Add(this.lblWarning);
            this.contentPanel.Controls.Add(this._lblChangeTo);
            this.contentPanel.Controls.Add(this.lstMissingFields);
            this.contentPanel.Size = new System.Drawing.Size(470, 243);
            // 
            // lstMissingFields
            // 
            this.lstMissingFields.FormattingEnabled = true;
            this.lstMissingFields.Location = new System.Drawing.Point(302, 55);
            this.lstMissingFields.Name = "lstMissingFields";
            this.lstMissingFields.Size = new System.Drawing.Size(160, 134);
            this.lstMissingFields.TabIndex = 10;
            // 
            // _lblChangeTo
            // 
            this._lblChangeTo.AutoSize = true;
            this._lblChangeTo.Location = new System.Drawing.Point(21, 21);
            this._lblChangeTo.Name = "_lblChangeTo";
            this._lblChangeTo.Size = new System.Drawing.Size(88, 13);
            this._lblChangeTo.TabIndex = 1;
            this._lblChangeTo.Text = "Change Order to:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.optVital);
            this.panel1.Controls.Add(this.optTreat);
            this.panel1.Controls.Add(this.optMed);
            this.panel1.Location = new System.Drawing.Point(124, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(338, 31);
            this.panel1.TabIndex = 2;
            // 
            // optVital
            // 
            this.optVital.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.optVital.Dock = System.Windows.Forms.DockStyle.Left;
            this.optVital.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.optVital.IsChecked = false;
            this.optVital.Location = new System.Drawing.Point(200, 0);
            this.optVital.Name = "optVital";
            this.optVital.Size = new System.Drawing.Size(100, 31);
            this.optVital.TabIndex = 5;
            this.optVital.Text = "Vital Sign";
            this.optVital.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.optVital.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
                this.optVital.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
                this.optVital.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OrderType_ToggleStateChanged);
            this.optVital.Click += new System.EventHandler(this.OrderType_Click);
            // 
            // optTreat
            // 
            this.optTreat.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.optTreat.Dock = System.Windows.Forms.DockStyle.Left;
            this.optTreat.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.optTreat.IsChecked = false;
            this.optTreat.Location = new System.Drawing.Point(100, 0);
            this.optTreat.Name = "optTreat";
            this.optTreat.Size = new System.Drawing.Size(100, 31);
            this.optTreat.TabIndex = 4;
            this.optTreat.Text = "Treatment";
            this.optTreat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.optTreat.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
                this.optTreat.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
                this.optTreat.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OrderType_ToggleStateChanged);
            this.optTreat.Click += new System.EventHandler(this.OrderType_Click);
            // 
            // optMed
            // 
            this.optMed.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.optMed.Dock = System.Windows.Forms.DockStyle.Left;
            this.optMed.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.optMed.IsChecked = false;
            this.optMed.Location = new System.Drawing.Point(0, 0);
            this.optMed.Name = "optMed";
            this.optMed.Size = new System.Drawing.Size(100, 31);
            this.optMed.TabIndex = 3;
            this.optMed.Text = "Medication";
            this.optMed.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.optMed.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
                this.optMed.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
                this.optMed.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OrderType_ToggleStateChanged);
            this.optMed.Click += new System.EventHandler(this.OrderType_Click);
            //
            //  lblWarning
            //
            this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.Location = new System.Drawing.Point(21, 68);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(275, 95);
            this.lblWarning.TabIndex = 1;
            this.lblWarning.Text = "WARNING!\r\nThis process will cause you to lose the data in the fields shown at the right.\r\n\r\n\r\nThe conversion process cannot be reversed.";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnOK.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(307, 199);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "OK";
            this.btnOK.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(388, 199);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // ConvertOrderTypeDialog
            // 
            this.Caption = "Change Order Type";
            this.ClientSize = new System.Drawing.Size(479, 303);
            this.Name = "ConvertOrderTypeDialog";
            this.ShowInTaskbar = true;
            this.Text = "Change Order Type";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optVital)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optTreat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optMed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
