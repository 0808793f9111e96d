/*
 * Wraps an EditContactControl with a title, a required-fields label, three warning banners and
 * Save, Cancel, Merge and PCP buttons, and drives it for personal, company, care provider and
 * physician contacts. A caller picks one ShowFrameFor method, which records the optional parent
 * dialog, loads the inner control with its PropertyChanged handler detached, and then sets which
 * banners show. Later edits in the inner control raise PropertyChanged, which recomputes which
 * buttons are enabled. Save validates, may ask about duplicates or unrecognized information,
 * persists through the inner control and raises SaveClicked. Reset clears the state and all event
 * subscribers so the same instance can be reused.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalsaNex.CSMIntegration.Poviders.Contacts;
using DortaRex.GalsaNex.Controls.Contacts;

namespace DortaRex.GalsaNex.Controls.Simple.Contacts
{
    public partial class EditContactFrm : UserControl
    {
        #region Parameterless Constrcutor

        /// <summary>
        /// Designer setup must run before anything touches ctlContact or the banners.
        /// </summary>
        public EditContactFrm()
        {
            InitializeComponent();

            // Returns before the lazy mandatory-field list is created when hosted by the designer,
            // so the control walk in GetMandatoryFields never runs at design time.
            if (DesignMode)
                return;

            // lazy load mandatory fields because it is an expensive operation
            _mandatoryFields = new Lazy<IEnumerable<MandatoryFieldLabel>>(() => this.GetMandatoryFields());
        }

        #endregion


        #region Fields

        /// <summary>
        /// Null when the control is embedded in a panel. When set, Save marks the dialog OK,
        /// Cancel() does nothing, the Cancel button stays enabled and the required-fields label can
        /// appear.
        /// </summary>
        Form _parentDialog = null;

        /// <summary>
        /// Lazy loaded set of mandatory fields. The initial time this is accessed, it will walk through all the controls
        /// to find them
        /// </summary>
        readonly Lazy<IEnumerable<MandatoryFieldLabel>> _mandatoryFields;

        /// <summary>
        /// Set by SetReadOnly. While false, Save returns false at once and the Save button is
        /// hidden and disabled.
        /// </summary>
        private bool _editAllowed = true;
        #endregion


        #region EditContact Events

        /// <summary>
        /// Reset sets all three events to null, so subscribers must attach again after every Reset.
        /// SaveClicked is also raised after a PCP toggle, not only after Save.
        /// </summary>
        public event EventHandler SaveClicked;
        public event EventHandler CancelClicked;
        public event EventHandler ContactMerged;

        /// <summary>
        /// Sometimes the class is reinitialized to add new contacts. This is the caseo for the Appointment fields
        /// on the Resident LOA. Setting the <see cref="ShowCareProviderDialog"/> flag to true will let the calling
        /// class know that the dataentry dialog must be reopened.
        /// </summary>
        public bool ShowCareProviderDialog { get; private set; } = false;

        /// <summary>
        /// Only the merge wizard path sets this, and Reset leaves it unchanged.
        /// </summary>
        public bool ContactWasMerged { get; private set; }

        #endregion

        #region EditContact Display Method

        /// <summary>
        /// Set up the user control to work with an eixjting personal contact record where an additional contact can be added.
        ///
        /// This is for the case where you are in the Resident > Contacts tab and you are viewing an existing Contact.
        /// You have the ability to add additional contact information.
        /// </summary>
        /// <param name="contact">The existing personal contact</param>
        /// <param name="patientId">The patient id</param>
        /// <param name="parentDialog">Optional, if called from a popup dialog</param>
        public void ShowFrameForViewEditPersonalContact(ContactNS contact, Guid patientId, ContactInfoNS primaryContactInfo = null, Form parentDialog = null)
        {
            lblTitle.Visible = false;
            btnChangeLog.Visible = true;

            var dialogMode = ContactDialogMode.ViewEditPersonalContact;

            this._parentDialog = parentDialog;

            // Init fills many fields, and each change would otherwise fire PropertyChanged; the
            // wrapper detaches the handler and refreshes the buttons once at the end.
            SuppressEditContactEvents(() => ctlContact.Init(dialogMode, contact, patientId, primaryContactInfo));

            // Banners are evaluated after Init so they see the contact now loaded in the control.
            UpdateWarningBanners(dialogMode, contact);
        }

        public void ShowFrameForAddNewPersonalContact(Guid patientId, ContactInfoNS primaryContactInfo = null, Form parentDialog = null)
        {
            // The title shows only for embedded use: a null parentDialog makes it visible, and a
            // dialog host hides it.
            lblTitle.Visible = parentDialog == null;
            lblTitle.Text = "New Personal Contact";
            btnChangeLog.Visible = false;

            var dialogMode = ContactDialogMode.AddPersonalContact;

            this._parentDialog = parentDialog;

            SuppressEditContactEvents(() => ctlContact.Init(dialogMode, patientId, primaryContactInfo));

            UpdateWarningBanners(dialogMode);
        }

        /// <summary>
        /// Set up the user control to work with an existing company contact record where an additional contact detail can be added.
        /// </summary>
        /// <param name="contact">The existing company contact</param>
        /// <param name="parentDialog">Optional, if called from a popup dialog</param>
        public void ShowFrameForViewEditCompany(ContactNS contact, Form parentDialog = null)
        {
            lblTitle.Visible = false;
            btnChangeLog.Visible = true;

            var dialogMode = ContactDialogMode.ViewEditCompany;

            this._parentDialog = parentDialog;

            SuppressEditContactEvents(() => ctlContact.Init(dialogMode, contact));

            UpdateWarningBanners(dialogMode, contact);
        }

        public void ShowFrameForAddNewCompany(Guid? patientId = null, Form parentDialog = null)
        {
            lblTitle.Visible = parentDialog == null;
            lblTitle.Text = "New Company Contact";
            btnChangeLog.Visible = false;

            var dialogMode = ContactDialogMode.AddCompany;

            this._parentDialog = parentDialog;

            // New companies go through InitNewCompany rather than Init, and patientId may be null.
            SuppressEditContactEvents(() => ctlContact.InitNewCompany(dialogMode, patientId));

            UpdateWarningBanners(dialogMode);
        }

        /// <summary>
        /// Shows care provider contact
        /// </summary>
        /// <param name="contact">Care provider contact</param>
        /// <param name="patientId">Patient id</param>
        /// <param name="pcpContactInfo"></param>
        /// <param name="parentDialog"></param>
        /// <param name="showPossibleDuplicateBanner"></param>
        public void ShowFrameForViewEditCareProvider(ContactNS contact, Guid? patientId = null,
            ContactInfoNS pcpContactInfo = null, Form parentDialog = null, bool showPossibleDuplicateBanner = false)
        {
            lblTitle.Visible = false;
            btnChangeLog.Visible = true;

            var dialogMode = ContactDialogMode.ViewEditCareProvider;

            this._parentDialog = parentDialog;

            SuppressEditContactEvents(() => ctlContact.Init(dialogMode, contact, patientId, pcpContactInfo));

            // This is the only mode that can pass true for the duplicate banner; every other
            // caller leaves it hidden.
            UpdateWarningBanners(dialogMode, contact, showPossibleDuplicateBanner);
        }

        /// <summary>
        /// Shows add care provider contact
        /// </summary>
        /// <param name="patientId"></param>
        /// <param name="pcpContactInfo"></param>
        /// <param name="parentDialog"></param>
        public void ShowFrameForAddNewCareProvider(Guid? patientId = null, ContactInfoNS pcpContactInfo = null,
            Form parentDialog = null)
        {
            lblTitle.Visible = parentDialog == null;
            lblTitle.Text = "New Care Provider Contact";
            btnChangeLog.Visible = false;

            var dialogMode = ContactDialogMode.AddCareProvider;

            this._parentDialog = parentDialog;

            // Care provider and physician creation both use InitNewCareProvider, with different
            // dialog modes.
            SuppressEditContactEvents(() => ctlContact.InitNewCareProvider(dialogMode, patientId, pcpContactInfo));

            UpdateWarningBanners(dialogMode);
        }

        public void ShowFrameForViewEditPhysician(ContactNS contact, Form parentDialog = null)
        {
            lblTitle.Visible = false;
            btnChangeLog.Visible = true;

            var dialogMode = ContactDialogMode.ViewEditPhysician;

            this._parentDialog = parentDialog;

            SuppressEditContactEvents(() => ctlContact.Init(dialogMode, contact));

            UpdateWarningBanners(dialogMode, contact);
        }

        public void ShowFrameForOfflinePhysician(ContactNS contact, Form parentDialog = null)
        {
            lblTitle.Visible = false;
            btnChangeLog.Visible = true;

            var dialogMode = ContactDialogMode.OfflinePhysician;

            this._parentDialog = parentDialog;

            SuppressEditContactEvents(() => ctlContact.Init(dialogMode, contact));

            UpdateWarningBanners(dialogMode, contact);
        }

        public void ShowFrameForAddNewPhysician(string name = null, Form parentDialog = null)
        {
            // Unlike the other add modes, the title stays hidden here even without a parent
            // dialog.
            lblTitle.Visible = false;
            btnChangeLog.Visible = false;

            var dialogMode = ContactDialogMode.AddPhysician;

            this._parentDialog = parentDialog;

            SuppressEditContactEvents(() => ctlContact.InitNewCareProvider(dialogMode, name: name));

            UpdateWarningBanners(dialogMode);
        }

        #endregion

        #region Reset, Initialize and Save

        /// <summary>
        /// Clear out the control data
        /// </summary>
        public void Reset()
        {
            lblTitle.Visible = false;
            btnChangeLog.Visible = false;

            bnrNonSharedContact.Visible = false;
            brnUnrecognizedInfo.Visible = false;
            bnrPossibleDuplicate.Visible = false;

            // Hides the required-fields label and reflows the panel.
            UpdateWarningLabel(false);

            SuppressEditContactEvents(() => ctlContact.Reset(hardReest: true));

            // The first call here evaluates the lazy list, which walks the controls.
            ResetMandatoryFields();

            // Dropping subscribers stops a previous host from receiving events after the control
            // is reused.
            SaveClicked = null;
            CancelClicked = null;
            ContactMerged = null;
            btnPCP.Visible = false;
        }

        /// <summary>
        /// Reloads the inner control with newContact, or with its current contact when null,
        /// discarding unsaved edits. The duplicate banner ends up hidden because
        /// showPossibleDuplicateBanner keeps its default of false.
        /// </summary>
        public void Reinit(ContactNS newContact = null)
        {
            SuppressEditContactEvents(() => ctlContact.Reinit(newContact));
            UpdateWarningBanners(ctlContact.DialogMode, ctlContact.Contact);
        }

        public bool Save()
        {
            if (!_editAllowed)
                return false;

            // Both checks are stored before being combined, so each one runs and marks its own
            // invalid fields even when the other has already failed.
            var mandFieldsWarning = !_mandatoryFields.Value.ValidateMandatoryFields();
            var dataWarning = !ctlContact.ValidateData();

            if (mandFieldsWarning || dataWarning)
            {
                // Returning false keeps the hosting dialog open so the user can fix the fields.
                if (_parentDialog != null) 
                {
                    // The label appears only for mandatory-field failures: a data-only failure
                    // passes false and hides it.
                    UpdateWarningLabel(mandFieldsWarning);
                }
                return false;
            }
            // The duplicate check applies only when adding a care provider; it is given the basic
            // info produced by SaveBasicInfo.
            if (ctlContact.DialogMode == ContactDialogMode.AddCareProvider)
            {
                if (ContactsProvider.CheckPossibleDuplicateContact(ctlContact.SaveBasicInfo()))
                {
                    string warning = "Similar contact found. Adding this contact will create a duplicate. Are you sure you want to proceed?";
                    using (var dialog = new MessageBoxOKCancel()
                    {
                        StartPosition = FormStartPosition.CenterParent,
                        Caption = "Possible Duplicate",
                        Text = warning,
                        OKButtonLabel = "Yes",
                        CancelButtonLabel = "No"
                    })
                    {
                        dialog.SetIcon(MessageBoxIcon.Exclamation);
                        var result = dialog.ShowDialog(this);
                        if (result != DialogResult.OK)
                        {
                            // Answering No flags the caller to reopen the data-entry dialog, then
                            // cancels. Cancel() does nothing when a parent dialog exists, so the
                            // dialog is closed through its DialogResult instead.
                            ShowCareProviderDialog = true;
                            Cancel();
                            if (_parentDialog != null)
                            {
                                _parentDialog.DialogResult = DialogResult.Cancel;
                            }

                            return false;
                        }
                    }
                }
            }
            var contact = ctlContact.Contact;

            // A personal contact that carries unrecognized information needs explicit
            // confirmation; any result other than OK aborts the save without writing.
            if (ctlContact.DialogMode == ContactDialogMode.ViewEditPersonalContact && contact != null 
                && contact.UnrecognizedInformation.Count > 0)
            {
                using (var dlg = new ConfirmUnrecognizedInfoDialog())
                {
                    if (dlg.ShowDialog(this.ParentForm, contact.UnrecognizedInformation,
                            ctlContact.PropertyValues) != DialogResult.OK)
                        return false;
                }
            }

            // The inner Save runs with PropertyChanged detached, so the buttons are refreshed once
            // afterwards.
            this.ExecuteLongOperation(() => { SuppressEditContactEvents(() => ctlContact.Save()); });

            // Banners are rebuilt from the saved contact.
            UpdateWarningBanners(ctlContact.DialogMode, ctlContact.Contact);

            OnSaveClicked();

            // The keep-or-convert prompt comes after SaveClicked, so subscribers see the save
            // before any merge wizard opens.
            DisplayNonSharedWarning();

            return true;
        }
        
        #endregion

        #region Exposed Methods / Properties

        public ContactNS Contact => ctlContact.Contact;

        public bool HaveUnsavedChanges => ctlContact.HaveUnsavedChanges();

        /// <summary>
        /// True only for the four Add modes; the view, edit and offline modes count as existing
        /// contacts.
        /// </summary>
        public bool IsNewContact => (ctlContact.DialogMode == ContactDialogMode.AddCareProvider ||
                                     ctlContact.DialogMode == ContactDialogMode.AddCompany ||
                                     ctlContact.DialogMode == ContactDialogMode.AddPersonalContact ||
                                     ctlContact.DialogMode == ContactDialogMode.AddPhysician);

        public string ContactName => ctlContact.DisplayName;

        public void SetReadOnly(bool readOnly)
        {
            _editAllowed = !readOnly;
            btnSave.Visible = _editAllowed;
            // Merge is offered only for an editable care provider being viewed whose contact
            // reports a possible duplicate.
            btnMerge.Visible = Contact != null && _editAllowed && Contact.HasPossibleDuplicate
                               && ctlContact.DialogMode == ContactDialogMode.ViewEditCareProvider;
            ctlContact.SetReadOnly(readOnly);
        }

        public void SetReadOnly(bool readOnly, bool setPcpAllowed, bool isPcp)
        {
            SetReadOnly(readOnly);
            // The PCP toggle appears only in read-only mode, when the caller allows it and the
            // inner control is showing a physician; visibility and enabled state always match.
            btnPCP.Visible = btnPCP.Enabled = readOnly && setPcpAllowed && ctlContact.IsPhysician;
            SetPcpButtonState(isPcp);
        }

        /// <summary>
        /// Sets the toggle from code without firing OnSetPcpChecked, which would otherwise save the
        /// primary flag and raise SaveClicked.
        /// </summary>
        private void SetPcpButtonState(bool isPcp)
        {
            try
            {
                btnPCP.IsCheckedChanged -= OnSetPcpChecked;
                btnPCP.IsChecked = isPcp;
            }
            finally
            {
                // Re-attached in finally so the handler is restored even if setting IsChecked
                // throws.
                btnPCP.IsCheckedChanged += OnSetPcpChecked;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Turns the 'Required field' warning label on/off
        /// </summary>
        /// <param name="visible"></param>
        private void UpdateWarningLabel(bool visible)
        {
            // Wrapping the change in suspend and resume makes the table lay out its rows once
            // after the label appears or disappears.
            pnlMain.SuspendLayout();

            lblRequiredFields.Visible = visible;

            pnlMain.ResumeLayout(true);
        }

        /// <summary>
        /// Turns the Warning Banners on/off
        /// </summary>
        /// <param name="dialogMode"></param>
        /// <param name="contact"></param>
        /// <param name="showPossibleDuplicateBanner"></param>
        private void UpdateWarningBanners(ContactDialogMode dialogMode, ContactNS contact = null, bool showPossibleDuplicateBanner = false)
        {
            // The non-shared banner is never shown by this method. That warning is handled by the
            // prompt in DisplayNonSharedWarning.
            bnrNonSharedContact.Visible = false;
            // Unique Information Banner
            brnUnrecognizedInfo.Visible = contact != null && contact.UnrecognizedInformation.Count > 0
                                                          && dialogMode == ContactDialogMode.ViewEditPersonalContact;
            // Init runs only when the banner is shown, which also guarantees that contact is not
            // null here.
            if (brnUnrecognizedInfo.Visible)
                brnUnrecognizedInfo.Init(contact.UnrecognizedInformation);
            // Possible Duplicate Banner
            bnrPossibleDuplicate.Visible =
                contact != null && contact.HasPossibleDuplicate 
                                && dialogMode == ContactDialogMode.ViewEditCareProvider && showPossibleDuplicateBanner;
            if (bnrPossibleDuplicate.Visible)
                bnrPossibleDuplicate.Init();
        }

        /// <summary>
        /// Reset the mandatory field labels
        /// </summary>
        private void ResetMandatoryFields()
        {
            _mandatoryFields.Value.ResetMandatoryFields();
        }

        private void OnSetPcpChecked(object sender, EventArgs e)
        {
            // The handler is wired only to btnPCP, so the sender is that ToggleButton.
            var toggleBtn = sender as ToggleButton;
            SetPCP(toggleBtn.IsChecked);
        }

        private void SetPCP(bool pcp)
        {
            // Writes the primary flag through the inner control and raises SaveClicked, so hosts
            // refresh as they do after a normal save.
            this.ExecuteLongOperation(() =>
            {
                SuppressEditContactEvents(() => ctlContact.SetPrimary(pcp));
            });
            OnSaveClicked();
        }

        #endregion

        #region Event Handling

        private void Save(object sender, EventArgs e)
        {
            // Set here, not on btnSave: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            if (Save() && _parentDialog != null)
                _parentDialog.DialogResult = DialogResult.OK;
        }

        private void OnSaveClicked()
        {
            SaveClicked?.Invoke(this, new EventArgs());
        }

        private void OnContactMerged()
        {
            ContactMerged?.Invoke(this, new EventArgs());
        }

        private void Cancel(object sender, EventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// When hosted in a dialog this does nothing; the designer gives btnCancel
        /// DialogResult.Cancel, and that result closes the dialog.
        /// </summary>
        public void Cancel()
        {
            if (_parentDialog != null)
                return;

            UpdateWarningLabel(false);

            // Reinit with no argument reloads the current contact, throwing away unsaved edits.
            this.ExecuteLongOperation(() => { SuppressEditContactEvents(() => ctlContact.Reinit()); });

            ResetMandatoryFields();

            OnCancelClicked();

            // Hack to fix Redraw issues when using the control in the new ContactsContainerFrm panel
            Parent?.Refresh();
        }

        private void OnCancelClicked()
        {
            CancelClicked?.Invoke(this, new EventArgs());
        }

        private void ShowChangeLog(object sender, EventArgs e)
        {
            var contact = ctlContact.Contact;
            // Unsaved contacts have no Id and so have no history to show.
            if (contact == null || !contact.Id.HasValue)
                return;

            this.ExecuteLongOperation(() =>
            {
                // The history is requested for the "ContactPerson" entity under the contact's Id,
                // with the display name in the title.
                ChangeHistoryDialog.ShowHistory(this.ParentForm, "History: " + contact.DisplayName, "ContactPerson", contact.Id.Value, true);
            });
        }

        #endregion

        #region Controls Event Handling

        /// <summary>
        /// Attach and detach are paired in SuppressEditContactEvents, so the handler is subscribed
        /// once at a time.
        /// </summary>
        private void SuspendPropertyChanged()
        {
            ctlContact.PropertyChanged -= CtlContact_PropertyChanged;
        }

        private void ResumePropertyChanged()
        {
            ctlContact.PropertyChanged += CtlContact_PropertyChanged;
        }

        private void CtlContact_PropertyChanged(object sender, EventArgs e)
        {
            UpdateStateOfButtons();
        }

        private void UpdateStateOfButtons()
        {
            var haveChanges = this.HaveUnsavedChanges;

            // Save needs both edit permission and unsaved changes, so a read-only control keeps it
            // disabled even with changes.
            btnSave.Enabled = _editAllowed & haveChanges;
            // Cancel stays enabled in a dialog, for new contacts, or when there are changes; for
            // example an existing contact, embedded and unchanged, disables it.
            btnCancel.Enabled = _parentDialog != null || haveChanges || IsNewContact;
            btnMerge.Visible = Contact != null && _editAllowed && Contact.HasPossibleDuplicate
                               && ctlContact.DialogMode == ContactDialogMode.ViewEditCareProvider;
        }

        #endregion

        #region Edit Contact Events Helper Functions

        /// <summary>
        /// The finally block reattaches the handler and refreshes the buttons even if the operation
        /// throws, so a failed load never leaves the buttons stale.
        /// </summary>
        private void SuppressEditContactEvents(Action longOperation)
        {
            try
            {
                SuspendPropertyChanged();
                longOperation();
            }
            finally
            {
                ResumePropertyChanged();
                UpdateStateOfButtons();
            }
        }

        #endregion

        #region Merge Button handling
        private void MergeContact(object sender, EventArgs e)
        {
            ShowMergeContactsWizard(false);
        }

        /// <summary>
        /// isConversion is false from the Merge button and true from the keep-or-convert prompt
        /// after saving.
        /// </summary>
        private void ShowMergeContactsWizard(bool isConversion)
        {
            var contact = ctlContact.Contact;
            if (contact == null || !contact.Id.HasValue)
                return;

            this.ExecuteLongOperation(() =>
            {
                using (var dialog = new MergeContactsWizardDialog(contact, isConversion))
                {
                    dialog.ShowDialog();
                    if (dialog.DialogResult == DialogResult.OK)
                    {
                        // An OK result without a new Id leaves the current contact loaded and
                        // raises no event.
                        if (dialog.NewContactId.HasValue)
                        {
                            ContactWasMerged = true;
                            // The merged result is loaded as a care provider contact and shown
                            // through Reinit before ContactMerged is raised.
                            var newContact = ContactsProvider.GetCareProviderContact(dialog.NewContactId.Value);
                            this.Reinit(newContact);
                            OnContactMerged();
                        }
                    }
                }
            });
        }
        #endregion

        private void DisplayNonSharedWarning()
        {
            // Only an unshared care provider that is being viewed gets the prompt; any other mode,
            // or a shared contact, skips it.
            if (!ctlContact.Contact.IsShared && ctlContact.DialogMode == ContactDialogMode.ViewEditCareProvider)
            {
                string warning = "This contact is not linked to your facility’s Contacts Library. Updates made to this contact will apply to this resident ONLY and will not appear within reports. \n\nWould you like to keep this contact unshared or convert it to a shared contact?";
                using (var dialog = new MessageBoxOKCancel()
                {
                    StartPosition = FormStartPosition.CenterParent,
                    Caption = "Keep Or Convert Contact",
                    Text = warning,
                    OKButtonLabel = "Convert",
                    CancelButtonLabel = "Keep"
                })
                {
                    dialog.SetIcon(MessageBoxIcon.Question);
                    var result = dialog.ShowDialog(this);
                    // Choosing Convert opens the merge wizard in conversion mode; Keep closes the
                    // prompt and leaves the contact unshared.
                    if (result == DialogResult.OK)
                        ShowMergeContactsWizard(true);
                }
            }
        }
    }
}
