/*
 * Composes and sends a message. The user picks organizations, and each change feeds the recipient
 * picker's organization list. Subject and text are bound to a Message business object. Send checks
 * for at least one recipient and confirms a blank subject or text. It then copies the recipients,
 * organization keys and priority into the message and saves it if it is savable. The dialog result
 * is OK only after a successful save. Assigning the Message property reverses this: it parses the
 * stored organization list back into selections and restores the recipient list.
 */
using System;
using System.ComponentModel;

using Telerik.WinControls;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Simple.FuncRoles;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using DortaRex.GalsaNex.Controls.SpellChecker;
using Message = DortaRex.GalsaNex.Objects.Business.Message;

namespace DortaRex.GalsaNex.Controls.Forms
{
  public class NewMessageDlg : BaseForms.SkinnedFormBase
  {
    #region Private (memeber) variables

    private Message _newMsg;
    private IContainer components;
    private Telerik.WinControls.UI.RadLabel radLabel1;
    private Telerik.WinControls.UI.RadButton CancelButton2;
    private Telerik.WinControls.UI.RadButton SendButton;
    private Telerik.WinControls.UI.RadTextBox MessageTextBox;
    private Telerik.WinControls.UI.RadLabel radLabel2;
    private BindingSource organizationListBindingSource;
    private BindingSource messageBindingSource;
    private BindingSource contactListBindingSource;
    private ErrorProvider errorProvider1;
    private Telerik.WinControls.UI.RadLabel radLabel3;
    private Telerik.WinControls.UI.RadTextBox txtSubject;
    private OrganizationEntry cboOrganization;
    private PerformedByControl performedByControl;
    private System.Windows.Forms.CheckBox chkUrgent;

    #endregion

    #region Ctor

    public NewMessageDlg()
		{
			InitializeComponent();

      // Configures the recipient picker with the user role type and the SendReceiveMessages right,
      // showing name and organization columns.
      performedByControl.Init(FuncRoleType.User, new[] { SecurityRight.SendReceiveMessages }, null, FuncRoleColumns.Name | FuncRoleColumns.Organization, false);
			
      _newMsg = Message.CreateNewMessage();

			// The text boxes are bound to the Message type in InitializeComponent, so pointing the
			// binding source at this instance makes them edit it.
			messageBindingSource.DataSource = _newMsg;

      cboOrganization.OrganizationChanged += OnOrganizationChanged;
      SpellCheckHelper.SetupSpellChecker(txtSubject);
			SpellCheckHelper.SetupSpellChecker(MessageTextBox);
		}
    
    /// <summary>
    /// Chains to the default constructor so _newMsg exists before MessageText writes into it.
    /// </summary>
    public NewMessageDlg(string message, bool disableMesageBox)
      : this()
    {
      MessageText = message;
      MessageTextBox.ReadOnly = disableMesageBox;
    }

    #endregion // Ctor

    #region Properties
    
    public Message Message
    {
      get { return _newMsg; }
      set 
      { 
        _newMsg = value;
        messageBindingSource.DataSource = _newMsg;
        // Splits the comma list, dropping empty entries, so "3,,7" gives keys 3 and 7, and a blank
        // list gives null. Select is lazy, so a non-numeric entry throws only when
        // SelectOrganizations enumerates the keys.
        IEnumerable<int> orgKeys = string.IsNullOrWhiteSpace(_newMsg.OrganizationList) 
          ? null
          : _newMsg.OrganizationList.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Select(strOrg => Convert.ToInt32(strOrg));
        
        cboOrganization.SelectOrganizations(orgKeys);
        performedByControl.RestrictedRoleList = _newMsg.RecipientList;
      }
    }

    public String MessageText
    {
      get { return _newMsg.MessageText; }
      set { _newMsg.MessageText = value; }
    }

    public Int32 SelectedContactId
    {
      get { return _newMsg.ToContactId; }
      set { _newMsg.ToContactId = value; }
    }

    #endregion //Properties

    #region Methods

    #region Event Handler Methods

