using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    /// <summary>
    /// A resident's orders screen: the list of the resident's orders (or, for a wound's care plan,
    /// the orders linked to the wound) with the order editor below it. Selecting a row edits that
    /// order, Add creates a new medication, treatment, vital sign or behaviour order, or orders from the Orders
    /// Library's templates (for a wound, it
    /// links the resident's orders to the wound), and a scanned barcode matching an order's RX
    /// number or NDC selects it.
    /// </summary>
    public class PatientTreatmentsControl : Base
    {
        private const int LIST_HEIGHT = 200;

        private PatientInfo _patient;
        private PatientWound _wound;
        private TreatmentList _treatments;
        private ListView lvwOrders;
        private ImageList imlMain;
        private CheckBox chkShowDiscontinued;
        private RadButton btnAddNew;
        private ContextMenuStrip mnuAddNew;
        private Panel pnlTop;
        private TreatmentEditControl treatmentEditControl1;

        /// <summary>
        /// Raised after the list is (re)loaded, with the resident and the orders read.
        /// </summary>
        public event Action<PatientInfo, TreatmentList> TreatmentsReloaded;

        public event TreatmentEditControl.OrdersWereSuspendedDelegate OrdersWereSuspendedEventHandler = delegate { };

        public PatientTreatmentsControl()
        {
            InitializeComponent();
            TreatmentListViewHelper.FillImageList(imlMain);
            treatmentEditControl1.TreatmentSaved += (s, e) => ForceReloadTreatmentList();
            // The editor asks for the list again after Change To, a merge, or an order another user saved first.
            treatmentEditControl1.ReloadOrders += (s, e) => ForceReloadTreatmentList();
            // A hold made in the editor (Suspend/Hold) saves no order: the order's row takes its hold (and review and request
            // state) at once, as the ADL and lab orders' rows do.
            PatientTreatmentBase.TreatmentUpdatedEventHandler showRowState = (oldTreatment, savedTreatment) =>
            {
                var item = lvwOrders.Items.Cast<ListViewItem>().FirstOrDefault(i => ((TreatmentInfo)i.Tag).GUID == savedTreatment.GUID);
                if (item == null) return;
                var info = (TreatmentInfo)item.Tag;
                info.SetItem(savedTreatment);
                item.SubItems[2].Text = TreatmentListViewHelper.GetDetailsForTreatment(info);
                item.ImageIndex = TreatmentListViewHelper.GetImageIndexForTreatment(info, EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.LevelOfReview != TreatmentReview.LevelOfReview.NoReview);
                // The editor's order read again after its request went out (Save / Send Request): the editor takes it, and its menu the request.
                var shown = treatmentEditControl1.Treatment;
                if (shown != savedTreatment && shown?.GUID == savedTreatment.GUID && !shown.IsDirty)
                    EditTreatment(savedTreatment);
            };
            treatmentEditControl1.TreatmentUpdated += showRowState;
            // Nor does Approve or Reject of an order unchanged (its review is logged): its row takes the review at once too.
            treatmentEditControl1.TreatmentReviewChanged += treatment => showRowState(treatment, treatmentEditControl1.Treatment);
            // The editor sets its MinimumSize to the height its tab needs (the Everything tab needs
            // more than is below the list) and raises Resize: this control scrolls to show it all.
            EventHandler fitEditor = (s, e) => AutoScrollMinSize = new Size(0, treatmentEditControl1.Visible ? LIST_HEIGHT + treatmentEditControl1.MinimumSize.Height : 0);
            treatmentEditControl1.Resize += fitEditor;
            treatmentEditControl1.VisibleChanged += fitEditor;
            treatmentEditControl1.OrdersWereSuspendedEventHandler =
                (guids, suspendInfo) => OrdersWereSuspendedEventHandler?.Invoke(guids, suspendInfo);
        }

        /// <summary>
        /// The facility's pharmacy, set by the screen that shows the orders.
        /// </summary>
        public Pharmacy Pharmacy { get; set; }

        public PatientInfo Patient
        {
            get { return _patient; }
            set
            {
                _patient = value;
                _wound = null;
                ShowPatient();
            }
        }

        /// <summary>
        /// The order in the editor; setting it (null clears the editor) selects its row.
        /// </summary>
        public Treatment Treatment
        {
            get { return treatmentEditControl1.Treatment; }
            set
            {
                EditTreatment(value);
                foreach (ListViewItem item in lvwOrders.Items)
                {
                    item.Selected = value != null && ((TreatmentInfo)item.Tag).GUID == value.GUID;
                }
            }
        }

        /// <summary>
        /// Shows the orders linked to the wound (the wound's care plan) instead of all orders.
        /// </summary>
        public void SetPatientAndWound(PatientInfo patient, PatientWound wound)
        {
            _patient = patient;
            _wound = wound;
            ShowPatient();
        }

        public void ForceReloadTreatmentList()
        {
            if (_patient != null)
            {
                LoadList();
            }
        }

        /// <summary>
        /// Orders of this resident were suspended elsewhere: the suspension is put on each order it
        /// covers (none named: each of the resident's running orders) and saved, as ADLOrdersControl
        /// does, and their rows (and the order in the editor) are read again.
        /// </summary>
        public void UpdateSuspendedOrders(List<Guid> guids, TreatmentSuspension suspendInfo, PatientInfo patient)
        {
            if (patient == null)
            {
                return;
            }
            // The orders may not have been shown for this resident yet (a hold made from her profile).
            if (_patient == null || patient.PatientGUID != _patient.PatientGUID)
            {
                Patient = patient;
            }
            if (_treatments == null)
            {
                return;
            }

            // The order whose editor made the suspension has it saved already.
            foreach (var info in _treatments.Where(t => t.GUID != suspendInfo.TreatmentGUID &&
                (guids.Count > 0 ? guids.Contains(t.GUID) : t.EndDateActual > DateTime.Now)).ToList())
            {
                var treatment = info.GetItem();
                var currentTreatmentSuspension = treatment.SuspendInfo;
                currentTreatmentSuspension.StartDateTime = suspendInfo.StartDateTime;
                currentTreatmentSuspension.EndDateTime = suspendInfo.EndDateTime;
                currentTreatmentSuspension.ContactGUID = suspendInfo.ContactGUID;
                currentTreatmentSuspension.SuspensionType = suspendInfo.SuspensionType;
                currentTreatmentSuspension.SuspensionDateTime = suspendInfo.SuspensionDateTime;
                currentTreatmentSuspension.PatientGUID = suspendInfo.PatientGUID;
                currentTreatmentSuspension.Reason = suspendInfo.Reason;
                treatment.SuspendInfo = currentTreatmentSuspension.Save();
            }

            var edited = treatmentEditControl1.Treatment;
            LoadList();
            if (edited != null && guids.Contains(edited.GUID))
            {
                Treatment = _treatments.FirstOrDefault(t => t.GUID == edited.GUID)?.GetItem();
            }
        }

        /// <summary>
        /// A scan while the orders are shown selects the first order whose RX number or NDC is
        /// among the scanned strings.
        /// </summary>
        public void ItemScanned(object sender, ScannedItemEventArgs args)
        {
            if (!Visible || _treatments == null || args.ScannedStrings.Length == 0)
            {
                return;
            }

            var scanned = new HashSet<string>(args.ScannedStrings, StringComparer.OrdinalIgnoreCase);
            var item = lvwOrders.Items.Cast<ListViewItem>().FirstOrDefault(i =>
                scanned.Contains(((TreatmentInfo)i.Tag).PharmacyRXCode ?? string.Empty) || scanned.Contains(((TreatmentInfo)i.Tag).NDC ?? string.Empty));
            if (item != null)
            {
                item.Selected = true;
                item.EnsureVisible();
                args.Stop = true;
            }
        }

        /// <summary>
        /// In a small space only the list is shown.
        /// </summary>
        public void MinimizeAppearance()
        {
            treatmentEditControl1.Visible = false;
            pnlTop.Dock = DockStyle.Fill;
        }

        public void MaximizeAppearance()
        {
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = LIST_HEIGHT;
            treatmentEditControl1.Visible = true;
        }

        public override void SetOfflineState(bool offline)
        {
            btnAddNew.Enabled = !offline && CanEdit;
            base.SetOfflineState(offline);
        }

        private bool CanEdit
        {
            get { return _patient != null && IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders, _patient); }
        }

        private void ShowPatient()
        {
            EditTreatment(null);
            if (_patient == null || !UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ViewOrders, _patient))
            {
                lvwOrders.Items.Clear();
                _treatments = null;
                Enabled = false;
                return;
            }

            treatmentEditControl1.PatientName = _patient.PatientFullName;
            LoadList();
            Enabled = true;
        }

        private void LoadList()
        {
            var selectedId = treatmentEditControl1.Treatment?.GUID ?? Guid.Empty;
            var alc = EnvironmentInfo.CurrentFacility;
            bool reviewEnabled = alc != null && alc.LevelOfReview != TreatmentReview.LevelOfReview.NoReview;

            _treatments = _wound != null
                ? TreatmentList.GetForWound(_wound.Id, _patient.PatientGUID)
                : TreatmentList.GetForOrders(_patient.PatientGUID, true, !chkShowDiscontinued.Checked, reviewEnabled);

            lvwOrders.BeginUpdate();
            try
            {
                lvwOrders.Items.Clear();
                foreach (var info in TreatmentListViewHelper.SortTreatments(_treatments))
                {
                    // A wound's orders come unfiltered: only those still running after today count as active. The
                    // resident's come filtered by their criteria (running, or ended and still awaiting review).
                    if (_wound != null && !chkShowDiscontinued.Checked && info.EndDateActual <= DateTime.Today)
                    {
                        continue;
                    }

                    var item = TreatmentListViewHelper.CreateListViewItem(info,
                        TreatmentListViewHelper.GetImageIndexForTreatment(info, reviewEnabled), true);
                    lvwOrders.Items.Add(item);
                    item.Selected = info.GUID == selectedId;
                }
            }
            finally
            {
                lvwOrders.EndUpdate();
            }

            btnAddNew.Enabled = !_offline && CanEdit;
            TreatmentsReloaded?.Invoke(_patient, _treatments);
        }

        private void EditTreatment(Treatment treatment)
        {
            treatmentEditControl1.SelectedALC = EnvironmentInfo.CurrentFacility;
            treatmentEditControl1.ShownAtOrdersScreen = true;
            if (_patient != null)
            {
                treatmentEditControl1.CardGuid = _patient.CartGuid;
            }

            treatmentEditControl1.Treatment = treatment;
            // Without the edit right the editor itself keeps the order read-only (its fields, Save, Suspend), and its histories open.
            treatmentEditControl1.Enabled = treatment != null && !_offline;
        }

        private void lvwOrders_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwOrders.SelectedItems.Count == 0)
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                EditTreatment(((TreatmentInfo)lvwOrders.SelectedItems[0].Tag).GetItem());
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void AddNewOrder(TreatmentReview.ReviewScope scope)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var order = Treatment.Create(_patient.Patient, scope);
                // Starts at the top of the current hour (14:37 becomes 14:00), which its Start's list of whole hours shows as kept, as an ADL order from the library does.
                order.StartDateTime = DateTime.Today.AddHours(DateTime.Now.Hour);
                // Ends at 23:59 on the same day a year from now.
                order.EndDateTime = DateTime.Now.AddYears(1).Date.AddDays(1).AddMinutes(-1);
                lvwOrders.SelectedItems.Clear();
                EditTreatment(order);
                treatmentEditControl1.Focus();
            }
            catch (Exception ex)
            {
                Forms.ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Add > From Library...: each order template picked in the Orders Library becomes a new order of the
        /// resident, made and saved as ADLOrdersControl makes an ADL order of its library's item.
        /// </summary>
        private void AddFromLibrary()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                using (var dlg = new Forms.AddOrderTemplatesDialog(_patient.PatientFullName))
                {
                    if (dlg.ShowDialog(ParentForm) != DialogResult.OK)
                    {
                        return;
                    }
                    foreach (var item in dlg.ResultList)
                    {
                        var order = item.GetItem();
                        order.AssignTemplateToPatient(_patient.PatientGUID, order is MedicationTreatment ? TreatmentReview.ReviewScope.Medications
                            : order is PhysicalTreatment ? TreatmentReview.ReviewScope.Treatments
                            : order is VitalSignTreatment ? TreatmentReview.ReviewScope.Vitals : TreatmentReview.ReviewScope.None);
                        // Starts at the top of the current hour, as a new order of Add does (and ADLOrdersControl's from its library).
                        order.StartDateTime = DateTime.Today.AddHours(DateTime.Now.Hour);
                        // Ends at 23:59 on the same day a year from now, as a new order of Add does.
                        order.EndDateTime = DateTime.Now.AddYears(1).Date.AddDays(1).AddMinutes(-1);
                        order.Save();
                    }
                }
                LoadList();
            }
            catch (Exception ex)
            {
                Forms.ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new Panel();
            this.lvwOrders = new ListView();
            this.imlMain = new ImageList(this.components);
            this.chkShowDiscontinued = new CheckBox();
            this.btnAddNew = new RadButton();
            this.mnuAddNew = new ContextMenuStrip(this.components);
            this.treatmentEditControl1 = new TreatmentEditControl();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwOrders
            // 
            this.lvwOrders.Columns.Add("Order", 240);
            this.lvwOrders.Columns.Add("Type", 90);
            this.lvwOrders.Columns.Add("Details", 140);
            this.lvwOrders.Columns.Add("Start", 75);
            this.lvwOrders.Columns.Add("End", 75);
            this.lvwOrders.Columns.Add("RX #", 80);
            this.lvwOrders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvwOrders.FullRowSelect = true;
            this.lvwOrders.HideSelection = false;
            this.lvwOrders.MultiSelect = false;
            this.lvwOrders.SmallImageList = this.imlMain;
            this.lvwOrders.View = View.Details;
            this.lvwOrders.Location = new Point(3, 3);
            this.lvwOrders.Size = new Size(600, 166);
            this.lvwOrders.Name = "lvwOrders";
            this.lvwOrders.SelectedIndexChanged += new EventHandler(this.lvwOrders_SelectedIndexChanged);
            // 
            // imlMain
            // 
            this.imlMain.ColorDepth = ColorDepth.Depth32Bit;
            this.imlMain.ImageSize = new Size(16, 16);
            // 
            // chkShowDiscontinued
            // 
            this.chkShowDiscontinued.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkShowDiscontinued.AutoSize = true;
            this.chkShowDiscontinued.Location = new Point(3, 174);
            this.chkShowDiscontinued.Name = "chkShowDiscontinued";
            this.chkShowDiscontinued.Text = "Show Discontinued";
            this.chkShowDiscontinued.CheckedChanged += (s, e) => ForceReloadTreatmentList();
            // 
            // mnuAddNew
            // 
            this.mnuAddNew.Items.Add("Medication", null, (s, e) => AddNewOrder(TreatmentReview.ReviewScope.Medications));
            this.mnuAddNew.Items.Add("Treatment", null, (s, e) => AddNewOrder(TreatmentReview.ReviewScope.Treatments));
            this.mnuAddNew.Items.Add("Vital Sign", null, (s, e) => AddNewOrder(TreatmentReview.ReviewScope.Vitals));
            this.mnuAddNew.Items.Add("Behavior", null, (s, e) => AddNewOrder(TreatmentReview.ReviewScope.None));
            this.mnuAddNew.Items.Add("From Library...", null, (s, e) => AddFromLibrary());
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAddNew.Location = new Point(523, 172);
            this.btnAddNew.Size = new Size(80, 24);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Text = "Add";
            this.btnAddNew.Click += (s, e) =>
            {
                if (_wound == null) this.mnuAddNew.Show(this.btnAddNew, new Point(0, this.btnAddNew.Height));
                else using (var dialog = new WoundManagement.LinkExistingOrdersToWoundDialog(_wound, _patient))
                    if (dialog.ShowDialog(ParentForm) == DialogResult.OK) LoadList();
            };
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lvwOrders);
            this.pnlTop.Controls.Add(this.chkShowDiscontinued);
            this.pnlTop.Controls.Add(this.btnAddNew);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Size = new Size(606, LIST_HEIGHT);
            this.pnlTop.Name = "pnlTop";
            // 
            // treatmentEditControl1
            // 
            this.treatmentEditControl1.Dock = DockStyle.Fill;
            this.treatmentEditControl1.Enabled = false;
            this.treatmentEditControl1.Name = "treatmentEditControl1";
            // 
            // PatientTreatmentsControl
            // 
            this.Controls.Add(this.treatmentEditControl1);
            this.Controls.Add(this.pnlTop);
            this.Name = "PatientTreatmentsControl";
            this.Size = new Size(606, 560);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
