/*
 * Provides a dialog for entering or editing a PatientWound. The constructor binds the enum combo
 * boxes, loads the wound location list once and, for an existing wound, copies its values into the
 * controls. Location is picked in three cascading steps: the Front/Back toggle loads that area's
 * main locations, and choosing a main location loads its detailed locations. Each change re-runs
 * UpdateStateOfControls, which decides whether Save is enabled. Save writes the control values
 * into the wound passed in and closes with OK only if the wound reports itself valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;
using DateTimePicker = System.Windows.Forms.DateTimePicker;

namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    public class AddWoundDialog : SkinnedFormBase
    {
        /// <summary>
        /// Placeholder text, used both as the empty choice in the enum combos and as the title of
        /// the stub at the top of each location list.
        /// </summary>
        private const string SELECT_ITEM = "--Select--";
        private readonly PatientWound _wound;
        /// <summary>
        /// Loaded once in PrepareComboboxes and searched by area title each time Front or Back is
        /// chosen.
        /// </summary>
        private WoundLocationList _locationList;
        /// <summary>
        /// The area picked by the last Front/Back choice; cbMainLocation_SelectedIndexChanged looks
        /// up detailed locations inside it.
        /// </summary>
        private WoundLocationArea _woundLocationArea;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpBase;
        private Label lblForResident;
        private Label lblDateAcquired;
        private Label lblWoundStatus;
        private Label lblWoundType;
        private Label lblLocation;
        private Label lblApproxInitialSize;
        private Label lblDrainage;
        private Label lblTreatmentApplied;
        private Label lblSuspectedSource;
        private Label lblCareProviders;
        private Label lblNotes;
        private Label lblResident;
        private DateTimePicker dtDateAcquired;
        private ComboBox cbWoundStatus;
        private ComboBox cbWoundType;
        private TableLayoutPanel tlpLocation;
        private ComboBox cbMainLocation;
        private ComboBox cbDetailedLocation;
        private TextBox edtApproxInitialSize;
        private TextBox edtDrainage;
        private TextBox edtTreatmentApplied;
        private ComboBox cbSuspectedSource;
        private TableLayoutPanel tlpCareProviders;
        private CheckBox chkFacility;
        private CheckBox chkHomeHealth;
        private TextBox edtNote;
        private FlowLayoutPanel flpBottomButtons;
        private RadButton btnCancel;
        private RadButton btnSave;
        private PictureBox btnChangeLog;
        private ToolTip ttInfo;
        private TableLayoutPanel tlpFronBack;
        private ToggleButton optBack;
        private ToggleButton optFront;

        private AddWoundDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the combos must be bound and the location list loaded before
        /// CopyDataFromWoundToControls assigns selected values and toggles.
        /// </summary>
        public AddWoundDialog(PatientWound wound, string residentName, bool newWound) : this()
        {
            _wound = wound;
            lblResident.Text = residentName;
            // Short date and short time together, so the picker shows and edits the time of day as
            // well as the date.
            dtDateAcquired.CustomFormat = DateFormat.ShortDateFormat + " " + DateFormat.ShortTimeFormat;
            dtDateAcquired.Format = DateTimePickerFormat.Custom;

            PrepareComboboxes();
            if (!newWound)
            {
                Text = Caption = "View/Edit Wound";
                CopyDataFromWoundToControls();
                btnChangeLog.Visible = true;
            }
            // Sets Save's starting state; for a new wound it stays disabled until type, source and
            // an area are chosen.
            UpdateStateOfControls();
        }

        private void PrepareComboboxes()
        {
            // Undefined is excluded from the list and New is the default choice.
            ComboBoxHelper.BindEnum(cbWoundStatus, WoundStatus.New,
                                    new List<Enum> { WoundStatus.Undefined });
            // Unknown appears as the placeholder entry; while it is selected,
            // UpdateStateOfControls keeps Save disabled.
            ComboBoxHelper.BindEnum(cbWoundType, WoundType.Unknown, SELECT_ITEM);
            cbWoundType.SelectedValueChanged += (s, e) => UpdateStateOfControls();
            ComboBoxHelper.BindEnum(cbSuspectedSource, WoundSuspectedSource.Unknown, SELECT_ITEM);
            cbSuspectedSource.SelectedValueChanged += (s, e) => UpdateStateOfControls();

            _locationList = WoundLocationList.Get();
            // Both location combos stay disabled until Front or Back is chosen.
            cbDetailedLocation.Enabled = cbMainLocation.Enabled = false;
        }

        private void UpdateStateOfControls()
        {
            // Save needs a known type and source and one of the two areas. Each location combo
            // passes if it has no items, or if its selection's Id is not Guid.Empty. When nothing
            // is selected, the ?. yields null, which also counts as not equal to Guid.Empty.
            btnSave.Enabled = WoundType != WoundType.Unknown &&
                              SuspectedSource != WoundSuspectedSource.Unknown &&
                              (optBack.IsChecked || optFront.IsChecked) &&
                              (cbMainLocation.Items.Count == 0 || (cbMainLocation.SelectedItem as WoundLocationGeneral)?.Id != Guid.Empty) &&
                              (cbDetailedLocation.Items.Count == 0 || (cbDetailedLocation.SelectedItem as WoundLocationDetails)?.Id != Guid.Empty);
        }

        
        /// <summary>
        /// The wound is updated before validation, so if IsValid fails the dialog stays open but
        /// the wound already holds the edited values.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            CopyDataFromControlsToWound();
            if (_wound.IsValid)
            {
                DialogResult = DialogResult.OK;
            }
        }

        #region Control Values

        /// <summary>
        /// Wraps the combo so callers read and write enum values directly; the getter casts
        /// SelectedValue.
        /// </summary>
        private WoundStatus WoundStatus
        {
            get => (WoundStatus)cbWoundStatus.SelectedValue;
            set => cbWoundStatus.SelectedValue = value;
        }

        private WoundType WoundType
        {
            get => (WoundType)cbWoundType.SelectedValue;
            set => cbWoundType.SelectedValue = value;
        }

        private WoundSuspectedSource SuspectedSource
        {
            get => (WoundSuspectedSource)cbSuspectedSource.SelectedValue;
            set => cbSuspectedSource.SelectedValue = value;
        }

        #endregion

        #region CoppyBetweenWoundAndControls

        private void CopyDataFromControlsToWound()
        {
            _wound.AquiredDateTime = dtDateAcquired.Value;
            _wound.Status = WoundStatus;
            _wound.Type = WoundType;
            // Anything other than Front is stored as Back; Save cannot be enabled unless one
            // toggle is checked.
            _wound.LocationArea = optFront.IsChecked
                                      ? WoundArea.Front.ToString()
                                      : WoundArea.Back.ToString();
            // Locations are stored by their displayed title, not their Id; an empty combo stores
            // an empty string.
            _wound.LocationGeneral = cbMainLocation.Text;
            _wound.LocationDetail = cbDetailedLocation.Text;
            _wound.InitialSizeDesc = edtApproxInitialSize.Text;
            _wound.DrainageDesc = edtDrainage.Text;
            _wound.TreatmentApplied = edtTreatmentApplied.Text;
            _wound.SuspectedSource = SuspectedSource;
            _wound.IsCareByFacility = chkFacility.Checked;
            _wound.IsCareByOutsideAgency = chkHomeHealth.Checked;
            _wound.Notes = edtNote.Text;
        }

        private void CopyDataFromWoundToControls()
        {
            dtDateAcquired.Value = _wound.AquiredDateTime;
            WoundStatus = _wound.Status;
            WoundType = _wound.Type;
            // Any stored area other than Back's name, including an empty one, selects Front.
            if (_wound.LocationArea == WoundArea.Back.ToString())
                optBack.IsChecked = true;
            else
                optFront.IsChecked = true;

            // The combos use DropDownList style, so assigning Text only selects an item whose text
            // matches among the items already loaded.
            cbMainLocation.Text = _wound.LocationGeneral;
            cbDetailedLocation.Text = _wound.LocationDetail;
            edtApproxInitialSize.Text = _wound.InitialSizeDesc;
            edtDrainage.Text = _wound.DrainageDesc;
            edtTreatmentApplied.Text = _wound.TreatmentApplied;
            SuspectedSource = _wound.SuspectedSource;
            chkFacility.Checked = _wound.IsCareByFacility;
            chkHomeHealth.Checked = _wound.IsCareByOutsideAgency;
            edtNote.Text = _wound.Notes;
        }

        #endregion

        /// <summary>
        /// Choosing Front clears Back, keeping the pair exclusive, then reloads the location lists
        /// for that area.
        /// </summary>
        private void optFront_IsCheckedChanged(object sender, EventArgs e)
        {
            cbDetailedLocation.Enabled = cbMainLocation.Enabled = true;
            if (optFront.IsChecked)
            {
                optBack.IsChecked = false;
                LoadLocationsForArea(WoundArea.Front.ToString());
                UpdateStateOfControls();
            }
        }

        private void optBack_IsCheckedChanged(object sender, EventArgs e)
        {
            cbDetailedLocation.Enabled = cbMainLocation.Enabled = true;
            if (optBack.IsChecked)
            {
                optFront.IsChecked = false;
                LoadLocationsForArea(WoundArea.Back.ToString());
                UpdateStateOfControls();
            }
        }

        /// <summary>
        /// Clears the detailed list first so details from the other area cannot remain. It then
        /// finds the area whose Title equals the area name and sorts its locations by title. The
        /// stub goes on top only when the list is non-empty. With no matching area, main is null:
        /// the combo is left empty and disabled, and the Save rule treats that empty combo as
        /// satisfied.
        /// </summary>
        private void LoadLocationsForArea(string area)
        {
            cbDetailedLocation.DataSource = null;
            cbDetailedLocation.Enabled = cbMainLocation.Enabled = false;

            _woundLocationArea = _locationList.FirstOrDefault(x => x.Title == area);
            var main = _woundLocationArea?.Locations?.OrderBy(x => x.Title).ToList();
            if (main?.Count > 0)
                main.Insert(0, WoundLocationGeneral.CreateStub(SELECT_ITEM));

            cbMainLocation.DataSource = main;
            cbMainLocation.Enabled = main?.Count > 0;

            UpdateStateOfControls();
        }

        /// <summary>
        /// Details are found by matching the main combo's text to a location title. With the stub
        /// selected, for example, "--Select--" matches no real location, so details is null and the
        /// detailed combo is left empty and disabled.
        /// </summary>
        private void cbMainLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbDetailedLocation.Enabled = false;
            var area = _woundLocationArea?.Locations?.FirstOrDefault(x=> x.Title == cbMainLocation.Text);
            var details = area?.Locations?.OrderBy(x => x.Title).ToList();
            if (details?.Count > 0)
                details.Insert(0, WoundLocationDetails.CreateStub(SELECT_ITEM));

            cbDetailedLocation.DataSource = details;
            cbDetailedLocation.Enabled = details?.Count > 0;

            UpdateStateOfControls();
        }

        private void cbDetailedLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateStateOfControls();
        }

        /// <summary>
        /// Opens the history for entity type "PatientWound" keyed by this wound's Id; the icon that
        /// triggers it is shown only when editing an existing wound.
        /// </summary>
        private void ShowChangeLog(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
                                      ChangeHistoryDialog.ShowHistory(ParentForm, _wound.WoundTitle, "PatientWound", _wound.Id, false, null));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tlpBase row 4 holds the Front/Back toggles and row 5 the two location combos. The
        /// drainage label and box are hidden, yet their text is still copied to and from the wound.
        /// Cancel closes through its DialogResult, without calling the save handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpBase = new TableLayoutPanel();
            this.flpBottomButtons = new FlowLayoutPanel();
            this.btnCancel = new RadButton();
            this.btnSave = new RadButton();
            this.btnChangeLog = new PictureBox();
            this.ttInfo = new ToolTip(this.components);
            this.lblForResident = new Label();
            this.lblDateAcquired = new Label();
            this.lblWoundStatus = new Label();
            this.lblWoundType = new Label();
            this.lblLocation = new Label();
            this.lblApproxInitialSize = new Label();
            this.lblDrainage = new Label();
            this.lblTreatmentApplied = new Label();
            this.lblSuspectedSource = new Label();
            this.lblCareProviders = new Label();
            this.lblNotes = new Label();
            this.lblResident = new Label();
            this.dtDateAcquired = new DateTimePicker();
            this.cbWoundStatus = new ComboBox();
            this.cbWoundType = new ComboBox();
            this.tlpLocation = new TableLayoutPanel();
            this.cbMainLocation = new ComboBox();
            this.cbDetailedLocation = new ComboBox();
            this.edtApproxInitialSize = new TextBox();
            this.edtDrainage = new TextBox();
            this.edtTreatmentApplied = new TextBox();
            this.cbSuspectedSource = new ComboBox();
            this.tlpCareProviders = new TableLayoutPanel();
            this.chkFacility = new CheckBox();
            this.chkHomeHealth = new CheckBox();
            this.edtNote = new TextBox();
            this.tlpFronBack = new TableLayoutPanel();
            this.optBack = new ToggleButton();
            this.optFront = new ToggleButton();
            this.contentPanel.SuspendLayout();
            this.tlpBase.SuspendLayout();
            this.flpBottomButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            this.tlpLocation.SuspendLayout();
            this.tlpCareProviders.SuspendLayout();
            this.tlpFronBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Padding = new Padding(4);
            this.contentPanel.Controls.Add(this.tlpBase);
            this.contentPanel.Controls.Add(this.flpBottomButtons);
            this.contentPanel.Size = new System.Drawing.Size(472, 425);
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 3;
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tlpBase.Controls.Add(this.btnChangeLog, 2, 0);
            this.tlpBase.Controls.Add(this.lblForResident, 0, 0);
            this.tlpBase.Controls.Add(this.lblDateAcquired, 0, 1);
            this.tlpBase.Controls.Add(this.lblWoundStatus, 0, 2);
            this.tlpBase.Controls.Add(this.lblWoundType, 0, 3);
            this.tlpBase.Controls.Add(this.lblLocation, 0, 4);
            this.tlpBase.Controls.Add(this.lblApproxInitialSize, 0, 6);
            this.tlpBase.Controls.Add(this.lblDrainage, 0, 7);
            this.tlpBase.Controls.Add(this.lblTreatmentApplied, 0, 8);
            this.tlpBase.Controls.Add(this.lblSuspectedSource, 0, 9);
            this.tlpBase.Controls.Add(this.lblCareProviders, 0, 10);
            this.tlpBase.Controls.Add(this.lblNotes, 0, 11);
            this.tlpBase.Controls.Add(this.lblResident, 1, 0);
            this.tlpBase.Controls.Add(this.dtDateAcquired, 1, 1);
            this.tlpBase.Controls.Add(this.cbWoundStatus, 1, 2);
            this.tlpBase.Controls.Add(this.cbWoundType, 1, 3);
            this.tlpBase.Controls.Add(this.tlpLocation, 1, 5);
            this.tlpBase.Controls.Add(this.edtApproxInitialSize, 1, 6);
            this.tlpBase.Controls.Add(this.edtDrainage, 1, 7);
            this.tlpBase.Controls.Add(this.edtTreatmentApplied, 1, 8);
            this.tlpBase.Controls.Add(this.cbSuspectedSource, 1, 9);
            this.tlpBase.Controls.Add(this.tlpCareProviders, 1, 10);
            this.tlpBase.Controls.Add(this.edtNote, 1, 11);
            this.tlpBase.Controls.Add(this.tlpFronBack, 1, 4);
            this.tlpBase.Dock = DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(8, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 13;
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.Size = new System.Drawing.Size(464, 413);
            this.tlpBase.TabIndex = 0;
            // 
            // flpBottomButtons
            // 
            this.flpBottomButtons.Controls.Add(this.btnCancel);
            this.flpBottomButtons.Controls.Add(this.btnSave);
            this.flpBottomButtons.Dock = DockStyle.Bottom;
            this.flpBottomButtons.FlowDirection = FlowDirection.RightToLeft;
            this.flpBottomButtons.Location = new System.Drawing.Point(120, 382);
            this.flpBottomButtons.Padding = new Padding(0, 3, 0, 2);
            this.flpBottomButtons.Name = "flpBottomButtons";
            this.flpBottomButtons.Size = new System.Drawing.Size(324, 31);
            this.flpBottomButtons.TabIndex = 22;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.None;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(221, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.None;
            this.btnSave.Location = new System.Drawing.Point(115, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 25);
            this.btnSave.TabIndex = 22;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Dock = DockStyle.Right;
            this.btnChangeLog.Cursor = Cursors.Hand;
            this.btnChangeLog.Image = DortaRex.GalsaNex.Controls.Properties.Resources.fa_history_18;
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(18, 18);
            this.btnChangeLog.SizeMode = PictureBoxSizeMode.Normal;
            this.btnChangeLog.TabIndex = 8;
            this.btnChangeLog.TabStop = false;
            this.btnChangeLog.Visible = false;
            this.ttInfo.SetToolTip(this.btnChangeLog, "Change Log");
            this.btnChangeLog.Click += new EventHandler(this.ShowChangeLog);
            this.tlpBase.SetRowSpan(this.btnChangeLog, 2);
            // 
            // lblForResident
            // 
            this.lblForResident.AutoSize = true;
            this.lblForResident.Dock = DockStyle.Fill;
            this.lblForResident.Location = new System.Drawing.Point(3, 0);
            this.lblForResident.Name = "lblForResident";
            this.lblForResident.Size = new System.Drawing.Size(114, 30);
            this.lblForResident.TabIndex = 0;
            this.lblForResident.Text = "Resident:";
            this.lblForResident.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateAcquired
            // 
            this.lblDateAcquired.AutoSize = true;
            this.lblDateAcquired.Dock = DockStyle.Fill;
            this.lblDateAcquired.Location = new System.Drawing.Point(3, 30);
            this.lblDateAcquired.Name = "lblDateAcquired";
            this.lblDateAcquired.Size = new System.Drawing.Size(114, 26);
            this.lblDateAcquired.TabIndex = 1;
            this.lblDateAcquired.Text = "Date Acquired:";
            this.lblDateAcquired.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWoundStatus
            // 
            this.lblWoundStatus.AutoSize = true;
            this.lblWoundStatus.Dock = DockStyle.Fill;
            this.lblWoundStatus.Location = new System.Drawing.Point(3, 56);
            this.lblWoundStatus.Name = "lblWoundStatus";
            this.lblWoundStatus.Size = new System.Drawing.Size(114, 27);
            this.lblWoundStatus.TabIndex = 2;
            this.lblWoundStatus.Text = "Wound Status:";
            this.lblWoundStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWoundType
            // 
            this.lblWoundType.AutoSize = true;
            this.lblWoundType.Dock = DockStyle.Fill;
            this.lblWoundType.Location = new System.Drawing.Point(3, 83);
            this.lblWoundType.Name = "lblWoundType";
            this.lblWoundType.Size = new System.Drawing.Size(114, 27);
            this.lblWoundType.TabIndex = 3;
            this.lblWoundType.Text = "Wound Type:";
            this.lblWoundType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Dock = DockStyle.Fill;
            this.lblLocation.Location = new System.Drawing.Point(3, 110);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(114, 30);
            this.lblLocation.TabIndex = 4;
            this.lblLocation.Text = "Location:";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblApproxInitialSize
            // 
            this.lblApproxInitialSize.AutoSize = true;
            this.lblApproxInitialSize.Dock = DockStyle.Fill;
            this.lblApproxInitialSize.Location = new System.Drawing.Point(3, 167);
            this.lblApproxInitialSize.Name = "lblApproxInitialSize";
            this.lblApproxInitialSize.Size = new System.Drawing.Size(114, 26);
            this.lblApproxInitialSize.TabIndex = 5;
            this.lblApproxInitialSize.Text = "Approx Initial Size:";
            this.lblApproxInitialSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDrainage
            // 
            this.lblDrainage.AutoSize = true;
            this.lblDrainage.Dock = DockStyle.Fill;
            this.lblDrainage.Location = new System.Drawing.Point(3, 193);
            this.lblDrainage.Name = "lblDrainage";
            this.lblDrainage.Size = new System.Drawing.Size(114, 26);
            this.lblDrainage.TabIndex = 6;
            this.lblDrainage.Text = "Drainage:";
            this.lblDrainage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDrainage.Visible = false;
            // 
            // lblTreatmentApplied
            // 
            this.lblTreatmentApplied.AutoSize = true;
            this.lblTreatmentApplied.Dock = DockStyle.Fill;
            this.lblTreatmentApplied.Location = new System.Drawing.Point(3, 219);
            this.lblTreatmentApplied.Name = "lblTreatmentApplied";
            this.lblTreatmentApplied.Size = new System.Drawing.Size(114, 26);
            this.lblTreatmentApplied.TabIndex = 7;
            this.lblTreatmentApplied.Text = "Treatment Applied:";
            this.lblTreatmentApplied.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSuspectedSource
            // 
            this.lblSuspectedSource.AutoSize = true;
            this.lblSuspectedSource.Dock = DockStyle.Fill;
            this.lblSuspectedSource.Location = new System.Drawing.Point(3, 245);
            this.lblSuspectedSource.Name = "lblSuspectedSource";
            this.lblSuspectedSource.Size = new System.Drawing.Size(114, 27);
            this.lblSuspectedSource.TabIndex = 8;
            this.lblSuspectedSource.Text = "Suspected Source:";
            this.lblSuspectedSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCareProviders
            // 
            this.lblCareProviders.AutoSize = true;
            this.lblCareProviders.Dock = DockStyle.Fill;
            this.lblCareProviders.Location = new System.Drawing.Point(3, 278);
            this.lblCareProviders.Margin = new Padding(3, 6, 3, 0);
            this.lblCareProviders.Name = "lblCareProviders";
            this.lblCareProviders.Size = new System.Drawing.Size(114, 46);
            this.lblCareProviders.TabIndex = 9;
            this.lblCareProviders.Text = "Care Providers:";
            this.lblCareProviders.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Dock = DockStyle.Fill;
            this.lblNotes.Location = new System.Drawing.Point(3, 330);
            this.lblNotes.Margin = new Padding(3, 6, 3, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(114, 42);
            this.lblNotes.TabIndex = 10;
            this.lblNotes.Text = "Notes:";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblResident
            // 
            this.lblResident.AutoSize = true;
            this.lblResident.Dock = DockStyle.Fill;
            this.lblResident.Location = new System.Drawing.Point(123, 0);
            this.lblResident.Name = "lblResident";
            this.lblResident.Size = new System.Drawing.Size(318, 30);
            this.lblResident.TabIndex = 11;
            this.lblResident.Text = "Resident";
            this.lblResident.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtDateAcquired
            // 
            this.dtDateAcquired.Location = new System.Drawing.Point(123, 33);
            this.dtDateAcquired.Name = "dtDateAcquired";
            this.dtDateAcquired.Size = new System.Drawing.Size(200, 20);
            this.dtDateAcquired.TabIndex = 12;
            // 
            // cbWoundStatus
            // 
            this.cbWoundStatus.Dock = DockStyle.Fill;
            this.cbWoundStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbWoundStatus.FormattingEnabled = true;
            this.cbWoundStatus.Location = new System.Drawing.Point(123, 59);
            this.cbWoundStatus.Name = "cbWoundStatus";
            this.cbWoundStatus.Size = new System.Drawing.Size(318, 21);
            this.cbWoundStatus.TabIndex = 13;
            // 
            // cbWoundType
            // 
            this.cbWoundType.Dock = DockStyle.Fill;
            this.cbWoundType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbWoundType.FormattingEnabled = true;
            this.cbWoundType.Location = new System.Drawing.Point(123, 86);
            this.cbWoundType.Name = "cbWoundType";
            this.cbWoundType.Size = new System.Drawing.Size(318, 21);
            this.cbWoundType.TabIndex = 14;
            // 
            // tlpLocation
            // 
            this.tlpLocation.AutoSize = true;
            this.tlpLocation.ColumnCount = 2;
            this.tlpLocation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpLocation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpLocation.Controls.Add(this.cbMainLocation, 0, 0);
            this.tlpLocation.Controls.Add(this.cbDetailedLocation, 1, 0);
            this.tlpLocation.Dock = DockStyle.Fill;
            this.tlpLocation.Location = new System.Drawing.Point(120, 140);
            this.tlpLocation.Margin = new Padding(0);
            this.tlpLocation.Name = "tlpLocation";
            this.tlpLocation.RowCount = 1;
            this.tlpLocation.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpLocation.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tlpLocation.Size = new System.Drawing.Size(324, 27);
            this.tlpLocation.TabIndex = 15;
            // 
            // cbMainLocation
            // 
            this.cbMainLocation.Dock = DockStyle.Fill;
            this.cbMainLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMainLocation.FormattingEnabled = true;
            this.cbMainLocation.Location = new System.Drawing.Point(3, 3);
            this.cbMainLocation.Name = "cbMainLocation";
            this.cbMainLocation.Size = new System.Drawing.Size(156, 21);
            this.cbMainLocation.TabIndex = 2;
            this.cbMainLocation.SelectedIndexChanged += new EventHandler(this.cbMainLocation_SelectedIndexChanged);
            // 
            // cbDetailedLocation
            // 
            this.cbDetailedLocation.Dock = DockStyle.Fill;
            this.cbDetailedLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDetailedLocation.FormattingEnabled = true;
            this.cbDetailedLocation.Location = new System.Drawing.Point(165, 3);
            this.cbDetailedLocation.Name = "cbDetailedLocation";
            this.cbDetailedLocation.Size = new System.Drawing.Size(156, 21);
            this.cbDetailedLocation.TabIndex = 3;
            this.cbDetailedLocation.SelectedIndexChanged += new EventHandler(this.cbDetailedLocation_SelectedIndexChanged);
            // 
            // edtApproxInitialSize
            // 
            this.edtApproxInitialSize.Dock = DockStyle.Fill;
            this.edtApproxInitialSize.Location = new System.Drawing.Point(123, 170);
            this.edtApproxInitialSize.Name = "edtApproxInitialSize";
            this.edtApproxInitialSize.Size = new System.Drawing.Size(318, 20);
            this.edtApproxInitialSize.TabIndex = 16;
            // 
            // edtDrainage
            // 
            this.edtDrainage.Dock = DockStyle.Fill;
            this.edtDrainage.Location = new System.Drawing.Point(123, 196);
            this.edtDrainage.Name = "edtDrainage";
            this.edtDrainage.Size = new System.Drawing.Size(318, 20);
            this.edtDrainage.TabIndex = 17;
            this.edtDrainage.Visible = false;
            // 
            // edtTreatmentApplied
            // 
            this.edtTreatmentApplied.Dock = DockStyle.Fill;
            this.edtTreatmentApplied.Location = new System.Drawing.Point(123, 222);
            this.edtTreatmentApplied.Name = "edtTreatmentApplied";
            this.edtTreatmentApplied.Size = new System.Drawing.Size(318, 20);
            this.edtTreatmentApplied.TabIndex = 18;
            // 
            // cbSuspectedSource
            // 
            this.cbSuspectedSource.Dock = DockStyle.Fill;
            this.cbSuspectedSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSuspectedSource.FormattingEnabled = true;
            this.cbSuspectedSource.Location = new System.Drawing.Point(123, 248);
            this.cbSuspectedSource.Name = "cbSuspectedSource";
            this.cbSuspectedSource.Size = new System.Drawing.Size(318, 21);
            this.cbSuspectedSource.TabIndex = 19;
            // 
            // tlpCareProviders
            // 
            this.tlpCareProviders.AutoSize = true;
            this.tlpCareProviders.ColumnCount = 1;
            this.tlpCareProviders.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpCareProviders.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tlpCareProviders.Controls.Add(this.chkFacility, 0, 0);
            this.tlpCareProviders.Controls.Add(this.chkHomeHealth, 0, 1);
            this.tlpCareProviders.Dock = DockStyle.Fill;
            this.tlpCareProviders.Location = new System.Drawing.Point(123, 275);
            this.tlpCareProviders.Name = "tlpCareProviders";
            this.tlpCareProviders.RowCount = 2;
            this.tlpCareProviders.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpCareProviders.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpCareProviders.Size = new System.Drawing.Size(318, 46);
            this.tlpCareProviders.TabIndex = 20;
            // 
            // chkFacility
            // 
            this.chkFacility.AutoSize = true;
            this.chkFacility.Location = new System.Drawing.Point(3, 3);
            this.chkFacility.Name = "chkFacility";
            this.chkFacility.Size = new System.Drawing.Size(58, 17);
            this.chkFacility.TabIndex = 0;
            this.chkFacility.Text = "Facility";
            this.chkFacility.UseVisualStyleBackColor = true;
            // 
            // chkHomeHealth
            // 
            this.chkHomeHealth.AutoSize = true;
            this.chkHomeHealth.Location = new System.Drawing.Point(3, 26);
            this.chkHomeHealth.Name = "chkHomeHealth";
            this.chkHomeHealth.Size = new System.Drawing.Size(168, 17);
            this.chkHomeHealth.TabIndex = 1;
            this.chkHomeHealth.Text = "Home Health/Outside Agency";
            this.chkHomeHealth.UseVisualStyleBackColor = true;
            // 
            // edtNote
            // 
            this.edtNote.Dock = DockStyle.Fill;
            this.edtNote.Location = new System.Drawing.Point(123, 327);
            this.edtNote.Multiline = true;
            this.edtNote.Name = "edtNote";
            this.edtNote.Size = new System.Drawing.Size(318, 42);
            this.edtNote.TabIndex = 21;
            // 
            // tlpFronBack
            // 
            this.tlpFronBack.ColumnCount = 2;
            this.tlpFronBack.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpFronBack.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpFronBack.Controls.Add(this.optBack, 0, 0);
            this.tlpFronBack.Controls.Add(this.optFront, 0, 0);
            this.tlpFronBack.Dock = DockStyle.Left;
            this.tlpFronBack.Location = new System.Drawing.Point(120, 110);
            this.tlpFronBack.Margin = new Padding(0);
            this.tlpFronBack.Name = "tlpFronBack";
            this.tlpFronBack.RowCount = 1;
            this.tlpFronBack.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpFronBack.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpFronBack.Size = new System.Drawing.Size(164, 30);
            this.tlpFronBack.TabIndex = 14;
            // 
            // optBack
            // 
            this.optBack.Dock = DockStyle.Fill;
            this.optBack.Location = new System.Drawing.Point(85, 3);
            this.optBack.Name = "optBack";
            this.optBack.OneWayToggle = true;
            this.optBack.Size = new System.Drawing.Size(76, 24);
            this.optBack.TabIndex = 1;
            this.optBack.Text = "Back";
            this.optBack.IsCheckedChanged += new EventHandler(this.optBack_IsCheckedChanged);
            // 
            // optFront
            // 
            this.optFront.Dock = DockStyle.Fill;
            this.optFront.Location = new System.Drawing.Point(3, 3);
            this.optFront.Name = "optFront";
            this.optFront.OneWayToggle = true;
            this.optFront.Size = new System.Drawing.Size(76, 24);
            this.optFront.TabIndex = 0;
            this.optFront.Text = "Front";
            this.optFront.IsCheckedChanged += new EventHandler(this.optFront_IsCheckedChanged);
            // 
            // AddWoundDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Add Wound";
            this.ClientSize = new System.Drawing.Size(484, 481);
            this.Name = "AddWoundDialog";
            this.Text = "Add Wound";
            this.contentPanel.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.flpBottomButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            this.tlpLocation.ResumeLayout(false);
            this.tlpCareProviders.ResumeLayout(false);
            this.tlpCareProviders.PerformLayout();
            this.tlpFronBack.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
