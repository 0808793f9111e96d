/*
 * Provides the WinForms editor for a Behavior treatment, built on PatientTreatmentBase. Assigning
 * Treatment points medicationBindingSource at the business object. The designer bindings then
 * connect that object to the description, triggers, six intervention rows with their Med
 * checkboxes, the performed-by roles and the second-signature checkbox. Every change of the
 * binding source's current item calls onButtonState, so Save and Cancel follow the object's
 * IsDirty flag and the offline state. After a save, OnTreatmentSaved rebinds the returned object,
 * and the TreatmentSaved subscription republishes it through EventSaved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Simple.Classes;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public class BehaviorTreatmentControl : PatientTreatmentBase
    {
        /// <summary>
        /// Raised by saveButton_Click with the current Treatment as sender.
        /// </summary>
        public EventHandler EventSaved;


        public Behavior Treatment
        {
            get { return (Behavior) BaseTreatment; }
            // _loading stays true for the whole rebind and is reset in finally even if a step
            // throws. With a null value the control is disabled and only the button state is
            // refreshed; the binding source keeps its previous data source.
            set
            {
                try
                {
                    BaseTreatment = value;

                    _loading = true;
                    
                    Enabled = BaseTreatment != null;

                    ShowShiftsOnly = true;

                    ShowDosage = false;

                    if (BaseTreatment != null)
                    {
                        // Data-changed events are muted while the binding source, wrappers and
                        // schedules are swapped in, and switched back on only at the end of this
                        // branch.
                        RaiseDataChangedEvents = false;

                        medicationBindingSource.DataSource = Treatment;

                        errorProvider1.DataSource = medicationBindingSource;

                        // Both pickers share one wrapper instance, so the CartGuid update in
                        // CardGuidWasChanged reaches the start date as well.
                        dtoStart.ObjectWrapper = dtoEndDate.ObjectWrapper =
                                new TreatmentDatesWrapper(BaseTreatment, CartGuid);

                        dtoEndDate.Enabled = CanEditEndDate;

                        TreatmentSchedules = Treatment.TreatmentSchedule;

                        txtBehaviour.Enabled = true;
                        if (Treatment.IsNew) txtBehaviour.Focus();

                        RaiseDataChangedEvents = true;
                    }

                    onButtonState();

                }
                finally
                {
                    _loading = false;
                }
            }
        }

        /// <summary>
        /// The wrapper is null until a non-null Treatment has been assigned, so CartGuid changes
        /// made before that are skipped here.
        /// </summary>
        protected override void CardGuidWasChanged()
        {
            if (dtoEndDate.ObjectWrapper != null)
                dtoEndDate.ObjectWrapper.CartGuid = CartGuid;
        }

        #region Events

        /// <summary>
        /// The cast throws InvalidCastException if the saved treatment is not a Behavior; assigning
        /// it reruns the whole setter.
        /// </summary>
        protected override void OnTreatmentSaved(Treatment newValue)
        {
            Treatment = (Behavior) newValue;
        }

        #endregion

        protected override Label TitleLabel
        {
            get { return descriptionLabel; }
        }

        protected override Control TitleControl
        {
            get { return txtBehaviour; }
        }

        #region Constructors

        public BehaviorTreatmentControl()
        {
            InitializeComponent();

            // Role choices are limited to users holding the record-behaviors right within the
            // selected organization.
            performedByControl.Init(FuncRoleType.All, 
                SecurityRight.RecordBehaviors,
                new OrganizationInfoForRoles(SelectedALC));


            medicationBindingSource.CurrentItemChanged += BindingSource_CurrentItemChanged;
            TreatmentSaved += saveButton_Click;
            // Uses the base treatment at construction time, so the control starts disabled unless
            // one is already set.
            Enabled = Treatment != null;

            chkbxRequireSecondSignature.Visible = ShowSecondSigCheckbox;
            UpdateExtraPanelHeight();
        }

        #endregion

        #region Event Handlers

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (EventSaved != null)
                EventSaved(Treatment, e);


        }

      
        private void BindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            onButtonState();
        }

        private void ScheduleBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            onButtonState();
        }

        #endregion

        #region GUI Helper Methods

        /// <summary>
        /// Both buttons need a dirty object and an online state. For example, a dirty Behavior
        /// while _offline is true leaves both disabled.
        /// </summary>
        private void onButtonState()
        {
            if (Treatment != null)
            {
                SaveEnabled = Treatment.IsDirty && !_offline;
                CancelEnabled = Treatment.IsDirty && !_offline;
            }
            else
            {
                SaveEnabled = false;
                CancelEnabled = false;
            }
        }


        /// <summary>
        /// Combo box and checkbox arrays are parallel, so a sender's position selects its row. For
        /// example, interventionList3 gives idx 2 and updates medication3.
        /// </summary>
        private void intervention_SelectedIndexChanged(object sender, EventArgs e)
        {
            InterventionComboBox[] InterventionList = new InterventionComboBox[] { interventionList1, interventionList2, interventionList3, interventionList4, interventionList5, interventionListLast };
            CheckBox[] MedCheckList = new CheckBox[] { medication1, medication2, medication3, medication4, medication5, medicationLast };

            // A sender not in the list gives -1 and changes nothing.
            int idx = Array.IndexOf(InterventionList, sender);
            if (idx >= 0)
            {
                var interventionInfo = InterventionList[idx].SelectedIntervention; 

                // The checkbox stays read-only; when IsMed has no value, its previous Checked
                // state is kept.
                MedCheckList[idx].Enabled = false;
                if (interventionInfo.IsMed.HasValue)
                    MedCheckList[idx].Checked = interventionInfo.IsMed.Value;
            }

        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource medicationBindingSource;
        private System.Windows.Forms.TextBox txtBehaviour;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.BindingSource unitOfMeasureListBindingSource;
        private System.Windows.Forms.CheckBox medication1;
        private Telerik.WinControls.UI.RadTextBox txtTriggers;
        private InterventionComboBox interventionList1;
        private InterventionComboBox interventionList2;
        private InterventionComboBox interventionList3;
        private InterventionComboBox interventionListLast;
        private InterventionComboBox interventionList5;
        private InterventionComboBox interventionList4;
        private System.Windows.Forms.CheckBox medication4;
        private System.Windows.Forms.CheckBox medication5;
        private System.Windows.Forms.CheckBox medication3;
        private System.Windows.Forms.CheckBox medicationLast;
        private DateTimeOverridePicker dtoEndDate;
        private DateTimeOverridePicker dtoStart;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private System.Windows.Forms.CheckBox medication2;
        private System.Windows.Forms.Label descriptionLabel;
        private PerformedByControl performedByControl;
        private System.Windows.Forms.CheckBox chkbxRequireSecondSignature;
        private Telerik.WinControls.UI.RadButton btnCreateSplitDates;
        private Telerik.WinControls.UI.RadButton btnEditSplitDates;
        private Telerik.WinControls.UI.RadButton btnAddSplit;
        private Telerik.WinControls.UI.RadButton btnRemoveSplit;
        private Telerik.WinControls.UI.RadButton btnClearFlag;
        /// <summary>
        /// Each intervention combo box and Med checkbox is bound to its matching Intervention or
        /// Medication property on medicationBindingSource. A Checked value set in the selection
        /// handler is therefore written back to the object through those bindings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label DrugStrengthLabel;
            System.Windows.Forms.Label label1;
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo dataInfo1 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo dataInfo2 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo dataInfo3 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo dataInfo4 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo dataInfo5 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo dataInfo6 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            this.btnCreateSplitDates = new Telerik.WinControls.UI.RadButton();
            this.btnEditSplitDates = new Telerik.WinControls.UI.RadButton();
            this.btnAddSplit = new Telerik.WinControls.UI.RadButton();
            this.btnRemoveSplit = new Telerik.WinControls.UI.RadButton();
            this.btnClearFlag = new Telerik.WinControls.UI.RadButton();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.txtBehaviour = new System.Windows.Forms.TextBox();
            this.medicationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.unitOfMeasureListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.medication1 = new System.Windows.Forms.CheckBox();
            this.txtTriggers = new Telerik.WinControls.UI.RadTextBox();
            this.interventionList1 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.interventionList2 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.interventionList3 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.interventionListLast = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.interventionList5 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.interventionList4 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.medication4 = new System.Windows.Forms.CheckBox();
            this.medication5 = new System.Windows.Forms.CheckBox();
            this.medication3 = new System.Windows.Forms.CheckBox();
            this.medicationLast = new System.Windows.Forms.CheckBox();
            this.dtoEndDate = new GalsaNex.Controls.Simple.DateTimeOverridePicker();
            this.dtoStart = new GalsaNex.Controls.Simple.DateTimeOverridePicker();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.medication2 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.performedByControl = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
            this.chkbxRequireSecondSignature = new System.Windows.Forms.CheckBox();
            DrugStrengthLabel = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            this.pnlLayoutTop.SuspendLayout();
            this.pnlLayoutTopExtra.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateSplitDates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditSplitDates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitOfMeasureListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggers)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLayoutTop
            // 
            this.pnlLayoutTop.Controls.Add(this.tableLayoutPanel1);
            this.pnlLayoutTop.Controls.Add(this.dtoEndDate);
            this.pnlLayoutTop.Controls.Add(this.dtoStart);
            this.pnlLayoutTop.Controls.Add(this.txtTriggers);
            this.pnlLayoutTop.Controls.Add(label1);
            this.pnlLayoutTop.Controls.Add(this.descriptionLabel);
            this.pnlLayoutTop.Controls.Add(this.txtBehaviour);
            this.pnlLayoutTop.Controls.Add(DrugStrengthLabel);
            this.pnlLayoutTop.Size = new System.Drawing.Size(703, 160);
            this.pnlLayoutTop.TabIndex = 0;
            this.pnlLayoutTop.Controls.SetChildIndex(DrugStrengthLabel, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.txtBehaviour, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(label1, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.txtTriggers, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.dtoStart, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.dtoEndDate, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.tableLayoutPanel1, 0);

            // 
            // pnlLayoutTopExtra
            // 
            this.pnlLayoutTopExtra.Controls.Add(this.chkbxRequireSecondSignature);
            this.pnlLayoutTopExtra.Controls.Add(this.performedByControl);
            this.pnlLayoutTopExtra.Location = new System.Drawing.Point(0, 194);
            this.pnlLayoutTopExtra.Size = new System.Drawing.Size(703, 59);
            this.pnlLayoutTopExtra.TabIndex = 1;

            // 
            // DrugStrengthLabel
            // 
            DrugStrengthLabel.AutoSize = true;
            DrugStrengthLabel.Location = new System.Drawing.Point(335, 8);
            DrugStrengthLabel.Name = "DrugStrengthLabel";
            DrugStrengthLabel.Size = new System.Drawing.Size(48, 13);
            DrugStrengthLabel.TabIndex = 6;
            DrugStrengthLabel.Text = "Triggers:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 30);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(71, 13);
            label1.TabIndex = 1;
            label1.Text = "Interventions:";

            // 
            // btnCreateSplitDates
            // 
            this.btnCreateSplitDates.Location = new System.Drawing.Point(0, 0);
            this.btnCreateSplitDates.Name = "btnCreateSplitDates";
            this.btnCreateSplitDates.Size = new System.Drawing.Size(145, 23);
            this.btnCreateSplitDates.TabIndex = 0;
            this.btnCreateSplitDates.Text = "Enter Start/End Dates...";
            this.btnCreateSplitDates.Visible = false;
            // 
            // btnEditSplitDates
            // 
            this.btnEditSplitDates.Location = new System.Drawing.Point(0, 0);
            this.btnEditSplitDates.Name = "btnEditSplitDates";
            this.btnEditSplitDates.Size = new System.Drawing.Size(62, 23);
            this.btnEditSplitDates.TabIndex = 0;
            this.btnEditSplitDates.Text = "Change...";
            // 
            // btnAddSplit
            // 
            this.btnAddSplit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnAddSplit.Location = new System.Drawing.Point(0, 0);
            this.btnAddSplit.Name = "btnAddSplit";
            this.btnAddSplit.Size = new System.Drawing.Size(34, 30);
            this.btnAddSplit.TabIndex = 0;
            this.btnAddSplit.Text = "Add\r\nPart";
            // 
            // btnRemoveSplit
            // 
            this.btnRemoveSplit.Location = new System.Drawing.Point(0, 0);
            this.btnRemoveSplit.Name = "btnRemoveSplit";
            this.btnRemoveSplit.Size = new System.Drawing.Size(34, 30);
            this.btnRemoveSplit.TabIndex = 0;
            this.btnRemoveSplit.Text = "Del\r\nPart";
            // 
            // btnClearFlag
            // 
            this.btnClearFlag.Location = new System.Drawing.Point(0, 0);
            this.btnClearFlag.Name = "btnClearFlag";
            this.btnClearFlag.Size = new System.Drawing.Size(96, 26);
            this.btnClearFlag.TabIndex = 0;
            this.btnClearFlag.Text = "Clear Red Flag";


            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(8, 8);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(52, 13);
            this.descriptionLabel.TabIndex = 1;
            this.descriptionLabel.Text = "Behavior:";
            // 
            // txtBehaviour
            // 
            this.txtBehaviour.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.medicationBindingSource, "Description", true));
            this.txtBehaviour.Location = new System.Drawing.Point(66, 5);
            this.txtBehaviour.MaxLength = 250;
            this.txtBehaviour.Name = "txtBehaviour";
            this.txtBehaviour.Size = new System.Drawing.Size(263, 20);
            this.txtBehaviour.TabIndex = 0;
            // 
            // medicationBindingSource
            // 
            this.medicationBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Behavior);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.medicationBindingSource, false);
            // 
            // unitOfMeasureListBindingSource
            // 
            this.unitOfMeasureListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.Facility.UnitOfMeasureInfo);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.unitOfMeasureListBindingSource, true);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // medication1
            // 
            this.medication1.AutoSize = true;
            this.medication1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationBindingSource, "Medication1", true));
            this.medication1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.medication1.Enabled = false;
            this.medication1.Location = new System.Drawing.Point(282, 1);
            this.medication1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.medication1.Name = "medication1";
            this.medication1.Size = new System.Drawing.Size(123, 20);
            this.medication1.TabIndex = 1;
            this.medication1.Text = "Med";
            // 
            // txtTriggers
            // 
            this.txtTriggers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTriggers.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.medicationBindingSource, "Triggers", true));
            this.txtTriggers.Location = new System.Drawing.Point(389, 5);
            this.txtTriggers.MaxLength = 500;
            this.txtTriggers.Name = "txtTriggers";
            this.txtTriggers.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.txtTriggers.Size = new System.Drawing.Size(355, 22);
            this.txtTriggers.TabIndex = 1;
            this.txtTriggers.TabStop = false;
            // 
            // interventionList1
            // 
            this.interventionList1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIntervention", this.medicationBindingSource, "Intervention1", true));
            this.interventionList1.Location = new System.Drawing.Point(63, 1);
            this.interventionList1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.interventionList1.Name = "interventionList1";
            this.interventionList1.PromptForMed = false;
            this.interventionList1.SelectedIntervention = dataInfo1;
            this.interventionList1.Size = new System.Drawing.Size(213, 21);
            this.interventionList1.TabIndex = 0;
            this.interventionList1.SelectedIndexChanged += new System.EventHandler(this.intervention_SelectedIndexChanged);
            // 
            // interventionList2
            // 
            this.interventionList2.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIntervention", this.medicationBindingSource, "Intervention2", true));
            this.interventionList2.Location = new System.Drawing.Point(63, 23);
            this.interventionList2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.interventionList2.Name = "interventionList2";
            this.interventionList2.PromptForMed = false;
            this.interventionList2.SelectedIntervention = dataInfo2;
            this.interventionList2.Size = new System.Drawing.Size(213, 21);
            this.interventionList2.TabIndex = 2;
            this.interventionList2.SelectedIndexChanged += new System.EventHandler(this.intervention_SelectedIndexChanged);
            // 
            // interventionList3
            // 
            this.interventionList3.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIntervention", this.medicationBindingSource, "Intervention3", true));
            this.interventionList3.Location = new System.Drawing.Point(63, 45);
            this.interventionList3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.interventionList3.Name = "interventionList3";
            this.interventionList3.PromptForMed = false;
            this.interventionList3.SelectedIntervention = dataInfo3;
            this.interventionList3.Size = new System.Drawing.Size(213, 21);
            this.interventionList3.TabIndex = 4;
            this.interventionList3.SelectedIndexChanged += new System.EventHandler(this.intervention_SelectedIndexChanged);
            // 
            // interventionListLast
            // 
            this.interventionListLast.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIntervention", this.medicationBindingSource, "InterventionLast", true));
            this.interventionListLast.Location = new System.Drawing.Point(63, 111);
            this.interventionListLast.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.interventionListLast.Name = "interventionListLast";
            this.interventionListLast.PromptForMed = false;
            this.interventionListLast.SelectedIntervention = dataInfo4;
            this.interventionListLast.Size = new System.Drawing.Size(213, 21);
            this.interventionListLast.TabIndex = 10;
            this.interventionListLast.SelectedIndexChanged += new System.EventHandler(this.intervention_SelectedIndexChanged);
            // 
            // interventionList5
            // 
            this.interventionList5.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIntervention", this.medicationBindingSource, "Intervention5", true));
            this.interventionList5.Location = new System.Drawing.Point(63, 89);
            this.interventionList5.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.interventionList5.Name = "interventionList5";
            this.interventionList5.PromptForMed = false;
            this.interventionList5.SelectedIntervention = dataInfo5;
            this.interventionList5.Size = new System.Drawing.Size(213, 21);
            this.interventionList5.TabIndex = 8;
            this.interventionList5.SelectedIndexChanged += new System.EventHandler(this.intervention_SelectedIndexChanged);
            // 
            // interventionList4
            // 
            this.interventionList4.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIntervention", this.medicationBindingSource, "Intervention4", true));
            this.interventionList4.Location = new System.Drawing.Point(63, 67);
            this.interventionList4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.interventionList4.Name = "interventionList4";
            this.interventionList4.PromptForMed = false;
            this.interventionList4.SelectedIntervention = dataInfo6;
            this.interventionList4.Size = new System.Drawing.Size(213, 21);
            this.interventionList4.TabIndex = 6;
            this.interventionList4.SelectedIndexChanged += new System.EventHandler(this.intervention_SelectedIndexChanged);
            // 
            // medication4
            // 
            this.medication4.AutoSize = true;
            this.medication4.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationBindingSource, "Medication4", true));
            this.medication4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.medication4.Enabled = false;
            this.medication4.Location = new System.Drawing.Point(282, 67);
            this.medication4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.medication4.Name = "medication4";
            this.medication4.Size = new System.Drawing.Size(123, 20);
            this.medication4.TabIndex = 7;
            this.medication4.Text = "Med";
            // 
            // medication5
            // 
            this.medication5.AutoSize = true;
            this.medication5.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationBindingSource, "Medication5", true));
            this.medication5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.medication5.Enabled = false;
            this.medication5.Location = new System.Drawing.Point(282, 89);
            this.medication5.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.medication5.Name = "medication5";
            this.medication5.Size = new System.Drawing.Size(123, 20);
            this.medication5.TabIndex = 9;
            this.medication5.Text = "Med";
            // 
            // medication3
            // 
            this.medication3.AutoSize = true;
            this.medication3.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationBindingSource, "Medication3", true));
            this.medication3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.medication3.Enabled = false;
            this.medication3.Location = new System.Drawing.Point(282, 45);
            this.medication3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.medication3.Name = "medication3";
            this.medication3.Size = new System.Drawing.Size(123, 20);
            this.medication3.TabIndex = 5;
            this.medication3.Text = "Med";
            // 
            // medicationLast
            // 
            this.medicationLast.AutoSize = true;
            this.medicationLast.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationBindingSource, "MedicationLast", true));
            this.medicationLast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.medicationLast.Enabled = false;
            this.medicationLast.Location = new System.Drawing.Point(282, 111);
            this.medicationLast.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.medicationLast.Name = "medicationLast";
            this.medicationLast.Size = new System.Drawing.Size(123, 20);
            this.medicationLast.TabIndex = 11;
            this.medicationLast.Text = "Med";
            // 
            // dtoEndDate
            // 
            this.dtoEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtoEndDate.BackColor = System.Drawing.Color.White;
            this.dtoEndDate.DataEntryType = GalsaNex.Controls.Simple.DateTimeOverridePicker.EntryType.EndDate;
            this.dtoEndDate.IsOverridden = false;
            this.dtoEndDate.Location = new System.Drawing.Point(467, 64);
            this.dtoEndDate.Name = "dtoEndDate";
            this.dtoEndDate.ObjectWrapper = null;
            this.dtoEndDate.OriginalValue = new System.DateTime(2016, 7, 22, 21, 53, 15, 170);
            this.dtoEndDate.OverrideValue = new System.DateTime(2016, 7, 22, 21, 53, 15, 170);
            this.dtoEndDate.Size = new System.Drawing.Size(230, 32);
            this.dtoEndDate.TabIndex = 3;
            this.dtoEndDate.TimePartVisible = true;
            // 
            // dtoStart
            // 
            this.dtoStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtoStart.BackColor = System.Drawing.Color.White;
            this.dtoStart.DataEntryType = GalsaNex.Controls.Simple.DateTimeOverridePicker.EntryType.StartDate;
            this.dtoStart.IsOverridden = false;
            this.dtoStart.Location = new System.Drawing.Point(467, 31);
            this.dtoStart.Name = "dtoStart";
            this.dtoStart.ObjectWrapper = null;
            this.dtoStart.OriginalValue = new System.DateTime(2016, 7, 22, 21, 53, 15, 177);
            this.dtoStart.OverrideValue = new System.DateTime(2016, 7, 22, 21, 53, 15, 177);
            this.dtoStart.Size = new System.Drawing.Size(230, 32);
            this.dtoStart.TabIndex = 2;
            this.dtoStart.TimePartVisible = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 219F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 129F));
            this.tableLayoutPanel1.Controls.Add(this.medicationLast, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.medication5, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.medication4, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.interventionList3, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.medication3, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.interventionListLast, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.interventionList5, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.interventionList4, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.medication2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.medication1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.interventionList2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.interventionList1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel1.ForeColor = System.Drawing.Color.Black;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(85, 28);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(335, 132);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(3, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 22);
            this.label5.TabIndex = 4;
            this.label5.Text = "Additional";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(3, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 22);
            this.label7.TabIndex = 4;
            this.label7.Text = "Last";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(3, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 22);
            this.label6.TabIndex = 4;
            this.label6.Text = "Additional";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // medication2
            // 
            this.medication2.AutoSize = true;
            this.medication2.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationBindingSource, "Medication2", true));
            this.medication2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.medication2.Enabled = false;
            this.medication2.Location = new System.Drawing.Point(282, 23);
            this.medication2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.medication2.Name = "medication2";
            this.medication2.Size = new System.Drawing.Size(123, 20);
            this.medication2.TabIndex = 3;
            this.medication2.Text = "Med";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 22);
            this.label2.TabIndex = 1;
            this.label2.Text = "First";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 22);
            this.label3.TabIndex = 2;
            this.label3.Text = "Second";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 22);
            this.label4.TabIndex = 3;
            this.label4.Tag = "";
            this.label4.Text = "Additional";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // performedByControl
            // 
            this.performedByControl.DataBindings.Add(new System.Windows.Forms.Binding("RestrictedRoleList", this.medicationBindingSource, "RestrictedRoleList", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, string.Empty));
            this.performedByControl.Location = new System.Drawing.Point(11, 6);
            this.performedByControl.Name = "performedByControl";
            this.performedByControl.Size = new System.Drawing.Size(350, 22);
            this.performedByControl.TabIndex = 0;
            // 
            // chkbxRequireSecondSignature
            // 
            this.chkbxRequireSecondSignature.AutoSize = true;
            this.chkbxRequireSecondSignature.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationBindingSource, "RequireSecondSignature", true));
            this.chkbxRequireSecondSignature.Location = new System.Drawing.Point(11, 29);
            this.chkbxRequireSecondSignature.Name = "chkbxRequireSecondSignature";
            this.chkbxRequireSecondSignature.Size = new System.Drawing.Size(151, 17);
            this.chkbxRequireSecondSignature.TabIndex = 65;
            this.chkbxRequireSecondSignature.Text = "Require Second Signature";
            this.chkbxRequireSecondSignature.UseVisualStyleBackColor = true;
            // 
            // BehaviorTreatmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "BehaviorTreatmentControl";
            this.Size = new System.Drawing.Size(703, 508);
            this.pnlLayoutTop.ResumeLayout(false);
            this.pnlLayoutTop.PerformLayout();
            this.pnlLayoutTopExtra.ResumeLayout(false);
            this.pnlLayoutTopExtra.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateSplitDates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditSplitDates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitOfMeasureListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggers)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }



        #endregion
    }
}
