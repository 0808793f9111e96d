/*
 * Collects the settings for discontinuing orders: which order categories to include and the end
 * date and time to apply. The constructor builds the designer layout first and then applies
 * runtime defaults. Callers read DCDateTime and the Is...Checked properties after the dialog
 * closes. OK and Cancel close the form through the DialogResult set on each button. The ADLs and
 * Behaviors boxes are shown, and start checked, only when the current facility enables those
 * features; the other boxes start checked.
 */
namespace DortaRex.GalsaNex.Controls.Forms
{
    using System;
    using System.Windows.Forms;
    using DortaRex.GalsaNex.Objects;

    /// <summary>
    /// The dialog when discontinuing orders
    /// </summary>
    public class DCAllOrdersDialog : DortaRex.GalsaNex.Controls.BaseForms.SkinnedFormBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblTopCaption;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOK;
        private DortaRex.GalsaNex.Controls.Simple.DateTimePicker dtpDCDateTime;
        private Label lblMiddleCaption;
        private Label lblBottomCaption;
        /// <summary>
        /// Stacks the boxes top-down, so a hidden ADLs or Behaviors box leaves no gap in the list.
        /// </summary>
        private FlowLayoutPanel pnlCheckboxes;
        private CheckBox chkMeds;
        private CheckBox chkTreatments;
        private CheckBox chkVitals;
        private CheckBox chkInfoOrders;
        private CheckBox chkBehaviors;
        private CheckBox chkADLs;

