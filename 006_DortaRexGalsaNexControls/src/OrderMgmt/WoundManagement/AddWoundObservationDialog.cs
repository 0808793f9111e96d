/*
 * Collects a wound observation for the caller to save. The five-argument constructor builds the
 * form with fixed resident and wound labels. The four-argument one reuses it: with no wound it
 * turns the wound label into a caption beside a wound combo, and with no resident it also adds a
 * resident combo. Picking a resident reloads the wound combo through ShowWounds, and WoundId then
 * reads the combo instead of the stored id. The OK handler checks the values through the public
 * properties and only closes with OK when they pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.Enums;
using Telerik.WinControls.UI;
using System.Linq;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    /// <summary>
    /// Enters (or edits) an observation of a resident's wound: how it looks compared with the last
    /// time, when it was observed, and notes. Opened without a wound (the resident's charting
    /// menu), it lists the resident's open wounds to choose from; opened without a resident too (the
    /// home screen's charting menu), a resident is picked first. OK needs a wound, an observation
    /// and a time not in the future; the caller saves the values.
    /// </summary>
    public class AddWoundObservationDialog : SkinnedFormBase
    {
        private Label lblResident;
        private RadDropDownList cboResident;
        private Label lblWound;
        private RadDropDownList cboWound;
        private Label lblObservation;
        private RadDropDownList cboObservation;
        private Label lblObservedTime;
        private Simple.DateTimePickerWithBounds dtpObserved;
        private Label lblNotes;
        private RadTextBox txtNotes;
        private RadButton btnOK;
        private RadButton btnCancel;

        /// <summary>
        /// Without a wound the resident's open wounds are offered; without a resident the residents
        /// the user may see are offered first, and the picked one's open wounds.
        /// </summary>
        public AddWoundObservationDialog(Guid? patientGuid, string patientName, Guid? woundId, string woundDescription)
            : this(patientGuid ?? Guid.Empty, patientName, Guid.Empty, woundId ?? Guid.Empty, woundDescription)
        {
            // The chained constructor already wrote "Wound: " plus the description into the label;
            // with no wound it is reset to a short caption and narrowed to 100 so the combo at x
            // 116 can sit beside it.
            if (woundId == null)
            {
                lblWound.Text = "Wound:";
                lblWound.Width = 100;
                // Setting _pickWound here makes WoundId read the combo's selected Id; it stays
                // false when a wound is given.
                cboWound.Visible = _pickWound = true;
                cboWound.DisplayMember = "FullLocation";
                cboWound.ValueMember = "Id";
                if (patientGuid == null)
                {
                    lblResident.Text = "Resident:";
                    lblResident.Width = 100;
                    cboResident.Visible = true;
                    // The first item carries Guid.Empty, which ShowWounds treats like no resident,
                    // so the wound list stays empty until a real resident is picked.
                    cboResident.Items.Add(new RadListDataItem("-Pick a Resident-", Guid.Empty));
                    // Only active residents whom the logged-in user is allowed to see are listed.
                    foreach (var patient in EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.Active).Where(p => UserIdentity.LoggedInUser.IsAllowed(p.PatientGUID)))
                        cboResident.Items.Add(new RadListDataItem(patient.PatientFullName, patient.PatientGUID));
                    cboResident.SelectedIndex = 0;
                    // The handler is attached after the initial selection, so the wound list for
                    // that placeholder is loaded once, by the call below.
                    cboResident.SelectedValueChanged += (s, e) => ShowWounds(cboResident.SelectedValue as Guid?);
                }
                // With a given resident this loads that resident's wounds; with null it leaves the
                // wound combo empty.
                ShowWounds(patientGuid);
            }
        }

        private void ShowWounds(Guid? patientGuid)
        {
            // Null and Guid.Empty both give an empty array without a query.
            cboWound.DataSource = patientGuid == null || patientGuid == Guid.Empty
                ? new PatientWoundInfo[0]
                : PatientWoundInfoList.GetForPatient(patientGuid.Value).ToArray();
            // The first wound is preselected when there is any; otherwise -1 clears the selection,
            // and WoundId then reads Guid.Empty, which OK rejects.
            cboWound.SelectedIndex = cboWound.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// observationId is the observation edited (Guid.Empty for a new one).
        /// </summary>
        public AddWoundObservationDialog(Guid patientGuid, string patientName, Guid observationId, Guid woundId, string woundDescription)
        {
            InitializeComponent();
            // From the four-argument constructor this is Guid.Empty when no wound was given, but
            // WoundId ignores the stored value once _pickWound is set.
            WoundId = woundId;
            Caption = observationId == Guid.Empty ? "Add Wound Observation" : "Edit Wound Observation";
            lblResident.Text = "Resident: " + patientName;
            lblWound.Text = "Wound: " + woundDescription;
            // Undefined is passed with the "--SELECT--" text, and OK rejects an ObservationCode of
            // Undefined as no observation chosen.
            ComboBoxHelper.BindEnum(cboObservation, WoundObservationCode.Undefined, "--SELECT--");
            // Starts at the current time, which still passes the not-in-the-future check when OK
            // is clicked later.
            dtpObserved.Value = DateTime.Now;
        }

        public Guid WoundId
        {
            // Example: a wound picked in the combo gives its Id; with nothing selected
            // SelectedValue is null and the result is Guid.Empty.
            get { return _pickWound ? (cboWound.SelectedValue as Guid?) ?? Guid.Empty : _woundId; }
            private set { _woundId = value; }
        }

        private Guid _woundId;
        private bool _pickWound;

        public WoundObservationCode ObservationCode
        {
            // A null SelectedValue gives default(WoundObservationCode).
            get { return ((WoundObservationCode?)cboObservation.SelectedValue).GetValueOrDefault(); }
            set { cboObservation.SelectedValue = value; }
        }

        public DateTime ObservedTime
        {
            get { return dtpObserved.Value; }
            set { dtpObserved.Value = value; }
        }

        public string Notes
        {
            get { return txtNotes.Text; }
            set { txtNotes.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The time is compared with DateTime.Now at click time, so a time set a few minutes
            // ahead passes once that moment has gone by.
            if (WoundId == Guid.Empty || ObservationCode == WoundObservationCode.Undefined || ObservedTime > DateTime.Now)
            {
                MessageBoxOK.ShowMessageBox("Wound Observation", "Choose the wound and the observation, at a time that is not in the future.", this, MessageBoxIcon.Exclamation);
                return;
            }

            // Setting DialogResult before Close lets the caller's ShowDialog return OK, after
            // which the caller reads the properties.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblResident = new Label();
            this.cboResident = new RadDropDownList();
            this.lblWound = new Label();
            this.cboWound = new RadDropDownList();
            this.lblObservation = new Label();
            this.cboObservation = new RadDropDownList();
            this.lblObservedTime = new Label();
            this.dtpObserved = new Simple.DateTimePickerWithBounds();
            this.lblNotes = new Label();
            this.txtNotes = new RadTextBox();
            this.btnOK = new RadButton();
            this.btnCancel = new RadButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblResident
            // 
            this.lblResident.Location = new Point(12, 10);
            this.lblResident.Size = new Size(420, 18);
            // 
            // cboResident
            // 
            this.cboResident.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboResident.Location = new Point(116, 8);
            this.cboResident.Size = new Size(316, 20);
            this.cboResident.Name = "cboResident";
            this.cboResident.Visible = false;
            // 
            // lblWound
            // 
            this.lblWound.Location = new Point(12, 30);
            this.lblWound.Size = new Size(420, 18);
            // 
            // cboWound
            // 
            this.cboWound.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboWound.Location = new Point(116, 28);
            this.cboWound.Size = new Size(316, 20);
            this.cboWound.Name = "cboWound";
            this.cboWound.Visible = false;
            // 
            // lblObservation
            // 
            this.lblObservation.Location = new Point(12, 58);
            this.lblObservation.Size = new Size(100, 20);
            this.lblObservation.Text = "Observation:";
            // 
            // cboObservation
            // 
            this.cboObservation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboObservation.Location = new Point(116, 56);
            this.cboObservation.Size = new Size(180, 20);
            this.cboObservation.Name = "cboObservation";
            // 
            // lblObservedTime
            // 
            this.lblObservedTime.Location = new Point(12, 86);
            this.lblObservedTime.Size = new Size(100, 20);
            this.lblObservedTime.Text = "Observed:";
            // 
            // dtpObserved
            // 
            this.dtpObserved.CustomFormat = "g";
            this.dtpObserved.Format = DateTimePickerFormat.Custom;
            this.dtpObserved.Location = new Point(116, 84);
            this.dtpObserved.Size = new Size(180, 20);
            this.dtpObserved.Name = "dtpObserved";
            // 
            // lblNotes
            // 
            this.lblNotes.Location = new Point(12, 114);
            this.lblNotes.Size = new Size(100, 20);
            this.lblNotes.Text = "Notes:";
            // 
            // txtNotes
            // 
            this.txtNotes.Multiline = true;
            this.txtNotes.ScrollBars = ScrollBars.Vertical;
            this.txtNotes.Location = new Point(116, 112);
            this.txtNotes.Size = new Size(316, 80);
            this.txtNotes.Name = "txtNotes";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(266, 204);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(352, 204);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblResident);
            this.contentPanel.Controls.Add(this.cboResident);
            this.contentPanel.Controls.Add(this.lblWound);
            this.contentPanel.Controls.Add(this.cboWound);
            this.contentPanel.Controls.Add(this.lblObservation);
            this.contentPanel.Controls.Add(this.cboObservation);
            this.contentPanel.Controls.Add(this.lblObservedTime);
            this.contentPanel.Controls.Add(this.dtpObserved);
            this.contentPanel.Controls.Add(this.lblNotes);
            this.contentPanel.Controls.Add(this.txtNotes);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // AddWoundObservationDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(448, 240 + TitleBar.Height + Padding.Vertical);
            this.Name = "AddWoundObservationDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
