/*
 * Shows a resident's wound together with the existing orders not yet linked to it, and links the
 * orders the user ticks. The constructor fills the header labels and binds the unlinked list to
 * the grid, whose checkbox column edits each item's IsSelected. Save gathers the ticked items into
 * LinkedOrders, sends their treatment GUIDs with the wound id and the logged-in user's contact
 * GUID in one link command, and sets DialogResult to OK only after that succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    public partial class LinkExistingOrdersToWoundDialog : SkinnedFormBase
    {
        private readonly PatientWound _patientWound;

        private TreatmentInfoForWoundList _treatForWoundList;

        /// <summary>
        /// A deferred LINQ query over the loaded list, so each enumeration of LinkedOrders re-reads
        /// IsSelected; null until Save is clicked.
        /// </summary>
        private IEnumerable<TreatmentInfoForWound> _selected;

        public IEnumerable<TreatmentInfoForWound> LinkedOrders
        {
            get { return _selected; }
        }

        public LinkExistingOrdersToWoundDialog(PatientWound patientWound, PatientInfo patient)
        {
            InitializeComponent();

            _patientWound = patientWound;

            lblResident.Text = patient.PatientFullName;
            lblWoundLocation.Text = patientWound.FullLocation;
            lblWoundType.Text = patientWound.Type.Description();

            LoadNotLinkedOrders(patient.PatientGUID, patientWound.Id);
        }

        private void LoadNotLinkedOrders(Guid patientGuid, Guid woundId)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // If this throws, _treatForWoundList stays null and the grid stays unbound; Save
                // then treats the list as empty.
                _treatForWoundList =
                    TreatmentInfoForWoundList.GetNotLinkedToWound(patientGuid, woundId);

                grdOrders.DataSource = _treatForWoundList;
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

        private void btnSave_Click(object sender, EventArgs e)
        {
            _selected = (_treatForWoundList ?? Enumerable.Empty<TreatmentInfoForWound>()).Where(x => x.IsSelected);

            if (!_selected.Any())
            {
                MessageBoxOK.ShowMessageBox("Information", "Please, select at least one order.", ParentForm);
                
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                LinkSelectedTreatmentsToWound(_selected, _patientWound);

                // Reached only when linking did not throw; on an exception the dialog stays open
                // with its result unset.
                DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                ExceptionDialog.DisplayException(exception, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void LinkSelectedTreatmentsToWound(IEnumerable<TreatmentInfoForWound> selected, PatientWound patientWound)
        {
            // Materialised here so the command receives a fixed list rather than re-running the
            // query inside the long operation.
            List<Guid> guids = selected.Select(x => x.TreatmentGuid).ToList();

            this.ExecuteLongOperation(
                () => LinkTreatmentToWoundCommand.Link(guids, patientWound.Id, UserIdentity.LoggedInUser.ContactGUID));
        }
    }
}
