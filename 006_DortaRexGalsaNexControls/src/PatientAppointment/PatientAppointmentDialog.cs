/*
 * Shows, edits, adds or deletes one resident appointment around an embedded appointment editor.
 * Each public entry point fills the editor through the private Show, sets which buttons appear,
 * and blocks in ShowDialog. Save and Delete call PatientAppointmentProvider and set DialogResult
 * to OK; the caller then reads ModifiedAppointment or AppointmentWasDeleted. Save stays disabled
 * until the editor reports a valid change and, when adding, a resident is chosen. UpdateButtons
 * reruns on every editor property change and every resident selection change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using GalsaNex.CSMIntegration.Poviders;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.PatientAppointment
{
    /// <summary>
    /// One resident appointment in a dialog (the appointment editor, PatientApointmentControl):
    /// view it, edit it, delete it, or add a new one for a resident of the given carts. Save and
    /// Delete store the change and close with OK.
    /// </summary>
    public class PatientAppointmentDialog : SkinnedFormBase
    {
        private PatientApointmentControl ctlAppointment;
        private Label lblResident;
        private ComboBox cbResident;
        private RadButton btnSave;
        private RadButton btnDelete;
        private RadButton btnCancel;

        public PatientAppointmentDialog()
        {
            InitializeComponent();
            // Every change in the editor re-evaluates whether Save may be enabled.
            ctlAppointment.PropertyHasChanged += (s, e) => UpdateButtons();
        }

        /// <summary>
        /// True when the shown appointment was deleted.
        /// </summary>
        public bool AppointmentWasDeleted { get; private set; }

        /// <summary>
        /// The appointment as saved.
        /// </summary>
        public Objects.ReadOnly.PatientAppointment.PatientAppointment ModifiedAppointment { get; private set; }

        public DialogResult ViewAppointment(IEnumerable<Guid> cartGuids, Objects.ReadOnly.PatientAppointment.PatientAppointment appointment)
        {
            // Show(…, false) hides Save and Delete, and the editor is switched to view mode only
            // after it has been filled.
            Show(appointment, false);
            ctlAppointment.SetInViewMode();
            return ShowDialog();
        }

        public DialogResult EditAppointment(IEnumerable<Guid> cartGuids, Objects.ReadOnly.PatientAppointment.PatientAppointment appointment)
        {
            // Save and Delete are shown, but Save is enabled only once the editor holds a valid
            // change.
            Show(appointment, true);
            return ShowDialog();
        }

        /// <summary>
        /// A new appointment at the given time, for one of the residents of the carts (of the
        /// facility when no cart is given).
        /// </summary>
        public DialogResult AddNewAppointment(IEnumerable<Guid> cartGuids, DateTime start, DateTime end)
        {
            // A null cart list is treated as one Guid.Empty cart, which loads the whole facility's
            // residents. Residents found in several carts are kept once by PatientGUID, the first
            // found, and then sorted by name; for example, carts A and B both holding resident X
            // give X once.
            var residents = (cartGuids ?? new[] { Guid.Empty })
                .SelectMany(cart => cart == Guid.Empty
                    ? GetPatientsWithNameAndRoomCommand.Get(EnvironmentInfo.CurrentFacility.OrganizationId)
                    : GetPatientsWithNameAndRoomCommand.Get(cart))
                .GroupBy(p => p.PatientGUID).Select(g => g.First())
                .OrderBy(p => p.PatientFullName).ToList();
            cbResident.DisplayMember = "PatientFullName";
            cbResident.DataSource = residents;
            // No resident is preselected, so Save stays disabled until one is picked.
            cbResident.SelectedIndex = -1;
            lblResident.Visible = cbResident.Visible = true;

            // The new appointment has a Guid.Empty Id, which makes Show caption it "New
            // Appointment" and makes Save add rather than update. The duration is truncated to
            // whole minutes: 9:00 to 9:45:30 gives 45.
            Show(new Objects.ReadOnly.PatientAppointment.PatientAppointment
            {
                ScheduledDateTime = start,
                DurationMinutes = (int)(end - start).TotalMinutes
            }, true);
            // Show made Delete visible because editable is true; an appointment not yet stored has
            // nothing to delete.
            btnDelete.Visible = false;
            return ShowDialog();
        }

        private void Show(Objects.ReadOnly.PatientAppointment.PatientAppointment appointment, bool editable)
        {
            // Stored appointments are captioned with the resident's names and the title.
            Caption = appointment.Id == Guid.Empty ? "New Appointment" : appointment.LastFirstNames + ": " + appointment.Title;
            ctlAppointment.PatientAppointment = appointment;
            btnSave.Visible = btnDelete.Visible = editable;
            UpdateButtons();
        }

        private PatientNameAndRoom SelectedResident
        {
            get { return cbResident.SelectedItem as PatientNameAndRoom; }
        }

        private void UpdateButtons()
        {
            // The resident condition only applies while the resident combo is visible, which is
            // only in add mode.
            btnSave.Enabled = ctlAppointment.IsChanged && ctlAppointment.IsInValidState
                              && (!cbResident.Visible || SelectedResident != null);
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var appointment = ctlAppointment.PatientAppointment;
                // A Guid.Empty Id only comes from AddNewAppointment, where Save is enabled only
                // with a resident chosen, so SelectedResident is set here.
                if (appointment.Id == Guid.Empty)
                {
                    appointment.PatientId = SelectedResident.PatientGUID;
                    ModifiedAppointment = PatientAppointmentProvider.AddAppointment(appointment);
                }
                else
                {
                    ModifiedAppointment = PatientAppointmentProvider.UpdateAppointment(appointment);
                }
                // Reached only when the provider call returns; on an exception the error is shown
                // and the dialog stays open with its result unchanged.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            var appointment = ctlAppointment.PatientAppointment;
            // The wording warns when the appointment has tasks that go with it.
            var message = appointment.PatientTasks.Any()
                ? $"Are you sure you want to delete {appointment.Title} and its associated tasks?"
                : $"Are you sure you want to permanently delete {appointment.Title}?";
            if (MessageBoxYesNo.ShowMessageBox("Confirm Delete", message, this) != DialogResult.Yes)
                return;

            // Deletion happens only after Yes; the flag lets the caller tell a delete from a save,
            // since both return OK.
            PatientAppointmentProvider.DeleteAppointment(appointment.Id);
            AppointmentWasDeleted = true;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblResident = new System.Windows.Forms.Label();
            this.cbResident = new System.Windows.Forms.ComboBox();
            this.ctlAppointment = new DortaRex.GalsaNex.Controls.PatientAppointment.PatientApointmentControl();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblResident
            // 
            this.lblResident.AutoSize = true;
            this.lblResident.Location = new System.Drawing.Point(8, 11);
            this.lblResident.Name = "lblResident";
            this.lblResident.Text = "Resident:";
            this.lblResident.Visible = false;
            // 
            // cbResident
            // 
            this.cbResident.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResident.Location = new System.Drawing.Point(70, 8);
            this.cbResident.Name = "cbResident";
            this.cbResident.Size = new System.Drawing.Size(300, 21);
            this.cbResident.TabIndex = 0;
            this.cbResident.Visible = false;
            this.cbResident.SelectedIndexChanged += (s, e) => this.UpdateButtons();
            // 
            // ctlAppointment
            // 
            this.ctlAppointment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ctlAppointment.AutoScroll = true;
            this.ctlAppointment.Location = new System.Drawing.Point(8, 36);
            this.ctlAppointment.Name = "ctlAppointment";
            this.ctlAppointment.Size = new System.Drawing.Size(1021, 300);
            this.ctlAppointment.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(792, 344);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 28);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDelete.Location = new System.Drawing.Point(873, 344);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 28);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(954, 344);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Close";
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(1038, 384);
            this.contentPanel.Controls.Add(this.lblResident);
            this.contentPanel.Controls.Add(this.cbResident);
            this.contentPanel.Controls.Add(this.ctlAppointment);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnDelete);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // PatientAppointmentDialog
            // 
            this.CancelButton = this.btnCancel;
            this.Caption = "Appointment";
            this.ClientSize = new System.Drawing.Size(1050, 430);
            this.Name = "PatientAppointmentDialog";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
