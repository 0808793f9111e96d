/*
 * Runs a cycle fill screen on which received medications are checked in against a check record,
 * either a new one or one picked from saved checks. The left list (_medicationList) shows a cart's
 * or all carts' treatments still to receive, and the right list (_medCheckList) holds the current
 * check's entries; both are moved between by buttons, double-click, scans or whole deliveries. The
 * CheckPoint setter is the single place that wires ItemAdded/ItemDeleted from the current check,
 * so that adding or removing an entry marks or unmarks the matching treatment on the left. DoSave
 * asks for a witness and physical ID as the facility requires, saves, and then re-seats the saved
 * check through the same setter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.UserControls;

public class CycleFillControl : BaseControl
{
    /// <summary>
    /// Current check; replace it through CheckPoint rather than this field so event wiring and
    /// received marks follow.
    /// </summary>
    private MedCheckCycleFill _checkPoint;
    private readonly MedCheckListControl _medCheckList;
    /// <summary>
    /// Selection kept for the Add Deliveries dialog between openings; ChangeCheckPoint resets it to
    /// null.
    /// </summary>
    private SortedList<Guid, Guid> _selectedGuidList;
    /// <summary>
    /// GUIDs of deliveries already copied into the current check, so a delivery is added at most
    /// once per check.
    /// </summary>
    private readonly List<Guid> _addedDeliveries;
    private readonly MedDeliveryList _medicationList;
    /// <summary>
    /// Null means no cart filter: all carts, and every delivery entry is accepted.
    /// </summary>
    private Cart _selectedCart;

    private System.ComponentModel.IContainer components;
    private Label label1;
    private Telerik.WinControls.UI.RadPanel listPanel;
    private Telerik.WinControls.UI.RadButton chooseButton;
    private Label cycleTitle;
    private Label label2;
    private Telerik.WinControls.UI.RadButton reportButton;
    private Telerik.WinControls.UI.RadButton laterButton;
    private Telerik.WinControls.UI.RadButton finishedButton;
    private Telerik.WinControls.UI.RadButton addButton;
    private Label label4;
    private Label label3;
    private Telerik.WinControls.UI.RadPanel residentList;
    private Telerik.WinControls.UI.RadButton removeButton;
    private Telerik.WinControls.UI.RadButton addDeliveryButton;
    private Telerik.WinControls.UI.RadCheckBox prnCheckBox;
    private Telerik.WinControls.UI.RadCheckBox includeReceivedMedCheckBox;
    private Label _lblInclude;
    private Panel pnlLayout;
    private Label cycleDateTitle;
    private Telerik.WinControls.UI.RadButton btnSave;
    private Telerik.WinControls.UI.RadDropDownList cbSortBy;
    private Label lblSortBy;

    /// <summary>
    /// The setter detaches from the previous check, attaches to the new one, then replays every
    /// existing entry as added so the left list marks them received before the buttons are
    /// re-evaluated.
    /// </summary>
    private MedCheckCycleFill CheckPoint
    {
        get
        {
            return _checkPoint;
        }
        set
        {
            if (_checkPoint != null)
            {
                try
                {
                    _checkPoint.ItemAdded -= ItemAddedHandler;
                    _checkPoint.ItemDeleted -= ItemDeletedHandler;
                }
                catch
                {
                    // detaching from the previous check must not block the switch
                }
            }

            _checkPoint = value;
            _checkPoint.ItemAdded += ItemAddedHandler;
            _checkPoint.ItemDeleted += ItemDeletedHandler;

            foreach (MedCheckEntry entry in _checkPoint.GetEntryList())
            {
                ItemAddedHandler(_checkPoint, entry, false);
            }

            UpdateButtonState();
        }
    }

    #region Initialization

    /// <summary>
    /// Checks the ReceiveMeds right before any UI is built. The order below matters:
    /// _medicationList must exist before CheckPoint is set because the setter marks items in it,
    /// and InitSelectedCart needs _medCheckList.
    /// </summary>
    public CycleFillControl(AssistedLivingCenter alc, Guid? selectedCart, Guid checkPointGuid)
    {
        // Ensure login has rights access
        UserIdentity.LoggedInUser.CheckAllowed(global::GalsaNex.Security.SecurityRight.ReceiveMeds);

        InitializeComponent();
        MainForm.CurrentInstance.EnableBarCodeForControl(this);

        _medicationList = new MedDeliveryList();
        _medicationList.DoubleClickEvent += AddButtonClick;
        _medicationList.Dock = DockStyle.Fill;
        _medicationList.ArrangeColumnsForCycleFill();

        // A fresh check is created first; a non-empty checkPointGuid replaces it further down via
        // ChangeCheckPoint.
        CheckPoint = MedCheckCycleFill.Create(alc.GetALCGuid(), alc.TrackInventory, alc.RequireWitnessOnReceiveCtl, alc.RequireWitnessOnReceiveAll);

        _addedDeliveries = [];
        _medCheckList = new MedCheckListControl(alc, _checkPoint, false)
        {
            Dock = DockStyle.Fill
        };
        _medCheckList.UpdateListEvent += UpdateList;

        InitSelectedCart(selectedCart);
        listPanel.Controls.Add(_medCheckList);
        residentList.Controls.Add(_medicationList);

        SoftwareFeatureList features = EnvironmentInfo.FeatureList;
        prnCheckBox.IsChecked = features.UKOperatingMode;
        includeReceivedMedCheckBox.IsChecked = false;

        // Called with prnCheckBox as sender so the left list is filled for the cart with the PRN
        // setting just applied.
        PRNCheckBoxToggleStateChanged(prnCheckBox, null);
        // Uses the current time for a new check; ChangeCheckPoint overwrites it with the loaded
        // check's start time.
        cycleDateTitle.Text = CreateCyclyFillCaption(_selectedCart, DateTime.Now);

        _medicationList.ShowReceivedItems(includeReceivedMedCheckBox.IsChecked);

        if (checkPointGuid != Guid.Empty)
        {
            ChangeCheckPoint(checkPointGuid);
        }

        UserActivityLogger.LogActivity(ScreenNames.CYCLE_FILL, alc.OrganizationGUID, alc.Name, ActionCodes.VIEWED);
        SoftwareFeatureUsage.AddUse(SoftwareFeature.CycleFill);
    }

    #endregion

    #region Event Handlers

    private void ChooseButtonClick(object sender, EventArgs e)
    {
        RetrieveMedCheckCycleFillDialog dialog = new RetrieveMedCheckCycleFillDialog(null);
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            ChangeCheckPoint(dialog.CheckGUID);
        }
    }

    /// <summary>
    /// This will add the selected med to the med cycle list
    /// </summary>
    private void AddButtonClick(object sender, EventArgs e)
    {
        var selected = _medicationList.Treatment;

        if (selected != null)
        {
            _medCheckList.AddEntry(selected, true);
        }
    }

    /// <summary>
    /// Remove the highlighted entry from the med list
    /// </summary>
    private void RemoveButtonClick(object sender, EventArgs e)
    {
        _medCheckList.RemoveSelectedEntry();
    }

    /// <summary>
    /// Ask for Delivery List and add to selected List
    /// </summary>
    private void AddDeliveryButtonClick(object sender, EventArgs e)
    {
        // The list is passed by ref, so the dialog can set the field itself; deliveries it returns
        // go through AddEntryList without affecting inventory.
        var dialog = new RetrieveMedCheckDeliveryDialog(ref _selectedGuidList, _selectedCart?.Guid);
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            foreach (var delivery in dialog.Deliveries)
            {
                AddEntryList(delivery, false);
            }
        }
    }

    private void LaterButtonClick(object sender, EventArgs e)
    {
        // Saves without completing and returns to the home screen.
        DoSave(false, true);
    }

    private void FinishedButtonClick(object sender, EventArgs e)
    {
        // Saves as completed and returns to the home screen.
        DoSave(true, true);
    }

    private void ReportButtonClick(object sender, EventArgs e)
    {
        try
        {
            Cursor = Cursors.WaitCursor;
            // The check is saved first without closing the screen, so the report reflects the
            // current entries; a check already finished stays finished.
            DoSave(_checkPoint.Completed, false);

            // The report is looked up by name in the facility scope; if absent, a message is shown
            // instead of the viewer.
            var report = DataCache.GetReportByName(ReportList.ReportScope.Facility, "MED_CHECK_CYCLE_FILL");
            if (report != null)
            {
                var reportParameters = ControlsCommon.GetStandardReportParams(report, null);
                // CYCLEFILLID ties the report to this check; the supplier parameters request every
                // supplier, with exceptions included.
                reportParameters.Add("CYCLEFILLID", _checkPoint.MedCheckGUID.ToString());
                reportParameters.Add("SUPPLIER", null);
                reportParameters.Add("SUPPLIERNAME", "All");
                reportParameters.Add("INCLUDEEXCEPTIONS", "True");
                var reportViewer =
                    new ReportViewer(report.Path, report.Title, reportParameters, EnvironmentInfo.ReportSettings, report.InInstanceFolder);
                reportViewer.ShowDialog(ParentForm);
            }
            else
            {
                MessageBoxOK.ShowMessageBox("Invalid Report", "$(Cycle Fill Report) not found.", ParentForm);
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
    }

    /// <summary>
    /// Shared by both check boxes: the Received Meds box only changes which items are visible,
    /// while any other sender refills the left list for the cart and PRN setting.
    /// </summary>
    private void PRNCheckBoxToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
    {
        Cursor = Cursors.WaitCursor;
        if (!sender.Equals(includeReceivedMedCheckBox))
        {
            _medicationList.FillList(_selectedCart?.Guid, prnCheckBox.IsChecked);
        }
        else
        {
            _medicationList.ShowReceivedItems(includeReceivedMedCheckBox.IsChecked);
        }
        Cursor = Cursors.Arrow;

        // Re-applies received marks from the check's entries, so items already in the check still
        // show as received after a refill or visibility change.
        foreach (MedCheckEntry entry in _checkPoint.GetEntryList())
        {
            ItemAddedHandler(_checkPoint, entry, false);
        }

        // fire off event to ensure a redraw of the selected list.
        UpdateList(null, null);
    }

    private void UpdateList(object o, EventArgs e)
    {
        if (!includeReceivedMedCheckBox.IsChecked)
        {
            Cursor = Cursors.WaitCursor;
            Cursor = Cursors.Arrow;
        }
    }

    private void OnSaveButtonClick(object sender, EventArgs e)
    {
        // Completes the check but keeps the screen open.
        DoSave(true, false);
    }

    #endregion

    #region Private Methods

    private void ChangeCheckPoint(Guid checkGuid)
    {
        // Inventory tracking comes from the current facility, false when there is none.
        CheckPoint = MedCheckCycleFill.Get(checkGuid, EnvironmentInfo.CurrentFacility?.TrackInventory ?? false);
        // The cart comes from the loaded check, so the left list and caption follow that check
        // rather than the cart given to the constructor.
        InitSelectedCart(CheckPoint.CartGuid);
        _medCheckList.ChangeCheckPoint(_checkPoint);
        cycleDateTitle.Text = CreateCyclyFillCaption(_selectedCart, CheckPoint.StartDateTime);
        // Deliveries added to the previous check must be addable again for the new one, and are
        // not offered ticked in Add Deliveries.
        _addedDeliveries.Clear();
        _selectedGuidList = null;
        PRNCheckBoxToggleStateChanged(prnCheckBox, null);
    }

    private void InitSelectedCart(Guid? cartGuid)
    {
        // A null cartGuid clears the filter instead of looking up a cart.
        _selectedCart = cartGuid == null ? null : Cart.Get((Guid)cartGuid);
        _medCheckList.SetSelectedCartGuid(cartGuid);
    }

    /// <summary>
    /// Builds "cart date By user"; with no cart the glossary form of "All $(Carts)" is used, and a
    /// null date gives an empty slot between the spaces.
    /// </summary>
    private static string CreateCyclyFillCaption(Cart selectedCart, DateTime? dateTime)
    {
        string cartName = (selectedCart == null) ? Glossary.ApplyGlossary("All $(Carts)") : selectedCart.CartName;
        return $"{cartName} {dateTime} By {UserIdentity.LoggedInUser.FullName}";
    }

    /// <summary>
    /// Only events from the current check count, and entries without a treatment GUID mark nothing;
    /// the last MarkItemAsReceived argument hides received items unless Received Meds is ticked.
    /// </summary>
    private void ItemAddedHandler(MedCheck medCheck, MedCheckEntry addedItem, bool forceUpdateUserInterface)
    {
        if (medCheck.Equals(_checkPoint) && addedItem.TreatmentGuid != Guid.Empty)
        {
            _medicationList.MarkItemAsReceived(addedItem.TreatmentGuid, true, !includeReceivedMedCheckBox.IsChecked);
        }

        if (forceUpdateUserInterface)
        {
            UpdateButtonState();
        }
    }

    /// <summary>
    /// Reverses ItemAddedHandler, unmarking the treatment; unlike adding, it does not skip an empty
    /// TreatmentGuid.
    /// </summary>
    private void ItemDeletedHandler(MedCheck medCheck, MedCheckEntry addedItem, bool forceUpdateUserInterface)
    {
        if (medCheck.Equals(_checkPoint))
        {
            _medicationList.MarkItemAsReceived(addedItem.TreatmentGuid, false, !includeReceivedMedCheckBox.IsChecked);
        }

        if (forceUpdateUserInterface)
        {
            UpdateButtonState();
        }
    }

    /// <summary>
    /// Later, Finished and Save are enabled only while a check exists and holds at least one med;
    /// MedCount 0 disables all three.
    /// </summary>
    private void UpdateButtonState()
    {
        MedCheckCycleFill checkPoint = CheckPoint;
        laterButton.Enabled = finishedButton.Enabled = btnSave.Enabled = checkPoint != null && checkPoint.MedCount != 0;
    }

    /// <summary>
    /// Returns at once for a delivery already in _addedDeliveries. With a cart selected, only
    /// entries whose patient is in the left list are added; e.g. a delivery for residents of two
    /// carts adds only the selected cart's residents.
    /// </summary>
    private void AddEntryList(MedCheckDelivery item, bool affectsInventory)
    {
        for (int i = 0; i < _addedDeliveries.Count; i++)
        {
            if (_addedDeliveries[i].Equals(item.GUID))
            {
                return;
            }
        }

        _addedDeliveries.Add(item.GUID);

        var deliveryItems = item.GetEntryList();
        for (int i = 0; i < deliveryItems.Count; i++)
        {
            if (_selectedCart == null || _medicationList.ContainsPatient(deliveryItems[i].PatientGuid))
            {
                _medCheckList.AddEntry(deliveryItems[i], affectsInventory);
            }
        }
    }

    private void DoSave(bool completed, bool closeAfterSave)
    {
        MainForm.CurrentInstance.Cursor = Cursors.WaitCursor;
        // check to see if a witness login is required to save
        AssistedLivingCenter alc = EnvironmentInfo.CurrentFacility;
        // A witness is needed when the facility requires one for all receipts, or for controlled
        // items and the check contains some; cancelling the login abandons the save.
        if (alc.RequireWitnessOnReceiveAll ||
            (alc.RequireWitnessOnReceiveCtl && _checkPoint.ContainsControlledItems))
        {
            bool requireId = alc.RequirePhysicalID;
            AccessLoginDialog loginDialog = new AccessLoginDialog(true, true, requireId);
            if (loginDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            UserIdentity loggedInUser = loginDialog.LoggedInUser;
            // The witness is the contact of the user who logged in through the dialog, not the
            // current user.
            _checkPoint.WitnessGuid = loggedInUser.ContactGUID;
        }

        // Without a physical-ID requirement the ID confirmation is skipped.
        if (alc.RequirePhysicalID == false || ConfirmPhysicalLoginDialog.CheckID(this.ParentForm))
        {
            if(_checkPoint.IsValid)
            {
                // unwire the common event of the Items list (only here: a check not saved keeps them)
                _checkPoint.ItemAdded -= ItemAddedHandler;
                // Detaching must happen here because the next line overwrites _checkPoint with the
                // saved object before the setter runs, so the setter can only detach from the new
                // instance.
                _checkPoint.ItemDeleted -= ItemDeletedHandler;

                // mark the check as completed when user clicks finish button
                _checkPoint.Completed = completed;
                // assign the selected cart guid to the check point (it may be empty)
                _checkPoint.CartGuid = _selectedCart?.Guid;

                _checkPoint = (MedCheckCycleFill)_checkPoint.Save();
                // Going through the setter attaches to the saved instance and re-marks its
                // entries.
                CheckPoint = _checkPoint;
                _medCheckList.ChangeCheckPoint(CheckPoint);
                MainForm.CurrentInstance.Cursor = Cursors.Default;

                if (closeAfterSave)
                {
                    MainForm.CurrentInstance.SafeShowHome();
                }
            }
            else
            {
                MessageBoxOK.ShowObjectCannotBeSaved(_checkPoint.BrokenRulesCollection,
                                "MedCheckCycleFill", this.ParentForm);
            }
        }
    }

    #endregion Private Methods

    internal void SetFocusOnMed()
    {
	    _medCheckList.SetFocusOnGrid();
    }

    /// <summary>
    /// Position 0 is "Resident", the first item added in InitializeComponent; any other position,
    /// i.e. "Room", sorts the other way.
    /// </summary>
    private void cbSortBy_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
    {
        bool sortByResident = e.Position == 0;

        _medicationList.SetSortOrder(sortByResident);
    }

    /// <summary>
    /// Disposes designer components, then the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Designer layout: residentList hosts the left list and listPanel the check list, both added
    /// in the constructor; both check boxes share PRNCheckBoxToggleStateChanged, and the sort
    /// items' order decides what cbSortBy_SelectedIndexChanged reads.
    /// </summary>
    private void InitializeComponent()
    {
        Telerik.WinControls.UI.RadListDataItem residentItem = new Telerik.WinControls.UI.RadListDataItem();
        Telerik.WinControls.UI.RadListDataItem roomItem = new Telerik.WinControls.UI.RadListDataItem();
        this.label1 = new Label();
        this.listPanel = new Telerik.WinControls.UI.RadPanel();
        this.finishedButton = new Telerik.WinControls.UI.RadButton();
        this.laterButton = new Telerik.WinControls.UI.RadButton();
        this.reportButton = new Telerik.WinControls.UI.RadButton();
        this.label2 = new Label();
        this.cycleTitle = new Label();
        this.chooseButton = new Telerik.WinControls.UI.RadButton();
        this.residentList = new Telerik.WinControls.UI.RadPanel();
        this.label3 = new Label();
        this.label4 = new Label();
        this.addButton = new Telerik.WinControls.UI.RadButton();
        this.removeButton = new Telerik.WinControls.UI.RadButton();
        this.addDeliveryButton = new Telerik.WinControls.UI.RadButton();
        this.prnCheckBox = new Telerik.WinControls.UI.RadCheckBox();
        this.includeReceivedMedCheckBox = new Telerik.WinControls.UI.RadCheckBox();
        this._lblInclude = new Label();
        this.pnlLayout = new Panel();
        this.cycleDateTitle = new Label();
        this.btnSave = new Telerik.WinControls.UI.RadButton();
        this.lblSortBy = new Label();
        this.cbSortBy = new Telerik.WinControls.UI.RadDropDownList();
        this.radPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.listPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.finishedButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.laterButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.reportButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chooseButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.residentList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.addButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.removeButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.addDeliveryButton)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.prnCheckBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.includeReceivedMedCheckBox)).BeginInit();
        this.pnlLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbSortBy)).BeginInit();
        this.SuspendLayout();
        // 
        // radPanel1
        // 
        this.radPanel1.Controls.Add(this.cbSortBy);
        this.radPanel1.Controls.Add(this.lblSortBy);
        this.radPanel1.Controls.Add(this.btnSave);
        this.radPanel1.Controls.Add(this.label4);
        this.radPanel1.Controls.Add(this.chooseButton);
        this.radPanel1.Controls.Add(this.cycleDateTitle);
        this.radPanel1.Controls.Add(this.pnlLayout);
        this.radPanel1.Controls.Add(this.residentList);
        this.radPanel1.Controls.Add(this.addDeliveryButton);
        this.radPanel1.Controls.Add(this.removeButton);
        this.radPanel1.Controls.Add(this.addButton);
        this.radPanel1.Controls.Add(this.label3);
        this.radPanel1.Controls.Add(this.cycleTitle);
        this.radPanel1.Controls.Add(this.label2);
        this.radPanel1.Controls.Add(this.reportButton);
        this.radPanel1.Controls.Add(this.laterButton);
        this.radPanel1.Controls.Add(this.finishedButton);
        this.radPanel1.Controls.Add(this.listPanel);
        this.radPanel1.Controls.Add(this.label1);
        this.radPanel1.Margin = new Padding(4);
        this.radPanel1.Padding = new Padding(3, 2, 3, 2);
        this.radPanel1.Size = new System.Drawing.Size(918, 544);
        this.radPanel1.TabIndex = 1;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.Location = new System.Drawing.Point(11, 9);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(259, 24);
        this.label1.TabIndex = 0;
        this.label1.Text = "$(Cycle Fill Reconciliation)";
        // 
        // listPanel
        // 
        this.listPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
        this.listPanel.ForeColor = System.Drawing.Color.Black;
        this.listPanel.Location = new System.Drawing.Point(263, 62);
        this.listPanel.Name = "listPanel";
        this.listPanel.Size = new System.Drawing.Size(640, 436);
        this.listPanel.TabIndex = 4;
        // 
        // finishedButton
        // 
        this.finishedButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.finishedButton.ForeColor = System.Drawing.Color.Black;
        this.finishedButton.Location = new System.Drawing.Point(812, 510);
        this.finishedButton.Name = "finishedButton";
        this.finishedButton.Size = new System.Drawing.Size(91, 27);
        this.finishedButton.TabIndex = 11;
        this.finishedButton.Text = "Finished";
        this.finishedButton.Click += new EventHandler(this.FinishedButtonClick);
        // 
        // laterButton
        // 
        this.laterButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.laterButton.ForeColor = System.Drawing.Color.Black;
        this.laterButton.Location = new System.Drawing.Point(717, 510);
        this.laterButton.Name = "laterButton";
        this.laterButton.Size = new System.Drawing.Size(89, 27);
        this.laterButton.TabIndex = 10;
        this.laterButton.Text = "Finish Later";
        this.laterButton.Click += new EventHandler(this.LaterButtonClick);
        // 
        // reportButton
        // 
        this.reportButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.reportButton.ForeColor = System.Drawing.Color.Black;
        this.reportButton.Location = new System.Drawing.Point(263, 510);
        this.reportButton.Name = "reportButton";
        this.reportButton.Size = new System.Drawing.Size(135, 27);
        this.reportButton.TabIndex = 7;
        this.reportButton.Text = "$(Cycle Fill Report)";
        this.reportButton.Click += new EventHandler(this.ReportButtonClick);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.label2.Location = new System.Drawing.Point(263, 44);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(160, 13);
        this.label2.TabIndex = 0;
        this.label2.Text = "$(Cycle Fill) Meds received";
        // 
        // cycleTitle
        // 
        this.cycleTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.cycleTitle.Location = new System.Drawing.Point(301, 7);
        this.cycleTitle.Name = "cycleTitle";
        this.cycleTitle.Size = new System.Drawing.Size(166, 23);
        this.cycleTitle.TabIndex = 0;
        this.cycleTitle.Text = "Selected $(Cycle Fill):";
        this.cycleTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // chooseButton
        // 
        this.chooseButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.chooseButton.ForeColor = System.Drawing.Color.Black;
        this.chooseButton.Location = new System.Drawing.Point(806, 7);
        this.chooseButton.Name = "chooseButton";
        this.chooseButton.Size = new System.Drawing.Size(97, 23);
        this.chooseButton.TabIndex = 0;
        this.chooseButton.Text = "Select Another...";
        this.chooseButton.Click += new EventHandler(this.ChooseButtonClick);
        // 
        // residentList
        // 
        this.residentList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)));
        this.residentList.ForeColor = System.Drawing.Color.Black;
        this.residentList.Location = new System.Drawing.Point(13, 62);
        this.residentList.Name = "residentList";
        this.residentList.Size = new System.Drawing.Size(215, 389);
        this.residentList.TabIndex = 1;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.label3.Location = new System.Drawing.Point(10, 44);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(150, 13);
        this.label3.TabIndex = 0;
        this.label3.Text = "Items not Yet Checked in";
        // 
        // label4
        // 
        this.label4.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.label4.Location = new System.Drawing.Point(14, 454);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(214, 22);
        this.label4.TabIndex = 5;
        this.label4.Text = "Scan or double-click to move.";
        this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // addButton
        // 
        this.addButton.Anchor = AnchorStyles.Left;
        this.addButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.addButton.ForeColor = System.Drawing.Color.Black;
        this.addButton.Location = new System.Drawing.Point(233, 179);
        this.addButton.Name = "addButton";
        this.addButton.Size = new System.Drawing.Size(26, 26);
        this.addButton.TabIndex = 2;
        this.addButton.Text = ">";
        this.addButton.Click += new EventHandler(this.AddButtonClick);
        // 
        // removeButton
        // 
        this.removeButton.Anchor = AnchorStyles.Left;
        this.removeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.removeButton.ForeColor = System.Drawing.Color.Black;
        this.removeButton.Location = new System.Drawing.Point(233, 226);
        this.removeButton.Name = "removeButton";
        this.removeButton.Size = new System.Drawing.Size(26, 26);
        this.removeButton.TabIndex = 3;
        this.removeButton.Text = "<";
        this.removeButton.Click += new EventHandler(this.RemoveButtonClick);
        // 
        // addDeliveryButton
        // 
        this.addDeliveryButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.addDeliveryButton.ForeColor = System.Drawing.Color.Black;
        this.addDeliveryButton.Location = new System.Drawing.Point(404, 510);
        this.addDeliveryButton.Name = "addDeliveryButton";
        this.addDeliveryButton.Size = new System.Drawing.Size(121, 27);
        this.addDeliveryButton.TabIndex = 8;
        this.addDeliveryButton.Text = "Add Deliveries...";
        this.addDeliveryButton.Click += new EventHandler(this.AddDeliveryButtonClick);
        // 
        // prnCheckBox
        // 
        this.prnCheckBox.ForeColor = System.Drawing.Color.Black;
        this.prnCheckBox.Location = new System.Drawing.Point(54, 7);
        this.prnCheckBox.Name = "prnCheckBox";
        this.prnCheckBox.Size = new System.Drawing.Size(72, 18);
        this.prnCheckBox.TabIndex = 0;
        this.prnCheckBox.Text = "PRN Meds";
        this.prnCheckBox.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        this.prnCheckBox.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.PRNCheckBoxToggleStateChanged);
        // 
        // includeReceivedMedCheckBox
        // 
        this.includeReceivedMedCheckBox.ForeColor = System.Drawing.Color.Black;
        this.includeReceivedMedCheckBox.Location = new System.Drawing.Point(136, 7);
        this.includeReceivedMedCheckBox.Name = "includeReceivedMedCheckBox";
        this.includeReceivedMedCheckBox.Size = new System.Drawing.Size(95, 18);
        this.includeReceivedMedCheckBox.TabIndex = 1;
        this.includeReceivedMedCheckBox.Text = "Received Meds";
        this.includeReceivedMedCheckBox.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        this.includeReceivedMedCheckBox.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.PRNCheckBoxToggleStateChanged);
        // 
        // _lblInclude
        // 
        this._lblInclude.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this._lblInclude.AutoSize = true;
        this._lblInclude.Location = new System.Drawing.Point(3, 8);
        this._lblInclude.Name = "_lblInclude";
        this._lblInclude.Size = new System.Drawing.Size(45, 13);
        this._lblInclude.TabIndex = 0;
        this._lblInclude.Text = "Include:";
        // 
        // pnlLayout
        // 
        this.pnlLayout.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.pnlLayout.Controls.Add(this._lblInclude);
        this.pnlLayout.Controls.Add(this.includeReceivedMedCheckBox);
        this.pnlLayout.Controls.Add(this.prnCheckBox);
        this.pnlLayout.Location = new System.Drawing.Point(6, 505);
        this.pnlLayout.Name = "pnlLayout";
        this.pnlLayout.Size = new System.Drawing.Size(251, 33);
        this.pnlLayout.TabIndex = 6;
        // 
        // cycleDateTitle
        // 
        this.cycleDateTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
        this.cycleDateTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.cycleDateTitle.Location = new System.Drawing.Point(472, 7);
        this.cycleDateTitle.Name = "cycleDateTitle";
        this.cycleDateTitle.Size = new System.Drawing.Size(668, 23);
        this.cycleDateTitle.TabIndex = 0;
        this.cycleDateTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // btnSave
        // 
        this.btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnSave.ForeColor = System.Drawing.Color.Black;
        this.btnSave.Location = new System.Drawing.Point(622, 510);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(89, 27);
        this.btnSave.TabIndex = 9;
        this.btnSave.Text = "Save";
        this.btnSave.Click += new EventHandler(this.OnSaveButtonClick);
        // 
        // lblSortBy
        // 
        this.lblSortBy.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.lblSortBy.AutoSize = true;
        this.lblSortBy.Location = new System.Drawing.Point(12, 481);
        this.lblSortBy.Name = "lblSortBy";
        this.lblSortBy.Size = new System.Drawing.Size(43, 13);
        this.lblSortBy.TabIndex = 12;
        this.lblSortBy.Text = "Sort by:";
        // 
        // cbSortBy
        // 
        this.cbSortBy.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.cbSortBy.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        residentItem.Text = "Resident";
        roomItem.Text = "Room";
        this.cbSortBy.Items.Add(residentItem);
        this.cbSortBy.Items.Add(roomItem);
        this.cbSortBy.Location = new System.Drawing.Point(60, 479);
        this.cbSortBy.Name = "cbSortBy";
        this.cbSortBy.Size = new System.Drawing.Size(168, 20);
        this.cbSortBy.TabIndex = 13;
        this.cbSortBy.Text = "Resident";
        this.cbSortBy.SelectedIndexChanged += new PositionChangedEventHandler(this.cbSortBy_SelectedIndexChanged);
        // 
        // CycleFillControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Margin = new Padding(4);
        this.Name = "CycleFillControl";
        this.Size = new System.Drawing.Size(918, 544);
        this.radPanel1.ResumeLayout(false);
        this.radPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.listPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.finishedButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.laterButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.reportButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chooseButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.residentList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.addButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.removeButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.addDeliveryButton)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.prnCheckBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.includeReceivedMedCheckBox)).EndInit();
        this.pnlLayout.ResumeLayout(false);
        this.pnlLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbSortBy)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
