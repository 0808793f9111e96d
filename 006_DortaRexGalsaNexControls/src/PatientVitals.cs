/*
 * Shows a patient's photo and one table row per known vital sign, with its last value, its date,
 * and Record and History buttons. Setting Patient drives everything. When the patient changes it
 * picks the facility's visibility options and the photo. LoadVitals then builds the rows once,
 * shows or hides them, and fills them from the patient's vital list. Each row's controls live in a
 * VitalControlSet kept in _controlDict under its vital code, and both buttons carry that set in
 * Tag. The click handlers use it to know which vital was pressed, and reload all rows after a
 * dialog records or changes a value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls
{
   public partial class PatientVitals : Base
   {
      #region Sub-class

      /// <summary>
      /// Groups the controls of one vital row. Index is the row in tblData whose RowStyle
      /// SetupVisibility resizes, and VitalCode is the key used both in _controlDict and to match
      /// entries from PatientVitalList.
      /// </summary>
      private class VitalControlSet
      {
         public string VitalCode;
         public string VitalText;
         public Label TitleLabel;
         public Label ValueLabel;
         public Label DateLabel;
         public Label CaregiverLabel;
         public Telerik.WinControls.UI.RadButton RecordButton;
         public Telerik.WinControls.UI.RadButton HistoryButton;

         public int Index;
      }

      #endregion

      private Patient _patient;
      private PatientVitalsToShow _visibilityOptions;
      /// <summary>
      /// Guards InitControls so rows and click handlers are built only once per control instance,
      /// even though LoadVitals runs on every non-null Patient assignment.
      /// </summary>
      private bool _controlsInitialized;
      /// <summary>
      /// Height in pixels of each visible vital row; hidden rows get height 0, so tblData's height
      /// is the visible count times this value.
      /// </summary>
      private const int ROW_HEIGH = 35;
      /// <summary>
      /// Created on first load by InitControls and null until then, which is why Clear checks it
      /// before use.
      /// </summary>
      private Dictionary<string, VitalControlSet> _controlDict;

      #region Construction

      public PatientVitals()
      {
         InitializeComponent();
      }

      #endregion

      #region Public Methods

      public Patient Patient
      {
         get { return _patient; }
         // Null blanks the values and disables the control. A non-null patient with the same GUID
         // as the current one keeps the old visibility options and picture but still reloads the
         // vitals, so reassigning the same patient refreshes the rows.
         set
         {
            if (value == null)
            {
               Clear();
               _patient = value;
            }
            else
            {
               if (_patient == null || _patient.GUID != value.GUID)
               {
                  _patient = value;

                  // Without a current facility, an empty string is passed as the list of vitals to
                  // show.
                  _visibilityOptions =
                     PatientVitalsToShow.GetPatientVitals(EnvironmentInfo.CurrentFacility != null
                                                             ? EnvironmentInfo.CurrentFacility.PatientVitalsShown
                                                             : "");
                  // Falls back to the built-in placeholder image when the patient has no picture.
                  picturePictureBox.Image = _patient.Picture ?? Resources.nophoto2;
               }
               LoadVitals();
            }
            Enabled = _patient != null;
         }
      }

      #endregion

      #region Private Methods


      /// <summary>
      /// Blanks the value, date and caregiver text and disables both buttons in each row; the rows
      /// stay built and keep their current visibility.
      /// </summary>
      private void Clear()
      {
         if (_controlDict != null)
         {
            foreach (var control in _controlDict.Values)
            {
               control.ValueLabel.Text =
                  control.CaregiverLabel.Text = control.DateLabel.Text = "";
               control.HistoryButton.Enabled =
                  control.RecordButton.Enabled = false;
            }
         }
      }

      /// <summary>
      /// Rows must exist before SetupVisibility reads _controlDict, so InitControls runs first.
      /// When _offline is set, the rows are laid out but keep whatever text and button state they
      /// already had.
      /// </summary>
      private void LoadVitals()
      {
         InitControls();
         SetupVisibility();

         if (!_offline)
         {
            var vitals = PatientVitalList.Get(_patient.GUID);
            foreach (var keyVal in _controlDict)
            {
               // A vital code missing from the patient's list blanks its row rather than leaving a
               // previous patient's value showing.
               var vital = vitals.FirstOrDefault(x => x.VitalCode == keyVal.Key);

               var controls = keyVal.Value;
               if (vital != null)
               {
                  controls.ValueLabel.Text = vital.GetValueToDisplay("0.###");
                  // A vital with no recorded time shows n/a as its date.
                  controls.DateLabel.Text = vital.LastRecordedTime.HasValue ? vital.LastRecordedTime.Value.ToShortDateString() : "n/a";
                  controls.CaregiverLabel.Text = vital.LastContactFullName;
               } else
               {
                  controls.ValueLabel.Text = "";
                  controls.DateLabel.Text = "";
                  controls.CaregiverLabel.Text = "";
               }
               controls.HistoryButton.Enabled = !_offline;
               // Recording also needs the RecordVitals right; history does not.
               controls.RecordButton.Enabled = !_offline && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordVitals);

            }
         }
      }

      /// <summary>
      /// All six controls of a row follow one visibility flag from _visibilityOptions. Layout is
      /// suspended so the row height changes apply in one pass, and the finally block resumes it
      /// even if a lookup throws. Example: with 7 rows of which 3 are visible, tblData's height
      /// becomes 3 * 35 = 105.
      /// </summary>
      private void SetupVisibility()
      {
         tblData.SuspendLayout();
         try
         {
            var vitalRows = 0;
            foreach (var control in _controlDict)
            {
               var vitalVisisble = _visibilityOptions.GetObjectVisibility(control.Key);

               control.Value.CaregiverLabel.Visible = vitalVisisble;
               control.Value.DateLabel.Visible = vitalVisisble;
               control.Value.HistoryButton.Visible = vitalVisisble;
               control.Value.RecordButton.Visible = vitalVisisble;
               control.Value.ValueLabel.Visible = vitalVisisble;
               control.Value.TitleLabel.Visible = vitalVisisble;
               if (vitalVisisble)
               {
                  tblData.RowStyles[control.Value.Index].Height = ROW_HEIGH;
                  ++vitalRows;
               }
               else
               {
                  tblData.RowStyles[control.Value.Index].Height = 0;
               }
            }
            tblData.Height = vitalRows*ROW_HEIGH;
         }
         finally
         {
            tblData.ResumeLayout();
         }

      }

      #region Implementation of init labels

      /// <summary>
      /// Builds one row per entry from the vitals description provider, in its order, using the
      /// entry's key as the vital code and its value as the title. The designer's single row style
      /// is cleared first so that row indices start at 0.
      /// </summary>
      private void InitControls()
      {
         if (!_controlsInitialized)
         {
            tblData.RowStyles.Clear();
            _controlDict = new Dictionary<string, VitalControlSet>();

            var allAvalidableVitla = ClientVitalSignsProvider.Instance.GetVitalsDescription();
            var idx = 0;
            foreach (var vital in allAvalidableVitla)
            {
               AddVital(idx, vital.Key, vital.Value);
               ++idx;
            }

            _controlsInitialized = true;
         }
      }

      /// <summary>
      /// Adds absolute row styles until one exists at idx, so RowStyles[idx] is valid for
      /// SetupVisibility. Column 0 is left empty; the title, value, date and the two buttons fill
      /// columns 1 to 5. A repeated vital code makes the dictionary Add throw.
      /// </summary>
      private void AddVital(int idx, string name, string title)
      {
         while (tblData.RowStyles.Count <= idx)
         {
             tblData.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGH));
         }

        var vitalControls = CreateControlsForVital(name, title, idx);
         tblData.Controls.Add(vitalControls.TitleLabel, 1, idx);
         tblData.Controls.Add(vitalControls.ValueLabel, 2, idx);
         tblData.Controls.Add(vitalControls.DateLabel, 3, idx);
         tblData.Controls.Add(vitalControls.RecordButton, 4, idx);
         tblData.Controls.Add(vitalControls.HistoryButton, 5, idx);
         vitalControls.RecordButton.Click += RecordButton_Click;
         vitalControls.HistoryButton.Click += HistoryButton_Click;

         _controlDict.Add(name, vitalControls);
      }

      /// <summary>
      /// Opens the history dialog for the vital whose set is in the button's Tag, and reloads all
      /// rows only if the dialog reports changes. Errors are shown in a dialog, and the cursor is
      /// reset in every case.
      /// </summary>
      private void HistoryButton_Click(object sender, EventArgs e)
      {
         try
         {
            Cursor = Cursors.WaitCursor;
            var vitalControls = (VitalControlSet)((Telerik.WinControls.UI.RadButton)sender).Tag;
            var dialogHistory = new PatientVitalHistoryDialog();

            var dlgRes = dialogHistory.ShowDialog(ParentForm, _patient, vitalControls.VitalCode, vitalControls.VitalText);
            if (dialogHistory.HasChanges)
            {
               LoadVitals();
            }
         }
         catch (Exception ex)
         {
            ExceptionDialog.DisplayException(ex, ParentForm);
         }
         finally
         {
            Cursor = Cursors.Default;
         }
      }

      /// <summary>
      /// The record dialog is shown before the wait cursor and the try block, so any result other
      /// than OK returns without logging; only the logging and the reload are guarded.
      /// </summary>
      private void RecordButton_Click(object sender, EventArgs e)
      {
         var vitalControls = (VitalControlSet)((Telerik.WinControls.UI.RadButton)sender).Tag;

         var dialogEx = new AddPatientVitalExtendedDialog();
         var dlgRes = dialogEx.ShowDialog(ParentForm, _patient, vitalControls.VitalText, vitalControls.VitalCode);
         if (dlgRes != System.Windows.Forms.DialogResult.OK) return;

         try
         {
            Cursor = Cursors.WaitCursor;

            // A negative number from the dialog is sent as null, so Numeric2 = -1 records no
            // second value. The logged-in user's contact GUID is passed twice, and the time comes
            // from the local clock.
            LogPatientVitalCommand.LogForPatient(_patient.GUID,
                                                 vitalControls.VitalCode,
                                                 dialogEx.RawValue,
                                                 dialogEx.Numeric1 >= 0 ? (decimal?)dialogEx.Numeric1 : null,
                                                 dialogEx.Numeric2 >= 0 ? (decimal?)dialogEx.Numeric2 : null,
                                                 UserIdentity.LoggedInUser.ContactGUID,
                                                 null, null,
                                                 DateTime.Now,
                                                 UserIdentity.LoggedInUser.ContactGUID);
            LoadVitals();
         }
         catch (Exception ex)
         {
            ExceptionDialog.DisplayException(ex, ParentForm);
         }
         finally
         {
            Cursor = Cursors.Default;
         }
      }


      /// <summary>
      /// The value label gets a bold copy of the control's current font. Both buttons store the
      /// whole set in Tag, which is how the click handlers map a sender back to its vital.
      /// </summary>
      private VitalControlSet CreateControlsForVital(string vitalName, string vitalTitle, int index)
      {
         var result = new VitalControlSet
                         {
                            VitalCode = vitalName,
                            VitalText = vitalTitle,
                            Index = index
                         };

         result.TitleLabel = new Label
                            {
                               Text = vitalTitle,
                               TextAlign = ContentAlignment.MiddleLeft,
                               AutoEllipsis = true,
                               Dock = DockStyle.Fill
                            };
         result.ValueLabel = new Label
                            {
                               Text = "",
                               TextAlign = ContentAlignment.MiddleLeft,
                               Font = new Font(Font, FontStyle.Bold),
                               AutoEllipsis = true,
                               Dock = DockStyle.Fill
                            };
         result.DateLabel = new Label
                            {
                               Text = "",
                               TextAlign = ContentAlignment.MiddleLeft,
                               Dock = DockStyle.Fill
                            };

         result.CaregiverLabel = new Label
                         {
                            Text = "",
                            TextAlign = ContentAlignment.MiddleLeft,
                            Dock = DockStyle.Fill
                         };
         result.RecordButton = new Telerik.WinControls.UI.RadButton {Text = "Record", Tag = result, AutoSize = true};
         result.HistoryButton = new Telerik.WinControls.UI.RadButton { Text = "History", Tag = result, AutoSize = true };

         ttMain.SetToolTip(result.HistoryButton, "History for " + result.VitalText);
         ttMain.SetToolTip(result.RecordButton, "Record new " + result.VitalText);

         return result;
      }

      #endregion

      /// <summary>
      /// Disabling the data table also disables every row's buttons while offline.
      /// </summary>
      public override void SetOfflineState(bool offline)
      {
         tblData.Enabled = !offline;
      }

      #endregion
   }
}
