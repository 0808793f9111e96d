/*
 * A WinForms user control lists one patient's ADL orders in a ListView and hosts a
 * TreatmentEditControl below it for viewing, creating and editing one order at a time. Setting
 * Patient checks the ViewOrders right, fetches the patient's orders for the current facility's
 * organization and rebuilds the list through LoadADLOrderList. The show-discontinued box, saves
 * and template picks also rebuild it through LoadADLOrderList, while ForceReloadOrdersList
 * refetches the same way. Selecting a row hands that order to the edit control, whose save, update
 * and suspension events flow back to refresh rows or are forwarded to this control's subscribers.
 * Edit and create rights are cached in nullable fields that the Patient setter clears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    using System;

    using DortaRex.GalsaNex.Objects;
    using global::GalsaNex.Security;

    public class ADLOrdersControl : BaseControls.Base, Util.IPatientLazyLoadControl_ShareSuspendEvents
    {

        /// <summary>
        /// Starts as an empty delegate so it can be raised without a null check; the constructor
        /// forwards the edit control's suspension notices through it.
        /// </summary>
        public event TreatmentEditControl.OrdersWereSuspendedDelegate OrdersWereSuspendedEventHandler = delegate { }; 

        private PatientInfo _patient;

        public ADLOrdersControl()
            : base()
        {
            InitializeComponent();
            treatmentEditControl1.DefaultType = PickListItem.PickListTypeEnum.ADLTreatment;
            // After the edit control saves, ADLOrderSaved refetches the patient's orders and
            // rebuilds the list.
            treatmentEditControl1.TreatmentSaved += ADLOrderSaved;
            // This assigns the edit control's handler rather than adding to it, and wraps this
            // control's event, so subscribers of ADLOrdersControl receive the same GUID list and
            // suspension details.
            treatmentEditControl1.OrdersWereSuspendedEventHandler = delegate (List<Guid> guids, TreatmentSuspension suspensionInfo)
            {
                OrdersWereSuspendedEventHandler(guids, suspensionInfo);
            };
            // With no current facility the stock items history button keeps the visibility the
            // designer gave it.
            ApplyFeatureList();
            // Fills imlMain, the image list the rows draw from through the index chosen in
            // UpdateListViewItem.
            TreatmentListViewHelper.FillImageList(imlMain);
        }

        private void ApplyFeatureList()
        {
            var facility = EnvironmentInfo.CurrentFacility;

            if (facility != null)
            {
                this.btnStockItemsHistory.Visible = facility.StockItemsEnabled;
            }
        }

        /// <summary>
        /// Raised at the end of every LoadADLOrderList, after the rows and button states have been
        /// rebuilt.
        /// </summary>
        public event EventHandler ReloadList = delegate { };
        public PatientInfo Patient
        {
            get { return _patient; }
            set
            {
                // The cached rights and the edited treatment are reset before reloading, so the
                // previous patient's permissions or order never carry over.
                _patient = value;
                _canEdit = null;
                _canCreate = null;
                treatmentEditControl1.Treatment = null;
                if (_patient != null && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewOrders, _patient))
                {
                    // The box's state is inverted: unchecked means displayActiveOnly is true and
                    // only active orders are shown.
                    LoadADLOrderList(GetPatientADLs(), !chkShowDiscontinued.Checked);
                    this.Enabled = true;
                }
                else
                {
                    // A null patient or a missing ViewOrders right empties the list and disables
                    // the whole control.
                    lvwADLOrders.Items.Clear();
                    this.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Null means the right has not been checked since the last Patient change.
        /// </summary>
        private bool? _canEdit;
        /// <summary>
        /// The right is checked once on first read and cached. A change of Patient clears the cache
        /// so it is re-checked.
        /// </summary>
        protected bool CanEdit
        {
            get
            {
                // With a patient the right is checked against that patient, otherwise in general;
                // the answer is kept until Patient is set again.
                if (!_canEdit.HasValue)
                    if (Patient != null)
                        _canEdit = IsAllowed(SecurityRight.EditNonMedOrders, Patient);
                    else
                        _canEdit = IsAllowed(SecurityRight.EditNonMedOrders);
                return _canEdit.Value;
            }
        }

        private bool? _canCreate;

        /// <summary>
        /// Checked the same way as CanEdit, against EditNonMedOrders, with its own cache that
        /// Patient also clears.
        /// </summary>
        protected bool CanCreate
        {
            get
            {
                if (!_canCreate.HasValue)
                    if (Patient != null)
                        _canCreate = IsAllowed(SecurityRight.EditNonMedOrders, Patient);
                    else
                        _canCreate = IsAllowed(SecurityRight.EditNonMedOrders);
                return _canCreate.Value;
            }
        }

        public override void SetOfflineState(bool offline)
        {
            // Being offline disables Add whatever the user's rights; the base class then applies
            // its own offline handling.
            btnAddNew.Enabled = !offline && CanCreate;
            base.SetOfflineState(offline);
        }

        protected ADLTreatment SelectedADLTreatment
        {
            get
            {
                ADLTreatment result = null;
                // The list allows a single selection, so index 0 is the only selected row; rows
                // whose Tag is not an ADLTreatment yield null.
                if ((lvwADLOrders.SelectedItems.Count > 0) && (lvwADLOrders.SelectedItems[0].Tag is ADLTreatment))
                {
                    result = (ADLTreatment)lvwADLOrders.SelectedItems[0].Tag;
                }
                return result;
            }
        }

        /// <summary>
        /// The collection last shown; UpdateSuspendedOrders edits its orders in place and reads
        /// null as no list loaded yet.
        /// </summary>
        private ADLTreatments _displayedList;
        private void LoadADLOrderList(ADLTreatments list, bool displayActiveOnly)
        {
            _displayedList = list;
            // The selected order's GUID is captured before Items.Clear so that order can be
            // reselected after the rebuild; Guid.Empty when nothing was selected.
            var selectedTreatment = this.SelectedADLTreatment;
            var selectedId = selectedTreatment != null ? selectedTreatment.GUID : Guid.Empty;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                lvwADLOrders.BeginUpdate();
                lvwADLOrders.Items.Clear();

                // Groups, including those made by the designer, are removed and only recreated
                // when discontinued orders are shown; in active-only mode rows go in with no
                // group.
                lvwADLOrders.Groups.Clear();
                ListViewGroup activeGroup = null;
                ListViewGroup discontinuedGroup = null;
                if (!displayActiveOnly)
                {
                    activeGroup = lvwADLOrders.Groups.Add("lvActive", "Active Orders");
                    discontinuedGroup = lvwADLOrders.Groups.Add("lvDiscontinued", "Discontinued Orders");
                }
                // Sorting by category then description fixes the row order inside each group as
                // well.
                foreach (var order in (from t in list orderby t.CategoryName, t.Description select t))
                {
                    // Active means the actual end lies after midnight at the start of today: an
                    // order ending at 10:00 today is active, one ending exactly at today's
                    // midnight or earlier is discontinued.
                    if (order.EndDateActual > DateTime.Today)
                    {
                        AppendOrderToList(order, activeGroup, selectedId);
                    }
                    else if (!displayActiveOnly)
                    {
                        AppendOrderToList(order, discontinuedGroup, selectedId);
                    }
                }
            }
            finally
            {
                // Runs even if enumerating the list throws, so painting resumes and the cursor is
                // restored.
                lvwADLOrders.EndUpdate();
                this.Cursor = Cursors.Default;
            }
            // The edit control is usable only online, with the edit right and a loaded order;
            // since the Patient setter nulls Treatment, it stays disabled after a patient change
            // until a row is selected.
            treatmentEditControl1.Enabled = !_offline && CanEdit && (treatmentEditControl1.Treatment != null);
            btnAddNew.Enabled = btnPick.Enabled = !this._offline && this.CanCreate;
            // The history button needs the ViewHistory right, checked without a patient, and being
            // online.
            btnStockItemsHistory.Enabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewHistory)
                                           && !this._offline;
            ReloadList(this, EventArgs.Empty);
        }

        private void AppendOrderToList(ADLTreatment order, ListViewGroup grp, Guid selectedId)
        {
            var newItem = new ListViewItem();
            UpdateListViewItem(order, newItem);
            // The group is null in active-only mode; the row joins its group before it is added to
            // the list.
            if (grp != null)
                grp.Items.Add(newItem);
            lvwADLOrders.Items.Add(newItem);
            // Only the row whose GUID matches the remembered one is selected again and scrolled
            // into view.
            if (selectedId == order.GUID)
            {
                newItem.Selected = true;
                newItem.EnsureVisible();
            }
        }



        private static void UpdateListViewItem(ADLTreatment order, ListViewItem newItem)
        {
            // Clearing first lets the same method refresh an existing row as well as fill a new
            // one, filling the Service, Name and Details columns in order.
            newItem.SubItems.Clear();
            newItem.Text = order.CategoryName;
            newItem.SubItems.Add(order.Description);
            if (order.IsSplitted)
            {
                // Example: two PRN splits and one routine give "2 PRNs" and "Routine", shown as
                // "Split: 2 PRNs, Routine"; with no PRN and three routine splits the text is
                // "Split: 3 Routines", since the comma is added only when both parts are
                // non-empty.
                var prnCnt = order.TreatmentSplits.Count(s => s.PRN);
                var routineCnt = order.TreatmentSplits.Count(s => !s.PRN);
                var prnDesc = CreateDescription("PRN", prnCnt);
                var routineDesc = CreateDescription("Routine", routineCnt);
                newItem.SubItems.Add(string.Format("Split: {0}{1}", prnDesc,
                    (!string.IsNullOrEmpty(prnDesc) && !string.IsNullOrEmpty(routineDesc)) ? string.Format(", {0}", routineDesc) : routineDesc));
            }
            else if (order.PRN)
            {
                // Orders that are neither split nor PRN get no Details text.
                newItem.SubItems.Add("PRN");
            }
            newItem.Tag = order;
            // The icon depends on the order and on the current facility's expiring-flag days, so a
            // current facility must be set here.
            newItem.ImageIndex = TreatmentListViewHelper.GetImageIndexForTreatment(order, false, EnvironmentInfo.CurrentFacility.ShowExpiringFlagDays);
        }

        public static string CreateDescription(string description, int count)
        {
            // Zero or negative counts give an empty string, one gives the bare word, more give the
            // count and an appended "s": ("PRN", 3) gives "3 PRNs".
            return (count <= 0)
                       ? string.Empty
                       : ((count == 1)
                              ? description
                              : string.Format("{0} {1}s", count, description));
        }

        private void DisplaySelectedOrder()
        {
            try
            {
                // Sets the facility, orders-screen mode and the patient's cart before the
                // treatment is assigned to the edit control.
                Cursor = Cursors.WaitCursor;
                treatmentEditControl1.SelectedALC = EnvironmentInfo.CurrentFacility;
                treatmentEditControl1.ShownAtOrdersScreen = true;
                treatmentEditControl1.CardGuid = Patient.CartGuid;
                treatmentEditControl1.Treatment = SelectedADLTreatment;
                treatmentEditControl1.Enabled = true;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        public void ForceReloadOrdersList()
        {
            // Does nothing without a patient; otherwise fetches and rebuilds exactly as
            // GetPatientADLs and the Patient setter do.
            if (_patient != null)
                LoadADLOrderList(ADLTreatments.Get(_patient.PatientGUID, EnvironmentInfo.CurrentFacility.OrganizationGUID),
                                 !chkShowDiscontinued.Checked);
        }

        private void BtnAddNewClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The new order only exists in the edit control; it reaches the list once the edit
                // control saves and ADLOrderSaved reloads.
                var newTreatment = ADLTreatment.CreateADLOrder(Patient.Patient);
                // Ends one minute before midnight ten years on: starting at 14:30 on some day, the
                // date part of that day ten years later plus one day minus one minute gives 23:59
                // on that later day.
                newTreatment.EndDateTime = DateTime.Now.AddYears(10).Date.AddDays(1).AddMinutes(-1);

                newTreatment.StartDateTime = DateTime.Now;
                treatmentEditControl1.SelectedALC = EnvironmentInfo.CurrentFacility;
                treatmentEditControl1.CardGuid = Patient.CartGuid;
                treatmentEditControl1.Treatment = newTreatment;
                treatmentEditControl1.Focus();
                treatmentEditControl1.Enabled = true;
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

        private void LvwADLOrdersSelectedIndexChanged(object sender, EventArgs e)
        {
            // An emptied selection, as during Items.Clear, is ignored, so the edit control keeps
            // the last order shown.
            if (this.SelectedADLTreatment != null)
                DisplaySelectedOrder();
        }

        private void LvwADLOrdersClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// BtnPickClick also calls this with null args, which the body never reads.
        /// </summary>
        private void ChkDisplayActiveOnlyToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                LoadADLOrderList(GetPatientADLs(), !chkShowDiscontinued.Checked);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void ADLOrderSaved(object sender, EventArgs e)
        {
            LoadADLOrderList(GetPatientADLs(), !chkShowDiscontinued.Checked);
        }

        private void BtnPickClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var dlg = new AddADLOrdersDialog(_patient.PatientFullName);
                // Cancelling returns early; the finally still restores the cursor but the reload
                // after the try is skipped.
                dlg.ShowDialog();
                if (dlg.DialogResult != DialogResult.OK)
                {
                    return;
                }
                var newlyAddedItems = new List<Guid>();
                foreach (var item in dlg.ResultList)
                {
                    // Each picked template is saved as its own order at once; DoEvents lets the
                    // window process messages between saves.
                    Application.DoEvents();
                    newlyAddedItems.Add(CreateNewFromTemplate(item.GetItem()));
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
            // Runs after a caught exception too, so orders saved before the failure still appear.
            ChkDisplayActiveOnlyToggleStateChanged(this, null);
        }

        private ADLTreatments GetPatientADLs()
        {
            // Orders are fetched by patient and by the current facility's organization.
            return ADLTreatments.Get(_patient.PatientGUID, EnvironmentInfo.CurrentFacility.OrganizationGUID);
        }

        private Guid CreateNewFromTemplate(Treatment template)
        {
            // The template is bound to the patient under the ADLs review scope, then given dates
            // and saved.
            template.AssignTemplateToPatient(Patient.PatientGUID, TreatmentReview.ReviewScope.ADLs);
            // Starts at the current whole hour: at 14:37 the start is today at 14:00.
            template.StartDateTime = DateTime.Today.AddHours(DateTime.Now.Hour);
            // Counted from today's midnight, giving 23:59 on the same calendar day ten years
            // ahead.
            template.EndDateTime = DateTime.Today.AddYears(10).AddDays(1).AddMinutes(-1);
            return template.Save().GUID;
        }


        #region Auxiliary events
        private void mnuStockItemsHistory_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                var dialog = new StockItemHistoryDialog();
                // Opens the stock item history for the current patient, owned by the parent form.
                dialog.Show(this.ParentForm, this._patient.PatientGUID, this._patient.PatientFullName,
                                    true);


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

        #endregion

        private void OnTreatmentUpdated(ADLTreatment treat)
        {
            foreach (ListViewItem item in lvwADLOrders.Items)
            {
                var treatInItem = item.Tag as ADLTreatment;
                // A row is replaced only when the GUIDs match and the incoming RecordVersion is
                // higher, so equal or older versions leave it unchanged; the row's Tag then points
                // to the newer object.
                if (treatInItem != null && treatInItem.GUID == treat.GUID && treatInItem.RecordVersion < treat.RecordVersion)
                {
                    UpdateListViewItem(treat, item);
                    break;
                }
            }
        }

        private void OnTreatmentUpdated(Treatment oldTreatment, Treatment savedTreatment)
        {
            // Wired to the edit control's TreatmentUpdated; saved treatments that are not ADL
            // orders are ignored.
            var savedAdl = savedTreatment as ADLTreatment;
            if (savedAdl != null)
            {
                OnTreatmentUpdated(savedAdl);
            }
        }

        public bool IsDirty
        {
            get
            {
                // Reports unsaved changes held in the edit control, which owns the edited order.
                return treatmentEditControl1.IsDirty;
            }
        }

        public void Save()
        {
            // Saving goes through the edit control; a successful save raises TreatmentSaved and so
            // reloads the list.
            treatmentEditControl1.Save();
        }

        private void chkShowDiscontinued_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds from a fresh fetch with the new filter.
            LoadADLOrderList(GetPatientADLs(), !chkShowDiscontinued.Checked);
        }

        /**
         * Used when suspend status on an orders has changed.
         * 
         */
        public void UpdateSuspendedOrders(List<Guid> guids, TreatmentSuspension suspendInfo, PatientInfo currentPatient)
        {
            // With no list yet, setting Patient loads one if the patient is non-null and viewable;
            // if it is still null there is nothing to update.
            if (_displayedList == null) //Patient may not have been loaded
            {
                Patient = currentPatient;
                if (_displayedList == null)
                    return;
            }
            foreach (var treatment in _displayedList)
            {
                if (guids.Contains(treatment.GUID))
                {
                    // The order's existing suspension object gets every field copied over, is
                    // saved, and the object Save returns is stored back on the order.
                    var currentTreatmentSuspension = treatment.SuspendInfo;
                    currentTreatmentSuspension.StartDateTime = suspendInfo.StartDateTime;
                    currentTreatmentSuspension.EndDateTime = suspendInfo.EndDateTime;
                    currentTreatmentSuspension.ContactGUID = suspendInfo.ContactGUID;
                    currentTreatmentSuspension.SuspensionType = suspendInfo.SuspensionType;
                    currentTreatmentSuspension.SuspensionDateTime = suspendInfo.SuspensionDateTime;
                    currentTreatmentSuspension.PatientGUID = suspendInfo.PatientGUID;
                    currentTreatmentSuspension.Reason = suspendInfo.Reason;
                    treatment.SuspendInfo = currentTreatmentSuspension.Save();

                    // Refreshes the row that shows this order object.
                    var row = lvwADLOrders.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag == treatment);
                    if (row != null)
                        UpdateListViewItem(treatment, row);
                }
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns imlMain; the base call
            // handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Telerik.WinControls.UI.RadButton btnAddNew;
        /// <summary>
        /// Details view with full-row, single selection; SmallImageList is imlMain and the
        /// designer's groups are replaced on each load.
        /// </summary>
        private ListView lvwADLOrders;
        private ColumnHeader colCategory;
        private ColumnHeader colName;
        private Label lblTreatments;
        private Telerik.WinControls.UI.RadButton btnPick;
        private Telerik.WinControls.UI.RadButton btnStockItemsHistory;
        /// <summary>
        /// Docked at the bottom with a minimum height; InitializeComponent wires its
        /// TreatmentUpdated to OnTreatmentUpdated.
        /// </summary>
        private TreatmentEditControl treatmentEditControl1;
        private Panel pnlTop;
        private ColumnHeader colDetails;
        private ImageList imlMain;
        /// <summary>
        /// Its CheckedChanged rebuilds the list; the control itself starts disabled until a
        /// viewable patient is set.
        /// </summary>
        private CheckBox chkShowDiscontinued;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Active Orders", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Discontinued Orders", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ADLOrdersControl));
            this.btnAddNew = new Telerik.WinControls.UI.RadButton();
            this.lvwADLOrders = new System.Windows.Forms.ListView();
            this.btnStockItemsHistory = new Telerik.WinControls.UI.RadButton();
            this.colCategory = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDetails = new System.Windows.Forms.ColumnHeader();
            this.imlMain = new System.Windows.Forms.ImageList(this.components);
            this.lblTreatments = new System.Windows.Forms.Label();
            this.btnPick = new Telerik.WinControls.UI.RadButton();
            this.treatmentEditControl1 = new TreatmentEditControl();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.chkShowDiscontinued = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStockItemsHistory)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNew.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnAddNew.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddNew.Location = new System.Drawing.Point(623, 26);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(85, 24);
            this.btnAddNew.TabIndex = 2;
            this.btnAddNew.Text = "Add";
            this.btnAddNew.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddNew.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnAddNew.Click += new System.EventHandler(this.BtnAddNewClick);
            // 
            // lvwADLOrders
            // 
            this.lvwADLOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwADLOrders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwADLOrders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCategory,
            this.colName,
            this.colDetails});
            this.lvwADLOrders.FullRowSelect = true;
            listViewGroup2.Header = "Active Orders";
            listViewGroup2.Name = "lvActiveGroup";
            listViewGroup3.Header = "Discontinued Orders";
            listViewGroup3.Name = "lvDiscontinuedGroup";
            this.lvwADLOrders.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup2,
            listViewGroup3});
            this.lvwADLOrders.HideSelection = false;
            this.lvwADLOrders.LabelWrap = false;
            this.lvwADLOrders.Location = new System.Drawing.Point(6, 26);
            this.lvwADLOrders.MultiSelect = false;
            this.lvwADLOrders.Name = "lvwADLOrders";
            this.lvwADLOrders.Size = new System.Drawing.Size(611, 327);
            this.lvwADLOrders.SmallImageList = this.imlMain;
            this.lvwADLOrders.TabIndex = 1;
            this.lvwADLOrders.UseCompatibleStateImageBehavior = false;
            this.lvwADLOrders.View = System.Windows.Forms.View.Details;
            this.lvwADLOrders.SelectedIndexChanged += new System.EventHandler(this.LvwADLOrdersSelectedIndexChanged);
            this.lvwADLOrders.Click += new System.EventHandler(this.LvwADLOrdersClick);
            // 
            // colCategory
            // 
            this.colCategory.Text = "Service";
            this.colCategory.Width = 150;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 217;
            // 
            // colDetails
            // 
            this.colDetails.Text = "Details";
            this.colDetails.Width = 202;
            // 
            // imlMain
            // 
            this.imlMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlMain.ImageStream")));
            this.imlMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imlMain.Images.SetKeyName(0, "Warning.png");
            this.imlMain.Images.SetKeyName(1, "Warning2.png");
            this.imlMain.Images.SetKeyName(2, "Flag.png");
            this.imlMain.Images.SetKeyName(3, "new_smallicon.png");
            this.imlMain.Images.SetKeyName(4, "changed_smallicon.png");
            this.imlMain.Images.SetKeyName(5, "GreenFlag.png");
            this.imlMain.Images.SetKeyName(6, "suspended_smallicon.png");
            this.imlMain.Images.SetKeyName(7, "discontinued_smallicon.png");
            this.imlMain.Images.SetKeyName(8, "expiring_smallicon.png");
            // 
            // lblTreatments
            // 
            this.lblTreatments.AutoSize = true;
            this.lblTreatments.Location = new System.Drawing.Point(3, 6);
            this.lblTreatments.Name = "lblTreatments";
            this.lblTreatments.Size = new System.Drawing.Size(65, 13);
            this.lblTreatments.TabIndex = 0;
            this.lblTreatments.Text = "ADL Orders:";
            // 
            // btnPick
            // 
            this.btnPick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPick.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnPick.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPick.Location = new System.Drawing.Point(623, 56);
            this.btnPick.Name = "btnPick";
            this.btnPick.Size = new System.Drawing.Size(85, 40);
            this.btnPick.TabIndex = 3;
            this.btnPick.Text = "Pick \r\nfrom List...";
            this.btnPick.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPick.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnPick.Click += new System.EventHandler(this.BtnPickClick);
            // 
            // btnStockItemsHistory
            // 
            this.btnStockItemsHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStockItemsHistory.Location = new System.Drawing.Point(623, 102);
            this.btnStockItemsHistory.Name = "btnStockItemsHistory";
            this.btnStockItemsHistory.Size = new System.Drawing.Size(85, 40);
            this.btnStockItemsHistory.TabIndex = 62;
            this.btnStockItemsHistory.Text = "$(Stock Items) \r\nAdministered...";
            this.btnStockItemsHistory.Click += new System.EventHandler(this.mnuStockItemsHistory_Click);
            // 
            // treatmentEditControl1
            // 
            this.treatmentEditControl1.AutoScroll = true;
            this.treatmentEditControl1.DefaultType = Objects.Business.PickListItem.PickListTypeEnum.ADLTreatment;
            this.treatmentEditControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treatmentEditControl1.Location = new System.Drawing.Point(0, 359);
            this.treatmentEditControl1.MinimumSize = new System.Drawing.Size(0, 335);
            this.treatmentEditControl1.Name = "treatmentEditControl1";
            this.treatmentEditControl1.RaiseDataChangedEvents = false;
            this.treatmentEditControl1.SaveEnabled = false;
            this.treatmentEditControl1.SelectedALC = null;
            this.treatmentEditControl1.ShownAtOrdersScreen = true;
            this.treatmentEditControl1.Size = new System.Drawing.Size(714, 360);
            this.treatmentEditControl1.TabIndex = 4;
            this.treatmentEditControl1.Treatment = null;
            this.treatmentEditControl1.TreatmentUpdated += new DortaRex.GalsaNex.Controls.BaseControls.PatientTreatmentBase.TreatmentUpdatedEventHandler(this.OnTreatmentUpdated);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.chkShowDiscontinued);
            this.pnlTop.Controls.Add(this.lblTreatments);
            this.pnlTop.Controls.Add(this.lvwADLOrders);
            this.pnlTop.Controls.Add(this.btnAddNew);
            this.pnlTop.Controls.Add(this.btnPick);
            this.pnlTop.Controls.Add(this.btnStockItemsHistory);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(714, 359);
            this.pnlTop.TabIndex = 5;
            // 
            // chkShowDiscontinued
            // 
            this.chkShowDiscontinued.AutoSize = true;
            this.chkShowDiscontinued.Location = new System.Drawing.Point(124, 6);
            this.chkShowDiscontinued.Name = "chkShowDiscontinued";
            this.chkShowDiscontinued.Size = new System.Drawing.Size(152, 17);
            this.chkShowDiscontinued.TabIndex = 64;
            this.chkShowDiscontinued.Text = "Show Discontinued Orders";
            this.chkShowDiscontinued.UseVisualStyleBackColor = true;
            this.chkShowDiscontinued.CheckedChanged += new System.EventHandler(this.chkShowDiscontinued_CheckedChanged);
            // 
            // ADLOrdersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.treatmentEditControl1);
            this.Enabled = false;
            this.Name = "ADLOrdersControl";
            this.Size = new System.Drawing.Size(714, 719);
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStockItemsHistory)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }


}
