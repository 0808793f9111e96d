/*
 * Shows a patient's wounds in a grid and, for the selected wound, a lower tabbed panel with care
 * plan, assessments, care history and attachments controls. Setting Patient checks the user's
 * create and resolve rights, clears the selection and loads the wound list. Grid selection flows
 * through OnSelectedWoundChanged, which expands the lower panel and passes the wound only to the
 * control on the visible tab. Adding, editing and changing status, as well as a wound change from
 * the assessments control, all apply edits, save the collection, reload the grid under the
 * resolved-wounds filter and then reselect the wound by Id.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
   public partial class PatienWoundManagementControl : Base, IPatientLazyLoadControl
   {
      #region variables

      private PatientInfo _patient;
      private bool _canAddWound;
      private bool _canResolveWound;
      /// <summary>
      /// True only while LoadWounds assigns the grid's DataSource, so the CurrentRowChanging
      /// handler can block row changes during binding.
      /// </summary>
      private bool _isInBindingData;
      /// <summary>
      /// Replaced by a new collection on every reload, so rows and wounds held from before a reload
      /// belong to the old list.
      /// </summary>
      private PatientWounds _wounds;
      private PatientWound _selectedWound;

      #endregion
      
      public PatienWoundManagementControl()
      {
         InitializeComponent();

         // Going through the setter with null disables the control, clears both rights and the
         // grid, and passes null to every child control.
         Patient = null;

         //Hide the lower panel
         splitContainer.Panel2Collapsed = true;

         ctlWoundAttachments.AttachmentsWasChanged += (obj, arg) =>
                                       {
                                          grdWound.MasterTemplate.Refresh();
                                          ctlAssessments.UpdateAssessments();
                                       };

         ctlAssessments.AttachmentsWasChanged += (obj, arg) =>
                                       {
                                          grdWound.MasterTemplate.Refresh();
                                          ctlWoundAttachments.UpdateAttachments();
                                       };

         ctlAssessments.WoundsWasChanged += (obj, arg) =>
         {
            // The Id is captured before the reload because LoadWounds builds new wound objects, so
            // the row can only be found again by Id.
            var lastSelectedGUID = _selectedWound.Id;
            _selectedWound.ApplyEdit();
            _wounds.ApplyEdit();

            _wounds.Save();
            LoadWounds(_patient.PatientGUID, chkShowResolvedWounds.Checked);
            SetRowSelectionByRowId(lastSelectedGUID);
         };

         ctlAssessments.AttachmentSelected += (s, g) =>
                                       {
                                          tabViewLab.SelectedPage = pageAttachments;
                                          ctlWoundAttachments.SelectAttachment(g);
                                       };

         grdWound.CurrentRowChanging += (obj, arg) =>
                                       {
                                          // Cancelling here stops the grid from moving its current
                                          // row while a new DataSource is being bound.
                                          arg.Cancel = _isInBindingData;
                                       };

         HistoryFrm.CurrenInstance.HistoryWasChanged += CurrenInstance_HistoryWasChanged;
      }


      #region IPatientLazyLoadControl implemenation

      private void OnSelectedWoundChanged(PatientWound selectedWound)
      {
         // The lower panel is shown only while a wound is selected; a null wound collapses it.
         splitContainer.Panel2Collapsed = selectedWound == null;

         this.ExecuteLongOperation(() =>
         {
            _selectedWound = selectedWound;

            // Care history is reassigned only when the wound really changes, so reselecting the
            // same wound after a reload keeps the current tab. The history then picks the start
            // tab: Care Plan if it is empty, otherwise Care History.
            if (_selectedWound != null && ctlCareHistory.PatientWound?.Id != _selectedWound.Id)
            {
               ctlCareHistory.PatientWound = _selectedWound;

               tabViewLab.SelectedPage = ctlCareHistory.IsHistoryEmpty ? pageCarePlan : pageCareHistory;
            }

            // Editing needs the create right, and changing status needs the resolve right; both
            // also need a selected wound.
            btnViewEditWound.Enabled = selectedWound != null && _canAddWound;
            btnChangeStatusWound.Enabled = selectedWound != null && _canResolveWound;

            // for selected tab set selected wound
            SetSelectedWoundForActiveTab();
         });


      }

      /// <summary>
      /// Only the visible tab's control gets the wound; the other tabs get it when
      /// tabViewLab_SelectedPageChanged runs this again.
      /// </summary>
      private void SetSelectedWoundForActiveTab()
      {
         this.ExecuteLongOperation(() =>
         {
            if (tabViewLab.SelectedPage == pageAssessments)
            {
               ctlAssessments.PatientWound = _selectedWound;
            }
            if (tabViewLab.SelectedPage == pageCareHistory)
            {
               ctlCareHistory.PatientWound = _selectedWound;
            }
            if (tabViewLab.SelectedPage == pageCarePlan)
            {
               ctlCarePlan.PatientWound = _selectedWound;
            }
            if (tabViewLab.SelectedPage == pageAttachments)
            {
               ctlWoundAttachments.PatientWound = _selectedWound;
            }
         });
      }

      private void CurrenInstance_HistoryWasChanged(object sender, System.EventArgs e)
      {
         // Clearing the hidden Care History control makes its Id differ from the selection, so the
         // next OnSelectedWoundChanged assigns the wound again and the history is reloaded.
         if (tabViewLab.SelectedPage != pageCareHistory)
         {
            ctlCareHistory.PatientWound = null;
         }
      }

      public PatientInfo Patient
      {
         get
         { 
            return _patient;
         }
         set
         {
            _patient = value;

            ctlCarePlan.Patient = Patient;
            ctlWoundAttachments.Patient = Patient;
            ctlCareHistory.Patient = Patient;
            ctlAssessments.Patient = Patient;

            if (_patient == null)
            {
               this.Enabled = false;
               _canAddWound = _canResolveWound = false;
               grdWound.DataSource = null;
               _wounds = null;
            }
            else
            {
               // Both rights are checked against this patient, so they are computed again each
               // time Patient is set.
               _canAddWound = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.CreateWound, _patient);
               _canResolveWound = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ResolveWound, _patient);
               this.Enabled = true;
               btnAddWound.Enabled = _canAddWound;

               // Resetting to no wound collapses the lower panel and disables View/Edit and Change
               // Status until a row is selected.
               OnSelectedWoundChanged(null);

               this.ExecuteLongOperation(() =>
               {
                  LoadWounds(Patient.PatientGUID, chkShowResolvedWounds.Checked);
               });

            }
         }

      }



      private void LoadWounds(Guid patientGuid, bool showResolved)
      {
         // Each call creates a new collection and attaches a new ListChanged handler to it.
         _wounds = PatientWounds.GetForPatient(patientGuid, showResolved);

         _wounds.ListChanged += (sender, args) =>
         {
            // Invoke runs the grid refresh on the control's own thread.
            this.Invoke(new System.Action(() => grdWound.MasterTemplate.Refresh()));
         };

         // The finally block clears the flag even when binding throws, so the grid does not stay
         // stuck with row changes blocked.
         try
         {
            _isInBindingData = true;
            grdWound.DataSource = _wounds;
         }
         finally
         {
            _isInBindingData = false;
         }

      }
      #endregion




      private void btnAddWound_Click(object sender, System.EventArgs e)
      {
         this.ExecuteLongOperation(() =>
         {
            // The dialog edits a separate wound; only on OK are its fields copied into a new item
            // made by _wounds.Add().
            PatientWound wound = new PatientWound();
            using (AddWoundDialog dlg = new AddWoundDialog(wound, _patient.PatientFullName, true))
            {
               if (dlg.ShowDialog() == DialogResult.OK)
               {
                  this.ExecuteLongOperation(() =>
                  {
                     _wounds.Add().CopyFields(wound);
                     wound.ApplyEdit();
                     _wounds.ApplyEdit();
                     // Save returns the saved collection, which replaces _wounds. The new wound is
                     // read from the last index; with three existing wounds, it is read at index
                     // 3.
                     _wounds = _wounds.Save();

                     //Capture the ID of the new wound and pass this to the reload func
                     var newRowID = _wounds[_wounds.Count - 1].Id;
                     LoadWounds(_patient.PatientGUID, chkShowResolvedWounds.Checked);
                     SetRowSelectionByRowId(newRowID);
                  });

               }
               else
               {
                  _wounds.Remove(wound);
               }
            }

         });

      }

      private void btnViewEditWound_Click(object sender, System.EventArgs e)
      {
         this.ExecuteLongOperation(() =>
         {
            using (var dlg = new AddWoundDialog(_selectedWound, _patient.PatientFullName, false))
            {
               if (dlg.ShowDialog() == DialogResult.OK)
               {
                  this.ExecuteLongOperation(() =>
                  {
                     // The dialog edits _selectedWound in place; ApplyEdit commits those edits
                     // before the collection is saved.
                     var lastSelectedGUID = _selectedWound.Id;
                     _selectedWound.ApplyEdit();
                     _wounds.ApplyEdit();

                     _wounds.Save();
                     LoadWounds(_patient.PatientGUID, chkShowResolvedWounds.Checked);
                     SetRowSelectionByRowId(lastSelectedGUID);
                  });

               }
            }
         });
      }

      private void SetRowSelectionByRowId(Guid id)
      {
         // The first row whose wound has the given Id becomes current and selected. If no row
         // matches, for example a resolved wound hidden by the filter, the selection stays empty.
         grdWound.ClearSelection();

         foreach (GridViewRowInfo row in grdWound.Rows)
         {
            PatientWound wound = row.DataBoundItem as PatientWound;
            if (wound != null && wound.Id == id)
            {
               row.IsCurrent = row.IsSelected = true;
               return;
            }
         }
      }

      private void grdWound_SelectionChanged(object sender, System.EventArgs e)
      {
         PatientWound wound = null;
         // When no rows are selected the wound stays null, and OnSelectedWoundChanged collapses
         // the lower panel.
         if (grdWound.SelectedRows.Count > 0)
         {
            wound = grdWound.SelectedRows[0].DataBoundItem as PatientWound;
         }

         OnSelectedWoundChanged(wound);
      }


      private void btnChangeStatusWound_Click(object sender, System.EventArgs e)
      {
         this.ExecuteLongOperation(() =>
         {
            // The dialog receives the selected wound together with the patient's name and GUID;
            // any edits it makes are committed below only on OK.
            using (var dlg = new ChangeStatusWoundDialog(_selectedWound, _patient.PatientFullName, _patient.PatientGUID))
            {
               if (dlg.ShowDialog() == DialogResult.OK)
               {
                  var currentID = _selectedWound.Id;
                  //Apply edits made by dlg to the actual row in the grid
                  _selectedWound.ApplyEdit();
                  _wounds.ApplyEdit();

                  //Save the changes to the database
                  _wounds.Save();
                  //Reload the grid
                  LoadWounds(_patient.PatientGUID, chkShowResolvedWounds.Checked);
                  SetRowSelectionByRowId(currentID);
               }
            }
         });
      }

      private void chkShowResolvedWounds_CheckedChanged(object sender, System.EventArgs e)
      {
         this.ExecuteLongOperation(() =>
         {
            // The grid is rebound with the new filter, and no earlier row is reselected
            // afterwards.
            LoadWounds(_patient.PatientGUID, chkShowResolvedWounds.Checked);
         });
      }

      private void tabViewLab_SelectedPageChanged(object sender, System.EventArgs e)
      {
         // Passes the current wound to the control on the page that just became visible.
         SetSelectedWoundForActiveTab();
      }
   }
}
