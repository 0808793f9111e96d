/*
 * A small modal dialog that lets the user pick treatment types as a flags value. The caller sets
 * Filter to tick the matching boxes, shows the dialog, and reads Filter back after Apply. Apply
 * builds a new value from the four check boxes, sets DialogResult to OK and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.Controls.Dashboard.Dialogs
{
    public class ChooseTreatmentTypesFilter : SkinnedFormBase
    {
        /// <summary>
        /// Holds whatever the caller assigned through Filter until Apply replaces it with the value
        /// built from the boxes; Cancel does not touch it.
        /// </summary>
        private TreatmentTypesFilter _filter;
        private IContainer components;
        private RadButton btnCancel;
        private RadButton btnApply;
        private RadCheckBox chckbxStandingOrders;
        private RadCheckBox chckbxPhysicalTreatments;
        private RadCheckBox chckbxVitals;
        private RadCheckBox chckbxMedicationTreatments;

        public ChooseTreatmentTypesFilter()
        {
            this.InitializeComponent();
        }



        /// <summary>
        /// CreateFilter runs before DialogResult is set, so a caller that sees OK always reads the
        /// freshly built value from Filter.
        /// </summary>
        void OnApplyButtonClick(object sender, EventArgs e)
        {
            _filter = CreateFilter();
            DialogResult = DialogResult.OK;
            Close();
        }

        public TreatmentTypesFilter Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                // Assigning the value already held skips InitializeControls; for example, setting
                // 0 on a new dialog leaves the boxes as the designer left them.
                if (value != _filter)
                {
                    _filter = value;
                    InitializeControls();
                }

            }
        }

        /// <summary>
        /// This method only ticks boxes and never clears one, so each box keeps the state it
        /// already had unless its type is in _filter.
        /// </summary>
        private void InitializeControls()
        {
            if (TreatmentTypesFilterHelper.ContainsType(_filter, TreatmentTypesFilter.MedicationTreatments)) chckbxMedicationTreatments.IsChecked = true;
            if (TreatmentTypesFilterHelper.ContainsType(_filter, TreatmentTypesFilter.Vitals)) chckbxVitals.IsChecked = true;
            if (TreatmentTypesFilterHelper.ContainsType(_filter, TreatmentTypesFilter.PhysicalTreatments)) chckbxPhysicalTreatments.IsChecked = true;
            if (TreatmentTypesFilterHelper.ContainsType(_filter, TreatmentTypesFilter.StandingOrder)) chckbxStandingOrders.IsChecked = true;
        }

        private TreatmentTypesFilter CreateFilter()
        {
            // Starts at 0, so with no box ticked the result is 0. Ticked boxes are OR-ed
            // together, e.g. Vitals and Info Orders give Vitals | StandingOrder.
            TreatmentTypesFilter filter = 0;
            if (chckbxMedicationTreatments.IsChecked) filter |= TreatmentTypesFilter.MedicationTreatments;
            if (chckbxVitals.IsChecked) filter |= TreatmentTypesFilter.Vitals;
            if (chckbxPhysicalTreatments.IsChecked) filter |= TreatmentTypesFilter.PhysicalTreatments;
            if (chckbxStandingOrders.IsChecked) filter |= TreatmentTypesFilter.StandingOrder;

            return filter;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. All four boxes start unticked. Cancel carries DialogResult.Cancel,
        /// and only Apply is wired to a handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.chckbxMedicationTreatments = new RadCheckBox();
            this.chckbxVitals = new RadCheckBox();
            this.chckbxPhysicalTreatments = new RadCheckBox();
            this.chckbxStandingOrders = new RadCheckBox();
            this.btnApply = new RadButton();
            this.btnCancel = new RadButton();
            this.contentPanel.SuspendLayout();
            ((ISupportInitialize)(this.chckbxMedicationTreatments)).BeginInit();
            ((ISupportInitialize)(this.chckbxVitals)).BeginInit();
            ((ISupportInitialize)(this.chckbxPhysicalTreatments)).BeginInit();
            ((ISupportInitialize)(this.chckbxStandingOrders)).BeginInit();
            ((ISupportInitialize)(this.btnApply)).BeginInit();
            ((ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnApply);
            this.contentPanel.Controls.Add(this.chckbxStandingOrders);
            this.contentPanel.Controls.Add(this.chckbxPhysicalTreatments);
            this.contentPanel.Controls.Add(this.chckbxVitals);
            this.contentPanel.Controls.Add(this.chckbxMedicationTreatments);
            this.contentPanel.Size = new Size(215, 165);
            // 
            // chckbxMedicationTreatments
            // 
            this.chckbxMedicationTreatments.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chckbxMedicationTreatments.ImageAlignment = ContentAlignment.MiddleLeft;
            this.chckbxMedicationTreatments.IsChecked = false;
            this.chckbxMedicationTreatments.Location = new Point(60, 14);
            this.chckbxMedicationTreatments.Name = "chckbxMedicationTreatments";
            this.chckbxMedicationTreatments.Size = new Size(82, 17);
            this.chckbxMedicationTreatments.TabIndex = 0;
            this.chckbxMedicationTreatments.Text = "Medications";
            this.chckbxMedicationTreatments.TextAlignment = ContentAlignment.MiddleCenter;
            this.chckbxMedicationTreatments.TextImageRelation = TextImageRelation.Overlay;
            this.chckbxMedicationTreatments.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            // 
            // chckbxVitals
            // 
            this.chckbxVitals.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chckbxVitals.ImageAlignment = ContentAlignment.MiddleLeft;
            this.chckbxVitals.IsChecked = false;
            this.chckbxVitals.Location = new Point(60, 37);
            this.chckbxVitals.Name = "chckbxVitals";
            this.chckbxVitals.Size = new Size(49, 17);
            this.chckbxVitals.TabIndex = 1;
            this.chckbxVitals.Text = "Vitals";
            this.chckbxVitals.TextAlignment = ContentAlignment.MiddleCenter;
            this.chckbxVitals.TextImageRelation = TextImageRelation.Overlay;
            this.chckbxVitals.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            // 
            // chckbxPhysicalTreatments
            // 
            this.chckbxPhysicalTreatments.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chckbxPhysicalTreatments.ImageAlignment = ContentAlignment.MiddleLeft;
            this.chckbxPhysicalTreatments.IsChecked = false;
            this.chckbxPhysicalTreatments.Location = new Point(60, 60);
            this.chckbxPhysicalTreatments.Name = "chckbxPhysicalTreatments";
            this.chckbxPhysicalTreatments.Size = new Size(78, 17);
            this.chckbxPhysicalTreatments.TabIndex = 2;
            this.chckbxPhysicalTreatments.Text = "Treatments";
            this.chckbxPhysicalTreatments.TextAlignment = ContentAlignment.MiddleCenter;
            this.chckbxPhysicalTreatments.TextImageRelation = TextImageRelation.Overlay;
            this.chckbxPhysicalTreatments.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            // 
            // chckbxStandingOrders
            // 
            this.chckbxStandingOrders.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chckbxStandingOrders.ImageAlignment = ContentAlignment.MiddleLeft;
            this.chckbxStandingOrders.IsChecked = false;
            this.chckbxStandingOrders.Location = new Point(60, 83);
            this.chckbxStandingOrders.Name = "chckbxStandingOrders";
            this.chckbxStandingOrders.Size = new Size(78, 17);
            this.chckbxStandingOrders.TabIndex = 3;
            this.chckbxStandingOrders.Text = "Info Orders";
            this.chckbxStandingOrders.TextAlignment = ContentAlignment.MiddleCenter;
            this.chckbxStandingOrders.TextImageRelation = TextImageRelation.Overlay;
            this.chckbxStandingOrders.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            // 
            // btnApply
            // 
            this.btnApply.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnApply.ImageAlignment = ContentAlignment.MiddleLeft;
            this.btnApply.Location = new Point(11, 122);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 23);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "Apply";
            this.btnApply.TextAlignment = ContentAlignment.MiddleCenter;
            this.btnApply.TextImageRelation = TextImageRelation.Overlay;
            this.btnApply.Click += new EventHandler(this.OnApplyButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnCancel.ImageAlignment = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(127, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlignment = ContentAlignment.MiddleCenter;
            this.btnCancel.TextImageRelation = TextImageRelation.Overlay;
            // 
            // ChooseTreatmentTypesFilter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Choose Filter";
            this.ClientSize = new Size(224, 225);
            this.Name = "ChooseTreatmentTypesFilter";
            this.ShowInTaskbar = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Choose Filter";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((ISupportInitialize)(this.chckbxMedicationTreatments)).EndInit();
            ((ISupportInitialize)(this.chckbxVitals)).EndInit();
            ((ISupportInitialize)(this.chckbxPhysicalTreatments)).EndInit();
            ((ISupportInitialize)(this.chckbxStandingOrders)).EndInit();
            ((ISupportInitialize)(this.btnApply)).EndInit();
            ((ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
