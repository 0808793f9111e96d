/*
 * Builds a dialog that collects a resident, a note category, an observed time, a user and free
 * text for a charting note. The constructor caps the date picker at the current time, fills the
 * three drop-down lists through BindData, and records the order that keyboard navigation follows.
 * Init then sets the starting values and chooses between a fixed resident and a resident the user
 * picks. OK accepts the dialog only when a resident, a category and some text are present; a
 * dialog shown without modality saves the note itself while closing. PatientComparer keeps the
 * resident list ordered with the prompt first, then active residents, then by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.SpellChecker;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using PatientList = DortaRex.GalsaNex.Objects.ReadOnly.PatientList;
using Telerik.WinControls.UI;
using System.Drawing;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class AddChartingNoteDialog : SkinnedFormBase
    {
        /// <summary>
        /// Sequence that OnPopupClosed walks to find the next enabled control after a list closes,
        /// so the list order sets the navigation order.
        /// </summary>
        private readonly List<Control> _controlOrder;

        private ChartNoteCategories _categories;
        /// <summary>
        /// Residents keyed by GUID; PatientComparer reads this same dictionary, so every resident
        /// item's value must be a key here.
        /// </summary>
        private Dictionary<Guid, PatientInfo> _patients;

        public AddChartingNoteDialog()
        {
            InitializeComponent();

            var currentDateTime = DateTime.Now;
            // Captured once at construction, so the picker rejects any time later than when the
            // dialog was created.
            dtpObserved.MaxDate = currentDateTime;
            BindData();

            _controlOrder = new List<Control> { cboResident, cboCategory, dtpObserved, cboUser, txtDetails };
            txtDetails.SetupSpellChecker();
        }

        #region Properties

        /// <summary>
        /// Returns Guid.Empty both when nothing is selected and when the "-Pick" prompt item is
        /// selected; callers treat Empty as "not chosen". The two properties that follow work the
        /// same way.
        /// </summary>
        public Guid SelectedPatient
        {
            get
            {
                var selectedItem = cboResident.SelectedItem;
                if (selectedItem == null)
                    return Guid.Empty;
                return (Guid)selectedItem.Value;
            }
        }

        public Guid SelectedUser
        {
            get
            {
                var selectedItem = cboUser.SelectedItem;
                if (selectedItem == null)
                    return Guid.Empty;
                return (Guid)selectedItem.Value;
            }
        }

        public Guid SelectedCategory
        {
            get
            {
                var selectedItem = cboCategory.SelectedItem;
                if (selectedItem == null)
                    return Guid.Empty;
                return (Guid)selectedItem.Value;
            }
        }

        public DateTime EventDateTime { get { return dtpObserved.Value; } }

        public string Details { get { return txtDetails.Text; } }

        #endregion

        #region Public Method

        public void Init(Guid patientGuid, Guid categoryGuid, Guid contactGuid, DateTime evenDateTime, string details, bool isNewItem)
        {
            cboResident.SelectedValue = patientGuid;
            cboCategory.SelectedValue = categoryGuid;

            lblResidentName.Text = cboResident.SelectedItem.ToString();

            // A new note hides the user row and uses the logged-in user; an existing note keeps
            // the user row and selects the given contact.
            if (isNewItem)
            {
                HideUserSelection();
                cboUser.SelectedValue = UserIdentity.LoggedInUser.ContactGUID;
            }
            else
            {
                Caption = "Edit Charting Note";
                cboUser.SelectedValue = contactGuid;
            }

            dtpObserved.Value = evenDateTime;
            txtDetails.Text = details;

            ToggleControls(patientGuid == Guid.Empty);
        }

        #endregion

        #region Event Handlers

        private void BindData()
        {
            // Only residents from the active filter that the logged-in user may access;
            // ToDictionary throws if two share a GUID.
            _patients = EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.Active)
                .Where(p => UserIdentity.LoggedInUser.IsAllowed(p.PatientGUID)).ToDictionary(p => p.PatientGUID,
                    p => p);

            // The comparer is set before any items are added, so the list is sorted as it fills.
            cboResident.ItemsSortComparer = new PatientComparer(_patients);
            cboResident.Items.Clear();
            cboResident.Items.Add(new RadListDataItem("-Pick a Resident-", Guid.Empty));
            // Cutoff is 14 days before today.
            var months = DateTime.Today.AddDays(-14);
            foreach (var patient in _patients.Values)
            {
                // Drops inactive residents who left before the cutoff: one who departed 20 days
                // ago is skipped, one who departed 10 days ago is still listed.
                if (!patient.IsActive && patient.DepartureDate < months) continue;
                cboResident.Items.Add(new RadListDataItem(patient.PatientFullName, patient.PatientGUID));
            }
            cboResident.SelectedIndex = 0;

            _categories = DataCache.GetChartNoteCategories(EnvironmentInfo.CurrentFacility, true);
            var users = DataCache.GetOrganizationUsers(EnvironmentInfo.CurrentFacility.OrganizationId,
                EnvironmentInfo.CurrentFacility.CorporateOrganizationId, true);

            cboCategory.Items.Clear();
            cboCategory.Items.Add(new RadListDataItem("-Pick a Category-", Guid.Empty));
            foreach (var category in _categories)
            {
                cboCategory.Items.Add(new RadListDataItem(category.CategoryTitle, category.GUID));
            }
            cboCategory.SelectedIndex = 0;

            cboUser.Items.Clear();
            cboUser.Items.Add(new RadListDataItem("-Pick a User-", Guid.Empty));
            foreach (var user in users)
            {
                cboUser.Items.Add(new RadListDataItem(user.FullName, user.UserId));
            }
            cboUser.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens the first enabled list still on its prompt, so a keyboard user can begin choosing
        /// at once.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (cboResident.Enabled && SelectedPatient == Guid.Empty)
                cboResident.ShowDropDown();
            else if (cboCategory.Enabled && SelectedCategory == Guid.Empty)
                cboCategory.ShowDropDown();
        }

        /// <summary>
        /// Acts only while cboUser is enabled, so a second call does nothing. Details moves up by
        /// the gap between the two labels, and its height grows by the same amount: with tops of 86
        /// and 112, both move 26 pixels.
        /// </summary>
        private void HideUserSelection()
        {
            if (cboUser.Enabled)
            {
                lblUser.Visible = false;
                cboUser.Visible = false;
                cboUser.Enabled = false;

                var heightDiff = lblDetails.Top - lblUser.Top;
                lblDetails.Location = new Point(lblDetails.Left, lblDetails.Top - heightDiff);
                txtDetails.Location = new Point(txtDetails.Left, txtDetails.Top - heightDiff);
                txtDetails.Height += heightDiff;
            }
        }

        private void ToggleControls(bool enableChoosePatient)
        {
            // The chained assignment sets the list's Enabled and Visible to the flag and shows the
            // name label only when the list is hidden; both share cell (1,0).
            lblResidentName.Visible = !(cboResident.Enabled = cboResident.Visible = enableChoosePatient);
            // Mono's table keeps a hidden control in its cell (.NET's lays out the visible ones), which put the name in the
            // narrow next column, a long one cut to its first line: the hidden list leaves the name's cell.
            if (!enableChoosePatient)
                pnlMain.SetColumn(cboResident, 2);
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // The user selection is not checked here; whitespace-only text counts as empty.
            if (SelectedPatient == Guid.Empty || SelectedCategory == Guid.Empty || string.IsNullOrWhiteSpace(Details))
            {
                MessageBoxOK.ShowMessageBox("Error", "Please, enter all data.", this);
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void CbResidentPopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            OnPopupClosed(cboResident, sender, args);
        }

        private void CbCategoryPopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            OnPopupClosed(cboCategory, sender, args);
        }

        private void CbUserPopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            OnPopupClosed(cboUser, sender, args);
        }

        /// <summary>
        /// Reacts only to a programmatic close from the list element with no mouse button held. It
        /// then steps past disabled controls in _controlOrder. A following list still on its prompt
        /// (index 0) is opened; a list with a choice is left alone. Any other control gets focus,
        /// for example txtDetails after cboUser.
        /// </summary>
        private void OnPopupClosed(RadDropDownList parentList, object sender, RadPopupClosedEventArgs args)
        {
            if (args.CloseReason == RadPopupCloseReason.CloseCalled && sender is RadDropDownListElement &&
                MouseButtons == MouseButtons.None)
            {
                var currentControlIndex = _controlOrder.IndexOf(parentList);
                if (currentControlIndex >= 0)
                {
                    currentControlIndex++;
                    while (currentControlIndex < _controlOrder.Count && !_controlOrder[currentControlIndex].Enabled)
                        currentControlIndex++;
                    if (currentControlIndex < _controlOrder.Count)
                    {
                        if (_controlOrder[currentControlIndex] is RadDropDownList)
                        {
                            var nextControl = (RadDropDownList)_controlOrder[currentControlIndex];
                            if (nextControl.SelectedIndex == 0)
                                nextControl.ShowDropDown();
                        }
                        else
                        {
                            _controlOrder[currentControlIndex].Focus();
                            Application.DoEvents();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A change of category moves focus straight to the observed date.
        /// </summary>
        private void CbCategorySelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            this.dtpObserved.Focus();
        }

        /// <summary>
        /// Only a non-modal dialog closed with OK saves here; modal callers read the public
        /// properties instead. If saving throws, the error is shown and the close is cancelled, so
        /// the entered data stays in place.
        /// </summary>
        private void AddChartingNoteDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Modal && DialogResult == DialogResult.OK)
            {
                try
                {
                    PatientChartNotes.Add(SelectedPatient, SelectedCategory, EventDateTime, Details);
                }
                catch (Exception ex)
                {
                    ExceptionDialog.DisplayException(ex, ParentForm);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel; this handler sets the result
        /// and closes explicitly.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// Owns bsPatientChartNote and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.Label lblResident;
        private System.Windows.Forms.Label lblUser;
        private RadTextBox txtDetails;
        private RadButton btnCancel;
        private RadButton btnOK;
        private BindingSource bsPatientChartNote;
        private RadDropDownList cboCategory;
        private RadDropDownList cboResident;
        private RadDropDownList cboUser;
        private System.Windows.Forms.Label lblResidentName;
        private System.Windows.Forms.Label lblObserved;
        private Simple.DateTimePickerWithBounds dtpObserved;
        private System.Windows.Forms.TableLayoutPanel pnlBottom;
        private System.Windows.Forms.TableLayoutPanel pnlMain;

        /// <summary>
        /// pnlMain is a grid of a fixed 80-pixel label column, two columns split 60/40, and a fixed
        /// 30-pixel column. txtDetails spans three columns and two rows, and cboResident and
        /// lblResidentName share one cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblResident = new System.Windows.Forms.Label();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.bsPatientChartNote = new System.Windows.Forms.BindingSource(this.components);
            this.txtDetails = new RadTextBox();
            this.btnOK = new RadButton();
            this.btnCancel = new RadButton();
            this.cboResident = new RadDropDownList();
            this.cboCategory = new RadDropDownList();
            this.cboUser = new RadDropDownList();
            this.lblResidentName = new System.Windows.Forms.Label();
            this.lblObserved = new System.Windows.Forms.Label();
            this.dtpObserved = new Simple.DateTimePickerWithBounds();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsPatientChartNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboResident)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpObserved)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            //
            // contentPanel
            //
            this.contentPanel.Controls.Add(this.pnlMain);
            this.contentPanel.Controls.Add(this.pnlBottom);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(0);
            this.contentPanel.Size = new System.Drawing.Size(438, 244);
            //
            // lblResident
            //
            this.lblResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResident.Location = new System.Drawing.Point(13, 10);
            this.lblResident.Name = "lblResident";
            this.lblResident.Size = new System.Drawing.Size(74, 26);
            this.lblResident.TabIndex = 0;
            this.lblResident.Text = "Resident:";
            this.lblResident.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblCategory
            //
            this.lblCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCategory.Location = new System.Drawing.Point(93, 36);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(332, 25);
            this.lblCategory.TabIndex = 1;
            this.lblCategory.Text = "Category:";
            this.lblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblDetails
            //
            this.lblDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDetails.Location = new System.Drawing.Point(93, 112);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(332, 26);
            this.lblDetails.TabIndex = 2;
            this.lblDetails.Text = "Details:";
            this.lblDetails.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblUser
            //
            this.lblUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUser.Location = new System.Drawing.Point(93, 86);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(332, 26);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "User:";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // bsPatientChartNote
            //
            this.bsPatientChartNote.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.PatientChartNote);
            //
            // txtDetails
            //
            this.txtDetails.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsPatientChartNote, "NoteText", true));
            this.txtDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDetails.Location = new System.Drawing.Point(13, 141);
            this.txtDetails.MaxLength = 3000;
            this.txtDetails.Multiline = true;
            this.txtDetails.AcceptsReturn = true;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.RootElement.StretchVertically = true;
            this.pnlMain.SetColumnSpan(this.txtDetails, 3);
            this.pnlMain.SetRowSpan(this.txtDetails, 2);
            this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetails.Size = new System.Drawing.Size(74, 61);
            this.txtDetails.TabIndex = 4;
            //
            // btnOK
            //
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOK.Location = new System.Drawing.Point(272, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 24);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.OkButtonClick);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(355, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // cboResident
            //
            this.cboResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboResident.BackColor = System.Drawing.Color.White;
            this.cboResident.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboResident.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboResident.Location = new System.Drawing.Point(13, 39);
            this.cboResident.Name = "cboResident";
            // 
            // 
            // 
            this.cboResident.RootElement.ControlBounds = new System.Drawing.Rectangle(92, 11, 125, 20);
            this.cboResident.RootElement.StretchVertically = true;
            this.cboResident.Size = new System.Drawing.Size(74, 19);
            this.cboResident.TabIndex = 0;
            this.cboResident.PopupClosed += new Telerik.WinControls.UI.RadPopupClosedEventHandler(this.CbResidentPopupClosed);
            //
            // cboCategory
            //
            this.cboCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboCategory.BackColor = System.Drawing.Color.White;
            this.cboCategory.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboCategory.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboCategory.Location = new System.Drawing.Point(13, 64);
            this.cboCategory.Name = "cboCategory";
            // 
            // 
            // 
            this.cboCategory.RootElement.ControlBounds = new System.Drawing.Rectangle(92, 38, 125, 20);
            this.cboCategory.RootElement.StretchVertically = true;
            this.cboCategory.Size = new System.Drawing.Size(74, 19);
            this.cboCategory.TabIndex = 1;
            this.cboCategory.PopupClosed += new Telerik.WinControls.UI.RadPopupClosedEventHandler(this.CbCategoryPopupClosed);
            this.cboCategory.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CbCategorySelectedIndexChanged);
            //
            // cboUser
            //
            this.cboUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboUser.BackColor = System.Drawing.Color.White;
            this.cboUser.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboUser.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboUser.Location = new System.Drawing.Point(13, 115);
            this.cboUser.Name = "cboUser";
            // 
            // 
            // 
            this.cboUser.RootElement.ControlBounds = new System.Drawing.Rectangle(92, 91, 125, 20);
            this.cboUser.RootElement.StretchVertically = true;
            this.cboUser.Size = new System.Drawing.Size(74, 19);
            this.cboUser.TabIndex = 3;
            this.cboUser.PopupClosed += new Telerik.WinControls.UI.RadPopupClosedEventHandler(this.CbUserPopupClosed);
            //
            // lblResidentName
            //
            this.lblResidentName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResidentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblResidentName.Location = new System.Drawing.Point(93, 10);
            this.lblResidentName.Name = "lblResidentName";
            this.lblResidentName.Size = new System.Drawing.Size(332, 26);
            this.lblResidentName.TabIndex = 6;
            this.lblResidentName.Text = "Resident";
            this.lblResidentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblResidentName.Visible = false;
            //
            // lblObserved
            //
            this.lblObserved.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObserved.Location = new System.Drawing.Point(93, 61);
            this.lblObserved.Name = "lblObserved";
            this.lblObserved.Size = new System.Drawing.Size(332, 25);
            this.lblObserved.TabIndex = 7;
            this.lblObserved.Text = "Observed:";
            this.lblObserved.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // dtpObserved
            //
            this.dtpObserved.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpObserved.CustomFormat = "g";
            this.dtpObserved.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpObserved.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpObserved.Location = new System.Drawing.Point(14, 90);
            this.dtpObserved.Margin = new System.Windows.Forms.Padding(4);
            this.dtpObserved.Name = "dtpObserved";
            this.dtpObserved.Size = new System.Drawing.Size(72, 18);
            this.dtpObserved.TabIndex = 2;
            this.dtpObserved.TabStop = false;
            //
            // pnlBottom
            //
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.ColumnCount = 4;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.Controls.Add(this.btnOK, 2, 0);
            this.pnlBottom.Controls.Add(this.btnCancel, 3, 0);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 208);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBottom.Size = new System.Drawing.Size(438, 36);
            this.pnlBottom.TabIndex = 0;
            //
            // pnlMain
            //
            this.pnlMain.AutoSize = true;
            this.pnlMain.ColumnCount = 4;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.Controls.Add(this.lblResident, 0, 0);
            this.pnlMain.Controls.Add(this.cboResident, 1, 0);
            this.pnlMain.Controls.Add(this.lblResidentName, 1, 0);
            this.pnlMain.Controls.Add(this.lblCategory, 0, 1);
            this.pnlMain.Controls.Add(this.cboCategory, 1, 1);
            this.pnlMain.Controls.Add(this.lblObserved, 0, 2);
            this.pnlMain.Controls.Add(this.dtpObserved, 1, 2);
            this.pnlMain.Controls.Add(this.lblUser, 0, 3);
            this.pnlMain.Controls.Add(this.cboUser, 1, 3);
            this.pnlMain.Controls.Add(this.lblDetails, 0, 4);
            this.pnlMain.Controls.Add(this.txtDetails, 1, 4);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(10, 10, 10, 3);
            this.pnlMain.RowCount = 6;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlMain.Size = new System.Drawing.Size(438, 208);
            this.pnlMain.TabIndex = 1;
            //
            // AddChartingNoteDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Add Charting Note";
            this.ClientSize = new System.Drawing.Size(450, 300);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "AddChartingNoteDialog";
            this.Text = "Add Charting Note";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddChartingNoteDialog_FormClosing);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsPatientChartNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboResident)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpObserved)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Sorts resident items: the Guid.Empty prompt first, active residents before inactive ones,
    /// then by full name.
    /// </summary>
    class PatientComparer : Comparer<RadListDataItem>
    {
        private readonly Dictionary<Guid, PatientInfo> _patients;

        public PatientComparer(Dictionary<Guid, PatientInfo> patients)
        {
            _patients = patients;
        }

        public override int Compare(RadListDataItem x, RadListDataItem y)
        {
            // The prompt always sorts first whichever side it is on.
            if (Guid.Empty.Equals(x.Value))
                return -1;
            if (Guid.Empty.Equals(y.Value))
                return 1;

            // Throws KeyNotFoundException for an item whose value is not in the dictionary.
            var patientX = _patients[(Guid)x.Value];
            var patientY = _patients[(Guid)y.Value];

            // The arguments are reversed on purpose: x active and y inactive gives
            // false.CompareTo(true) = -1, so the active resident comes first. Equal status falls
            // back to a culture-aware name comparison.
            return patientX.IsActive == patientY.IsActive ?
                patientX.PatientFullName.CompareTo(patientY.PatientFullName) : patientY.IsActive.CompareTo(patientX.IsActive);
        }
    }
}