        /// <summary>
        /// Initializes a new instance of the <see cref="DCAllOrdersDialog"/> class.
        /// </summary>
        public DCAllOrdersDialog()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it overwrites the designer's fixed date
            // and the designer's checked state for ADLs and Behaviors.
            InitializeControls();
        }

        /// <summary>
        /// Gets DCDateTime.
        /// </summary>
        public DateTime DCDateTime
        {
            get
            {
                // Returns whatever the picker holds when read, so read it after the dialog closes
                // to get the user's choice.
                return dtpDCDateTime.Value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether meds are checked.
        /// </summary>
        public bool IsMesChecked => chkMeds.Checked;

        /// <summary>
        /// Gets a value indicating whether IsADLsChecked.
        /// </summary>
        public bool IsADLsChecked => chkADLs.Checked;

        /// <summary>
        /// Gets a value indicating whether IsBehaviorsChecked.
        /// </summary>
        public bool IsBehaviorsChecked => chkBehaviors.Checked;

        /// <summary>
        /// Gets a value indicating whether IsInfoOrdersChecked.
        /// </summary>
        public bool IsInfoOrdersChecked => chkInfoOrders.Checked;

        /// <summary>
        /// Gets a value indicating whether IsTreatmentsChecked.
        /// </summary>
        public bool IsTreatmentsChecked => chkTreatments.Checked;

        /// <summary>
        /// Gets a value indicating whether IsVitalsChecked.
        /// </summary>
        public bool IsVitalsChecked => chkVitals.Checked;

        /// <summary>
        /// Initializes the controls on this form.
        /// </summary>
        private void InitializeControls()
        {
            dtpDCDateTime.Value = System.DateTime.Now;
            // One flag sets both visibility and check state, so a facility without ADL tracking
            // hides the box and leaves it unchecked, and IsADLsChecked then returns false.
            chkADLs.Visible = chkADLs.Checked = EnvironmentInfo.CurrentFacility.TrackADL;
            // Same rule as ADLs: behaviors are hidden and unchecked unless the facility enables
            // them.
            chkBehaviors.Visible = chkBehaviors.Checked = EnvironmentInfo.CurrentFacility.BehaviorEnabled;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only during managed disposal, and may be null
            // when no components were registered.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTopCaption = new System.Windows.Forms.Label();
            this.dtpDCDateTime = new DortaRex.GalsaNex.Controls.Simple.DateTimePicker();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.lblMiddleCaption = new System.Windows.Forms.Label();
            this.lblBottomCaption = new System.Windows.Forms.Label();
            this.pnlCheckboxes = new System.Windows.Forms.FlowLayoutPanel();
            this.chkMeds = new System.Windows.Forms.CheckBox();
            this.chkTreatments = new System.Windows.Forms.CheckBox();
            this.chkVitals = new System.Windows.Forms.CheckBox();
            this.chkInfoOrders = new System.Windows.Forms.CheckBox();
            this.chkBehaviors = new System.Windows.Forms.CheckBox();
            this.chkADLs = new System.Windows.Forms.CheckBox();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.pnlCheckboxes.SuspendLayout();
            this.SuspendLayout();
            //
            // contentPanel
            //
            this.contentPanel.Controls.Add(this.lblBottomCaption);
            this.contentPanel.Controls.Add(this.lblMiddleCaption);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.dtpDCDateTime);
            this.contentPanel.Controls.Add(this.lblTopCaption);
            this.contentPanel.Controls.Add(this.pnlCheckboxes);
            this.contentPanel.Size = new System.Drawing.Size(399, 245);
            //
            // lblTopCaption
            //
            this.lblTopCaption.AutoSize = true;
            this.lblTopCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            this.lblTopCaption.Location = new System.Drawing.Point(69, 13);
            this.lblTopCaption.Name = "lblTopCaption";
            this.lblTopCaption.Size = new System.Drawing.Size(154, 13);
            this.lblTopCaption.TabIndex = 0;
            this.lblTopCaption.Text = "This will manually DC all orders:";
            //
            // dtpDCDateTime
            //
            this.dtpDCDateTime.AllDayTimeOfDay = "00:00";
            this.dtpDCDateTime.DatePartEnabled = true;
            this.dtpDCDateTime.Location = new System.Drawing.Point(197, 134);
            this.dtpDCDateTime.Name = "dtpDCDateTime";
            this.dtpDCDateTime.Size = new System.Drawing.Size(188, 21);
            this.dtpDCDateTime.TabIndex = 0;
            this.dtpDCDateTime.TimePartVisible = true;
            this.dtpDCDateTime.Value = new System.DateTime(2011, 7, 3, 1, 0, 0, 0);
            //
            // btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(229, 202);
            this.btnOK.Name = "btnOK";
            this.btnOK.RootElement.ControlBounds = new System.Drawing.Rectangle(229, 204, 110, 24);
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(310, 202);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(310, 204, 110, 24);
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            //
            // lblMiddleCaption
            //
            this.lblMiddleCaption.AutoSize = true;
            this.lblMiddleCaption.Location = new System.Drawing.Point(69, 139);
            this.lblMiddleCaption.Name = "lblMiddleCaption";
            this.lblMiddleCaption.Size = new System.Drawing.Size(122, 13);
            this.lblMiddleCaption.TabIndex = 0;
            this.lblMiddleCaption.Text = "Desired End Date/Time:";
            //
            // lblBottomCaption
            //
            this.lblBottomCaption.AutoSize = true;
            this.lblBottomCaption.Location = new System.Drawing.Point(69, 162);
            this.lblBottomCaption.Name = "lblBottomCaption";
            this.lblBottomCaption.Size = new System.Drawing.Size(187, 39);
            this.lblBottomCaption.TabIndex = 0;
            this.lblBottomCaption.Text = "THIS CANNOT EASILY BE UNDONE\r\n\r\nClick OK to continue";
            //
            // pnlCheckboxes
            //
            this.pnlCheckboxes.Controls.Add(this.chkMeds);
            this.pnlCheckboxes.Controls.Add(this.chkTreatments);
            this.pnlCheckboxes.Controls.Add(this.chkVitals);
            this.pnlCheckboxes.Controls.Add(this.chkInfoOrders);
            this.pnlCheckboxes.Controls.Add(this.chkBehaviors);
            this.pnlCheckboxes.Controls.Add(this.chkADLs);
            this.pnlCheckboxes.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlCheckboxes.Location = new System.Drawing.Point(82, 28);
            this.pnlCheckboxes.Name = "pnlCheckboxes";
            this.pnlCheckboxes.Size = new System.Drawing.Size(121, 103);
            this.pnlCheckboxes.TabIndex = 28;
            //
            // chkMeds
            //
            this.chkMeds.AutoSize = true;
            this.chkMeds.Checked = true;
            this.chkMeds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMeds.Location = new System.Drawing.Point(0, 0);
            this.chkMeds.Margin = new System.Windows.Forms.Padding(0);
            this.chkMeds.Name = "chkMeds";
            this.chkMeds.Size = new System.Drawing.Size(52, 17);
            this.chkMeds.TabIndex = 0;
            this.chkMeds.Text = "Meds";
            this.chkMeds.UseVisualStyleBackColor = true;
            //
            // chkTreatments
            //
            this.chkTreatments.AutoSize = true;
            this.chkTreatments.Checked = true;
            this.chkTreatments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTreatments.Location = new System.Drawing.Point(0, 17);
            this.chkTreatments.Margin = new System.Windows.Forms.Padding(0);
            this.chkTreatments.Name = "chkTreatments";
            this.chkTreatments.Size = new System.Drawing.Size(79, 17);
            this.chkTreatments.TabIndex = 1;
            this.chkTreatments.Text = "Treatments";
            this.chkTreatments.UseVisualStyleBackColor = true;
            //
            // chkVitals
            //
            this.chkVitals.AutoSize = true;
            this.chkVitals.Checked = true;
            this.chkVitals.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVitals.Location = new System.Drawing.Point(0, 34);
            this.chkVitals.Margin = new System.Windows.Forms.Padding(0);
            this.chkVitals.Name = "chkVitals";
            this.chkVitals.Size = new System.Drawing.Size(51, 17);
            this.chkVitals.TabIndex = 2;
            this.chkVitals.Text = "Vitals";
            this.chkVitals.UseVisualStyleBackColor = true;
            //
            // chkInfoOrders
            //
            this.chkInfoOrders.AutoSize = true;
            this.chkInfoOrders.Checked = true;
            this.chkInfoOrders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInfoOrders.Location = new System.Drawing.Point(0, 51);
            this.chkInfoOrders.Margin = new System.Windows.Forms.Padding(0);
            this.chkInfoOrders.Name = "chkInfoOrders";
            this.chkInfoOrders.Size = new System.Drawing.Size(120, 17);
            this.chkInfoOrders.TabIndex = 3;
            this.chkInfoOrders.Text = "Informational Orders";
            this.chkInfoOrders.UseVisualStyleBackColor = true;
            //
            // chkBehaviors
            //
            this.chkBehaviors.AutoSize = true;
            this.chkBehaviors.Checked = true;
            this.chkBehaviors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBehaviors.Location = new System.Drawing.Point(0, 68);
            this.chkBehaviors.Margin = new System.Windows.Forms.Padding(0);
            this.chkBehaviors.Name = "chkBehaviors";
            this.chkBehaviors.Size = new System.Drawing.Size(73, 17);
            this.chkBehaviors.TabIndex = 4;
            this.chkBehaviors.Text = "Behaviors";
            this.chkBehaviors.UseVisualStyleBackColor = true;
            //
            // chkADLs
            //
            this.chkADLs.AutoSize = true;
            this.chkADLs.Checked = true;
            this.chkADLs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkADLs.Location = new System.Drawing.Point(0, 85);
            this.chkADLs.Margin = new System.Windows.Forms.Padding(0);
            this.chkADLs.Name = "chkADLs";
            this.chkADLs.Size = new System.Drawing.Size(52, 17);
            this.chkADLs.TabIndex = 5;
            this.chkADLs.Text = "ADLs";
            this.chkADLs.UseVisualStyleBackColor = true;
            //
            // DCAllOrdersDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "DC All Orders";
            this.ClientSize = new System.Drawing.Size(411, 301);
            this.Name = "DCAllOrdersDialog";
            this.Text = "DC All Orders";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.pnlCheckboxes.ResumeLayout(false);
            this.pnlCheckboxes.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
