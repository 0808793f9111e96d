/*
 * A three-page wizard that finds duplicates of a contact, lets the user choose which details
 * survive, confirms, and then merges them through ContactsProvider. The _pageState value picks
 * which docked child form is visible; Back and Next step it by one and call ShowPage, which sets
 * the buttons and loads that page. Each page reads from the one before it: the info page takes the
 * first page's Contact and SelectedContacts, and the confirmation page takes the info page's
 * merged contact and duplicates. When the first page reports NoMatchListed, Finish converts the
 * contact to a shared one instead of merging. The resulting id is left in NewContactId.
 */
using DortaRex.GalsaNex.Controls.BaseForms;
using GalsaNex.CSMIntegration.Poviders.Contacts;
using DortaRex.GalsaNex.Controls.Util;
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Contacts
{
    public class MergeContactsWizardDialog : SkinnedFormBase
    {
        /// <summary>
        /// Set by Finish to the merged contact's id or the converted contact's id; it stays null if
        /// the merge returns no contact or the contact has no id.
        /// </summary>
        public Guid? NewContactId { get; set; }
        /// <summary>
        /// PrevPage and NextPage add or subtract 1, so these members must stay consecutive and in
        /// wizard order.
        /// </summary>
        private enum PageState
        {
            SelectDuplicates,
            SelectInformation,
            Confirmation
        }
        private PageState _pageState;
        /// <summary>
        /// The page just left, so ShowPage can tell whether SelectInformation was reached by going
        /// Back from Confirmation.
        /// </summary>
        private PageState _prevPageState;
        public bool IsConversion { get; private set; }

        private System.ComponentModel.IContainer components;
        private DuplicateContactsFrm frmDuplicateContacts;
        private DuplicateContactsInfoFrm frmDuplicateContactsInfo;
        private DuplicateContactsConfirmationFrm frmDuplicateContactsConfirmation;
        private TableLayoutPanel pnlPage2;
        private TableLayoutPanel pnlBottom;
        private RadButton btnCancel;
        private RadButton btnNext;
        private RadButton btnFinish;
        private RadButton btnPrev;
        private ToolTip ttInfo;

        private MergeContactsWizardDialog()
        {
            //required by the WinForms designer
            InitializeComponent();
        }

        /// <summary>
        /// IsConversion is set first because ConfigureTitle and ShowPage both read it.
        /// </summary>
        public MergeContactsWizardDialog(ContactNS contact, bool isConversion) : this()
        {
            IsConversion = isConversion;
            //Set the default contact information displayed.
            frmDuplicateContacts.Contact = contact;

            ConfigureTitle();

            //Show the Select Duplicates page
            ShowPage(PageState.SelectDuplicates);
        }

        public MergeContactsWizardDialog(DuplicateContactNS contact, bool isConversion) : this()
        {
            IsConversion = isConversion;
            // The converted copy is what feeds the first page.
            ContactNS convertedContact = ContactNS.CopyFrom(contact);

            ConfigureTitle();

            //Set the default contact information displayed.
            frmDuplicateContacts.Contact = convertedContact;

            //Show the Select Duplicates page
            ShowPage(PageState.SelectDuplicates);
        }

        private void PrevPage(object sender, EventArgs e)
        {
            _prevPageState = _pageState;
            // There is no range check here; it relies on ShowPage disabling Back on the first page
            // and hiding Next on the last.
            _pageState -= 1;
            ShowPage(_pageState);
        }

        private void NextPage(object sender, EventArgs e)
        {
            _prevPageState = _pageState;
            _pageState += 1;
            ShowPage(_pageState);
        }

        private void Finish(object sender, EventArgs e)
        {
            // When no match is listed, the event handler shows Finish on the first page, so the
            // info page's merge data is never used.
            if (frmDuplicateContacts.NoMatchListed)
            {
                var contact = frmDuplicateContacts.Contact;
                ChangeToSharedContact(contact);
            }
            else
            {
                ContactNS contactToMerge = frmDuplicateContactsInfo.GetNewContactInfo();
                var duplicateContactIds = frmDuplicateContactsInfo.DuplicateContacts.Select(dc => dc.Id.Value);
                this.ExecuteLongOperation(() =>
                {
                    var duplicatedContact = ContactsProvider.MergeContacts(contactToMerge, duplicateContactIds);
                    // The null-conditional keeps NewContactId null when the provider returns no
                    // contact.
                    this.NewContactId = duplicatedContact?.Id;
                });
            }
        }

        /// <summary>
        /// Hides all three pages, then shows one. Finish replaces Next in the same grid cell on
        /// Confirmation, and Back is disabled only on the first page.
        /// </summary>
        private void ShowPage(PageState pageState)
        {
            //hide all
            frmDuplicateContacts.Visible = false;
            frmDuplicateContactsInfo.Visible = false;
            frmDuplicateContactsConfirmation.Visible = false;

            //configure buttons
            btnCancel.Visible = true;
            btnFinish.Visible = pageState == PageState.Confirmation;
            btnNext.Visible = !btnFinish.Visible;
            btnPrev.Enabled = pageState != PageState.SelectDuplicates;

            switch (pageState)
            {
                case PageState.SelectDuplicates:
                    frmDuplicateContacts.IsConversion = IsConversion;
                    frmDuplicateContacts.Visible = true;
                    break;
                case PageState.SelectInformation:
                    frmDuplicateContactsInfo.Visible = true;
                    // For example, Duplicates, Info, Confirmation and then Back leaves
                    // _prevPageState at Confirmation, so the add buttons are hidden; coming
                    // forward from SelectDuplicates shows them.
                    bool showAddButtons = _prevPageState != PageState.Confirmation;
                    frmDuplicateContactsInfo.Show(frmDuplicateContacts.Contact, frmDuplicateContacts.SelectedContacts, showAddButtons);
                    break;
                case PageState.Confirmation:

                    frmDuplicateContactsConfirmation.Visible = true;
                    // Rebuilt each time this page is shown, so changes made after going Back
                    // appear here.
                    ContactNS newContactInfo = frmDuplicateContactsInfo.GetNewContactInfo();
                    var contactsToMerge = frmDuplicateContactsInfo.DuplicateContacts.Select(dc => dc.Id.Value);
                    frmDuplicateContactsConfirmation.Show(newContactInfo, contactsToMerge);
                    break;
                default:
                    break;
            }
        }

        private void DuplicateContactsFrm_NoMatchListed_Changed(object sender, EventArgs e)
        {
            // Overrides ShowPage's button setup: while no match is listed, Finish takes Next's
            // place on the first page.
            bool noMatchListed = (sender as DuplicateContactsFrm).NoMatchListed;
            //configure buttons
            btnFinish.Visible = noMatchListed;
            btnNext.Visible = !noMatchListed;
        }

        /// <summary>
        /// Does nothing when the contact or its Id is null; the dialog still closes with OK because
        /// btnFinish carries that DialogResult.
        /// </summary>
        private void ChangeToSharedContact(ContactNS contact)
        {
            if (contact != null)
            {
                if (contact.Id.HasValue)
                {
                    ContactsProvider.ConvertCareProviderContactToShared(contact.Id.Value);
                    this.NewContactId = contact.Id;
                }
            }
        }

        private void ConfigureTitle()
        {
            this.Text = IsConversion ? "Convert Contact" : "Merge Contacts";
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
        /// The three pages are docked Fill on top of each other in contentPanel, and Next and
        /// Finish share grid cell (3,0). Finish and Cancel set DialogResult, so clicking either
        /// closes the modal dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.frmDuplicateContacts = new DuplicateContactsFrm();
            this.frmDuplicateContactsInfo = new DuplicateContactsInfoFrm();
            this.frmDuplicateContactsConfirmation = new DuplicateContactsConfirmationFrm();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.btnPrev = new Telerik.WinControls.UI.RadButton();
            this.btnNext = new Telerik.WinControls.UI.RadButton();
            this.btnFinish = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFinish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.frmDuplicateContacts);
            this.contentPanel.Controls.Add(this.frmDuplicateContactsInfo);
            this.contentPanel.Controls.Add(this.frmDuplicateContactsConfirmation);
            this.contentPanel.Controls.Add(this.pnlBottom);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(10);
            this.contentPanel.Size = new System.Drawing.Size(738, 544);
            // 
            // frmDuplicateContacts
            // 
            this.frmDuplicateContacts.AutoSize = true;
            this.frmDuplicateContacts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.frmDuplicateContacts.Contact = null;
            this.frmDuplicateContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmDuplicateContacts.Location = new System.Drawing.Point(10, 10);
            this.frmDuplicateContacts.Name = "frmDuplicateContacts";
            this.frmDuplicateContacts.Size = new System.Drawing.Size(718, 484);
            this.frmDuplicateContacts.TabIndex = 0;
            this.frmDuplicateContacts.NoMatchListedChanged += new System.EventHandler(this.DuplicateContactsFrm_NoMatchListed_Changed);
            // 
            // frmDuplicateContactsInfo
            // 
            this.frmDuplicateContactsInfo.AutoScrollMinSize = new System.Drawing.Size(650, 350);
            this.frmDuplicateContactsInfo.AutoSize = true;
            this.frmDuplicateContactsInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.frmDuplicateContactsInfo.Contact = null;
            this.frmDuplicateContactsInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmDuplicateContactsInfo.DuplicateContacts = null;
            this.frmDuplicateContactsInfo.Location = new System.Drawing.Point(10, 10);
            this.frmDuplicateContactsInfo.Name = "frmDuplicateContactsInfo";
            this.frmDuplicateContactsInfo.Size = new System.Drawing.Size(718, 484);
            this.frmDuplicateContactsInfo.TabIndex = 1;
            // 
            // frmDuplicateContactsConfirmation
            // 
            this.frmDuplicateContactsConfirmation.AutoScrollMinSize = new System.Drawing.Size(650, 350);
            this.frmDuplicateContactsConfirmation.AutoSize = false;
            this.frmDuplicateContactsConfirmation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.frmDuplicateContactsConfirmation.Contact = null;
            this.frmDuplicateContactsConfirmation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmDuplicateContactsConfirmation.Location = new System.Drawing.Point(10, 10);
            this.frmDuplicateContactsConfirmation.Name = "frmDuplicateContactsConfirmation";
            this.frmDuplicateContactsConfirmation.Size = new System.Drawing.Size(718, 484);
            this.frmDuplicateContactsConfirmation.TabIndex = 2;
            // 
            // pnlBottom
            // 
            this.pnlBottom.ColumnCount = 5;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.Controls.Add(this.btnPrev, 2, 0);
            this.pnlBottom.Controls.Add(this.btnNext, 3, 0);
            this.pnlBottom.Controls.Add(this.btnFinish, 3, 0);
            this.pnlBottom.Controls.Add(this.btnCancel, 4, 0);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(10, 494);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBottom.Size = new System.Drawing.Size(718, 40);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnPrev.Enabled = false;
            this.btnPrev.Location = new System.Drawing.Point(431, 13);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(84, 25);
            this.btnPrev.TabIndex = 21;
            this.btnPrev.Text = "< Back";
            this.btnPrev.Click += new System.EventHandler(this.PrevPage);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.Location = new System.Drawing.Point(521, 13);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(84, 25);
            this.btnNext.TabIndex = 21;
            this.btnNext.Text = "Next >";
            this.btnNext.Click += new System.EventHandler(this.NextPage);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnFinish.Location = new System.Drawing.Point(521, 13);
            this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(84, 25);
            this.btnFinish.TabIndex = 21;
            this.btnFinish.Text = "Finish";
            this.btnFinish.Click += new System.EventHandler(this.Finish);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(628, 13);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 25);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            // 
            // MergeContactsWizardDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Caption = "Merge Contacts";
            this.ClientSize = new System.Drawing.Size(750, 600);
            this.MinimumSize = new System.Drawing.Size(680, 500);
            this.Name = "MergeContactsWizardDialog";
            this.Text = "Merge Contacts";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFinish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