    private void OnOrganizationChanged(object sender, OrganizationEntry.SelectedOrganizationEventArgs args)
    {
      // "(none)" means the chosen organizations offer no recipients; with no organization chosen,
      // the picker prompts for one instead.
      performedByControl.EmptyListText = args.Items.Any() ? "(none)" : "-- Select Organization First --";
      try
      {
        Cursor = Cursors.WaitCursor;
        performedByControl.OrgInfos = args.Items;
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void SendButton_Click(object sender, EventArgs e)
      {
      try
        {
        Cursor = Cursors.WaitCursor;

        IList<int> contactIds = performedByControl.GetSelectedContacts();

        if (contactIds == null || contactIds.Count == 0)
          {
          MessageBoxOK.ShowMessageBox("Invalid Message Entry", "You must select at least one recipient for the message.", this.ParentForm, MessageBoxIcon.Asterisk);
          // The early returns leave the dialog open for the user to correct the entry.
          return;
          }

        // The prompt appears only when the subject is empty; any answer other than Yes returns and
        // keeps the dialog open.
        if (String.IsNullOrEmpty(txtSubject.Text) && MessageBoxYesNo.ShowMessageBox("No Subject", "The subject for this message is empty.\r\nAre you sure you want to send it with a blank subject?", this, MessageBoxIcon.Question) != DialogResult.Yes)
          {
          return;
          }

        if (String.IsNullOrEmpty(MessageTextBox.Text) && MessageBoxYesNo.ShowMessageBox("No Message", "The text for this message is empty.\r\nAre you sure you want to send it with a blank message?", this, MessageBoxIcon.Question)
          != DialogResult.Yes)
          {
          return;
          }

        // With contacts [12, 40, 55], ToContactId becomes 12, MultipleRecipients is true and
        // AdditionalRecipientIDs is [40, 55]; a single contact leaves the additional fields unset.
        _newMsg.ToContactId = contactIds[0];
        _newMsg.RecipientList = performedByControl.RestrictedRoleList;
        // Joins organization ids as "3,7", the same comma format the Message setter parses back.
        _newMsg.OrganizationList = string.Join(",", cboOrganization.SelectedOrganizations.Select(org => org.OrganizationId));
        
        _newMsg.MultipleRecipients = contactIds.Count > 1;

        if (contactIds.Count > 1)
          {
          _newMsg.RecipientListText = performedByControl.Text;
          _newMsg.AdditionalRecipientIDs = contactIds.Skip(1).ToArray();
          }

        // An unsavable message shows its broken rules and returns, so the dialog stays open for
        // correction.
        if (_newMsg.IsSavable)
          {
          _newMsg.Priority = chkUrgent.Checked
            ? Message.MessagePriority.Urgent
            : Message.MessagePriority.Normal;

          _newMsg.ApplyEdit();
          _newMsg.Save();
          }
        else
          {
          MessageBoxOK.ShowObjectCannotBeSaved(_newMsg.BrokenRulesCollection, "Message", ParentForm);
          return;
          }
        }
      catch (Exception exception)
        {
        // Any failure during validation or save is shown to the user; returning skips setting
        // DialogResult, so the dialog stays open, and the finally block still restores the cursor.
        ExceptionDialog.DisplayException(exception, ParentForm);
        return;
        }
      finally
        {
        Cursor = Cursors.Default;
        }
      // Set here, not on SendButton: Mono's dialog closes as soon as a button's result is set, before this handler runs.
      DialogResult = DialogResult.OK;
      }

    private void NewMessageDlg_Shown(object sender, EventArgs e)
      {
      // When the text was prefilled, for example through the two-argument constructor, this
      // focuses it with nothing selected, so typing does not replace the existing text.
      if (!string.IsNullOrEmpty(MessageTextBox.Text))
        {
        MessageTextBox.Focus();
        MessageTextBox.SelectionLength = 0;
        }
      }
    #endregion // Event Handler Methods

    #region Form Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      this.organizationListBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.messageBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.contactListBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.MessageTextBox = new Telerik.WinControls.UI.RadTextBox();
      this.SendButton = new Telerik.WinControls.UI.RadButton();
      this.CancelButton2 = new Telerik.WinControls.UI.RadButton();
      this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
      this.txtSubject = new Telerik.WinControls.UI.RadTextBox();
      this.performedByControl = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
      this.cboOrganization = new DortaRex.GalsaNex.Controls.Simple.OrganizationEntry();
      this.chkUrgent = new System.Windows.Forms.CheckBox();
      this.contentPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.organizationListBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.messageBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.contactListBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.MessageTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SendButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.CancelButton2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSubject)).BeginInit();
      this.SuspendLayout();
      // 
      // contentPanel
      // 
      this.contentPanel.Controls.Add(this.chkUrgent);
      this.contentPanel.Controls.Add(this.cboOrganization);
      this.contentPanel.Controls.Add(this.performedByControl);
      this.contentPanel.Controls.Add(this.txtSubject);
      this.contentPanel.Controls.Add(this.radLabel2);
      this.contentPanel.Controls.Add(this.radLabel3);
      this.contentPanel.Controls.Add(this.radLabel1);
      this.contentPanel.Controls.Add(this.CancelButton2);
      this.contentPanel.Controls.Add(this.SendButton);
      this.contentPanel.Controls.Add(this.MessageTextBox);
      this.contentPanel.Location = new System.Drawing.Point(8, 41);
      this.contentPanel.Size = new System.Drawing.Size(556, 335);
      // 
      // organizationListBindingSource
      // 
      this.organizationListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.OrganizationList);
      // 
      // messageBindingSource
      // 
      this.messageBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Message);
      // 
      // contactListBindingSource
      // 
      this.contactListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.ContactList);
      // 
      // MessageTextBox
      // 
      this.MessageTextBox.AcceptsReturn = true;
      this.MessageTextBox.AcceptsTab = true;
      this.MessageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.MessageTextBox.BackColor = System.Drawing.Color.White;
      this.MessageTextBox.CharacterCasing = CharacterCasing.Normal;
      this.MessageTextBox.DataBindings.Add(new Binding("Text", this.messageBindingSource, "MessageText", true));
      this.MessageTextBox.HideSelection = true;
      this.MessageTextBox.Location = new System.Drawing.Point(13, 62);
      this.MessageTextBox.MaxLength = 32767;
      this.MessageTextBox.Modified = false;
      this.MessageTextBox.Multiline = true;
      this.MessageTextBox.Name = "MessageTextBox";
      this.MessageTextBox.NullText = "";
      this.MessageTextBox.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
      this.MessageTextBox.PasswordChar = '\0';
      this.MessageTextBox.ReadOnly = false;
      this.MessageTextBox.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
      this.MessageTextBox.RootElement.StretchVertically = true;
      this.MessageTextBox.ScrollBars = ScrollBars.Both;
      this.MessageTextBox.SelectedText = "";
      this.MessageTextBox.SelectionLength = 0;
      this.MessageTextBox.SelectionStart = 0;
      this.MessageTextBox.ShortcutsEnabled = true;
      this.MessageTextBox.Size = new System.Drawing.Size(536, 234);
      this.MessageTextBox.TabIndex = 3;
      this.MessageTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.MessageTextBox.WordWrap = true;
      // 
      // SendButton
      // 
      this.SendButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.SendButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
      this.SendButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.SendButton.Location = new System.Drawing.Point(394, 303);
      this.SendButton.Name = "SendButton";
      this.SendButton.Size = new System.Drawing.Size(75, 28);
      this.SendButton.TabIndex = 5;
      this.SendButton.Text = "Send";
      this.SendButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.SendButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
      this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
      // 
      // CancelButton2
      // 
      this.CancelButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.CancelButton2.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
      this.CancelButton2.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.CancelButton2.Location = new System.Drawing.Point(475, 303);
      this.CancelButton2.Name = "CancelButton2";
      this.CancelButton2.Size = new System.Drawing.Size(75, 28);
      this.CancelButton2.TabIndex = 6;
      this.CancelButton2.Text = "Cancel";
      this.CancelButton2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.CancelButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
      // 
      // radLabel1
      // 
      this.radLabel1.BackColor = System.Drawing.Color.White;
      this.radLabel1.Location = new System.Drawing.Point(11, 6);
      this.radLabel1.Name = "radLabel1";
      this.radLabel1.Size = new System.Drawing.Size(71, 16);
      this.radLabel1.TabIndex = 0;
      this.radLabel1.Text = "Organization";
      this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radLabel2
      // 
      this.radLabel2.BackColor = System.Drawing.Color.White;
      this.radLabel2.Location = new System.Drawing.Point(270, 6);
      this.radLabel2.Name = "radLabel2";
      this.radLabel2.Size = new System.Drawing.Size(19, 16);
      this.radLabel2.TabIndex = 0;
      this.radLabel2.Text = "To";
      this.radLabel2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      this.errorProvider1.DataSource = this.messageBindingSource;
      // 
      // radLabel3
      // 
      this.radLabel3.BackColor = System.Drawing.Color.White;
      this.radLabel3.Location = new System.Drawing.Point(13, 39);
      this.radLabel3.Name = "radLabel3";
      this.radLabel3.Size = new System.Drawing.Size(47, 16);
      this.radLabel3.TabIndex = 0;
      this.radLabel3.Text = "Subject:";
      this.radLabel3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // txtSubject
      // 
      this.txtSubject.AcceptsReturn = false;
      this.txtSubject.AcceptsTab = false;
      this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtSubject.CharacterCasing = CharacterCasing.Normal;
      this.txtSubject.DataBindings.Add(new Binding("Text", this.messageBindingSource, "Subject", true));
      this.txtSubject.HideSelection = true;
      this.txtSubject.Location = new System.Drawing.Point(86, 36);
      this.txtSubject.MaxLength = 32767;
      this.txtSubject.Modified = false;
      this.txtSubject.Multiline = false;
      this.txtSubject.Name = "txtSubject";
      this.txtSubject.NullText = "";
      this.txtSubject.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
      this.txtSubject.PasswordChar = '\0';
      this.txtSubject.ReadOnly = false;
      this.txtSubject.ScrollBars = ScrollBars.None;
      this.txtSubject.SelectedText = "";
      this.txtSubject.SelectionLength = 0;
      this.txtSubject.SelectionStart = 0;
      this.txtSubject.ShortcutsEnabled = true;
      this.txtSubject.Size = new System.Drawing.Size(464, 20);
      this.txtSubject.TabIndex = 2;
      this.txtSubject.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.txtSubject.WordWrap = true;
      // 
      // performedByControl
      // 
      this.performedByControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.performedByControl.Location = new System.Drawing.Point(298, 3);
      this.performedByControl.Name = "performedByControl";
      this.performedByControl.PreferedControls = DortaRex.GalsaNex.Controls.Simple.Base.MultiSelectEntry.ControlsType.RadControls;
      this.performedByControl.Size = new System.Drawing.Size(251, 24);
      this.performedByControl.TabIndex = 1;
      this.performedByControl.EmptyListText = "-- Select Organization First --";
      this.performedByControl.Text = string.Empty;
      this.performedByControl.ShowGroups = true;
      this.performedByControl.ShowSelection = true;
      this.performedByControl.PreferencesKey = "NewMessageDialog";
      this.performedByControl.Title = "Select Recipients";
      // 
      // cboOrganization
      // 
      this.cboOrganization.PreferedControls = DortaRex.GalsaNex.Controls.Simple.Base.MultiSelectEntry.ControlsType.RadControls;
      this.cboOrganization.Location = new System.Drawing.Point(86, 4);
      this.cboOrganization.Name = "cboOrganization";
      this.cboOrganization.Size = new System.Drawing.Size(169, 22);
      this.cboOrganization.TabIndex = 0;
      this.cboOrganization.EmptyListText = "-- Click to Select --";
      this.cboOrganization.Text = string.Empty;
      // 
      // chkUrgent
      // 
      this.chkUrgent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkUrgent.AutoSize = true;
      this.chkUrgent.Location = new System.Drawing.Point(13, 303);
      this.chkUrgent.Name = "chkUrgent";
      this.chkUrgent.Size = new System.Drawing.Size(104, 17);
      this.chkUrgent.TabIndex = 4;
      this.chkUrgent.Text = "Urgent Message";
      this.chkUrgent.UseVisualStyleBackColor = true;
      // 
      // NewMessageDlg
      // 
      this.Caption = "New Message";
      this.ClientSize = new System.Drawing.Size(578, 414);
      this.Name = "NewMessageDlg";
      this.ShowInTaskbar = true;
      this.Text = "New Message";
      this.Shown += new System.EventHandler(this.NewMessageDlg_Shown);
      this.contentPanel.ResumeLayout(false);
      this.contentPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.organizationListBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.messageBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.contactListBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.MessageTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SendButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.CancelButton2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSubject)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
		#endregion
    #endregion // Methods
    
	}
}
