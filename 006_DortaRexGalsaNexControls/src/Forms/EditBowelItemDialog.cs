/*
 * Edits a single bowel-movement record in one of four modes and leaves the outcome in Result,
 * InsertResult and DeleteResult for the caller to read. The constructor fills the drop-downs and
 * sets their defaults. One of three ShowDialog entry points then sets Result, the patient, the
 * mode in _state and whether a resident must be picked, and calls SetControlState to enable or
 * disable the fields. Edit and Insert change the mode while the dialog is open. Save copies the
 * field values into Result and closes with OK. A confirmed delete sets DeleteResult and also
 * closes with OK.
 */
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.Forms {
    /// <summary>
    /// A dialog box that allows the user to edit an existing patient bowel movement result (viewing an existing record is just
    /// editing an existing record without the ability to save the changes).
    /// </summary>
    public class EditBowelItemDialog : SkinnedFormBase {
        /// <summary>
        /// The current mode. It is set by each entry point and by the Edit and Insert buttons, and
        /// it is read only by SetControlState.
        /// </summary>
        private InnerState _state;

        /// <summary>
        /// Becomes true only when Insert is pressed. Result then holds a new record rather than the
        /// one passed in, though the fields still show the old record's values except for the time.
        /// </summary>
        public bool InsertResult { get; private set; }
        /// <summary>
        /// Set only after the delete prompt is answered Yes. Result still holds the record that was
        /// shown.
        /// </summary>
        public bool DeleteResult { get; private set; }

        private Guid _patientGuid;
        private string _patientName;
        /// <summary>
        /// True only in the any-resident flow. It makes PatientId read the resident drop-down
        /// instead of _patientGuid.
        /// </summary>
        private bool _needResident;

        /// <summary>
        /// the result that was edited or created
        /// </summary>
        public PatientBowelResult Result { get; internal set; }

        /// <summary>
        /// constructor
        /// </summary>
        public EditBowelItemDialog() {
            InitializeComponent();

            dtApproxTime.Value = DateTime.Now.RoundToNearestHalfHour();

            cbActivityType.Items.AddRange(GetAllEnumEntries<BowelMovement.ActivityType>().Select(x => new RadListDataItem {
                Text = ((BowelMovement.ActivityType)x).Description(),
                Value = x,
            }).ToArray());
            // The handler is subscribed after the default is set, so it does not run here. The
            // initial enabled state comes from SetControlState instead.
            cbActivityType.SelectedValue = BowelMovement.ActivityType.InToilet;
            cbActivityType.SelectedValueChanged += CbActivityType_SelectedValueChanged;

            cbWitness.Items.AddRange(BowelMovement.GetWitnessCodes().Select(x => new RadListDataItem {
                Text = x.Description(),
                Value = x,
            }).ToArray());
            cbWitness.SelectedValue = BowelMovement.Witness.None;

            cbConsistency.Items.AddRange(GetAllEnumEntries<BowelMovement.ConsistencyType>().Select(x => new RadListDataItem {
                Text = ((BowelMovement.ConsistencyType)x).Description(),
                Value = x,
            }).ToArray());
            cbConsistency.SelectedValue = BowelMovement.ConsistencyType.None;

            cbSizeAmount.Items.AddRange(GetAllEnumEntries<BowelMovement.SizeType>().Select(x => new RadListDataItem {
                Text = ((BowelMovement.SizeType)x).Description(),
                Value = x,
            }).ToArray());
            cbSizeAmount.SelectedValue = BowelMovement.SizeType.None;

            DeleteResult = false;
            InsertResult = false;
        }

        /// <summary>
        /// Runs on every activity change, including the programmatic ones made while loading a
        /// record. A no-movement activity forces consistency and size back to None and disables
        /// them. Any other value, or a null value, enables both, even in View mode.
        /// </summary>
        private void CbActivityType_SelectedValueChanged(object sender, EventArgs e) {
            var ns = (e as ValueChangedEventArgs)?.NewValue as BowelMovement.ActivityType?;
            var noBMSpecified = ns != null && BowelMovement.IsNoBMActivityType((BowelMovement.ActivityType)ns);
            if (noBMSpecified) {
                cbConsistency.SelectedValue = BowelMovement.ConsistencyType.None;
                cbSizeAmount.SelectedValue = BowelMovement.SizeType.None;
            }
            cbConsistency.Enabled = !noBMSpecified;
            cbSizeAmount.Enabled = !noBMSpecified;
        }

        /// <summary>
        /// Hides Insert and Delete and shows the change-log icon. The dialog still opens read-only
        /// in View mode until Edit is pressed.
        /// </summary>
        public DialogResult ShowDialogForViewAndEditing(Form parent, string patientName, PatientBowelResult result) {
            btnInsert.Visible = btnDelete.Visible = false;
            btnChangeLog.Visible = true;
            return ShowDialogForEditing(parent, patientName, result);
        }

        private DialogResult ShowDialogForEditing(Form parent, string patientName, PatientBowelResult result) {
            Result = result;
            _patientGuid = result.PatientId;
            _patientName = patientName;

            Caption = $"Edit Bowel Movement for {patientName}";
            // Loading these values fires the activity handler, which can enable consistency and
            // size. SetControlState below must run after these assignments to apply View mode
            // again.
            dtApproxTime.Value = result.EventDateTime;
            cbActivityType.SelectedValue = result.ActivityCode;
            cbWitness.SelectedValue = result.WitnessCode;
            cbConsistency.SelectedValue = result.ConsistencyCode;
            cbSizeAmount.SelectedValue = result.SizeCode;
            txtNote.Text = result.Note;

            _state = InnerState.View;

            SetControlState();
            HideRowWithResidentOption();
            UpdateLastRecordActivity();

            // don't load changelog until absolutely needed, as it may be slow (only do it when show change log button is clicked)

            return ShowDialog(parent);
        }

        /// <summary>
        /// Controls keep the constructor defaults: current time rounded, activity InToilet and the
        /// rest None.
        /// </summary>
        public DialogResult ShowDialogForInserting(Form parent, Guid patientGuid, string patientName) {
            Result = PatientBowelResult.Create();
            _patientGuid = patientGuid;
            _patientName = patientName;

            Caption = $"Insert Bowel Movement for {patientName}";

            _state = InnerState.Insert;

            SetControlState();
            HideRowWithResidentOption();
            UpdateLastRecordActivity();

            return ShowDialog(parent);
        }

        /// <summary>
        /// When the patient is already known, the resident row stays hidden and PatientId uses
        /// _patientGuid.
        /// </summary>
        private void HideRowWithResidentOption() {
            lblResident.Visible = false;
            cbResident.Visible = false;
        }

        public DialogResult ShowDialogForInsertingForAnyResident(Form parent) {
            Result = PatientBowelResult.Create();
            Caption = "Insert Bowel Movement";

            _state = InnerState.InsertEx;

            SetControlState();
            // The resident list is loaded with the placeholder selected before its change handler
            // is attached, and UpdateLastRecordActivity is not called. The label therefore keeps
            // its designer text until a resident is picked.
            LoadResidents();
            _needResident = true;

            return ShowDialog(parent);
        }

        /// <summary>
        /// Boxes each value so it can serve as an item Value. The order is whatever Enum.GetValues
        /// returns, which is sorted by underlying value.
        /// </summary>
        private static List<object> GetAllEnumEntries<T>() {
            var l = new List<object>();
            foreach (T m in Enum.GetValues(typeof(T))) {
                l.Add(m);
            }

            return l;
        }

        private static bool ShowPatientInList(PatientInfo patient) {
            // Excludes null entries, patients not tracked for bowel health, and patients the
            // logged-in user may not access.
            if (patient == null || patient.TrackBowelHealth == false || UserIdentity.LoggedInUser.IsAllowed(patient.PatientGUID) == false) {
                return false;
            }

            // Because && binds tighter than ||, this reads (inactive and not recently discharged)
            // or out of facility. An out-of-facility patient is hidden even if active. If today is
            // the 10th, a discharged patient who departed on the 7th or later is still listed,
            // while one who departed on the 6th is not.
            if (!patient.IsActive
                && !(patient.PresenceCode.IsDischarged() && patient.DepartureDate >= DateTime.Today.AddDays(-3))  // if discharged, show for 3 days
                || patient.IsOutOfFacility) {
                return false;
            }

            return true;
        }

        private void LoadResidents() {
            // The dictionary is keyed by GUID. ToDictionary throws if the patient list holds the
            // same GUID twice.
            var patientInfos = EnvironmentInfo.CurrentFacility.GetPatientList(Objects.ReadOnly.PatientList.Filter.All)
                .Where(ShowPatientInList)
                .ToDictionary(p => p.PatientGUID);

            cbResident.ItemsSortComparer = new PatientComparer(patientInfos);

            cbResident.Items.Clear();
            // The placeholder carries Guid.Empty. CheckCanBeSaved refuses to save while it is
            // selected.
            cbResident.Items.Add(new RadListDataItem("-Pick a Resident-", Guid.Empty));

            foreach (var p in patientInfos.Values) {
                cbResident.Items.Add(new RadListDataItem(p.PatientFullName, p.PatientGUID));
            }

            cbResident.SelectedIndex = 0; // "-Pick a Resident-"
            // A new handler is attached on each call, so this method is meant to run once per
            // dialog.
            cbResident.SelectedValueChanged += (s, e) => {
                UpdateLastRecordActivity();
            };
        }

        private void UpdateLastRecordActivity() {
            // PatientId can be Guid.Empty while the placeholder is selected in the any-resident
            // flow.
            var result = PatientBowelResultList.GetLastResult(PatientId);
            txtLastRecordActivity.Text = result.LastActivityString();
        }

        private void SetControlState() {
            var view = _state == InnerState.View;

            // View disables data entry and enables the Edit, Insert and Delete buttons. Every
            // other mode does the reverse.
            dtApproxTime.Enabled = cbActivityType.Enabled = cbWitness.Enabled = txtNote.Enabled = !view;
            btnEdit.Enabled = btnDelete.Enabled = btnInsert.Enabled = view;

            // Size and consistency also need a value-bearing activity. If SelectedValue is not an
            // ActivityType, the pattern fails and they follow the mode alone.
            var noBMSpecified = cbActivityType.SelectedValue is BowelMovement.ActivityType se && BowelMovement.IsNoBMActivityType(se);
            cbSizeAmount.Enabled = cbConsistency.Enabled = !view && !noBMSpecified;

            if (_state == InnerState.InsertEx) {
                // The any-resident flow has no existing record, so the side buttons are hidden
                // rather than just disabled.
                btnEdit.Visible = btnInsert.Visible = btnDelete.Visible = false;
            }
        }

        #region handlers methods for the controls

        private void btnEdit_Click(object sender, EventArgs e) {
            _state = InnerState.Edit;
            SetControlState();
        }

        /// <summary>
        /// The old Result is replaced but the fields keep their values, so Save writes the shown
        /// record's activity, witness, note and so on into the new record. Only the time is reset.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e) {
            _state = InnerState.Insert;

            Result = PatientBowelResult.Create();
            InsertResult = true;

            dtApproxTime.Value = DateTime.Now.RoundToNearestHalfHour();
            SetControlState();
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            var result = MessageBoxYesNo.ShowMessageBox("Confirmation", $"This will permanently delete this Bowel Movement. Are you sure you want to do this?", ParentForm);
            if (result != DialogResult.Yes) {
                return;
            }

            DeleteResult = true;
            // Setting DialogResult on a modally shown form closes it. The caller sees OK with
            // DeleteResult true.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The cast assumes an item is selected. In the any-resident flow the placeholder supplies
        /// Guid.Empty rather than null.
        /// </summary>
        private Guid PatientId =>
            _needResident ? (Guid)cbResident.SelectedValue : _patientGuid;

        /// <summary>
        /// Result is changed only after validation passes, so a rejected save leaves it untouched.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            if (!CheckCanBeSaved()) {
                return;
            }

            Result.EventDateTime = dtApproxTime.Value;
            Result.PatientId = PatientId;
            // These casts rely on each drop-down having an enum value selected. The constructor
            // and the record load set one for each.
            Result.ActivityCode = (BowelMovement.ActivityType)cbActivityType.SelectedValue;
            // The witness list leaves out None, the dialog's default: a witness not picked is None.
            Result.WitnessCode = cbWitness.SelectedValue as BowelMovement.Witness? ?? BowelMovement.Witness.None;
            Result.ConsistencyCode = (BowelMovement.ConsistencyType)cbConsistency.SelectedValue;
            Result.SizeCode = (BowelMovement.SizeType)cbSizeAmount.SelectedValue;
            Result.Note = txtNote.Text;

            DialogResult = DialogResult.OK;
            Close();
        }

        private bool CheckCanBeSaved() {
            // This is the only validation. In the patient-specific flows PatientId is
            // _patientGuid, so the check only matters when that GUID is empty or in the
            // any-resident flow.
            if (PatientId == Guid.Empty) {
                var message = "Please select an Resident";
                MessageBoxOK.ShowMessageBox("Resident Required", message, ParentForm);
                cbResident.Focus();
                return false;
            }

            return true;
        }

        #endregion

        private void ShowChangeLog(object sender, EventArgs e) {
            // The change history is looked up by the type name and Result.Id. It is loaded only on
            // click and is passed the enum type for ActivityCode.
            this.ExecuteLongOperation(() => {
                ChangeHistoryDialog.ShowHistory(ParentForm, $"{_patientName} Bowel Health", "PatientBowelResult",
                    Result.Id, false,
                    new Dictionary<string, Type> { { "ActivityCode", typeof(BowelMovement.ActivityType) } });
            });
        }

        /// <summary>
        /// <see cref="Control.Dispose" />
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds dtApproxTime;
        private Telerik.WinControls.UI.RadButton btnDelete;
        private Telerik.WinControls.UI.RadButton btnInsert;
        private Telerik.WinControls.UI.RadButton btnEdit;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Label lblApproxTime;
        private System.Windows.Forms.Label lblVitalName;
        private System.Windows.Forms.Label lblNote;
        private Telerik.WinControls.UI.RadTextBox txtNote;
        private System.Windows.Forms.Label lblWitness;
        private System.Windows.Forms.Label lblConsistency;
        private System.Windows.Forms.Label lblSizeAmount;
        private Telerik.WinControls.UI.RadDropDownList cbSizeAmount;
        private Telerik.WinControls.UI.RadDropDownList cbConsistency;
        private Telerik.WinControls.UI.RadDropDownList cbWitness;
        private Telerik.WinControls.UI.RadDropDownList cbActivityType;
        private System.Windows.Forms.Label lblResident;
        private Telerik.WinControls.UI.RadDropDownList cbResident;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private System.Windows.Forms.Label lblLastRecordActivity;
        /// <summary>
        /// Despite its prefix this is a Label. UpdateLastRecordActivity replaces its designer text
        /// "never".
        /// </summary>
        private System.Windows.Forms.Label txtLastRecordActivity;
        private System.Windows.Forms.TableLayoutPanel pnlBottom;
        /// <summary>
        /// A PictureBox acting as a button. It is made visible only by ShowDialogForViewAndEditing,
        /// and its click opens the change log.
        /// </summary>
        private System.Windows.Forms.PictureBox btnChangeLog;
        private System.Windows.Forms.ToolTip ttInfo;

        /// <summary>
        /// Row 0 of tlpBase holds the resident picker, which HideRowWithResidentOption hides in
        /// patient-specific flows. The Edit, Insert and Delete column spans rows 2 to 5 beside the
        /// fields.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.cbResident = new Telerik.WinControls.UI.RadDropDownList();
            this.lblResident = new System.Windows.Forms.Label();
            this.cbSizeAmount = new Telerik.WinControls.UI.RadDropDownList();
            this.cbConsistency = new Telerik.WinControls.UI.RadDropDownList();
            this.cbWitness = new Telerik.WinControls.UI.RadDropDownList();
            this.cbActivityType = new Telerik.WinControls.UI.RadDropDownList();
            this.dtApproxTime = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.lblApproxTime = new System.Windows.Forms.Label();
            this.lblVitalName = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtNote = new Telerik.WinControls.UI.RadTextBox();
            this.lblWitness = new System.Windows.Forms.Label();
            this.lblConsistency = new System.Windows.Forms.Label();
            this.lblSizeAmount = new System.Windows.Forms.Label();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnEdit = new Telerik.WinControls.UI.RadButton();
            this.btnInsert = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.lblLastRecordActivity = new System.Windows.Forms.Label();
            this.txtLastRecordActivity = new System.Windows.Forms.Label();
            this.btnChangeLog = new System.Windows.Forms.PictureBox();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.contentPanel.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.tlpBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbResident)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSizeAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbConsistency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWitness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbActivityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtApproxTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            this.tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tlpBase);
            this.contentPanel.Controls.Add(this.pnlBottom);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.contentPanel.Size = new System.Drawing.Size(549, 329);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.ColumnCount = 4;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.Controls.Add(this.btnSave, 2, 0);
            this.pnlBottom.Controls.Add(this.btnCancel, 3, 0);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 317);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBottom.Size = new System.Drawing.Size(478, 37);
            this.pnlBottom.TabIndex = 0;
            // 
            // tlpBase
            // 
            this.tlpBase.AutoSize = true;
            this.tlpBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpBase.ColumnCount = 5;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.Controls.Add(this.lblResident, 0, 0);
            this.tlpBase.Controls.Add(this.cbResident, 1, 0);
            this.tlpBase.Controls.Add(this.lblApproxTime, 0, 1);
            this.tlpBase.Controls.Add(this.dtApproxTime, 1, 1);
            this.tlpBase.Controls.Add(this.btnChangeLog, 4, 1);
            this.tlpBase.Controls.Add(this.lblVitalName, 0, 2);
            this.tlpBase.Controls.Add(this.cbActivityType, 1, 2);
            this.tlpBase.Controls.Add(this.lblWitness, 0, 3);
            this.tlpBase.Controls.Add(this.cbWitness, 1, 3);
            this.tlpBase.Controls.Add(this.lblConsistency, 0, 4);
            this.tlpBase.Controls.Add(this.cbConsistency, 1, 4);
            this.tlpBase.Controls.Add(this.lblSizeAmount, 0, 5);
            this.tlpBase.Controls.Add(this.cbSizeAmount, 1, 5);
            this.tlpBase.Controls.Add(this.lblNote, 0, 6);
            this.tlpBase.Controls.Add(this.txtNote, 1, 6);
            this.tlpBase.Controls.Add(this.tlpButtons, 3, 2);
            this.tlpBase.Controls.Add(this.lblLastRecordActivity, 0, 8);
            this.tlpBase.Controls.Add(this.txtLastRecordActivity, 1, 8);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 9;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.Size = new System.Drawing.Size(545, 325);
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeLog.Image = DortaRex.GalsaNex.Controls.Properties.Resources.fa_history_18;
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(18, 18);
            this.btnChangeLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.btnChangeLog.Visible = false;
            this.ttInfo.SetToolTip(this.btnChangeLog, "Change Log");
            this.btnChangeLog.Click += new System.EventHandler(this.ShowChangeLog);
            this.btnChangeLog.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // cbResident
            // 
            this.cbResident.AutoSize = false;
            this.cbResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbResident.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cbResident.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbResident.Name = "cbResident";
            // 
            // lblResident
            // 
            this.lblResident.AutoSize = false;
            this.lblResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResident.Name = "lblResident";
            this.lblResident.Text = "Resident:";
            this.lblResident.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbSizeAmount
            // 
            this.cbSizeAmount.AutoSize = false;
            this.cbSizeAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSizeAmount.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cbSizeAmount.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbSizeAmount.Name = "cbSizeAmount";
            // 
            // cbConsistency
            // 
            this.cbConsistency.AutoSize = false;
            this.cbConsistency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbConsistency.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cbConsistency.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbConsistency.Name = "cbConsistency";
            // 
            // cbWitness
            // 
            this.cbWitness.AutoSize = false;
            this.cbWitness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbWitness.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cbWitness.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbWitness.Name = "cbWitness";
            // 
            // cbActivityType
            // 
            this.cbActivityType.AutoSize = false;
            this.cbActivityType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbActivityType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cbActivityType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbActivityType.Name = "cbActivityType";
            // 
            // dtApproxTime
            // 
            this.dtApproxTime.AutoSize = false;
            this.dtApproxTime.CustomFormat = "g";
            this.dtApproxTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtApproxTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtApproxTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtApproxTime.Name = "dtApproxTime";
            this.dtApproxTime.MaxDate = System.DateTime.Now;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(358, 294);
            this.btnSave.Name = "btnSave";
            this.btnSave.RootElement.ControlBounds = new System.Drawing.Rectangle(354, 286, 110, 24);
            this.btnSave.Size = new System.Drawing.Size(84, 26);
            this.btnSave.TabIndex = 21;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(453, 294);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(449, 286, 110, 24);
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            // 
            // lblApproxTime
            // 
            this.lblApproxTime.AutoSize = false;
            this.lblApproxTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblApproxTime.Name = "lblApproxTime";
            this.lblApproxTime.Text = "Approx Time of Event:";
            this.lblApproxTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVitalName
            // 
            this.lblVitalName.AutoSize = false;
            this.lblVitalName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVitalName.Location = new System.Drawing.Point(3, 78);
            this.lblVitalName.Name = "lblVitalName";
            this.lblVitalName.Text = "Activity Type:";
            this.lblVitalName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = false;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Name = "lblNote";
            this.lblNote.Text = "Note:";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNote
            // 
            this.txtNote.AutoSize = false;
            this.txtNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNote.Name = "txtNote";
            this.txtNote.MaxLength = 1000;
            this.txtNote.Multiline = true;
            this.txtNote.AcceptsReturn = true;
            this.txtNote.RootElement.StretchVertically = true;
            this.tlpBase.SetColumnSpan(this.txtNote, 4);
            this.tlpBase.SetRowSpan(this.txtNote, 2);
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // lblWitness
            // 
            this.lblWitness.AutoSize = false;
            this.lblWitness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWitness.Name = "lblWitness";
            this.lblWitness.Text = "Witness:";
            this.lblWitness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConsistency
            // 
            this.lblConsistency.AutoSize = false;
            this.lblConsistency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConsistency.Name = "lblConsistency";
            this.lblConsistency.Text = "Consistency:";
            this.lblConsistency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSizeAmount
            // 
            this.lblSizeAmount.AutoSize = false;
            this.lblSizeAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSizeAmount.Name = "lblSizeAmount";
            this.lblSizeAmount.Text = "Size/Amount:";
            this.lblSizeAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpButtons
            // 
            this.tlpButtons.AutoSize = true;
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.ColumnCount = 1;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Controls.Add(this.btnEdit, 0, 1);
            this.tlpButtons.Controls.Add(this.btnInsert, 0, 2);
            this.tlpButtons.Controls.Add(this.btnDelete, 0, 3);
            this.tlpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 3;
            this.tlpBase.SetRowSpan(this.tlpButtons, 4);
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.Size = new System.Drawing.Size(95, 286);
            this.tlpButtons.TabIndex = 23;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(3, 37);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 37, 110, 24);
            this.btnEdit.Size = new System.Drawing.Size(84, 26);
            this.btnEdit.TabIndex = 10;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Location = new System.Drawing.Point(3, 71);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 71, 110, 24);
            this.btnInsert.Size = new System.Drawing.Size(84, 26);
            this.btnInsert.TabIndex = 11;
            this.btnInsert.Text = "Insert";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(3, 105);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 105, 110, 24);
            this.btnDelete.Size = new System.Drawing.Size(84, 26);
            this.btnDelete.TabIndex = 12;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblLastRecordActivity
            // 
            this.lblLastRecordActivity.AutoSize = false;
            this.lblLastRecordActivity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastRecordActivity.Name = "lblLastRecordActivity";
            this.lblLastRecordActivity.Text = "Last Recorded Activity:";
            this.lblLastRecordActivity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLastRecordActivity
            // 
            this.txtLastRecordActivity.AutoSize = false;
            this.txtLastRecordActivity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.SetColumnSpan(this.txtLastRecordActivity, 3);
            this.txtLastRecordActivity.Name = "txtLastRecordActivity";
            this.txtLastRecordActivity.Text = "never";
            this.txtLastRecordActivity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EditBowelItemDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "EditBowelItemDialog";
            this.MinimumSize = new System.Drawing.Size(450, 370);
            this.ClientSize = new System.Drawing.Size(450, 370);
            this.Name = "EditBowelItemDialog";
            this.Text = "EditBowelItemDialog";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbResident)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSizeAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbConsistency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWitness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbActivityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtApproxTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.tlpButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        // enumerates the state of the control
        private enum InnerState
        {
            View,               // view only
            Edit,             // full data entry allowed, this is an existing record
            Insert,            // full data entry allowed, this is a new record
            /// <summary>
            /// This is the only mode in which PatientId comes from the resident drop-down. It also
            /// hides the Edit, Insert and Delete buttons.
            /// </summary>
            InsertEx,         // full data entry allowed, this is a new record for selected resident
        }
    }
}
