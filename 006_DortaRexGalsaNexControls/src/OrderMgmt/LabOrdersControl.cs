/*
 * Shows a patient's lab orders in an owner-drawn list and edits the selected or new order in the
 * edit panel docked below it. Setting Patient checks the view right, loads the patient's lab list
 * and enables the control. LoadLabOrderList rebuilds the rows, restores the previous selection and
 * raises ReloadList. Choosing a row loads the full order into treatmentEditControl1, whose save
 * and update events feed back into the list: a save reloads the whole list, while an update
 * refreshes only the matching row. Permission results are cached per patient, and the edit panel's
 * height is kept at its minimum.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using PatientInfo = DortaRex.GalsaNex.Objects.ReadOnly.PatientInfo;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public partial class LabOrdersControl : Base, IPatientLazyLoadControl
    {
        public LabOrdersControl()
        {
            InitializeComponent();
            // Lab types are read once here, not on each reload, so lab type titles in the list
            // come from this snapshot for the life of the control. Design mode skips the read
            // because no facility data is available in the designer.
            treatmentEditControl1.DefaultType = PickListItem.PickListTypeEnum.LabTreatment;
            treatmentEditControl1.TreatmentSaved += LabOrderSaved;
            TreatmentListViewHelper.FillImageList(imlMain);

            if (!InDesignMode(this))
            {
                _labTypeList = DataCache.GetLabTypes(EnvironmentInfo.CurrentFacility);
            }

            // Suspension notices from the edit panel are passed on to this control's own
            // subscribers, so callers never need to reach the inner control.
            treatmentEditControl1.OrdersWereSuspendedEventHandler =
                delegate (System.Collections.Generic.List<Guid> guids, TreatmentSuspension suspensionInfo)
                {
                    OrdersWereSuspendedEventHandler?.Invoke(guids, suspensionInfo);
                };
        }

        /// <summary>
        /// Both events start with an empty delegate, so they are never null and LoadLabOrderList
        /// can call Invoke without a check.
        /// </summary>
        public event TreatmentEditControl.OrdersWereSuspendedDelegate OrdersWereSuspendedEventHandler = delegate { };

        public event EventHandler ReloadList = delegate { };

        #region Fields

        PatientInfo _patient;

        public PatientInfo Patient
        {
            get { return _patient; }
            // Changing the patient clears both cached permissions and the order in the edit panel
            // before anything else, so no rights or order carry over from the previous patient.
            set
            {
                _patient = value;
                _canEdit = null;
                _canCreate = null;
                treatmentEditControl1.Treatment = null;

                // With no patient or no view right, the list is emptied and the whole control
                // disabled; the later lines need a patient.
                if (_patient == null || !UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ViewOrders, _patient))
                {
                    lvwLabOrders.Items.Clear();
                    Enabled = false;
                    return;
                }

                treatmentEditControl1.PatientName = Patient.PatientFullName;
                // The checkbox decides the filter: unchecked means active orders only.
                LoadLabOrderList(GetPatientLabs(), !chkShowDiscontinued.Checked);
                Enabled = true;
            }
        }

        bool? _canEdit;
        /// <summary>
        /// The result is cached on first read. A change of Patient clears the cache so it is re-evaluated.
        /// </summary>
        protected bool CanEdit
        {
            get
            {
                if (!_canEdit.HasValue)
                {
                    if (Patient != null)
                    {
                        _canEdit = IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders, Patient);
                    }
                    else
                    {
                        _canEdit = IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders);
                    }
                }

                return _canEdit.Value;
            }
        }

        bool? _canCreate;
        /// <summary>
        /// Cached the same way as CanEdit and reset with it by the Patient setter.
        /// </summary>
        protected bool CanCreate
        {
            get
            {
                if (!_canCreate.HasValue)
                {
                    if (Patient != null)
                    {
                        _canCreate = IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders, Patient);
                    }
                    else
                    {
                        _canCreate = IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders);
                    }
                }
                return _canCreate.Value;
            }
        }

        public override void SetOfflineState(bool offline)
        {
            // Add works only when online and the user may create orders; LoadLabOrderList sets
            // this again after each reload.
            btnAddNew.Enabled = !offline && CanCreate;
            base.SetOfflineState(offline);
        }

        /// <summary>
        /// Returns the Tag of the first selected row, or null when nothing is selected; MultiSelect
        /// is off, so there is at most one row.
        /// </summary>
        protected TreatmentInfo SelectedTreatment
        {
            get
            {
                TreatmentInfo retVal = null;
                if (lvwLabOrders.SelectedItems.Count > 0)
                {
                    retVal = lvwLabOrders.SelectedItems[0].Tag as TreatmentInfo;
                }
                return retVal;
            }
        }

        readonly LabTypeList _labTypeList;

        #endregion

        #region List view management
        /// <summary>
        /// Rebuilds the list from scratch. The selected order's GUID is kept first, with Guid.Empty
        /// when nothing is selected, so AppendOrderToList can select it again after the rows are
        /// recreated.
        /// </summary>
        void LoadLabOrderList(TreatmentList list, bool displayActiveOnly)
        {
            var selectedId = SelectedTreatment?.GUID ?? Guid.Empty;

            try
            {
                Cursor = Cursors.WaitCursor;

                lvwLabOrders.BeginUpdate();

                lvwLabOrders.Items.Clear();
                // Clearing the groups also removes the two groups made in the designer. In
                // active-only mode no groups are added back, so the rows show without group
                // headers.
                lvwLabOrders.Groups.Clear();

                ListViewGroup grpActive = null;
                ListViewGroup grpDiscontinued = null;

                if (!displayActiveOnly)
                {
                    grpActive = lvwLabOrders.Groups.Add("lvActive", "Active Orders");
                    grpDiscontinued = lvwLabOrders.Groups.Add("lvDiscontinued", "Discontinued Orders");
                }

                foreach (var item in list.OrderBy(t => t.Description))
                {
                    // EndDateActual is compared with today's midnight. An order ending later today
                    // still counts as active, and one that ended yesterday goes to the
                    // discontinued group, or is left out in active-only mode.
                    if (item.EndDateActual > DateTime.Today)
                    {
                        AppendOrderToList(item, grpActive, selectedId);
                    }
                    else if (!displayActiveOnly)
                    {
                        AppendOrderToList(item, grpDiscontinued, selectedId);
                    }
                }
            }
            finally
            {
                lvwLabOrders.EndUpdate();
                Cursor = Cursors.Default;
            }

            // The edit panel stays disabled unless the user is online, may edit, and an order is
            // already loaded in it.
            treatmentEditControl1.Enabled = !_offline && CanEdit && treatmentEditControl1.Treatment != null;
            btnAddNew.Enabled = !_offline && CanCreate;

            ReloadList.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A null group, as in active-only mode, adds the row to the list with no group.
        /// </summary>
        void AppendOrderToList(TreatmentInfo order, ListViewGroup grp, Guid selectedId)
        {
            var newItem = new ListViewItem();
            UpdateListViewItem(order, newItem, _labTypeList);

            if (grp != null)
            {
                grp.Items.Add(newItem);
            }
            lvwLabOrders.Items.Add(newItem);

            // Only the row whose GUID matches the remembered one is selected again and scrolled
            // into view.
            if (selectedId == order.GUID)
            {
                newItem.Selected = true;
                newItem.EnsureVisible();
            }
        }

        /// <summary>
        /// Sub-items are cleared first, so OnTreatmentUpdated can rebuild an existing row in place.
        /// The column order is name, specimen type, lab type, details, then an empty attachment
        /// cell. A lab type id with no match in the cached list gives an empty title.
        /// </summary>
        static void UpdateListViewItem(TreatmentInfo order, ListViewItem newItem, LabTypeList labTypeList)
        {
            newItem.SubItems.Clear();
            newItem.Text = order.Description;
            newItem.SubItems.Add(order.SpecimenType.Description());
            var labType = labTypeList.FirstOrDefault(x => x.Id == order.LabTypeId);
            newItem.SubItems.Add(labType?.Title ?? "");

            if (order.SplitCount > 0)
            {
                var prnSplits = CreateDescription("PRN", order.PRNSplitCount);
                var routineSplits = CreateDescription("Routine", order.RoutineSplitCount);
                // With 1 PRN and 3 routine splits this gives "Split: PRN, 3 Routines"; with 0 PRN
                // and 2 routine splits, "Split: 2 Routines". The comma appears only when both
                // parts are non-empty.
                newItem.SubItems.Add($@"Split: {prnSplits}{((!string.IsNullOrEmpty(prnSplits) && !string.IsNullOrEmpty(routineSplits)) ? $", {routineSplits}" : routineSplits)}");
            }
            else if (order.IsPRN)
            {
                newItem.SubItems.Add("PRN");
            }
            else
            {
                newItem.SubItems.Add("");
            }

            newItem.SubItems.Add(string.Empty);

            newItem.Tag = order;
            newItem.ImageIndex = TreatmentListViewHelper.GetImageIndexForTreatment(order, false);
        }

        /// <summary>
        /// A count of 0 or less gives an empty string, 1 gives the bare word, and 3 gives "3 PRNs".
        /// </summary>
        public static string CreateDescription(string description, int count)
        {
            if (count <= 0)
            {
                return string.Empty;
            }

            return count == 1 ? description : $"{count} {description}s";
        }

        /// <summary>
        /// Patient and SelectedTreatment must both be set, as nothing here checks them. The only
        /// caller makes sure a row is selected, and GetItem gets the full order for editing from
        /// the list entry.
        /// </summary>
        private void DisplaySelectedOrder()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                treatmentEditControl1.SelectedALC = EnvironmentInfo.CurrentFacility;
                treatmentEditControl1.ShownAtOrdersScreen = true;
                treatmentEditControl1.CardGuid = Patient.CartGuid;
                treatmentEditControl1.Treatment = SelectedTreatment.GetItem();
                treatmentEditControl1.Enabled = true;
                treatmentEditControl1.PatientName = Patient.PatientFullName;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// Does nothing until a patient has been set, because GetPatientLabs reads _patient.
        /// </summary>
        public void ForceReloadOrdersList()
        {
            if (_patient != null)
            {
                LoadLabOrderList(GetPatientLabs(), ShowActiveOrdersOnly);
            }
        }

        public bool IsDirty => treatmentEditControl1.IsDirty;

        public void Save()
        {
            treatmentEditControl1.Save();
        }

        #region Event Handlers
        private void BtnAddNewClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var newLabOrder = LabTreatment.CreateLabOrder(Patient.PatientGUID);
                // Moves one year ahead, cuts back to midnight, adds a day and takes off a minute.
                // The order therefore ends at 23:59 on the same calendar day a year from now.
                newLabOrder.EndDateTime = DateTime.Now.AddYears(1).Date.AddDays(1).AddMinutes(-1);
                newLabOrder.StartDateTime = DateTime.Now;
                treatmentEditControl1.SelectedALC = EnvironmentInfo.CurrentFacility;
                treatmentEditControl1.CardGuid = Patient.CartGuid;
                treatmentEditControl1.Treatment = newLabOrder;
                treatmentEditControl1.Focus();
                treatmentEditControl1.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any failure while creating the order is shown in a dialog and not passed on, so
                // the edit panel may keep its earlier order.
                Forms.ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void LvwLabOrdersSelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedTreatment != null)
            {
                DisplaySelectedOrder();
            }
        }

        private void chkShowDiscontinued_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                LoadLabOrderList(GetPatientLabs(), ShowActiveOrdersOnly);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// A save reloads the whole list with the current filter, and the saved order stays
        /// selected through the GUID kept by LoadLabOrderList.
        /// </summary>
        private void LabOrderSaved(object sender, EventArgs e)
        {
            LoadLabOrderList(GetPatientLabs(), ShowActiveOrdersOnly);
        }
        #endregion

        #region data access

        bool ShowActiveOrdersOnly => !chkShowDiscontinued.Checked;

        TreatmentList GetPatientLabs()
        {
            // Reads _patient without a check, so every caller must have a patient set first.
            return TreatmentList.GetLabList(_patient.PatientGUID, true, false);
        }
        #endregion

        /// <summary>
        /// Finds the row for the updated order by GUID, copies the new values into its cached entry
        /// and redraws only that row. It stops at the first match and does nothing if the order is
        /// not listed.
        /// </summary>
        private void OnTreatmentUpdated(Treatment treat)
        {
            foreach (ListViewItem itm in lvwLabOrders.Items)
            {
                if (itm.Tag is TreatmentInfo ti && ti.GUID == treat.GUID)
                {
                    ti.SetItem(treat);
                    UpdateListViewItem(ti, itm, _labTypeList);
                    return;
                }
            }
        }

        /// <summary>
        /// Only saved lab orders are applied; other treatment types are ignored.
        /// </summary>
        private void OnTreatmentUpdated(Treatment oldTreatment, Treatment savedTreatment)
        {
            if (savedTreatment is LabTreatment t)
            {
                OnTreatmentUpdated(t);
            }
        }

        /// <summary>
        /// Keeps the edit panel at its minimum height whenever the control resizes; the docked list
        /// fills the rest. Setting Height raises the panel's Resize again, but the second pass
        /// finds the heights equal and stops.
        /// </summary>
        private void LabOrdersControl_Resize(object sender, EventArgs e)
        {
            if (treatmentEditControl1.Height != treatmentEditControl1.MinimumSize.Height)
            {
                treatmentEditControl1.Height = treatmentEditControl1.MinimumSize.Height;
            }
        }


        private void treatmentEditControl1_Resize(object sender, EventArgs e)
        {
            LabOrdersControl_Resize(this, new EventArgs());
        }


        /// <summary>
        /// The attachment column is found by its header text, so renaming "HasAttachment" turns off
        /// this custom drawing. The icon is centred by integer halving: an 11-pixel column at X 600
        /// with a 16-pixel icon gives 600 + (-5 / 2) = 598. Only coordinates below zero are
        /// clamped.
        /// </summary>
        private void lvwLabOrders_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;

            if (lvwLabOrders.Columns[e.ColumnIndex].Text.Equals("HasAttachment"))
            {
                var img = Resources.paperclip_small;
                if (img != null)
                {
                    e.DrawDefault = false;
                    e.DrawBackground();

                    int left = e.Bounds.X + ((e.Bounds.Width - img.Width) / 2);
                    int top = e.Bounds.Y + ((e.Bounds.Height - img.Height) / 2);

                    e.Graphics.DrawImage(img, new Point(left >= 0 ? left : 0,
                        top >= 0 ? top : 0));
                }

            }
        }

        private void lvwLabOrders_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;

            if (lvwLabOrders.Columns[e.ColumnIndex].Text.Equals("HasAttachment"))
            {
                e.DrawDefault = false;
                // Mirrors normal selection colours. Focused selection uses Highlight, and
                // unfocused selection uses Control because HideSelection is off. The cell is filled
                // with that colour rather than given it: setting a sub-item's colour repaints the
                // list (Mono, without end).
                Color backColor;
                if (e.Item.Selected && e.Item.ListView.Focused)
                {
                    backColor = SystemColors.Highlight;
                }
                else if (e.Item.Selected && !e.Item.ListView.Focused)
                {
                    backColor = SystemColors.Control;
                }
                else
                {
                    backColor = e.Item.ListView.BackColor;
                }

                using (var brush = new SolidBrush(backColor)) e.Graphics.FillRectangle(brush, e.Bounds);

                // The paperclip is drawn only for orders that report document attachments; other
                // rows keep just the background fill.
                var rx = e.Item.Tag as TreatmentInfo;
                var img = Resources.paperclip_small;
                if (rx != null && rx.HasDocumentAttachments && img != null)
                {
                    int left = e.Bounds.X + ((e.Bounds.Width - img.Width) / 2);
                    int top = e.Bounds.Y + ((e.Bounds.Height - img.Height) / 2);

                    e.Graphics.DrawImage(img, new Point(left >= 0 ? left : 0,
                        top >= 0 ? top : 0));
                }

            }
        }
    }
}
