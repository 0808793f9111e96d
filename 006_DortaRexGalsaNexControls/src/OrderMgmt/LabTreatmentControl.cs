/*
 * Edits a lab treatment order inside the shared treatment-editing base control. Assigning
 * Treatment binds the object to LabTreatmentBindingSource, gives both date pickers one shared
 * dates wrapper, and fills the specimen-type and lab-type combos. The combos form a chain: the
 * chosen specimen type rebuilds the lab-type list, and each combo's selection is written back to
 * the treatment. Before saving, OnBeforeTreatmentSaved checks the specimen type, the lab type and
 * the alert minutes, and cancels with a warning if one fails. Save and Cancel are enabled only
 * while the bound treatment is dirty and the control is online.
 */
#region Includes
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Simple.Classes;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;

using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Properties;

#endregion

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
   public partial class LabTreatmentControl : PatientTreatmentBase
   {
#region Fields

       /// <summary>
       /// Lab types for the current facility, loaded only outside the designer and filtered by
       /// specimen type each time the lab-type list is rebuilt.
       /// </summary>
       private LabTypeList _labTypes;
       /// <summary>
       /// The treatment's lab type, captured before the specimen combo is set, because rebuilding
       /// the lab-type list resets the selection and its change handler writes that reset back into
       /// the treatment.
       /// </summary>
       private Guid _treatmentLabType;
#endregion

      #region Constructor

       public LabTreatmentControl():
         base()
      {
         InitializeComponent();

         if(!InDesignMode(this))
         {
            performedByControl.Init(FuncRoleType.All, SecurityRight.RecordLabs, new OrganizationInfoForRoles(SelectedALC));
            InitSpecimenAndLabTypes();
         }

         // The control stays disabled until a non-null treatment is assigned; the Treatment setter
         // enables it.
         Enabled = Treatment != null;

         UpdateExtraPanelHeight();

         // These lambdas read Treatment when validation runs, not now, so they always check
         // whichever treatment is bound at that moment.
         _requiredFieldsValidating[RequiredFieldsForOrder.Diagnosis] = () => !string.IsNullOrWhiteSpace(Treatment.Diagnosis);
         _requiredFieldsValidating[RequiredFieldsForOrder.Prescriber] = () => !string.IsNullOrWhiteSpace(Treatment.PrescriberName);
      }


       private void InitSpecimenAndLabTypes()
       {
           _labTypes = DataCache.GetLabTypes(EnvironmentInfo.CurrentFacility);
           // Every SpecimenTypes value, Unknown included, becomes a list item; its display text
           // comes from cbSpecimentType_Format.
           var array = Enum.GetValues(typeof(SpecimenTypes));
           cbSpecimentType.DataSource = array;

       }

       /// <summary>
       /// Chains to the parameterless constructor so the controls and combo lists exist before the
       /// setter runs.
       /// </summary>
       public LabTreatmentControl(LabTreatment treatment):
            this()
        {
            Treatment = treatment;
        }

      protected override void OnTreatmentSaved(Treatment newValue)
      {
         Treatment = (LabTreatment)newValue;
      }

      protected override Label TitleLabel
      {
         get { return descriptionLabel; }
      }

      protected override Control TitleControl
      {
         get { return descriptionTextBox; }
      }

      #endregion Constructor

      #region Public Properties

      public LabTreatment Treatment
      {
         get
         {
             return (LabTreatment)BaseTreatment;
         }

         set
         {
            try
            {
               SuspendLayout();
               BaseTreatment = value;
               // _loading is cleared in the finally block, so it is reset on the early return and
               // on the null path alike.
               _loading = true;

               if(BaseTreatment != null)
               {
                  Enabled = true;

                  // Data-changed events are muted while the bindings and the title box state are
                  // set up, then turned back on.
                  RaiseDataChangedEvents = false;

                   LabTreatmentBindingSource.DataSource = Treatment;
                   TreatmentSchedules = Treatment.TreatmentSchedule;

                  dtoStart.ObjectWrapper = dtoEndDate.ObjectWrapper = new TreatmentDatesWrapper(Treatment, CartGuid);

                  _lblAdminister.Visible = medPassSelectionComboBox1.Visible = SelectedALC.SepTreatments;

                  // The title stays editable for manual orders, for an empty description, or when
                  // the treatment allows title edits.
                  SetTextBoxEnabled(descriptionTextBox, BaseTreatment.IsManual || string.IsNullOrEmpty(BaseTreatment.Description) || BaseTreatment.IsTitleEditable, false);
                  RaiseDataChangedEvents = true;

                  dtoEndDate.Enabled = CanEditEndDate;
                  dtoStart.Visible = dtoEndDate.Visible = !IsTemplateOrder;
                  ctlPrescriberName.Visible = _lblPrescriber.Visible = !IsTemplateOrder;                 

                  chkAlertTime.Checked = Treatment.ShowAlertMinutes.HasValue;
                  // Shows the stored minutes if there are any, otherwise the facility default; for
                  // example, a null value with a default of 30 shows "30".
                  txtAlertMinutes.Text = (BaseTreatment.ShowAlertMinutes.HasValue
                                      ? BaseTreatment.ShowAlertMinutes.Value
                                      : SelectedALC.DefaultReminderMinutes).ToString();



                  _treatmentLabType = Treatment.LabTypeId;
                  // Setting the specimen type fires cbSpecimentType_SelectedIndexChanged. That
                  // rebuilds the lab types and may write Guid.Empty into Treatment.LabTypeId, so
                  // the saved id is re-selected on the next lines.
                  cbSpecimentType.SelectedItem = Treatment.SpecimenType;                 
                  PrepareLabTypesForSelectedSpecimenType();
                  cbLabType.SelectedValue = _treatmentLabType;


                  // The role restriction is shown when roles are already stored, or when the order
                  // is not self-administered.
                  performedByControl.Visible = !string.IsNullOrEmpty(Treatment.RestrictedRoleList) || !Treatment.SelfAdminister;               

                  return;
               }

               // A null treatment unbinds the fields and disables the control.
               Clear();
               Enabled = false;
            }
            finally
            {
               ResumeLayout();
               _loading = false;                    
            }            
         }
      }
      #endregion Public Properties

      # region Protected Methods

      protected override void CardGuidWasChanged()
      {
          // Both pickers hold the same wrapper instance, so updating the end date's wrapper also
          // updates the start date's.
          if (dtoEndDate.ObjectWrapper != null)
          {
              dtoEndDate.ObjectWrapper.CartGuid = CartGuid;
          }
      }

      #endregion

      #region Public Methods

      public void Clear()
      {
         LabTreatmentBindingSource.DataSource = null;         
      }

      #endregion

      #region Private Methods

      protected override void OnPRNStatusChanged()
      {
         // The alert-minutes row is hidden while PRN splits exist, and the minutes label follows
         // the checkbox.
         chkAlertTime.Visible = !HasPRNSplits;
         txtAlertMinutes.Visible = !HasPRNSplits;
         lblMinutes.Visible = chkAlertTime.Visible;
      }

      protected override void OnBeforeTreatmentSaved(ref bool cancel)
      {
          string message;
          // Unknown counts as no specimen type chosen.
          if(Treatment.SpecimenType == SpecimenTypes.Unknown){
              message = "Please, select the Specimen Type.";
              MessageBoxOK.ShowMessageBox("Warning", message, ParentForm, MessageBoxIcon.Warning);
              cancel = true;
              return;
          }

          // An empty id and the "other" delimiter id both count as no lab type chosen.
          if(Treatment.LabTypeId == Guid.Empty || Treatment.LabTypeId == LabType.OtherTypeDelimiterGuid){
              message = "Please, select the Lab Type.";
              MessageBoxOK.ShowMessageBox("Warning", message, ParentForm, MessageBoxIcon.Warning);
              cancel = true;
              return;
          }

         Treatment.ShowAlertMinutes = chkAlertTime.Checked? Treatment.ShowAlertMinutes : null;
         // An empty box or text that is not a whole number cancels the save with a warning.
         int alertMinutes = 0;
         if(chkAlertTime.Checked && !int.TryParse(txtAlertMinutes.Text, out alertMinutes)){
             message = "Please, enter the reminder minutes as a whole number.";
             MessageBoxOK.ShowMessageBox("Warning", message, ParentForm, MessageBoxIcon.Warning);
             cancel = true;
             return;
         }
         // Checked with "45" stores 45; when unchecked, null is stored whatever the box holds.
         Treatment.ShowAlertMinutes = chkAlertTime.Checked? (int?)alertMinutes : null;

          #region Site Rotation

          // A site rotation pattern is kept only when body location is recorded.
          if (!Treatment.RecordBodyLocation)
          {
              Treatment.SiteRotationPattern = string.Empty;
          }

          #endregion
          // The base checks run only after all the lab-specific checks pass.
          base.OnBeforeTreatmentSaved(ref cancel);
      }

        protected virtual void OnTreatmentSaved()
        {
            if (TreatmentSaved != null)
                TreatmentSaved(this, new EventArgs());
        }

      #endregion Private Methods

      #region Event Handlers

        private void LabTreatmentBindingSource_CurrentItemChanged(object sender, EventArgs e)
      {
         if(Treatment != null)
         {
            // Offline, both buttons stay off even when the treatment is dirty.
            SaveEnabled = Treatment.IsDirty && !_offline;
            CancelEnabled = Treatment.IsDirty && !_offline;
         }
         else
         {
            SaveEnabled = false;
            CancelEnabled = false;
         }
      }

      private void chkAlertTime_CheckedChanged(object sender, EventArgs e)
      {
         // The designer starts the box disabled, so it can be edited only while the checkbox is
         // checked.
         txtAlertMinutes.Enabled = chkAlertTime.Checked;
      }

      #endregion Event Handlers

        private void cbSpecimentType_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = ((SpecimenTypes)e.ListItem).Description();         
        }

        private void cbSpecimentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Events fired while the combos are being filled before a treatment is assigned are
            // ignored.
            if(Treatment == null) return;
            PrepareLabTypesForSelectedSpecimenType();
            Treatment.SpecimenType = (SpecimenTypes)cbSpecimentType.SelectedItem;         
        }

        private void PrepareLabTypesForSelectedSpecimenType()
        {
            var specimenType = (SpecimenTypes) cbSpecimentType.SelectedItem;

            cbLabType.DataSource = _labTypes.GetSortedAndReadyToShowListFor(specimenType, _treatmentLabType);
            // Clears the selection so that no lab type from the previous specimen type stays
            // selected; the setter re-selects the stored id afterwards.
            cbLabType.SelectedValue = Guid.Empty;          
        }

        private void cbLabType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(Treatment == null) return;
            // A null selection, such as an empty list, is stored as Guid.Empty, which the save
            // check then rejects.
            if(cbLabType.SelectedValue == null)
            {
                Treatment.LabTypeId = Guid.Empty;
                return;
            }          
            var id = (Guid)cbLabType.SelectedValue;
            Treatment.LabTypeId = id; 
        }

        private void OnGivenByCheckboxStateChanged(object sender, EventArgs e) 
        {
            // Self-administered orders hide the role restriction and clear its checkbox; layout is
            // suspended so the column reflows only once.
            tlpAdvancedLeftColumn.SuspendLayout();
            var isSelfAdminister = ctlGivenBy.IsSelfAdminister;
            performedByControl.Visible = !isSelfAdminister;
            performedByControl.Checked = false;    
            tlpAdvancedLeftColumn.ResumeLayout(true);
        }
   }
}
