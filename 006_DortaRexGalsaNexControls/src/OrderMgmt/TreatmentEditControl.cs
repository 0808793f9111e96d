/*
 * Hosts one order editor at a time in pnlMain and surrounds it with the header tabs, an action
 * menu and the bottom Save/Cancel bar. Assigning Treatment picks an editor by the order's runtime
 * type, or a blank editor when the order is null, and reuses one cached instance per kind.
 * DisplayControl then wires that editor's events, and SetupForTreatment recomputes which buttons
 * and menu items show and are enabled from user rights, feature flags, facility and pharmacy
 * settings and offline state. Most events of this control relay the current editor's events, and
 * the editor's MinimumHeight drives AdjustSize. Action handlers open dialogs for history,
 * reorders, suspensions, merging, type conversion, inventory, drug info and pharmacy requests, and
 * several raise ReloadOrders or TreatmentUpdated afterwards so the host can refresh its list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Simple.Treatments;

namespace DortaRex.GalsaNex.Controls.OrderMgmt {
    /// <summary>
    /// Editor shell for a single order: the kind-specific work is done by the PatientTreatmentBase
    /// editor placed in pnlMain, while this class owns the surrounding buttons, menus, tab pages
    /// and sizing. Callers assign Treatment (or use SetTreatmentWithALC) and listen to the relayed
    /// events.
    /// </summary>
    public class TreatmentEditControl : Base {
        /// <summary>
        /// Signature of OrdersWereSuspendedEventHandler, called after a suspension is saved with
        /// the GUIDs of the orders picked in the suspend dialog and the saved suspension.
        /// </summary>
        public delegate void OrdersWereSuspendedDelegate(List<Guid> guids, TreatmentSuspension suspendInfo);
        public event TreatmentReviewStatusChanged TreatmentReviewChanged;
        public event EventHandler TreatmentSaved;
        public event CancelEventHandler BeforeTreatmentSaved;
        /// <summary>
        /// Relayed from the editor and also raised by this control after a suspension is saved,
        /// with the same order passed as both old and new.
        /// </summary>
        public event PatientTreatmentBase.TreatmentUpdatedEventHandler TreatmentUpdated;
        public event EventHandler TreatmentChangesCanceled;
        /// <summary>
        /// Raised when the editor asks for it and after a merge, a type change or a request cancel,
        /// so the host rebuilds its order list.
        /// </summary>
        public event EventHandler ReloadOrders;
        public event EventHandler RedFlagCleared;
        public event DocumentAttachmentListUpdated AttachmentListUpdated;


        /// <summary>
        /// The order last assigned through the Treatment setter. The Treatment getter prefers the
        /// editor's BaseTreatment, and OnTreatmentUpdated replaces this field when an updated copy
        /// of the same order arrives.
        /// </summary>
        private Treatment _treatment;
        /// <summary>
        /// The editor now in pnlMain: one of the cached per-kind editors below, the blank editor,
        /// or null in the designer.
        /// </summary>
        private PatientTreatmentBase _currentCtl;
        /// <summary>
        /// Null means SelectedALC falls back to the current facility; note the Treatment setter
        /// hands this raw field, not SelectedALC, to each editor.
        /// </summary>
        private AssistedLivingCenter _selALC;
        private Pharmacy _selPharmacy;
        /// <summary>
        /// When true, AdjustSize also sets Height to the computed minimum.
        /// </summary>
        private bool _autoHeight;
        /// <summary>
        /// Kept here so it can be copied to whichever editor is chosen next; the Treatment setter
        /// pushes it to each new current editor.
        /// </summary>
        private Guid _cartGuid;
        /// <summary>
        /// One cached editor per order kind, created on first use and recreated only when found
        /// disposed; Dispose unsubscribes and disposes all of them.
        /// </summary>
        private MedicationTreatmentControl _medTreatmentControl;
        private VitalSignTreatmentControl _vitalSignControl;
        private PhysicalTreatmentControl _physicalTreatControl;
        private BehaviorTreatmentControl _behaviourTreatControl;
        private ADLTreatmentControl _adlTreatControl;
        private LabTreatmentControl _labTreatmentControl;
        /// <summary>
        /// Editor shown when no order is assigned; its kind follows DefaultType.
        /// </summary>
        private PatientTreatmentBase _blankControl;
        /// <summary>
        /// Either the order's current, not yet ended suspension, or a new unsaved one created for
        /// it by SetupForTreatment, so the suspend dialog always has an object to edit.
        /// </summary>
        private TreatmentSuspension _suspendInfo;
        /// <summary>
        /// Set by the save-and-send menu before saving a dirty order; OnTreatmentUpdated clears it
        /// and opens the request dialog for the saved order.
        /// </summary>
        private bool _invokeRequestOnSave;
        private PickListItem.PickListTypeEnum _defaultPickType;
        /// <summary>
        /// Once set by HideEverythingTab it stays set, so SetupForTreatment never re-adds the
        /// Everything page.
        /// </summary>
        private bool _hideEverythingTab;
        /// <summary>
        /// True while the host wants the editor to shrink with a scroll bar; AdjustSize then drops
        /// the minimum height to zero.
        /// </summary>
        private bool _setScrollBarForProperties;

        public TreatmentEditControl() {
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Reordering is evaluated here with no editor assigned yet, so only rights, feature flags
        /// and the pharmacy decide the initial reorder button visibility; SetReorderButtonState
        /// revises it per order.
        /// </summary>
        private void InitializeControls() {
            btnReorder.Visible = Reordering;
            btnHistory.Visible = false;
            btnSuspend.Visible = false;
        }

        /// <summary>
        /// Read when the ADL editor is first created (its ShowCategory is set only then) and on
        /// each SetupForTreatment, where it gates the documents button and the save-and-send
        /// dropdown.
        /// </summary>
        public bool ShownAtOrdersScreen { get; set; }

        public bool AutoHeight {
            get { return _autoHeight; }
            set { _autoHeight = value; }
        }

        /// <summary>
        /// The kind of editor used when no order is assigned. Changing it only has an effect once a
        /// blank editor exists.
        /// </summary>
        public PickListItem.PickListTypeEnum DefaultType {
            get { return _defaultPickType; }
            set {
                if (_defaultPickType != value) {
                    _defaultPickType = value;
                    if (_blankControl != null) {
                        // The old blank editor is swapped for a new one of the new kind; if it was
                        // the current editor the new one takes its place. DisplayControl clears
                        // pnlMain before the old one is disposed, so it is no longer parented when
                        // Dispose runs.
                        var oldBlank = _blankControl;
                        _blankControl = CreateBlankControl(_defaultPickType);
                        if (_currentCtl == oldBlank) {
                            _currentCtl = _blankControl;
                        }
                        DisplayControl(_blankControl);
                        oldBlank.Dispose();
                    }
                }
            }
        }

        public AssistedLivingCenter SelectedALC {
            // Falls back to the current facility, so this getter is non-null whenever
            // EnvironmentInfo.CurrentFacility is.
            get { return _selALC ?? EnvironmentInfo.CurrentFacility; }
            set { _selALC = value; }
        }

        /// <summary>
        /// The pharmacy whose reorder rules apply; falls back to the current pharmacy.
        /// </summary>
        public Pharmacy SelectedPharmacy {
            get { return _selPharmacy ?? EnvironmentInfo.CurrentPharmacy; }
            set { _selPharmacy = value; }
        }

        /// <summary>
        /// Edits an order of another facility and pharmacy (a pharmacy transfer's orders).
        /// </summary>
        public void SetTreatmentWithALC(Treatment treatment, AssistedLivingCenter alc, Pharmacy pharmacy) {
            SelectedALC = alc;
            SelectedPharmacy = pharmacy;
            Treatment = treatment;
        }

        /// <summary>
        /// When non-empty, Save runs the editor's save through MultiServerUtils on that server
        /// instead of locally.
        /// </summary>
        public string SourceServer { get; set; }

        protected override void OnEnabledChanged(EventArgs e) {
            base.OnEnabledChanged(e);
            // The Treatment setter toggles Enabled by whether an order is assigned, so the header
            // shows the gray gradient while the editor is empty.
            pictureBox1.Image = this.Enabled ? Properties.Resources.header_gradient : Properties.Resources.header_gradient_gray;
        }

        public string PatientName { get; set; }

        /// <summary>
        /// Setting this also updates the editor currently shown; editors chosen later receive it
        /// from the Treatment setter.
        /// </summary>
        public Guid CardGuid {
            get { return _cartGuid; }
            set {
                _cartGuid = value;
                if (_currentCtl != null) {
                    _currentCtl.CartGuid = value;
                }
            }
        }

        public Treatment Treatment {
            get {
                if (_currentCtl != null && _currentCtl != null) {
                    return _currentCtl.BaseTreatment;
                }
                return _treatment;
            }
            set {
                // Each assignment clears the name, so callers set PatientName after Treatment; the
                // reorder and request code load the patient themselves when it is empty.
                PatientName = null;

                //For some reason, there can be dirty new orders that have been created but not assigned to a control
                //and thus may never get canceled because nobody thinks they own it.
                //I am not sure why these exist, but as a failsafe we cancel changes here if we are trying to load a new order,
                //so that stray dirty new orders will get undone when a new one is being edited.
                if (_treatment != null && _treatment.IsDirty && _treatment != value) {
                    _treatment.CancelEdit();
                }

                // Disabling the whole control with no order leaves only the blank editor visible
                // and inert.
                this.Enabled = value != null;
                // True on the first assignment, when either side is null, or when OrderTypeCode
                // differs; e.g. going from one order to another with the same OrderTypeCode gives
                // false, and SetupForTreatment then keeps the current size instead of calling
                // AdjustSize.
                var changedType = _treatment == null || value == null || _treatment.OrderTypeCode != value.OrderTypeCode;
                _treatment = value;
                // Branch order matters only if a type derives from another listed type; the first
                // matching is check wins. Each branch reuses the cached editor unless it is
                // missing or disposed, then labels it, hands it the ALC and order, and makes it
                // current.
                if (_treatment is MedicationTreatment) {
                    if (_medTreatmentControl == null || _medTreatmentControl.IsDisposed) {
                        _medTreatmentControl = new MedicationTreatmentControl();
                        // Hooked only when the editor is created, so each instance has the handler
                        // attached once even though the setter runs many times.
                        _medTreatmentControl.SupplierChanged += (sender, e) => { UpdateReorderButtonState(); };
                    }
                    _medTreatmentControl.TreatmentTypeName = "Med";
                    _medTreatmentControl.SelectedALC = _selALC;
                    _medTreatmentControl.Treatment = (MedicationTreatment)_treatment;
                    _currentCtl = _medTreatmentControl;
                } else if (_treatment is VitalSignTreatment) {
                    if (_vitalSignControl == null || _vitalSignControl.IsDisposed) {
                        _vitalSignControl = new VitalSignTreatmentControl();
                    }
                    _vitalSignControl.TreatmentTypeName = "Vital";
                    _vitalSignControl.SelectedALC = _selALC;
                    _vitalSignControl.Treatment = (VitalSignTreatment)_treatment;
                    _currentCtl = _vitalSignControl;
                } else if (_treatment is PhysicalTreatment) {
                    if (_physicalTreatControl == null || _physicalTreatControl.IsDisposed) {
                        _physicalTreatControl = new PhysicalTreatmentControl();
                        _physicalTreatControl.SupplierChanged += (sender, e) => { UpdateReorderButtonState(); };
                    }
                    _physicalTreatControl.TreatmentTypeName = "Physical";
                    _physicalTreatControl.SelectedALC = _selALC;
                    _physicalTreatControl.Treatment = (PhysicalTreatment)_treatment;
                    _currentCtl = _physicalTreatControl;
                } else if (_treatment is Behavior) {
                    if (_behaviourTreatControl == null || _behaviourTreatControl.IsDisposed) {
                        _behaviourTreatControl = new BehaviorTreatmentControl();
                    }
                    _behaviourTreatControl.TreatmentTypeName = "Behavior";
                    _behaviourTreatControl.SelectedALC = _selALC;
                    _behaviourTreatControl.Treatment = (Behavior)_treatment;
                    _currentCtl = _behaviourTreatControl;
                } else if (_treatment is ADLTreatment) {
                    if (_adlTreatControl == null || _adlTreatControl.IsDisposed) {
                        // ShowCategory is applied only at creation, so later changes to
                        // ShownAtOrdersScreen do not reach an existing ADL editor.
                        _adlTreatControl = new ADLTreatmentControl {
                            ShowCategory = ShownAtOrdersScreen
                        };
                    }
                    _adlTreatControl.TreatmentTypeName = "ADLTreatment";
                    _adlTreatControl.SelectedALC = _selALC;
                    _adlTreatControl.Treatment = (ADLTreatment)_treatment;
                    _currentCtl = _adlTreatControl;
                } else if (_treatment is LabTreatment) {
                    if (_labTreatmentControl == null || _labTreatmentControl.IsDisposed) {
                        _labTreatmentControl = new LabTreatmentControl();
                    }
                    _labTreatmentControl.TreatmentTypeName = "LabTreatment";
                    _labTreatmentControl.SelectedALC = _selALC;
                    _labTreatmentControl.Treatment = (LabTreatment)_treatment;
                    _currentCtl = _labTreatmentControl;
                } else { //If treatment is null, then display a blank control -- set event handlers
                    // In the designer no blank editor is created, leaving _currentCtl null so the
                    // rest of the setter skips the editor steps.
                    if (_blankControl == null && !InDesignMode(this)) {
                        _blankControl = CreateBlankControl(DefaultType);
                    }
                    _currentCtl = _blankControl;
                    lblOrderTitle.Text = "";
                }

                if (_currentCtl != null) {
                    _currentCtl.CartGuid = CardGuid;

                    // Shrinking is a per-editor setting, so it is reapplied to the editor just
                    // chosen.
                    if (_setScrollBarForProperties) {
                        EnableControlShrinking();
                    }

                    if (!pnlMain.Controls.Contains(_currentCtl) || _currentCtl.TreatmentSaved == null) {
                        //If the control is already in the collection with saved handlers then don't remove and add
                        DisplayControl(_currentCtl);
                    }


                }

                // With no order the button and menu states are left as the previous order set
                // them; only Enabled and the title change.
                if (_treatment != null) {
                    SetupForTreatment(changedType);
                }

                // Each new order starts with save prompting on; review changes and merging turn it
                // off.
                PromptForSave = true;
            }
        }

        /// <summary>
        /// Attaches the editor's events to this control's relays and shows it as the only child of
        /// pnlMain. Removing each handler before adding it keeps exactly one subscription even when
        /// the same cached editor is displayed many times.
        /// </summary>
        private void DisplayControl(PatientTreatmentBase ctl) {
            //Dissociate/Associate event handlers
            ctl.TreatmentSaved -= OnTreatmentSave;
            ctl.TreatmentSaved -= OnTreatmentSave;
            ctl.TreatmentSaved += OnTreatmentSave;
            ctl.TreatmentReviewChanged -= OnTreatmentReviewChanged;
            ctl.TreatmentReviewChanged -= OnTreatmentReviewChanged;
            ctl.TreatmentReviewChanged += OnTreatmentReviewChanged;
            ctl.TreatmentUpdated -= OnTreatmentUpdated;
            ctl.TreatmentUpdated -= OnTreatmentUpdated;
            ctl.TreatmentUpdated += OnTreatmentUpdated;
            ctl.BeforeTreatmentSaved -= OnBeforeTreatmentSaved;
            ctl.BeforeTreatmentSaved -= OnBeforeTreatmentSaved;
            ctl.BeforeTreatmentSaved += OnBeforeTreatmentSaved;
            ctl.ReloadOrders -= OnReloadOrders;
            ctl.ReloadOrders -= OnReloadOrders;
            ctl.ReloadOrders += OnReloadOrders;
            ctl.RedFlagCleared -= OnRedFlagCleared;
            ctl.RedFlagCleared -= OnRedFlagCleared;
            ctl.RedFlagCleared += OnRedFlagCleared;
            ctl.ButtonStateChanged -= OnButtonStateChanged;
            ctl.ButtonStateChanged -= OnButtonStateChanged;
            ctl.ButtonStateChanged += OnButtonStateChanged;
            // Syncs Save/Cancel with the editor right away, since it may not raise
            // ButtonStateChanged until its state next changes.
            OnButtonStateChanged(ctl, new EventArgs());

            //Add control to collection

            SuspendLayout();
            // Removes the previous editor from the panel without disposing it; cached editors are
            // kept for reuse and disposed only in Dispose.
            pnlMain.Controls.Clear();
            ctl.Dock = DockStyle.Fill;
            ctl.DisplayMode = SelectedDisplayMode;
            // Kept hidden until OnLayout reveals it, after the layout below has sized it.
            ctl.Visible = false;
            // The editor's data-change flag is saved here and switched off while the editor is
            // added and laid out.
            bool isDirty = ctl.RaiseDataChangedEvents;
            ctl.RaiseDataChangedEvents = false;
            pnlMain.Controls.Add(ctl);
            // Sizes this control to the new editor before focusing, so a new order's title field
            // is focused in its final position.
            AdjustSize(ctl.MinimumHeight);
            if (_treatment != null && _treatment.IsNew) {
                ctl.FocusOnTitle();
            }
            ResumeLayout();
            // Put back once the layout (OnLayout) has shown it: Mono makes an editor's boxes there, and its bindings push
            // the order's values into them again, a null into an empty box raising TextChanged (lit Save on a first order).
            ctl.RaiseDataChangedEvents = isDirty;
        }

        /// <summary>
        /// The sender must be a PatientTreatmentBase; offline always disables Save and Cancel
        /// whatever the editor reports.
        /// </summary>
        private void OnButtonStateChanged(object sender, EventArgs e) {
            var ctl = (PatientTreatmentBase)sender;
            btnSave.Enabled = !_offline && ctl.SaveEnabled;
            btnCancel.Enabled = !_offline && ctl.CancelEnabled;
        }

        /// <summary>
        /// Chooses the editor kind from the DefaultType property; any value not listed falls back
        /// to a medication editor.
        /// </summary>
        private PatientTreatmentBase CreateBlankControl(PickListItem.PickListTypeEnum type) {
            switch (DefaultType) {
                case PickListItem.PickListTypeEnum.MedicationTreatment:
                    return new MedicationTreatmentControl();
                case PickListItem.PickListTypeEnum.PhysicalTreatment:
                    return new PhysicalTreatmentControl();
                case PickListItem.PickListTypeEnum.VitalSignTreatment:
                    return new VitalSignTreatmentControl();
                case PickListItem.PickListTypeEnum.ADLTreatment:
                    return new ADLTreatmentControl();
                case PickListItem.PickListTypeEnum.BehaviorTreatment:
                    return new BehaviorTreatmentControl();
                case PickListItem.PickListTypeEnum.LabTreatment:
                    return new LabTreatmentControl();
                default:
                    return new MedicationTreatmentControl();
            }
        }

        public void FocusOnTitle() {
            if (_currentCtl != null) {
                _currentCtl.FocusOnTitle();
            }
        }

        /// <summary>
        /// Refreshes the header, menus, bottom buttons and tab pages for the assigned order.
        /// Callers run it only when _treatment is non-null.
        /// </summary>
        private void SetupForTreatment(bool treatTypeChanged) {
            this.lblOrderTitle.Text = ((_treatment.IsNew) ? "*** New Order ***" : _treatment.Description);
            // Example: an order whose SuspendInfo is null or already ended gets a fresh suspension
            // object here, so the suspend dialog opens in new-suspension mode; an open suspension
            // is reused and can be edited.
            _suspendInfo = Treatment.SuspendInfo;
            if (_suspendInfo == null || _suspendInfo.IsEnded) {
                _suspendInfo = TreatmentSuspension.Create(Treatment, SuspensionType.Order); //Create new one
            }
            // Template orders never get admin history, whatever the user's rights.
            mnuHistory.Enabled = btnHistory.Enabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewHistory) && (_currentCtl == null || !_currentCtl.IsTemplateOrder);
            // Since && binds tighter than ||, this reads as "no editor, or (not a template and not
            // UK mode)", so with no editor the item shows even in UK mode.
            SetMenuVisible(mnuHistory, _currentCtl == null || !_currentCtl.IsTemplateOrder && !EnvironmentInfo.FeatureList.UKOperatingMode);
            btnHistory.Visible = _currentCtl == null || !_currentCtl.IsTemplateOrder;
            // Merging, suspend, reorder and lab-result states are refreshed before the menu
            // visibility block below, which overrides some of the same items.
            InitializeMergingFunctionality(Treatment);
            SetSuspendButtonState();
            SetReorderButtonState();
            SetEnterResultVisibilityAndPosition();

            // Attachments need a saved order GUID, so a new order shows the button disabled;
            // SetupControlsThatDependOnOfflineState later recomputes Enabled for all orders.
            btnDocuments.Visible = ShownAtOrdersScreen;
            if (ShownAtOrdersScreen) {
                if (_treatment.IsNew) {
                    btnDocuments.Enabled = false;
                }
                else {
                    btnDocuments.Init(Treatment.GUID, DocumentReferenceType.Treatment, Treatment.Description, true, Treatment.PatientGuid);
                }
            }


            var currentFacility = SelectedALC ?? EnvironmentInfo.CurrentFacility;
            // The request dropdown appears only when the facility allows requests, the order is
            // manual and a medication, this is the orders screen, and the user has RequestOrders.
            if (currentFacility.EnableOrderRequests && _treatment.IsManual && _treatment is MedicationTreatment && ShownAtOrdersScreen && IsAllowed(SecurityRight.RequestOrders)) {
                btnSaveDropdown.Visible = true;
                // With the designer sizes, Save starts at 586 and the dropdown ends at 666, so
                // Save becomes 64 wide and leaves the dropdown's last 16 pixels, its arrow,
                // uncovered.
                btnSave.Width = btnSaveDropdown.Right - btnSave.Left - 16;
                MedicationTreatment medTreatment = (MedicationTreatment)_treatment;
                RequestStatus reqStatus = medTreatment.RequestStatus;
                // Sending again is blocked while a request is still in progress.
                bool hasActiveRequest = TreatmentRequest.IsStatusInProgress(reqStatus);
                mnuSaveAndSend.Enabled = !hasActiveRequest;
                // Rejected, InWork and ReceivedByPharmacy requests are offered as a re-send; any
                // other status shows the plain send text.
                if (reqStatus == RequestStatus.Rejected || reqStatus == RequestStatus.InWork || reqStatus == RequestStatus.ReceivedByPharmacy) {
                    mnuSaveAndSend.Text = "Save / Re-Send Request ...";
                } else {
                    mnuSaveAndSend.Text = "Save / Send Request ...";
                }

                // The request is loaded only if the earlier conditions hold, because && stops at
                // the first false term.
                TreatmentRequest request = null;
                //Cancelling is allowed when there is no request, or when an active request is older than four days
                mnuCancelRequest.Enabled = reqStatus == RequestStatus.None || (hasActiveRequest 
                    && medTreatment.RequestGuid != null 
                    && (request = TreatmentRequest.Get(medTreatment.RequestGuid.Value)) != null 
                    && request.RequestedDateTime < DateTime.Now.AddDays(-4));
            } else {
                // Measured while shown: Mono lays out no hidden control, so a hidden one keeps its place from before a resize.
                btnSaveDropdown.Visible = true;
                // With the designer sizes this gives 666 - 586 = 80, so Save covers the hidden
                // dropdown's area.
                btnSave.Width = btnSaveDropdown.Right - btnSave.Left;
                btnSaveDropdown.Visible = false;
            }


            // The action menu needs the order's edit right and an online connection, and is
            // disabled for template orders.
            btnChange.Enabled = UserIdentity.LoggedInUser.IsAllowed(Treatment.GetEditRight()) && !_offline && (_currentCtl == null || !_currentCtl.IsTemplateOrder);

            bool includeInventory = (SelectedALC ?? EnvironmentInfo.CurrentFacility).TrackInventory;
            // Merging is never offered for a new order or when the Ohio restrictions apply.
            var enableMerging = EnvironmentInfo.FeatureList.MergeMeds && !EnvironmentInfo.EnforceOhioRestrictions && !Treatment.IsNew;
            var showInventory = Treatment is MedicationTreatment && !Treatment.IsNew && EnvironmentInfo.FeatureList.Inventory && includeInventory;
            var showChangeType = IsAllowed(SecurityRight.EditOrders) && !(Treatment is Behavior) && !(Treatment is ADLTreatment) && !(Treatment is LabTreatment);
            var showDrugInfo = Treatment is MedicationTreatment && EnvironmentInfo.FeatureList.DrugDatabase;

            // In UK operating mode the inventory log is a bottom button; otherwise it is a menu
            // item (see the mnuInventory line below).
            btnInventory.Visible = showInventory && EnvironmentInfo.FeatureList.UKOperatingMode;

            SetMenuVisible(mnuMerge, enableMerging);
            SetMenuVisible(mnuInventory, showInventory && !EnvironmentInfo.FeatureList.UKOperatingMode);
            SetMenuVisible(mnuTransferInventory, showInventory);
            // These calls come after SetReorderButtonState, so the reorder menu items end up
            // visible by IsReorderAvail rather than by order kind alone.
            SetMenuVisible(mnuReorder, IsReorderAvail);
            SetMenuVisible(mnuReorderHistory, IsReorderAvail);
            SetMenuVisible(mnuChangeType, showChangeType);
            SetMenuVisible(mnuSaveAndSend, IsAllowed(SecurityRight.RequestOrders));
            SetMenuVisible(mnuCancelRequest, IsAllowed(SecurityRight.RequestOrders));
            // Each change-to option is hidden for the type the order already has.
            SetMenuVisible(mnuChangeToMed, !(Treatment is MedicationTreatment));
            SetMenuVisible(mnuChangeToVital, !(Treatment is VitalSignTreatment));
            SetMenuVisible(mnuChangeToTreat, !(Treatment is PhysicalTreatment));
            SetMenuVisible(mnuInteractions, EnvironmentInfo.FeatureList.DrugInteraction);
            SetMenuVisible(mnuDrugInfo, showDrugInfo);
            SetMenuVisible(mnuChangeLog, !EnvironmentInfo.FeatureList.UKOperatingMode);

            // Narrows the earlier enabled state: a new order has no history yet.
            btnHistory.Enabled = btnHistory.Enabled && !Treatment.IsNew;

            SetupControlsThatDependOnOfflineState(OfflineMonitor.CurrentlyOffline);

            // Editors without advanced settings lose the Advanced and Everything pages and fall
            // back to General; others get the pages back, Everything only if HideEverythingTab was
            // not called.
            if (_currentCtl != null) {
                if (!_currentCtl.HasAdvancedSettings) {
                    if (tabOrderNavigator.Pages.Contains(tpAdvanced)) {
                        tabOrderNavigator.Pages.Remove(tpAdvanced);
                    }
                    if (tabOrderNavigator.Pages.Contains(tpEverything)) {
                        tabOrderNavigator.Pages.Remove(tpEverything);
                    }
                    tabOrderNavigator.SelectedPage = tpGeneral;
                } else {
                    if (!tabOrderNavigator.Pages.Contains(tpAdvanced)) {
                        tabOrderNavigator.Pages.Add(tpAdvanced);
                    }
                    if (!tabOrderNavigator.Pages.Contains(tpEverything) && !_hideEverythingTab) {
                        tabOrderNavigator.Pages.Add(tpEverything);
                    }
                }
                // Resizes only when the order kind changed, so moving between orders of one kind
                // keeps the current height.
                if (treatTypeChanged) {
                    AdjustSize(_currentCtl.MinimumHeight);
                }
            }

            // New orders open on the Everything page so all fields can be filled in at once.
            if (Treatment.IsNew && tabOrderNavigator.Pages.Contains(tpEverything)) {
                tabOrderNavigator.SelectedPage = tpEverything;
            }
        }

        /// <summary>
        /// Removes the Everything page now and, through the flag, for every later order.
        /// </summary>
        public void HideEverythingTab() {
            _hideEverythingTab = true;
            if (tabOrderNavigator.Pages.Contains(tpEverything)) {
                tabOrderNavigator.Pages.Remove(tpEverything);
            }
            tabOrderNavigator.SelectedPage = tpGeneral;
        }

        private void SetMenuVisible(RadMenuItem menu, bool visible) {
            // Collapsed rather than hidden, so the menu closes the gap the item would take.
            menu.Visibility = visible ? ElementVisibility.Visible : ElementVisibility.Collapsed;
        }



        /// <summary>
        /// Going on or offline refreshes the online-only buttons, the reorder and suspend states
        /// and the Save/Cancel tooltips.
        /// </summary>
        public override void SetOfflineState(bool offline) {
            base.SetOfflineState(offline);
            SetupControlsThatDependOnOfflineState(offline);
            SetReorderButtonState();
            SetSuspendButtonState();
            ttMain.SetToolTip(btnSave, offline ? "Cannot save while Offline" : "");
            ttMain.SetToolTip(btnCancel, offline ? "Cannot save while Offline" : "");
        }

        private void SetupControlsThatDependOnOfflineState(bool offline) {
            // History-type actions need a connection and a saved order; when this is false the
            // suspend check below stops before reading _currentCtl.
            var showHistory = !offline && Treatment != null && !Treatment.IsNew;
            btnChangeLog.Enabled = showHistory && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewChangeLog);
            // Needs rights and reorder availability as well as a connection.
            btnReorder.Enabled = !offline && IsReorderAvail && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.Reorder);
            btnSuspend.Enabled = showHistory && _currentCtl.CanEdit && UserIdentity.LoggedInUser.IsAllowed(Treatment.GetEditRight());
            btnDocuments.Enabled = showHistory && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ManageResidentDocuments);
            // Lab results can be entered only for a lab order that has been administered at least
            // once.
            btnEnterResult.Enabled = !offline && Treatment != null && Treatment is LabTreatment && HasAdministeredResult;
        }

        private bool IsReorderAvail {
            // Example: a saved order from a pharmacy with PreventReorders set is reorderable only
            // if TreatmentHelper.IsReorderEnabled allows it; with PreventReorders clear the helper
            // is not consulted.
            get {
                return Reordering && Treatment != null && !Treatment.IsNew &&
                       (!SelectedPharmacy.PreventReorders ||
                        TreatmentHelper.IsReorderEnabled(Treatment)); //Cannot reorder a med that is canceled/expired/on hold etc.
            }
        }

        /// <summary>
        /// Only medication and physical orders can show reorder controls; this sets visibility
        /// only, while enablement comes from SetupControlsThatDependOnOfflineState and
        /// UpdateReorderButtonState.
        /// </summary>
        private void SetReorderButtonState() {
            if (_treatment is MedicationTreatment  ||  _treatment is PhysicalTreatment) {
                btnReorder.Visible = Reordering;
                mnuReorder.Visibility = Reordering ? ElementVisibility.Visible : ElementVisibility.Collapsed;
                mnuReorderHistory.Visibility = Reordering ? ElementVisibility.Visible : ElementVisibility.Collapsed;
            } else {
                btnReorder.Visible = false;
                mnuReorder.Visibility = ElementVisibility.Collapsed;
                mnuReorderHistory.Visibility = ElementVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Suspend controls are hidden for template orders; the menu item is also hidden in UK
        /// mode. A suspended order shows an orange button with "Suspended..." text and an edit
        /// tooltip.
        /// </summary>
        private void SetSuspendButtonState() {
            if (_treatment != null) {
                btnSuspend.Visible = _currentCtl != null && !_currentCtl.IsTemplateOrder;
                SetMenuVisible(mnuSuspend, _currentCtl != null && !_currentCtl.IsTemplateOrder && !EnvironmentInfo.FeatureList.UKOperatingMode);
                var ttip = _treatment.IsSuspended ? "Edit Suspension..." : "Suspend/Hold...";
                ttMain.SetToolTip(btnSuspend, ttip);
                btnSuspend.Text = mnuSuspend.Text = _treatment.IsSuspended ? "Suspended..." : "Suspend/Hold";
                btnSuspend.BackColor = _treatment.IsSuspended ? Color.Orange : SystemColors.Control;
            } else {
                btnSuspend.Visible = false;
                SetMenuVisible(mnuSuspend, false);
            }
        }

        private bool HasAdministeredResult {
            // DateTime.MinValue stands for an order never administered, so any real administration
            // time makes this true.
            get { return _treatment != null && _treatment.LastAdministered > DateTime.MinValue;  }
        }

        private void SetEnterResultVisibilityAndPosition() {
            // Placed at the reorder button's position (105 with the designer layout), since lab
            // orders never show the reorder button.
            btnEnterResult.Left = btnReorder.Left;
            bool showLabResultButton = _treatment != null && _treatment is LabTreatment;
            btnEnterResult.Visible = showLabResultButton;
            if (showLabResultButton) {
                btnEnterResult.Enabled = HasAdministeredResult;
            }
        }

        /// <summary>
        /// True when the current time lies outside the order's actual start and end, e.g. an order
        /// whose EndDateActual was yesterday; false with no order.
        /// </summary>
        protected bool Discontinued {
            get {
                if (_treatment == null) {
                    return false;
                }
                return (DateTime.Now < _treatment.StartDateActual || DateTime.Now > _treatment.EndDateActual);
            }
        }

        protected bool Reordering {
            get {
                // Every condition must hold: a pharmacy, the Reorder right, both reordering
                // features, facility reordering at the pharmacy, not UK mode, and the order not a
                // template. With the fallback, SelectedPharmacy is null only when
                // EnvironmentInfo.CurrentPharmacy is.
                return SelectedPharmacy != null &&
                       (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.Reorder) &&
                        EnvironmentInfo.FeatureList.Reordering &&
                        SelectedPharmacy.FacilityReOrdering &&
                        EnvironmentInfo.FeatureList.ReorderingInMedPassAndOrders &&
                        !EnvironmentInfo.FeatureList.UKOperatingMode &&
                        (_currentCtl == null || !_currentCtl.IsTemplateOrder));
            }
        }

        /// <summary>
        /// Passes the editor's own CancelEventArgs to the host, so a host that sets Cancel affects
        /// the editor's save.
        /// </summary>
        private void OnBeforeTreatmentSaved(object sender, CancelEventArgs e) {
            if (BeforeTreatmentSaved != null) {
                BeforeTreatmentSaved(this, e);
            }
        }

        /// <summary>
        /// Reads false and ignores writes while no editor is shown.
        /// </summary>
        public bool SaveEnabled {
            get {
                if (_currentCtl == null) { return false;  }
                return _currentCtl.SaveEnabled;
            }
            set {
                if (_currentCtl != null) {
                    _currentCtl.SaveEnabled = value;
                }
            }
        }

        /// <summary>
        /// After a review change the order no longer prompts for save.
        /// </summary>
        private void OnTreatmentReviewChanged(Treatment treatment) {
            if (TreatmentReviewChanged != null) {
                TreatmentReviewChanged(treatment);
            }
            PromptForSave = false;
        }

        /// <summary>
        /// Called when an editor's supplier changes and after a save, since both can change
        /// IsReorderAvail without a new order being assigned.
        /// </summary>
        private void UpdateReorderButtonState() {
            btnReorder.Enabled = !OfflineMonitor.CurrentlyOffline && Treatment != null &&
                                 UserIdentity.LoggedInUser.IsAllowed(SecurityRight.Reorder) && IsReorderAvail;
        }


        /// <summary>
        /// Both approval calls go to the editor now shown, so one must be assigned.
        /// </summary>
        internal void TryRejectOrder() {
            _currentCtl.TryRejectOrder();
        }

        internal void TryApproveOrder() {
            _currentCtl.TryApproveOrder();
        }

        /// <summary>
        /// The reorder state is refreshed before the host hears of the save, so handlers see the
        /// updated button.
        /// </summary>
        private void OnTreatmentSave(object sender, EventArgs e) {
            UpdateReorderButtonState();
            if (TreatmentSaved != null) {
                TreatmentSaved(sender, e);
            }
        }

        private void OnReloadOrders(object sender, EventArgs e) {
            if (ReloadOrders != null) {
                ReloadOrders(sender, e);
            }
        }

        /// <summary>
        /// Sets the minimum height to the editor's height plus both bars and 4 pixels; with the
        /// 30-pixel bars from the designer, an editor of 200 gives 264. In shrinking mode the
        /// minimum becomes 0 while the editor still gets its own height.
        /// </summary>
        private void AdjustSize(int minimumHeight) {
            try {
                SuspendLayout();
                var controlHeight = (pnlBottomButtons.Height + pnlTabs.Height) + 2 + 2;
                var minHeight = minimumHeight + controlHeight;
                if (_setScrollBarForProperties) {
                    //we do not want to set minimimum height as we want this to shrink
                    minHeight = 0;
                }
                
                MinimumSize = new Size(MinimumSize.Width, minHeight);
                if (_currentCtl != null) {
                    _currentCtl.Height = minimumHeight;
                }
                if (AutoHeight) {
                    Height = MinimumSize.Height;
                }
                // Raised by hand so resize logic runs even when the size did not actually change.
                OnResize(new EventArgs());
            } finally {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Order of steps: a pending save-and-send opens the request dialog for the saved order
        /// first, then the host is told, then the stored order is swapped for the updated copy if
        /// it is the same order by GUID.
        /// </summary>
        private void OnTreatmentUpdated(Treatment oldTreat, Treatment newTreat) {
            if (_invokeRequestOnSave) {
                _invokeRequestOnSave = false;
                ShowNewRequestDialog(newTreat);
            }
            if (TreatmentUpdated != null) {
                TreatmentUpdated(oldTreat, newTreat);
            }
            if (_treatment != null && oldTreat.GUID == _treatment.GUID) {
                _treatment = newTreat;
            }
        }

        private void OnRedFlagCleared(object sender, EventArgs e) {
            if (RedFlagCleared != null) {
                RedFlagCleared(this, e);
            }
        }

        /// <summary>
        /// Creates and shows the blank editor if none exists, then reruns the Treatment setter so
        /// an order assigned before Load gets its editor and button setup.
        /// </summary>
        private void TreatmentEditControl_Load(object sender, EventArgs e) {
            if (_blankControl == null) {
                _blankControl = CreateBlankControl(DefaultType);
                DisplayControl(_blankControl);
            }
            Treatment = _treatment;
        }

        protected override void OnLayout(LayoutEventArgs e) {
            base.OnLayout(e);
            // Shows the editor that DisplayControl hid, once a layout pass has sized it.
            if (_currentCtl != null && !_currentCtl.Visible) {
                _currentCtl.Visible = true;
            }
        }

        private void btnChangeLog_Click(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                // Shows the order's change history, passing "TreatmentResult" as the extra entry
                // name.
                ChangeHistoryDialog.ShowHistory(this.ParentForm, _treatment.Description, "Treatment", _treatment.GUID, true, new string[] { "TreatmentResult" });
            } catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally {
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Edits the order's suspension. For a new suspension it first checks suspensions ended
        /// today and offers to reopen the latest one instead.
        /// </summary>
        private void OnSuspendButtonClick(object sender, EventArgs e) {
            if (_treatment != null) {
                if (_suspendInfo.IsNew) {
                    var hist = TreatmentSuspensions.GetHistory(SuspensionType.Order, _treatment.PatientGuid, _treatment.GUID, DateTime.Today, false);
                    if (hist.Count > 0) {
                        // The last entry of the returned history is taken as the most recent one
                        // ended today.
                        var prevSuspend = hist[hist.Count - 1];
                        string msg = $"Another suspension ended earlier today at {prevSuspend.EndDateTime.ToShortTimeString()}.\r\nWould you like to edit that suspension instead?\r\n\r\nClick Yes to edit the earlier one or No to create a new suspension.";
                        if (MessageBoxYesNo.ShowMessageBox("Other Suspension Exists", msg, this.ParentForm, MessageBoxIcon.Question) == DialogResult.Yes) {
                            _suspendInfo = prevSuspend;
                        }
                    }
                }
                var suspendTreatmentDialog = new SupendMedicationDialog();
                // A new suspension opens in simple mode; a reused or existing one opens in the
                // mode that allows editing.
                var mode = _suspendInfo.IsNew ? SuspendMedControl.SuspendMode.Simple : SuspendMedControl.SuspendMode.SimpleAllowEdit;
                suspendTreatmentDialog.SetValues(mode, _treatment, _suspendInfo);
                if (suspendTreatmentDialog.ShowDialog(this.ParentForm) == DialogResult.OK) {
                    try {
                        // Nothing is saved unless the suspension is savable after the dialog.
                        if (_suspendInfo.IsSavable) {
                            _suspendInfo.ApplyEdit();
                            // Save returns the stored object, which replaces the edited copy.
                            _suspendInfo = _suspendInfo.Save();
                            // Other orders picked in the dialog are reported to
                            // OrdersWereSuspendedEventHandler with the same saved suspension.
                            if (suspendTreatmentDialog.SelectedTreatments.Count > 0) {
                                OrdersWereSuspendedEventHandler(suspendTreatmentDialog.SelectedTreatments, _suspendInfo);
                            }
                            // A deleted suspension is replaced by a fresh one so the next click
                            // starts a new suspension.
                            if (_suspendInfo.IsDeleted) {
                                _suspendInfo = TreatmentSuspension.Create(Treatment, SuspensionType.Order); //Create new one
                            }
                            // The order and its title label are updated in place, then the host
                            // hears TreatmentUpdated with the same object as old and new.
                            _treatment.SuspendInfo = _suspendInfo;
                            _currentCtl.DisplayTitleLabel();
                            SetSuspendButtonState();
                            if (TreatmentUpdated != null) {
                                TreatmentUpdated(_treatment, _treatment);
                            }
                        }
                    } catch (Exception ex) {
                        ExceptionDialog.DisplayException(ex, this.ParentForm);
                    }
                }
            }
        }

        /// <summary>
        /// Starts as an empty delegate so it can be invoked without a null check; hosts replace
        /// this public field to receive the suspended orders.
        /// </summary>
        public OrdersWereSuspendedDelegate OrdersWereSuspendedEventHandler = delegate { };

        /// <summary>
        /// Merge is enabled only for medication orders, online, when the user may merge and the
        /// helpers allow this order. The age check gets an offset of 14 with AllowFutureFlip and 0
        /// without.
        /// </summary>
        private void InitializeMergingFunctionality(Treatment treatment) {
            MedicationTreatment medTreatment = treatment as MedicationTreatment;
            mnuMerge.Enabled = treatment is MedicationTreatment;
            if (mnuMerge.Enabled) {
                bool isAllowed = !_offline && MedicationMergingHelper.IsUserCanMergingMedications(EnvironmentInfo.CurrentPrincipal);
                int allowedOffset = EnvironmentInfo.FeatureList.AllowFutureFlip ? 14 : 0;
                bool isEnabled = EnvironmentInfo.FeatureList.PharmacyOrders && MedicationMergingHelper.IsTreatmentCanBeMerged(medTreatment) && MedicationMergingHelper.IsTreatmentNotOlderForMerging(medTreatment, allowedOffset);
                mnuMerge.Enabled = isAllowed && isEnabled;
            }
        }

        private void OnButtonMergeClick(object sender, EventArgs e) {
            // CheckFeature gates the merge on the MergeMeds feature before anything else runs.
            if (featureGUI1.CheckFeature(FeatureItemEnum.MergeMeds, this.ParentForm)) {
                MedicationTreatment medTreatment = Treatment as MedicationTreatment;
                if (medTreatment == null) {
                    throw new Exception("Medication treatment cannot be empty.");
                }
                // Save prompting is turned off before the merge dialog, and on OK the host reloads
                // its orders.
                PromptForSave = false;
                MergeOrderDialog mergeForm = new MergeOrderDialog(medTreatment, EnvironmentInfo.CurrentFacility, EnvironmentInfo.FeatureList.PharmacyOrders);
                if (mergeForm.ShowDialog(this.ParentForm) == DialogResult.OK) {
                    ReloadOrders?.Invoke(this, new EventArgs());
                }
            }
        }

        private void btnHistory_Click(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                if (_treatment != null && _currentCtl != null) {
                    // The schedule is the editor's current split, or Guid.Empty when none is
                    // selected; it feeds both the history query and the PRN check below.
                    Guid administrationSchedule = (_currentCtl.CurrentSplit != null ? _currentCtl.CurrentSplit.GUID : Guid.Empty);
                    HistoryFrm historyFrm = HistoryFrm.CurrenInstance;
                    historyFrm.DrugName = _treatment.Description;
                    PatientInfo patientInfo = DataCache.GetPatientInfo(_treatment.PatientGuid);
                    if (patientInfo != null) {
                        historyFrm.PatientName = patientInfo.FirstName + " " + patientInfo.LastName;
                    }
                    // Offline history covers 7 days, online 30.
                    HistoryFrm.HistoryPeriod periodType = _offline ? HistoryFrm.HistoryPeriod.For7Days : HistoryFrm.HistoryPeriod.For30Days;
                    historyFrm.SetDialogValues(_treatment.GUID, administrationSchedule, periodType);
                    historyFrm.Owner = this.ParentForm;
                    HistoryGrid.HistoryDisplayType histType = HistoryGrid.HistoryDisplayType.MedicationTreatment;
                    // For a split order PRN is read from the split matching the selected schedule;
                    // otherwise from the order itself. PRN orders map to a PRN display per kind.
                    if (_treatment.IsSplitted ? _treatment.TreatmentSplits[administrationSchedule].PRN : _treatment.PRN) {
                        if (_treatment is MedicationTreatment) {
                            histType = HistoryGrid.HistoryDisplayType.PRNMedication;
                            // Medication PRN history adds interventions only when the order
                            // records them and the selected facility enables them.
                            if (((MedicationTreatment)_treatment).RecordNonPharmInterventions && SelectedALC != null && SelectedALC.EnableNonPharmInterventions) {
                                histType = HistoryGrid.HistoryDisplayType.PRNMedicationWithInterventions;
                            }
                        } else if (_treatment is VitalSignTreatment) {
                            histType = HistoryGrid.HistoryDisplayType.PRNVital;
                        } else if (_treatment is PhysicalTreatment) {
                            histType = HistoryGrid.HistoryDisplayType.PRNPhysicalTreatment;
                        } else if (_treatment is ADLTreatment) {
                            histType = HistoryGrid.HistoryDisplayType.PRNADLTreatment;
                        } else if (_treatment is Behavior) {
                            histType = HistoryGrid.HistoryDisplayType.PRNBehaviorTreatment;
                        } else if (_treatment is LabTreatment) {
                            histType = HistoryGrid.HistoryDisplayType.PRNLabTreatment;
                        }
                    } else if (_treatment is MedicationTreatment && ((MedicationTreatment)_treatment).IsSlidingScale) {
                        histType = HistoryGrid.HistoryDisplayType.SlidingScaleTreatment;
                    } else if (_treatment is VitalSignTreatment) {
                        histType = HistoryGrid.HistoryDisplayType.VitalSignTreatment;
                    } else if (_treatment is ADLTreatment) {
                        histType = HistoryGrid.HistoryDisplayType.ADLTreatment;
                    } else if (_treatment is Behavior) {
                        histType = HistoryGrid.HistoryDisplayType.BehaviorTreatment;
                    } else if (_treatment is LabTreatment) {
                        histType = HistoryGrid.HistoryDisplayType.LabTreatment;
                    }
                    historyFrm.DisplayBodyLocation = _treatment.RecordBodyLocation;
                    // Vital results are shown for vital-sign orders and for any order that records
                    // data.
                    historyFrm.DisplayVitalResult = _treatment.RecordData || _treatment is VitalSignTreatment;
                    historyFrm.VitalSignName = _treatment.DataToRecord;
                    historyFrm.VitalSignName2 = _treatment.DataToRecord2;
                    historyFrm.VitalSignName3 = _treatment.DataToRecord3;
                    historyFrm.VitalSignName4 = _treatment.DataToRecord4;
                    historyFrm.VitalSignName5 = _treatment.DataToRecord5;
                    historyFrm.VitalSignName6 = _treatment.DataToRecord6;
                    historyFrm.DisplayType = histType;
                    historyFrm.Show();
                }
            } catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The editor is updated first and the flag set before AdjustSize, because AdjustSize reads
        /// the flag to decide the minimum height.
        /// </summary>
        internal void DisableControlShrinking() {
            _currentCtl?.DisableControlShrinking();
            _setScrollBarForProperties = false;
            AdjustSize(_currentCtl.MinimumHeight);
        }

        /// <summary>
        /// Enabling shrinking makes AdjustSize set a zero minimum so the host can shrink this
        /// control and let the editor scroll.
        /// </summary>
        internal void EnableControlShrinking() {
            _currentCtl?.EnableControlShrinking();
            _setScrollBarForProperties = true;
            AdjustSize(_currentCtl.MinimumHeight);
        }

        private void OnReorderButtonClick(object sender, EventArgs e) {
            try {
                string patientName = PatientName;
                // When PatientName was not set after the order, the name is loaded from the stored
                // patient.
                if (string.IsNullOrEmpty(patientName)) {
                    //This is for safety/backward compat.
                    var pat = Patient.Get(_treatment.PatientGuid);
                    patientName = pat.FullName;
                }
                Cursor = Cursors.WaitCursor;
                var form = new ReorderDialog();
                // Only medication and physical orders open the reorder dialog; other kinds do
                // nothing.
                if (_treatment != null && _treatment is MedicationTreatment) {
                    form.ShowDialog(ParentForm, _treatment as MedicationTreatment, patientName, true);
                } else if (_treatment != null && _treatment is PhysicalTreatment) {
                    form.ShowDialog(ParentForm, _treatment as PhysicalTreatment, patientName, true);
                }
            } catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally {
                Cursor = Cursors.Default;
            }
        }

        private void OnReorderHistoryButtonClick(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                var pInfo = DataCache.GetPatientInfo(_treatment.PatientGuid);
                // A missing patient record yields a name of a single space through the
                // null-conditional members.
                var form = new ReorderHistoryFrm(_treatment.GUID, $"{pInfo?.FirstName} {pInfo?.LastName}", _treatment.Description);
                form.ShowDialog(ParentForm);
            } catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally {
                Cursor = Cursors.Default;
            }
        }

        private void btnSave_Click(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                // Errors from the editor's save are shown in the exception dialog instead of
                // propagating.
                Save();
            } catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally {
                Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                // The editor reverts its own changes before the host is told, so handlers see the
                // restored order.
                _currentCtl.CancelEdit();
                if (TreatmentChangesCanceled != null) {
                    TreatmentChangesCanceled(this, new EventArgs());
                }
            }
            catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Switching pages changes the editor's display mode; e.g. if General needs 200 and
        /// Everything 450, the control is resized, but pages with equal heights cause no resize.
        /// </summary>
        private void tabOrderNavigator_TabSelected(object sender, EventArgs args) {
            if (_currentCtl != null) {
                try {
                    SuspendLayout();
                    var minHeight = _currentCtl.MinimumHeight;
                    _currentCtl.DisplayMode = SelectedDisplayMode;
                    if (minHeight != _currentCtl.MinimumHeight) { //Resize only if we really need to
                        AdjustSize(_currentCtl.MinimumHeight);
                    }
                } finally {
                    ResumeLayout();
                }
            }
        }

        private PatientTreatmentBase.OrderDisplayMode SelectedDisplayMode {
            get {
                // General maps to General, Advanced to Extra, and any other page, Everything, to
                // All.
                return tabOrderNavigator.SelectedPage == tpGeneral ? PatientTreatmentBase.OrderDisplayMode.General : (tabOrderNavigator.SelectedPage == tpAdvanced ? PatientTreatmentBase.OrderDisplayMode.Extra : PatientTreatmentBase.OrderDisplayMode.All);
            }
        }

        private void OnInventoryLogClick(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                // Non-medication orders pass empty give units to the inventory dialog.
                string giveUnits = "";
                MedicationTreatment medTreat = Treatment as MedicationTreatment;
                if (medTreat != null) {
                    giveUnits = medTreat.GiveUnits;
                }
                MedInventoryDialog medInvForm = new MedInventoryDialog(Treatment.GUID, Treatment.Description, Treatment.PatientGuid, giveUnits);
                medInvForm.ShowDialog(this.ParentForm);
            } finally {
                Cursor = Cursors.Default;
            }
        }

        private void mnuTransferInventory_Click(object sender, EventArgs e) {
            InventoryTransfer transferInventory = new InventoryTransfer();
            // The patient comes from the cached patient info of the order's resident.
            Patient patient = DataCache.GetPatientInfo(Treatment.PatientGuid).Patient;
            MedicationTreatment treat = _treatment as MedicationTreatment;
            transferInventory.TransferMedicinalInventory(this.ParentForm, patient, treat);
            transferInventory.Show();
        }

        private void mnuDrugInfo_Click(object sender, EventArgs e) {
            MedicationTreatment treatment = _treatment as MedicationTreatment;
            if (treatment == null) {
                return;
            }
            // Drug information is shown only for medication orders with the drug database feature
            // on.
            if (EnvironmentInfo.FeatureList.DrugDatabase) {
                PatientInfo patient = DataCache.GetPatientInfo(_treatment.PatientGuid);
                DrugInformationDialog.Form.DrugItem(new DrugInformationDialog.DrugInformation {
                    Description = treatment.Description,
                    PatientName = patient.FirstName + " " + patient.LastName,
                    TreatmentId = treatment.GUID,
                    StartDate = treatment.StartDateActual,
                    EndDate = treatment.EndDateActual,
                    Instructions = treatment.Instructions,
                    PrescriberName = treatment.PrescriberName,
                    Schedule = TreatmentListViewHelper.ScheduleDetails(treatment)
                });
            }
        }

        private void mnuChangeOrderType_Click(object sender, EventArgs e) {
            var convertDialog = new ConvertOrderTypeDialog();
            // The dialog converts the order itself; on OK the host reloads the list.
            if (convertDialog.ShowDialog(this.ParentForm, Treatment) == DialogResult.OK) {
                OnReloadOrders(this, new EventArgs());
            }
        }

        /// <summary>
        /// Read by hosts to decide whether to ask before leaving unsaved changes.
        /// </summary>
        public bool PromptForSave { get; set; }

        public bool IsDirty {
            get {
                if (Treatment != null) {
                    // Counts changes on any schedule row too, not just the order object.
                    return Treatment.IsDirty || Treatment.TreatmentSchedule.Any(sched => sched.IsDirty);
                }
                return false;
            }
        }

        /// <summary>
        /// Converts the order to another type. A non-empty message from the command means failure
        /// and leaves the current order; success assigns the converted order and reloads the list.
        /// Picking the type the order already has shows a notice instead.
        /// </summary>
        private void ChangeOrderType(Type newType) {
            if (Treatment != null) {
                try {
                    Cursor = Cursors.WaitCursor;
                    if (Treatment.GetType() != newType) {
                        string message = null;
                        var treatment = ChangeTreatmentTypeCommand.ChangeTreatment(Treatment, newType, true, ref message);
                        if (!string.IsNullOrWhiteSpace(message)) {
                            MessageBoxOK.ShowMessageBox("Error Converting Type", "The following error occurred:\r\n" + message, this.ParentForm);
                        }
                        else {
                            Treatment = treatment;
                            OnReloadOrders(this, new EventArgs());
                        }
                    }
                    else {
                        MessageBoxOK.ShowMessageBox("Invalid Selection", "Order is already of the specified Type.", this.ParentForm);
                    }
                }
                catch (Exception ex) {
                    ExceptionDialog.DisplayException(ex, ParentForm);
                }
                finally {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void mnuChangeToMed_Click(object sender, EventArgs e) {
            ChangeOrderType(typeof(MedicationTreatment));
        }

        private void mnuChangeToTreat_Click(object sender, EventArgs e) {
            ChangeOrderType(typeof(PhysicalTreatment));
        }

        private void mnuChangeToVital_Click(object sender, EventArgs e) {
            ChangeOrderType(typeof(VitalSignTreatment));
        }

        /// <summary>
        /// Saves the order and, where allowed, opens a pharmacy request for it.
        /// </summary>
        private void mnuSaveAndSend_Click(object sender, EventArgs e) {
            bool cancelRequest = false;
            var med = (MedicationTreatment)_currentCtl.BaseTreatment;
            if (med != null) {
                // Controlled substances and residents without a pharmacy code both block the
                // request; both checks run, so both notices can appear.
                if (med.IsControlled) {
                    cancelRequest = true;
                    MessageBoxOK.ShowMessageBox("Information", "This drug is listed as a controlled substance and cannot be ordered using this interface. Please send this order to the pharmacy using an approved method.", this.ParentForm);
                }

                if (string.IsNullOrEmpty(DataCache.GetPatientInfo(_treatment.PatientGuid).PharmacyPatientCode)) {
                    cancelRequest = true;
                    MessageBoxOK.ShowMessageBox("Information", "This resident is not connected to the pharmacy yet, so you cannot create an order request.\r\nThis will not prevent the order from being saved.", this.ParentForm);
                }
            }

            // A dirty order is saved first; the flag makes OnTreatmentUpdated open the request
            // dialog for the saved order. A clean order opens the dialog right away.
            bool treatmentDirty = _currentCtl.BaseTreatment.IsDirty;
            if (treatmentDirty) {
                _invokeRequestOnSave = !cancelRequest;
                _currentCtl.Save();
            } else if (!cancelRequest) {
                ShowNewRequestDialog(_currentCtl.BaseTreatment);
            }
            // The order is reloaded from storage and reported as updated. If the save already
            // raised TreatmentUpdated the flag was cleared there, so this call opens no second
            // dialog.
            var newTreat = Treatment.Get<MedicationTreatment>(_currentCtl.BaseTreatment.GUID);
            OnTreatmentUpdated(_currentCtl.BaseTreatment, newTreat);
        }

        private void ShowNewRequestDialog(Treatment treat) {
            string patientName = PatientName ?? Patient.Get(treat.PatientGuid).FullName; //This is obviously duplicated. As said by perl: There's More Than One Way To Do It
            var newReqDialog = new CreateRequestDialog();
            // The order is cast to MedicationTreatment, so only medication orders can be passed
            // here.
            newReqDialog.ShowDialog(this.ParentForm, (MedicationTreatment)treat, SelectedALC ?? EnvironmentInfo.CurrentFacility, patientName);
        }

        private void mnuCancelRequest_Click(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                var medicationTreatment = (MedicationTreatment) _currentCtl.BaseTreatment;
                // An order with no request skips the confirmation; otherwise the request is
                // cleared only on Yes. The Yes and No values passed stand in for the dialog's OK
                // and Cancel results.
                if (medicationTreatment.RequestStatus == RequestStatus.None || MessageBoxOKCancel.ShowMessageBox("Confirm request cancel", "This will clear out the request in GalsaNex, but the pharmacy may still have the request in their system and may fill it. Click OK to continue or Cancel to cancel the action.", this.ParentForm, DialogResult.Yes, DialogResult.No, MessageBoxIcon.Asterisk) == DialogResult.Yes) {
                    // Sets the request to Cancelled for the logged-in user, then reloads the list.
                    UpdateRequestStatusCommand.UpdateRequest(medicationTreatment.RequestGuid.Value, RequestStatus.Cancelled, UserIdentity.LoggedInUser.ContactGUID, null, true, true);
                    OnReloadOrders(this, new EventArgs());
                }
            } catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, ParentForm);
            } 
            finally {
                Cursor = Cursors.Default;
            }
        }

        public void Save() {
            // Both paths call the editor's Save; only where it runs differs.
            if (!string.IsNullOrEmpty(SourceServer)) {
                Objects.Utils.MultiServerUtils.ExecuteOnServer(SourceServer, () => _currentCtl.Save());
            } else {
                _currentCtl.Save();
            }
        }

        internal void CancelChanges() {
            // Reuses the Cancel button handler; its arguments are not read, so null is passed.
            btnCancel_Click(this, null);
        }

        private void mnuInteractions_Click(object sender, EventArgs e) {
            if (Treatment != null) {
                try {
                    Application.UseWaitCursor = true;
                    Cursor = Cursors.WaitCursor;
                    DrugInteraction interactions = null;
                    // The wait cursor is cleared before any dialog opens, so the interaction or
                    // error dialog is not shown under a busy cursor.
                    try {
                        interactions = GetDrugInteractionWarnings.GetData(Treatment);
                    } finally {
                        Cursor = Cursors.Default;
                        Application.UseWaitCursor = false;
                    }
                    if (interactions != null && interactions.Error == null) {
                        using (DrugInteractionWarningDialog interactionDialog = new DrugInteractionWarningDialog(true)) {
                            interactionDialog.ReadOnly = true;
                            interactionDialog.ShowDialog(this.ParentForm, interactions);
                        }
                    } else if (interactions != null && interactions.Error != null) {
                        this.Cursor = Cursors.Default;
                        // A drug missing from the database shows a plain message of the text
                        // before the first colon, e.g. "X: NOT FOUND in the Drug Database" shows
                        // "X"; other errors open the exception dialog.
                        if (interactions.Error.Message.Contains("NOT FOUND in the Drug Database")) {
                            MessageBoxOK.ShowMessageBox("Drug Interactions Check",
                                interactions.Error.Message.Split(':')[0], this.ParentForm);
                        } else {
                            ExceptionDialog.DisplayException(interactions.Error, ParentForm);
                        }
                    }
                } catch (Exception) {
                    this.Cursor = Cursors.Default;
                    throw;
                } finally {
                    Cursor = Cursors.Default;
                }
            }
        }


        /// <summary>
        /// Relays the documents button's attachment changes to the host.
        /// </summary>
        private void BtnDocumentsOnAttachmentListUpdated(Guid referenceId, DocumentAttachmentList attachmentList) {
            AttachmentListUpdated?.Invoke(referenceId, attachmentList);
        }

        private void btnEnterResult_Click(object sender, EventArgs e) {
            // A new result for this lab order with a fresh id, both times set to now and no
            // existing result GUID.
            var labInfo = new LabResultInfoForUpdate(true) {LabName = _treatment.Description, ResidentInfo = PatientName, PatientGuid = _treatment.PatientGuid, TreatmentGuid = _treatment.GUID, TreatmentResultGuid = Guid.Empty, CollectedTime = DateTime.Now, ResultDateTime = DateTime.Now, LabResultId = Guid.NewGuid()};
            using (var labDialog = new LabResultsUpdateFrm(labInfo, LabResultsUpdateFrm.DisplayMode.CreateNewForAnyLab)) {
                labDialog.ShowDialog(ParentForm);
            }
            // The button is re-evaluated because entering a result can give the order its first
            // administration.
            btnEnterResult.Enabled = HasAdministeredResult;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
            // _currentCtl is listed along with the cached editors, and the IsDisposed check keeps
            // the same editor from being disposed twice. Handlers are removed before each editor
            // is disposed.
            foreach (var treatControl in new Control[] { _currentCtl, _medTreatmentControl, _vitalSignControl, _physicalTreatControl, _behaviourTreatControl, _adlTreatControl, _labTreatmentControl, _blankControl }) {
                if (treatControl is PatientTreatmentBase) {
                    ((PatientTreatmentBase)treatControl).TreatmentSaved -= OnTreatmentSave;
                    ((PatientTreatmentBase)treatControl).TreatmentReviewChanged -= OnTreatmentReviewChanged;
                    ((PatientTreatmentBase)treatControl).TreatmentUpdated -= OnTreatmentUpdated;
                    ((PatientTreatmentBase)treatControl).BeforeTreatmentSaved -= OnBeforeTreatmentSaved;
                    ((PatientTreatmentBase)treatControl).ReloadOrders -= OnReloadOrders;
                    ((PatientTreatmentBase)treatControl).RedFlagCleared -= OnRedFlagCleared;
                    ((PatientTreatmentBase)treatControl).ButtonStateChanged -= OnButtonStateChanged;
                }
                if (treatControl != null && !treatControl.IsDisposed) {
                    treatControl.Dispose();
                }
            }
            // Clearing the references means the setter would create new editors if used again.
            _medTreatmentControl = null;
            _vitalSignControl = null;
            _physicalTreatControl = null;
            _behaviourTreatControl = null;
            _adlTreatControl = null;
            _labTreatmentControl = null;
            _blankControl = null;
            _treatment = null;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlTabs = new System.Windows.Forms.Panel();
            this.btnDocuments = new DortaRex.GalsaNex.Controls.Simple.DocumentAttachmentButton();
            this.lblOrderTitle = new System.Windows.Forms.Label();
            this.btnChange = new Telerik.WinControls.UI.RadDropDownButton();
            this.mnuHistory = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuReorder = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuReorderHistory = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSuspend = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChangeLog = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPrint = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuInventory = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuInteractions = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuChangeType = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChangeToMed = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChangeToTreat = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChangeToVital = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMerge = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTransferInventory = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDrugInfo = new Telerik.WinControls.UI.RadMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabOrderNavigator = new Telerik.WinControls.UI.RadPageView();
            this.tpGeneral = new Telerik.WinControls.UI.RadPageViewPage();
            this.tpAdvanced = new Telerik.WinControls.UI.RadPageViewPage();
            this.tpEverything = new Telerik.WinControls.UI.RadPageViewPage();
            this.pnlBottomButtons = new System.Windows.Forms.Panel();
            this.btnEnterResult = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnChangeLog = new Telerik.WinControls.UI.RadButton();
            this.btnReorder = new Telerik.WinControls.UI.RadButton();
            this.btnInventory = new Telerik.WinControls.UI.RadButton();
            this.btnSuspend = new Telerik.WinControls.UI.RadButton();
            this.btnHistory = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnSaveDropdown = new Telerik.WinControls.UI.RadDropDownButton();
            this.mnuSaveAndSend = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCancelRequest = new Telerik.WinControls.UI.RadMenuItem();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
            this.galsaNex_Theme1 = new DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme();
            this.pnlTabs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabOrderNavigator)).BeginInit();
            this.tabOrderNavigator.SuspendLayout();
            this.pnlBottomButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnterResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSuspend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveDropdown)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTabs
            // 
            this.pnlTabs.BackColor = System.Drawing.Color.White;
            this.pnlTabs.Controls.Add(this.btnDocuments);
            this.pnlTabs.Controls.Add(this.lblOrderTitle);
            this.pnlTabs.Controls.Add(this.btnChange);
            this.pnlTabs.Controls.Add(this.pictureBox1);
            this.pnlTabs.Controls.Add(this.tabOrderNavigator);
            this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTabs.Location = new System.Drawing.Point(0, 0);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTabs.Size = new System.Drawing.Size(756, 30);
            this.pnlTabs.TabIndex = 18;
            // 
            // btnDocuments
            // 
            this.btnDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocuments.Location = new System.Drawing.Point(673, 2);
            this.btnDocuments.Margin = new System.Windows.Forms.Padding(4);
            this.btnDocuments.Name = "btnDocuments";
            this.btnDocuments.Size = new System.Drawing.Size(30, 26);
            this.btnDocuments.TabIndex = 18;
            this.btnDocuments.AttachmentListUpdated += new DortaRex.GalsaNex.Controls.Simple.DocumentAttachmentListUpdated(this.BtnDocumentsOnAttachmentListUpdated);
            // 
            // lblOrderTitle
            // 
            this.lblOrderTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrderTitle.AutoEllipsis = true;
            this.lblOrderTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrderTitle.Location = new System.Drawing.Point(341, 3);
            this.lblOrderTitle.Name = "lblOrderTitle";
            this.lblOrderTitle.Size = new System.Drawing.Size(326, 20);
            this.lblOrderTitle.TabIndex = 17;
            this.lblOrderTitle.Text = "This is a test";
            this.lblOrderTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOrderTitle.UseMnemonic = false;
            // 
            // btnChange
            // 
            this.btnChange.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnChange.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.menu_icon;
            this.btnChange.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChange.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.btnChange.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuHistory,
            this.mnuReorder,
            this.mnuReorderHistory,
            this.mnuSuspend,
            this.mnuChangeLog,
            this.mnuPrint,
            this.mnuInventory,
            this.mnuInteractions,
            this.radMenuSeparatorItem1,
            this.mnuChangeType,
            this.mnuMerge,
            this.mnuTransferInventory,
            this.mnuDrugInfo});
            this.btnChange.Location = new System.Drawing.Point(709, 2);
            this.btnChange.Name = "btnChange";
            // 
            // 
            // 
            this.btnChange.RootElement.ControlBounds = new System.Drawing.Rectangle(945, 2, 140, 24);
            this.btnChange.Size = new System.Drawing.Size(45, 26);
            this.btnChange.TabIndex = 16;
            // 
            // mnuHistory
            // 
            this.mnuHistory.Name = "mnuHistory";
            this.mnuHistory.Text = "Admin History...";
            this.mnuHistory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // mnuReorder
            // 
            this.mnuReorder.Name = "mnuReorder";
            this.mnuReorder.Text = "Reorder...";
            this.mnuReorder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuReorder.Click += new System.EventHandler(this.OnReorderButtonClick);
            // 
            // mnuReorderHistory
            // 
            this.mnuReorderHistory.Name = "mnuReorderHistory";
            this.mnuReorderHistory.Text = "Reorder History...";
            this.mnuReorderHistory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuReorderHistory.Click += new System.EventHandler(this.OnReorderHistoryButtonClick);
            // 
            // mnuSuspend
            // 
            this.mnuSuspend.Name = "mnuSuspend";
            this.mnuSuspend.Text = "Suspend/Hold...";
            this.mnuSuspend.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuSuspend.Click += new System.EventHandler(this.OnSuspendButtonClick);
            // 
            // mnuChangeLog
            // 
            this.mnuChangeLog.Name = "mnuChangeLog";
            this.mnuChangeLog.Text = "Change Log...";
            this.mnuChangeLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuChangeLog.Click += new System.EventHandler(this.btnChangeLog_Click);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.Text = "Print Script Form...";
            this.mnuPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuPrint.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuInventory
            // 
            this.mnuInventory.Name = "mnuInventory";
            this.mnuInventory.Text = "Inventory Log...";
            this.mnuInventory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuInventory.Click += new System.EventHandler(this.OnInventoryLogClick);
            // 
            // mnuInteractions
            // 
            this.mnuInteractions.Name = "mnuInteractions";
            this.mnuInteractions.Text = "Check Interactions...";
            this.mnuInteractions.Click += new System.EventHandler(this.mnuInteractions_Click);
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.AutoSize = false;
            this.radMenuSeparatorItem1.Bounds = new System.Drawing.Rectangle(0, 110, 119, 1);
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            this.radMenuSeparatorItem1.SweepAngle = 0;
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuChangeType
            // 
            this.mnuChangeType.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuChangeToMed,
            this.mnuChangeToTreat,
            this.mnuChangeToVital});
            this.mnuChangeType.Name = "mnuChangeType";
            this.mnuChangeType.Text = "Change To";
            this.mnuChangeType.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // mnuChangeToMed
            // 
            this.mnuChangeToMed.Name = "mnuChangeToMed";
            this.mnuChangeToMed.Text = "Medication";
            this.mnuChangeToMed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuChangeToMed.Click += new System.EventHandler(this.mnuChangeToMed_Click);
            // 
            // mnuChangeToTreat
            // 
            this.mnuChangeToTreat.Name = "mnuChangeToTreat";
            this.mnuChangeToTreat.Text = "Treatment";
            this.mnuChangeToTreat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuChangeToTreat.Click += new System.EventHandler(this.mnuChangeToTreat_Click);
            // 
            // mnuChangeToVital
            // 
            this.mnuChangeToVital.Name = "mnuChangeToVital";
            this.mnuChangeToVital.Text = "Vital Sign";
            this.mnuChangeToVital.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuChangeToVital.Click += new System.EventHandler(this.mnuChangeToVital_Click);
            // 
            // mnuMerge
            // 
            this.mnuMerge.Name = "mnuMerge";
            this.mnuMerge.Text = "Merge Order...";
            this.mnuMerge.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuMerge.Click += new System.EventHandler(this.OnButtonMergeClick);
            // 
            // mnuTransferInventory
            // 
            this.mnuTransferInventory.Name = "mnuTransferInventory";
            this.mnuTransferInventory.Text = "Transfer Inventory";
            this.mnuTransferInventory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuTransferInventory.Click += new System.EventHandler(this.mnuTransferInventory_Click);
            // 
            // mnuDrugInfo
            // 
            this.mnuDrugInfo.Name = "mnuDrugInfo";
            this.mnuDrugInfo.Text = "Drug Information...";
            this.mnuDrugInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuDrugInfo.Click += new System.EventHandler(this.mnuDrugInfo_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.header_gradient;
            this.pictureBox1.Location = new System.Drawing.Point(244, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(93, 26);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // tabOrderNavigator
            // 
            this.tabOrderNavigator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
            this.tabOrderNavigator.Controls.Add(this.tpGeneral);
            this.tabOrderNavigator.Controls.Add(this.tpAdvanced);
            this.tabOrderNavigator.Controls.Add(this.tpEverything);
            this.tabOrderNavigator.Location = new System.Drawing.Point(-3, 3);
            this.tabOrderNavigator.Name = "tabOrderNavigator";
            // 
            // 
            // 
            this.tabOrderNavigator.RootElement.ControlBounds = new System.Drawing.Rectangle(-4, 4, 400, 300);
            this.tabOrderNavigator.SelectedPage = this.tpGeneral;
            this.tabOrderNavigator.Size = new System.Drawing.Size(332, 26);
            this.tabOrderNavigator.TabIndex = 0;
            this.tabOrderNavigator.ThemeName = "GalsaNex_Theme";
            this.tabOrderNavigator.SelectedPageChanged += new System.EventHandler(this.tabOrderNavigator_TabSelected);
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.Transparent;
            this.tpGeneral.ItemSize = new System.Drawing.SizeF(41F, 19F);
            this.tpGeneral.Location = new System.Drawing.Point(7, 25);
            this.tpGeneral.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(317, 0);
            this.tpGeneral.Text = "General";
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.tpAdvanced.ItemSize = new System.Drawing.SizeF(50F, 19F);
            this.tpAdvanced.Location = new System.Drawing.Point(6, 28);
            this.tpAdvanced.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Size = new System.Drawing.Size(320, 0);
            this.tpAdvanced.Text = "Advanced";
            // 
            // tpEverything
            // 
            this.tpEverything.BackColor = System.Drawing.Color.Transparent;
            this.tpEverything.ItemSize = new System.Drawing.SizeF(52F, 19F);
            this.tpEverything.Location = new System.Drawing.Point(8, 33);
            this.tpEverything.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tpEverything.Name = "tpEverything";
            this.tpEverything.Size = new System.Drawing.Size(316, 0);
            this.tpEverything.Text = "Everything";
            // 
            // pnlBottomButtons
            // 
            this.pnlBottomButtons.Controls.Add(this.btnEnterResult);
            this.pnlBottomButtons.Controls.Add(this.btnSave);
            this.pnlBottomButtons.Controls.Add(this.btnChangeLog);
            this.pnlBottomButtons.Controls.Add(this.btnReorder);
            this.pnlBottomButtons.Controls.Add(this.btnInventory);
            this.pnlBottomButtons.Controls.Add(this.btnSuspend);
            this.pnlBottomButtons.Controls.Add(this.btnHistory);
            this.pnlBottomButtons.Controls.Add(this.btnCancel);
            this.pnlBottomButtons.Controls.Add(this.btnSaveDropdown);
            this.pnlBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomButtons.Location = new System.Drawing.Point(0, 289);
            this.pnlBottomButtons.Name = "pnlBottomButtons";
            this.pnlBottomButtons.Size = new System.Drawing.Size(756, 30);
            this.pnlBottomButtons.TabIndex = 46;
            // 
            // btnEnterResult
            // 
            this.btnEnterResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEnterResult.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnEnterResult.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnterResult.Location = new System.Drawing.Point(296, 2);
            this.btnEnterResult.Margin = new System.Windows.Forms.Padding(2);
            this.btnEnterResult.Name = "btnEnterResult";
            // 
            // 
            // 
            this.btnEnterResult.RootElement.ControlBounds = new System.Drawing.Rectangle(394, 2, 110, 24);
            this.btnEnterResult.Size = new System.Drawing.Size(90, 26);
            this.btnEnterResult.TabIndex = 5;
            this.btnEnterResult.Text = "Enter Result...";
            this.ttMain.SetToolTip(this.btnEnterResult, "Enter Result...");
            this.btnEnterResult.Visible = false;
            this.btnEnterResult.Click += new System.EventHandler(this.btnEnterResult_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(586, 2);
            this.btnSave.Name = "btnSave";
            // 
            // 
            // 
            this.btnSave.RootElement.ControlBounds = new System.Drawing.Rectangle(781, 2, 110, 24);
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChangeLog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChangeLog.Location = new System.Drawing.Point(296, 2);
            this.btnChangeLog.Name = "btnChangeLog";
            // 
            // 
            // 
            this.btnChangeLog.RootElement.ControlBounds = new System.Drawing.Rectangle(394, 2, 110, 24);
            this.btnChangeLog.Size = new System.Drawing.Size(90, 26);
            this.btnChangeLog.TabIndex = 8;
            this.btnChangeLog.Text = "Change Log...";
            this.ttMain.SetToolTip(this.btnChangeLog, "Change Log...");
            this.btnChangeLog.Click += new System.EventHandler(this.btnChangeLog_Click);
            // 
            // btnReorder
            // 
            this.btnReorder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReorder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnReorder.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReorder.Location = new System.Drawing.Point(105, 2);
            this.btnReorder.Name = "btnReorder";
            // 
            // 
            // 
            this.btnReorder.RootElement.ControlBounds = new System.Drawing.Rectangle(140, 2, 110, 24);
            this.btnReorder.Size = new System.Drawing.Size(90, 26);
            this.btnReorder.TabIndex = 6;
            this.btnReorder.Text = "Reorder...";
            this.ttMain.SetToolTip(this.btnReorder, "Reorder this Medication");
            this.btnReorder.Click += new System.EventHandler(this.OnReorderButtonClick);
            // 
            // btnInventory
            // 
            this.btnInventory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInventory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnInventory.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInventory.Location = new System.Drawing.Point(105, 2);
            this.btnInventory.Name = "btnInventory";
            // 
            // 
            // 
            this.btnInventory.RootElement.ControlBounds = new System.Drawing.Rectangle(140, 2, 110, 24);
            this.btnInventory.Size = new System.Drawing.Size(90, 26);
            this.btnInventory.TabIndex = 6;
            this.btnInventory.Text = "Inventory Log...";
            this.ttMain.SetToolTip(this.btnInventory, "Inventory Log of this Medication");
            this.btnInventory.Click += new System.EventHandler(this.OnInventoryLogClick);
            // 
            // btnSuspend
            // 
            this.btnSuspend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSuspend.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSuspend.Location = new System.Drawing.Point(201, 2);
            this.btnSuspend.Name = "btnSuspend";
            // 
            // 
            // 
            this.btnSuspend.RootElement.ControlBounds = new System.Drawing.Rectangle(268, 2, 110, 24);
            this.btnSuspend.Size = new System.Drawing.Size(90, 26);
            this.btnSuspend.TabIndex = 7;
            this.btnSuspend.Text = "Suspend..";
            this.ttMain.SetToolTip(this.btnSuspend, "Suspend Order...");
            this.btnSuspend.Click += new System.EventHandler(this.OnSuspendButtonClick);
            // 
            // btnHistory
            // 
            this.btnHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHistory.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHistory.Location = new System.Drawing.Point(9, 2);
            this.btnHistory.Name = "btnHistory";
            // 
            // 
            // 
            this.btnHistory.RootElement.ControlBounds = new System.Drawing.Rectangle(12, 2, 110, 24);
            this.btnHistory.Size = new System.Drawing.Size(90, 26);
            this.btnHistory.TabIndex = 4;
            this.btnHistory.Text = "Admin History...";
            this.ttMain.SetToolTip(this.btnHistory, "Admin History...");
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(672, 2);
            this.btnCancel.Name = "btnCancel";
            // 
            // 
            // 
            this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(896, 2, 110, 24);
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSaveDropdown
            // 
            this.btnSaveDropdown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveDropdown.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuSaveAndSend,
            this.mnuCancelRequest});
            this.btnSaveDropdown.Location = new System.Drawing.Point(618, 2);
            this.btnSaveDropdown.Name = "btnSaveDropdown";
            // 
            // 
            // 
            this.btnSaveDropdown.RootElement.ControlBounds = new System.Drawing.Rectangle(824, 2, 140, 24);
            this.btnSaveDropdown.Size = new System.Drawing.Size(48, 26);
            this.btnSaveDropdown.TabIndex = 8;
            // 
            // mnuSaveAndSend
            // 
            this.mnuSaveAndSend.Name = "mnuSaveAndSend";
            this.mnuSaveAndSend.Text = "Save / Send Request ...";
            this.mnuSaveAndSend.Click += new System.EventHandler(this.mnuSaveAndSend_Click);
            // 
            // mnuCancelRequest
            // 
            this.mnuCancelRequest.Name = "mnuCancelRequest";
            this.mnuCancelRequest.Text = "Cancel Request";
            this.mnuCancelRequest.Click += new System.EventHandler(this.mnuCancelRequest_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 30);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(756, 259);
            this.pnlMain.TabIndex = 47;
            // 
            // TreatmentEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottomButtons);
            this.Controls.Add(this.pnlTabs);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TreatmentEditControl";
            this.Size = new System.Drawing.Size(756, 319);
            this.Load += new System.EventHandler(this.TreatmentEditControl_Load);
            this.pnlTabs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabOrderNavigator)).EndInit();
            this.tabOrderNavigator.ResumeLayout(false);
            this.pnlBottomButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEnterResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSuspend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveDropdown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTabs;
        private Telerik.WinControls.UI.RadDropDownButton btnChange;
        private Telerik.WinControls.UI.RadPageView tabOrderNavigator;
        private Telerik.WinControls.UI.RadPageViewPage tpGeneral;
        private Telerik.WinControls.UI.RadPageViewPage tpAdvanced;
        /// <summary>
        /// Removed and re-added at runtime by SetupForTreatment and HideEverythingTab.
        /// </summary>
        private Telerik.WinControls.UI.RadPageViewPage tpEverything;
        private System.Windows.Forms.Panel pnlBottomButtons;
        private Telerik.WinControls.UI.RadButton btnChangeLog;
        private Telerik.WinControls.UI.RadButton btnReorder;
        private Telerik.WinControls.UI.RadButton btnInventory;
        private Telerik.WinControls.UI.RadButton btnSuspend;
        private Telerik.WinControls.UI.RadButton btnHistory;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadButton btnCancel;
        /// <summary>
        /// Holds exactly one editor at a time; DisplayControl clears it before adding the next.
        /// </summary>
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolTip ttMain;
        private DortaRex.GalsaNex.Controls.Util.FeatureGUI featureGUI1;
        private Telerik.WinControls.UI.RadMenuItem mnuMerge;
        private Telerik.WinControls.UI.RadMenuItem mnuChangeType;
        private Telerik.WinControls.UI.RadMenuItem mnuHistory;
        private Telerik.WinControls.UI.RadMenuItem mnuReorder;
        private Telerik.WinControls.UI.RadMenuItem mnuReorderHistory;
        private Telerik.WinControls.UI.RadMenuItem mnuSuspend;
        private Telerik.WinControls.UI.RadMenuItem mnuChangeLog;
        private Telerik.WinControls.UI.RadMenuItem mnuPrint;
        private Telerik.WinControls.UI.RadMenuItem mnuTransferInventory;
        private Telerik.WinControls.UI.RadMenuItem mnuInventory;
        private Telerik.WinControls.UI.RadMenuItem mnuDrugInfo;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private System.Windows.Forms.Label lblOrderTitle;
        private Telerik.WinControls.UI.RadMenuItem mnuChangeToMed;
        private Telerik.WinControls.UI.RadMenuItem mnuChangeToTreat;
        private Telerik.WinControls.UI.RadMenuItem mnuChangeToVital;
        private DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme galsaNex_Theme1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Added after btnSave, so it sits behind it; SetupForTreatment narrows btnSave to expose
        /// the arrow only when requests are available.
        /// </summary>
        private Telerik.WinControls.UI.RadDropDownButton btnSaveDropdown;
        private Telerik.WinControls.UI.RadMenuItem mnuSaveAndSend;
        private Telerik.WinControls.UI.RadMenuItem mnuCancelRequest;
        private DortaRex.GalsaNex.Controls.Simple.DocumentAttachmentButton btnDocuments;
        private Telerik.WinControls.UI.RadMenuItem mnuInteractions;
        private Telerik.WinControls.UI.RadButton btnEnterResult;
    }
}
