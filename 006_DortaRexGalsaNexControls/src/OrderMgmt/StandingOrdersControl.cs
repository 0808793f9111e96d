/*
 * Shows a patient's informational standing orders in a grouped list and hosts an edit control for
 * the selected or newly created order. Setting Patient checks the ViewOrders right, fetches the
 * patient's orders and fills the list through LoadStandingOrderList, which rebuilds the items and
 * raises ReloadList. Selecting a row passes its order to the edit control. A save there, or a Pick
 * from List run, refreshes the patient's order collection and reloads the list. Pick from List
 * creates orders for newly picked categories and ends orders whose categories were unticked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using Telerik.WinControls.UI;
using Control=System.Windows.Forms.Control;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects.ReadOnly;
using UserControl=DortaRex.GalsaNex.Controls.BaseControls.Base;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    /// <summary>
    /// User control containing both the order list view
    /// and the order edit user control for the standing orders
    /// data collection.
    /// </summary>
    public class StandingOrdersControl : UserControl, IPatientLazyLoadControl
    {
		#region Private Members
		
		/// <summary>
		/// Current patient; null leaves the control disabled with an empty list.
		/// </summary>
		private PatientInfo _patient;

        /// <summary>
        /// Permission results cached on first read, so a later change to the user's rights is not
        /// seen by this instance.
        /// </summary>
        private bool? _canCreate;
        private bool? _canEdit;
		#endregion

        #region Designer Members

        private IContainer components;
        private StandingOrderEditControl standingOrderEditControl1;
        private RadButton btnAddNew;
        private RadCheckBox chkDisplayDiscontinued;
        private ListView lvwStandingOrders;
        private ColumnHeader colName;
        private ColumnHeader colDetails;
        private Label _lblTreatments;
        private ColumnHeader colEndCol;
        private RadButton btnPick;
        #endregion

		#region Event Handlers

		/// <summary>
		/// Raised when the order list has changed.
		/// </summary>
        public event EventHandler ReloadList = delegate { };
		#endregion

		#region Constructor
        /// <summary>
		/// Initializes a new instance of the <see cref="StandingOrdersControl"/> class.
		/// </summary>
		public StandingOrdersControl()
		{
			InitializeComponent();
		}

		#endregion

        #region Public Properties

        /// <summary>
        /// The current patient.
        /// </summary>
        public PatientInfo Patient
        {
            get { return _patient; }
            set
            {
                _patient = value;
                // Clears the edit control first so an order from the previous patient is not left
                // on screen.
                standingOrderEditControl1.StandingOrder = null;
                // The ViewOrders right is checked against this particular patient; without it the
                // list is emptied and the whole control disabled.
                if (_patient != null && UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ViewOrders, _patient))
                {
                    // Fetches a fresh collection by patient GUID; the checkbox is inverted because
                    // unchecked means only active orders are shown.
                    LoadStandingOrderList(StandingOrders.Get(_patient.PatientGUID), !chkDisplayDiscontinued.IsChecked);
                    Enabled = true;
                } else
                {
                    lvwStandingOrders.Items.Clear();
                    Enabled = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Looks up the EditOrders right once and reuses the cached answer; gates whether the edit
        /// control is enabled after a list load.
        /// </summary>
        protected bool CanEdit
        {
            get
            {
                if (_canEdit == null)
                {
                    _canEdit = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders);
                }
                return _canEdit.Value;
            }
        }

        /// <summary>
        /// Also checks EditOrders and caches it; gates the Add and Pick buttons.
        /// </summary>
        protected bool CanCreate
        {
            get
            {
                if (_canCreate == null)
                {
                    _canCreate = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders);
                }
                return _canCreate.Value;
            }
        }

        public override void SetOfflineState(bool offline)
        {
            // Only the Add button is toggled here; the Pick button and the edit control are
            // recomputed on the next list load.
            btnAddNew.Enabled = !offline && CanCreate;
            base.SetOfflineState(offline);
        }

        /// <summary>
        /// Loads the standing order list with a list of orders.
        /// </summary>
        /// <param name="list">The list of standing orders.</param>
        /// <param name="displayActiveOnly">If set to <c>true</c>, only the active orders are
        /// displayed.</param>
        private void LoadStandingOrderList(StandingOrders list, bool displayActiveOnly)
        {
            // Records the selected order's GUID before the items are cleared so AppendOrderToList
            // can select the same order again after the rebuild.
            var selectedId = Guid.Empty;
            if (lvwStandingOrders.SelectedItems.Count > 0 && lvwStandingOrders.SelectedItems[0].Tag is StandingOrder)
            {
                selectedId = ((StandingOrder)lvwStandingOrders.SelectedItems[0].Tag).GUID;
            }
            try
            {
                // BeginUpdate suppresses repainting while rows are rebuilt; the finally block
                // ensures EndUpdate runs even if a row throws.
                lvwStandingOrders.BeginUpdate();
                lvwStandingOrders.Items.Clear();
                // Clearing groups also drops the two groups added in InitializeComponent; groups
                // exist after this only when discontinued orders are displayed.
                lvwStandingOrders.Groups.Clear();
                // Sorted before the loop so rows appear in sort order within each group.
                list.Sort();

                ListViewGroup activeGroup = null;
                ListViewGroup discGroup = null;
                if (!displayActiveOnly)
                {
                    activeGroup = lvwStandingOrders.Groups.Add("lvActive", "Active Orders");
                    discGroup = lvwStandingOrders.Groups.Add("lvDiscontinued", "Discontinued Orders");
                }

                foreach (var order in list)
                {
                    // An order counts as active only if its actual end date is after today, so one
                    // ending today is listed as discontinued, or skipped when only active orders
                    // are shown.
                    if (order.EndDateActual > DateTime.Today)
                    {
                        // active
                        AppendOrderToList(order, activeGroup, selectedId);
                    } else if (!displayActiveOnly)
                    {
                        // inactive
                        AppendOrderToList(order, discGroup, selectedId);
                    }
                }
            } finally
            {
                lvwStandingOrders.EndUpdate();
            }

            // The edit control is usable only when online, the user may edit, and an order is
            // loaded into it.
            standingOrderEditControl1.Enabled = !_offline && CanEdit && standingOrderEditControl1.StandingOrder != null;
            btnAddNew.Enabled = btnPick.Enabled = !_offline && CanCreate;
            // Raised after every rebuild, including reloads after saves and checkbox toggles.
            ReloadList(this, EventArgs.Empty);
        }

        /// <summary>
        /// Appends the order to the list.
        /// </summary>
        /// <param name="order">The standing order.</param>
        /// <param name="grp">The list view group.</param>
        /// <param name="selectedId">The selected GUID.</param>
        private void AppendOrderToList(StandingOrder order, ListViewGroup grp, Guid selectedId)
        {
            // The title fills the Category column and the description the Details column.
            var item = new ListViewItem
                           {
                               Text = order.Title,
                           };
            item.SubItems.Add(order.Description);

            // Builds the Settings column; for example PrintOnMAR and PrintOnPO set with
            // ShowInMedPass clear gives "MAR, PO".
            var reportBreakdown = new List<string>();
            if (order.PrintOnMAR) reportBreakdown.Add("MAR");
            if (order.ShowInMedPass)
            {
                // The Med Pass label goes through the glossary lookup, while MAR and PO are fixed
                // text.
                var surveyText = Glossary.Get("Med Pass");
                reportBreakdown.Add(surveyText);
            }

            if (order.PrintOnPO) reportBreakdown.Add("PO");
            item.SubItems.Add(string.Join(", ", reportBreakdown.ToArray()));

            // The order object is kept on the row so selection handlers can read it back without
            // another lookup.
            item.Tag = order;

            // grp is null when only active orders are shown, and the row is then added ungrouped.
            if (grp != null)
            {
                grp.Items.Add(item);
            }
            lvwStandingOrders.Items.Add(item);
            // Restores the selection captured before the rebuild and scrolls the row into view.
            if (selectedId == order.GUID)
            {
                item.Selected = true;
                item.EnsureVisible();
            }
        }

        /// <summary>
        /// Displays the selected order.
        /// </summary>
        private void DisplaySelectedOrder()
        {
            // MultiSelect is off, so the first selected item is the only one.
            if (lvwStandingOrders.SelectedItems.Count > 0 && lvwStandingOrders.SelectedItems[0].Tag is StandingOrder)
            {
                // CartGuid is set before the order is assigned to the edit control.
                standingOrderEditControl1.CartGuid = Patient.CartGuid;
                standingOrderEditControl1.StandingOrder = (StandingOrder)lvwStandingOrders.SelectedItems[0].Tag;
            } else
            {
                standingOrderEditControl1.StandingOrder = null;
            }
        }

        /// <summary>
        /// Reloads the standing order list from the current patient's orders.
        /// </summary>
        public void ForceReloadOrdersList()
        {
            // Does nothing without a patient; reloads from the collection held on the patient
            // rather than fetching again.
            if (_patient != null)
            {
                LoadStandingOrderList(_patient.Patient.StandingOrders, !chkDisplayDiscontinued.IsChecked);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAddNew control.
        /// Add a new blank standing order.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnAddNewClick(object sender, EventArgs e)
        {
            // The new order is only handed to the edit control; it reaches the list after its save
            // raises StandingOrderSaved.
            var sor = StandingOrder.CreateStandingOrder(Patient.PatientGUID);
            standingOrderEditControl1.CartGuid = Patient.CartGuid;
            standingOrderEditControl1.StandingOrder = sor;
            standingOrderEditControl1.Focus();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the lvwStandingOrders control.
        /// Edit the selected standing order.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void LvwStandingOrdersSelectedIndexChanged(object sender, EventArgs e)
        {
            // Click also calls DisplaySelectedOrder, so clicking the already selected row loads it
            // into the editor again.
            DisplaySelectedOrder();
        }

        /// <summary>
        /// Handles the Click event of the lvwStandingOrders control.
        /// Edit the selected standing order.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void LvwStandingOrdersClick(object sender, EventArgs e)
        {
            DisplaySelectedOrder();
        }

        /// <summary>
        /// Handles the ToggleStateChanged event of the chkDisplayDiscontinued control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args"><see cref="StateChangedEventArgs"/></param>
        private void ChkDisplayActiveOnlyToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            try
            {
                // Wait cursor for the reload; the finally block restores the default even if
                // loading throws.
                Cursor = Cursors.WaitCursor;
                // Reads the collection held on the patient, not a fresh StandingOrders.Get as the
                // Patient setter does; the save handler and Pick from List refresh it.
                LoadStandingOrderList(_patient.Patient.StandingOrders, !chkDisplayDiscontinued.IsChecked);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the StandingOrderSaved event of the standingOrderEditControl1 control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void StandingOrderEditControl1NewOrderSaved(object sender, EventArgs e)
        {
            // Refreshes the patient's held collection so later toggles and ForceReloadOrdersList
            // include the saved order, then reloads the list from a fresh fetch.
            _patient.Patient.SetStandingOrders();
            LoadStandingOrderList(StandingOrders.Get(_patient.PatientGUID), !chkDisplayDiscontinued.IsChecked);
        }

        /// <summary>
        /// Handles the Click event of the btnPick control.
        /// pick current informational treatments from a list.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnPickClick(object sender, EventArgs e)
        {
            // Existing orders keyed by GUID; entries still left here after the loop below are the
            // ones the user unticked.
            var current = new InfoOrdersSelectionControl.SearchList(_patient.Patient.StandingOrders);
            var dlg = new AddInfoOrdersDialog(current);
            dlg.ShowDialog();
            // Cancel or close leaves every order unchanged.
            if (dlg.DialogResult != DialogResult.OK)
            {
                dlg.Dispose();
                return;
            }

            // The result is read before the dialog is disposed.
            var list = dlg.ResultList;
            dlg.Dispose();
            // Today's date is both the start date for new orders and the end date for discontinued
            // ones.
            var now = DateTime.Today;

            foreach (var val in list)
            {
                // A pick already present is removed from the set, so it is neither recreated nor
                // discontinued; for example existing A and B with picks B and C leaves A to be
                // discontinued and creates C.
                if (current.Contains(val.GUID))
                {
                    // let's not automatically edit existing orders - that
					// should be a manual step. (ironically, that's the whole
					// point of this dialog)
                    current.Remove(val.GUID);
                    continue;
                }

                var so = StandingOrder.CreateStandingOrder(Patient.PatientGUID);
                so.Title = val.CategoryName;
                so.Description = val.OrderText;
                so.StartDate = now;
                // Ten years from today, so the new order shows as active.
                so.EndDate = now.AddYears(10); // long time.

                // copy from category value
                so.PrintOnMAR = val.PrintOnMAR;
                so.ShowInMedPass = val.ShowInMedPass;
                so.PrintOnPO = val.PrintOnPO;
                // Links the order to its category value; the discontinue loop matches on this
                // GUID.
                so.CategoryValueGUID = val.GUID;

				// ApplyEdit is called before Save, the same order the discontinue loop below uses.
				so.ApplyEdit();
                so.Save();
            }

            // discontinue
			foreach (StandingOrder existingOrder in _patient.Patient.StandingOrders)
			{
				// Ends only orders whose category value remained in the set, that is, ones the
				// user unticked.
				if (!current.Contains(existingOrder.CategoryValueGUID)) continue;
				// Ending today makes the order list as discontinued, because active requires an
				// end date after today.
				existingOrder.EndDate = now; // discontinue
				existingOrder.ApplyEdit();
				existingOrder.Save();
			}

			_patient.Patient.SetStandingOrders();

			// Reuses the checkbox handler to reload with the wait cursor; the null args are never
			// read there.
			ChkDisplayActiveOnlyToggleStateChanged(this, null);
        }

        public void Save()
        {
            // Delegates to the edit control; a successful save raises StandingOrderSaved, which
            // reloads the list.
            standingOrderEditControl1.Save();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing managed resources and when it was
            // created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The control starts disabled; the Patient setter enables it once the user may view the
        /// patient's orders.
        /// </summary>
        private void InitializeComponent()
        {
            var listViewGroup1 = new ListViewGroup("Active Orders", HorizontalAlignment.Left);
            var listViewGroup2 = new ListViewGroup("Discontinued Orders", HorizontalAlignment.Left);
            this.standingOrderEditControl1 = new StandingOrderEditControl();
            this.btnAddNew = new RadButton();
            this.chkDisplayDiscontinued = new RadCheckBox();
            this.lvwStandingOrders = new ListView();
            this.colName = new ColumnHeader();
            this.colDetails = new ColumnHeader();
            this.colEndCol = new ColumnHeader();
            this._lblTreatments = new Label();
            this.btnPick = new RadButton();
            ((ISupportInitialize)(this.btnAddNew)).BeginInit();
            ((ISupportInitialize)(this.chkDisplayDiscontinued)).BeginInit();
            ((ISupportInitialize)(this.btnPick)).BeginInit();
            this.SuspendLayout();
            // 
            // standingOrderEditControl1
            // 
            this.standingOrderEditControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.standingOrderEditControl1.AutoScroll = true;
            this.standingOrderEditControl1.Enabled = false;
            this.standingOrderEditControl1.Location = new Point(4, 207);
            this.standingOrderEditControl1.Name = "standingOrderEditControl1";
            this.standingOrderEditControl1.RaiseDataChangedEvents = false;
            this.standingOrderEditControl1.Size = new Size(606, 211);
            this.standingOrderEditControl1.StandingOrder = null;
            this.standingOrderEditControl1.TabIndex = 4;
            this.standingOrderEditControl1.StandingOrderSaved += new EventHandler(this.StandingOrderEditControl1NewOrderSaved);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAddNew.Location = new Point(534, 30);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new Size(77, 24);
            this.btnAddNew.TabIndex = 2;
            this.btnAddNew.Text = "Add";
            this.btnAddNew.Click += new EventHandler(this.BtnAddNewClick);
            // 
            // chkDisplayDiscontinued
            // 
            this.chkDisplayDiscontinued.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkDisplayDiscontinued.Location = new Point(124, 6);
            this.chkDisplayDiscontinued.Name = "chkDisplayDiscontinued";
            this.chkDisplayDiscontinued.Size = new Size(162, 18);
            this.chkDisplayDiscontinued.TabIndex = 0;
            this.chkDisplayDiscontinued.Text = "Show Discontinued Orders";
            this.chkDisplayDiscontinued.TextAlignment = ContentAlignment.MiddleCenter;
            this.chkDisplayDiscontinued.ToggleStateChanged += new StateChangedEventHandler(this.ChkDisplayActiveOnlyToggleStateChanged);
            // 
            // lvwStandingOrders
            // 
            this.lvwStandingOrders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvwStandingOrders.BorderStyle = BorderStyle.FixedSingle;
            this.lvwStandingOrders.Columns.AddRange(new ColumnHeader[] {
                this.colName,
                this.colDetails,
                this.colEndCol});
            this.lvwStandingOrders.FullRowSelect = true;
            listViewGroup1.Header = "Active Orders";
            listViewGroup1.Name = "lvActiveGroup";
            listViewGroup2.Header = "Discontinued Orders";
            listViewGroup2.Name = "lvDiscontinuedGroup";
            this.lvwStandingOrders.Groups.AddRange(new ListViewGroup[] {
                listViewGroup1,
                listViewGroup2});
            this.lvwStandingOrders.HideSelection = false;
            this.lvwStandingOrders.LabelWrap = false;
            this.lvwStandingOrders.Location = new Point(12, 30);
            this.lvwStandingOrders.MultiSelect = false;
            this.lvwStandingOrders.Name = "lvwStandingOrders";
            this.lvwStandingOrders.Size = new Size(516, 171);
            this.lvwStandingOrders.TabIndex = 1;
            this.lvwStandingOrders.UseCompatibleStateImageBehavior = false;
            this.lvwStandingOrders.View = View.Details;
            this.lvwStandingOrders.SelectedIndexChanged += new EventHandler(this.LvwStandingOrdersSelectedIndexChanged);
            this.lvwStandingOrders.Click += new EventHandler(this.LvwStandingOrdersClick);
            // 
            // colName
            // 
            this.colName.Text = "Category";
            this.colName.Width = 108;
            // 
            // colDetails
            // 
            this.colDetails.Text = "Details";
            this.colDetails.Width = 226;
            // 
            // colEndCol
            // 
            this.colEndCol.Text = "Settings";
            this.colEndCol.Width = 165;
            // 
            // _lblTreatments
            // 
            this._lblTreatments.AutoSize = true;
            this._lblTreatments.Location = new Point(9, 10);
            this._lblTreatments.Name = "_lblTreatments";
            this._lblTreatments.Size = new Size(104, 13);
            this._lblTreatments.TabIndex = 0;
            this._lblTreatments.Text = "Informational Orders:";
            // 
            // btnPick
            // 
            this.btnPick.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPick.Location = new Point(534, 80);
            this.btnPick.Name = "btnPick";
            this.btnPick.Size = new Size(77, 45);
            this.btnPick.TabIndex = 3;
            this.btnPick.Text = "Pick \r\nfrom List...";
            this.btnPick.Click += new EventHandler(this.BtnPickClick);
            // 
            // StandingOrdersControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this._lblTreatments);
            this.Controls.Add(this.standingOrderEditControl1);
            this.Controls.Add(this.btnAddNew);
            this.Controls.Add(this.btnPick);
            this.Controls.Add(this.chkDisplayDiscontinued);
            this.Controls.Add(this.lvwStandingOrders);
            this.Enabled = false;
            this.Name = "StandingOrdersControl";
            this.Size = new Size(622, 427);
            ((ISupportInitialize)(this.btnAddNew)).EndInit();
            ((ISupportInitialize)(this.chkDisplayDiscontinued)).EndInit();
            ((ISupportInitialize)(this.btnPick)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
