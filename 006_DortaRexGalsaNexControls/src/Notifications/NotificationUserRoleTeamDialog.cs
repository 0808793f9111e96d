/*
 * Lets the user pick the recipient roles for a notification rule, then rewrites the rule's HTML
 * description from that pick. The constructor loads roles for all organizations and ticks those
 * whose Guid is in the comma-separated current selection. It preselects the organization filter
 * with their organizations plus the given orgId, then loads only the roles of that filter into the
 * picker. Each selection change rebuilds the Guid string and toggles OK, so reloading after an
 * organization change keeps earlier picks ticked. On OK the picks pass through a two-column table
 * into the condition type's GetUpdatedHTML, and a context menu on a role or team row opens a
 * dialog listing its members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Controls.Simple.FuncRoles;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Notifications
{
    /// <summary>
    /// Represents a dialog to select the people the Notification should be send to.
    /// </summary>
    public class NotificationUserRoleTeamDialog : SkinnedFormBase
    {
        /// <summary>
        /// Stores a reference to the notification rule that is being edited.
        /// </summary>
        private readonly NotificationRule _rule;
        /// <summary>
        /// Stores a reference to the notification condition type we are editing.
        /// </summary>
        private readonly NotificationConditionTypeInfo _conditionType;
        /// <summary>
        /// The HTML document used to build the updated rule description.
        /// </summary>
        private readonly HtmlDocument _document;
        /// <summary>
        /// Stores the current function role selection.
        /// </summary>
        private string _currentSelection;
        /// <summary>
        /// Stores the selected functions.
        /// </summary>
        private IEnumerable<IFuncRoleSelector> _selectedFuncRoles;

        private IContainer components;
        private ToolStripMenuItem muViewMembersOfRole;
        private Panel pnlBottom;
        private Label lblInfo;
        private RadButton btnCancel;
        private RadButton btnOk;
        private UserFuncRolesFrm frmUserFuncRoles;
        private Panel pnlTop;
        private OrganizationEntry cboOrganization;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationUserRoleTeamDialog"/> class.
        /// </summary>
        public NotificationUserRoleTeamDialog(NotificationRule rule, NotificationConditionTypeInfo conditionType,
                                              HtmlDocument document, string currentSelection, int orgId)
        {
            InitializeComponent();
            _rule = rule;
            _conditionType = conditionType;
            _document = document;
            _currentSelection = currentSelection;

            // The set holds each organization that owns an already selected role, plus orgId,
            // which the collection initializer adds after the query fills the set. For example,
            // selected roles in organizations 3 and 5 with orgId 7 give {3, 5, 7}, and a repeated
            // organization is stored once.
            var hash = new HashSet<int>(SelectItems(
                GetRolesAndContactsByOrganizationCommand.GetRolesAndContacts(FuncRoleType.Role, new SecurityRight[0],
                                                                             OrganizationInfoForRoles.GetOrganizations()), _currentSelection).
                Where(fc => fc.OrganizationId.HasValue && fc.Selected).
                Select(fc => fc.OrganizationId.Value)) {orgId};
            // The handler is attached only after this call, so preselecting the filter does not
            // run OnOrganizationChanged.
            cboOrganization.SelectOrganizations(hash);
            cboOrganization.OrganizationChanged += OnOrganizationChanged;
            // The roles are fetched a second time, now limited to the organizations selected in
            // the filter, and ticked against the same selection string.
            frmUserFuncRoles.Init(FuncRoleType.Role,
                FuncRoleColumns.All,
                SelectItems(GetRolesAndContactsByOrganizationCommand.GetRolesAndContacts(FuncRoleType.Role, new SecurityRight[0],
                                                                                    cboOrganization.SelectedOrganizations), _currentSelection), FuncRoleColumns.Name, false, true, true, "NotificationDialog");
            frmUserFuncRoles.ContextMenuEnabled = true;
            frmUserFuncRoles.SelectedItemsChanged += OnSelectedItemsChanged;
            frmUserFuncRoles.ContextMenuOpening += menuMembersOf_Opening;
            Text = _conditionType.Name;
        }

        /// <summary>
        /// Transforms the current selection.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="currentSelection">The current selection.</param>
        /// <returns></returns>
        private IEnumerable<IFuncRoleSelector> SelectItems(IEnumerable<IFuncRoleSelector> items, string currentSelection)
        {
            // A null, empty or blank selection returns the items with no Selected flag touched.
            if (String.IsNullOrWhiteSpace(currentSelection))
            {
                return items;
            }
            // The selection is lowercased to match the lowercase hex that Guid.ToString()
            // produces, and empty entries between commas are dropped. Keys are compared whole, so
            // a key with surrounding spaces matches nothing. Items are only ever set to selected
            // here, never cleared.
            var keys = new List<string>(currentSelection.ToLower().Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries));
            foreach (var item in items.Where(item => keys.Contains(item.Guid.ToString())))
            {
                item.Selected = true;
            }
            return items;
        }

        /// <summary>
        /// Called when during a selection change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="selectedItems">The selected items.</param>
        private void OnSelectedItemsChanged(object sender, FuncRoleSelectedItemsEventArgs selectedItems)
        {
            // Kept for BtnOk_Click, which builds the recipient table from it.
            _selectedFuncRoles = selectedItems.Items;
            // OK starts disabled and is enabled only while at least one item is selected.
            btnOk.Enabled = _selectedFuncRoles != null && _selectedFuncRoles.Any();
            // Rebuilding the Guid string here lets OnOrganizationChanged tick the same items again
            // after the list reloads. A null item list gives an empty string.
            _currentSelection = String.Join(",", _selectedFuncRoles?.Select(fc => fc.Guid.ToString()) ?? Enumerable.Empty<string>());
        }

        /// <summary>
        /// Handles the Click event of the BtnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // One row per picked item, Name then ContactGUID, in selection order. The resulting
            // HTML replaces the rule's description, and the button's DialogResult of OK then
            // closes the form.
            using (var dataTable = new DataTable())
            {
                dataTable.Columns.Add(new DataColumn("Name"));
                dataTable.Columns.Add(new DataColumn("ContactGUID", typeof (Guid)));
                foreach (var item in _selectedFuncRoles)
                {
                    dataTable.Rows.Add(item.Name, item.Guid);
                }
                _rule.HtmlDescription = _conditionType.GetUpdatedHTML(_document, dataTable);
            }
        }

        /// <summary>
        /// Called when the organization changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="OrganizationEntry.SelectedOrganizationEventArgs"/> instance containing the event data.</param>
        private void OnOrganizationChanged(object sender, OrganizationEntry.SelectedOrganizationEventArgs args)
        {
            // The picker's items are replaced by the roles of the newly chosen organizations, with
            // Guids from _currentSelection ticked again, inside ExecuteLongOperation.
            this.ExecuteLongOperation(() => frmUserFuncRoles.Items = SelectItems(GetRolesAndContactsByOrganizationCommand.GetRolesAndContacts(FuncRoleType.Role, new SecurityRight[0],
                                                                                    args.Items), _currentSelection));
        }

        /// <summary>
        /// Menu Members of Opening
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuMembersOf_Opening(object sender, CancelEventArgs e)
        {
            var menu = sender as ContextMenuStrip;
            var data = frmUserFuncRoles.SelectedItem;
            // Opening is cancelled when no row is selected or the row is a user, so the menu
            // appears only for roles and teams.
            if (data == null || (data != null && data.Type == FuncRoleType.User))
            {
                e.Cancel = true;
                return;
            }
            muViewMembersOfRole.Enabled = data.Type != FuncRoleType.User;
            // For example, a role named Nurses gives "View the members of Role: Nurses".
            muViewMembersOfRole.Text = String.Format("View the members of {0}: {1}", data.Type, data.Name);
            menu.Items.Add(muViewMembersOfRole);
        }

        private void muViewMembersOfRoleTeam_Click(object sender, EventArgs e)
        {
            // The selection is read again at click time, separately from the opening handler.
            var data = frmUserFuncRoles.SelectedItem;
            if (data == null)
            {
                return;
            }
            // Shown modally and disposed once it closes.
            using (var frm = new ViewRoleTeamMembersDlg(data))
            {
                frm.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the organization filter at the top, the info label and OK and Cancel buttons at
        /// the bottom, and the picker filling the space between. OK starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            frmUserFuncRoles = new UserFuncRolesFrm();
            pnlBottom = new Panel();
            lblInfo = new Label();
            btnCancel = new RadButton();
            btnOk = new RadButton();
            muViewMembersOfRole = new ToolStripMenuItem();
            pnlTop = new Panel();
            cboOrganization = new OrganizationEntry();
            pnlTop.SuspendLayout();
            pnlBottom.SuspendLayout();
            ((ISupportInitialize)btnCancel).BeginInit();
            ((ISupportInitialize)btnOk).BeginInit();
            contentPanel.SuspendLayout();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(frmUserFuncRoles);
            contentPanel.Controls.Add(pnlBottom);
            contentPanel.Controls.Add(pnlTop);
            contentPanel.Margin = new Padding(0);
            contentPanel.Padding = new Padding(0, 0, 0, 12);
            contentPanel.Size = new Size(657, 655);
            // 
            // pnlTop
            // 
            pnlTop.BackColor = Color.White;
            pnlTop.Controls.Add(cboOrganization);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(657, 24);
            pnlTop.Margin = new Padding(0, 0, 0, 10);
            pnlTop.TabIndex = 1;
            // 
            // cboOrganization
            // 
            cboOrganization.PreferedControls = MultiSelectEntry.ControlsType.WinForms;
            cboOrganization.Dock = DockStyle.Fill;
            cboOrganization.Location = new Point(86, 6);
            cboOrganization.Margin = new Padding(0, 0, 0, 10);
            cboOrganization.Name = "cboOrganization";
            cboOrganization.Size = new Size(169, 22);
            cboOrganization.TabIndex = 0;
            cboOrganization.EmptyListText = "-- Click to Select Organization --";
            cboOrganization.Text = String.Empty;
            // 
            // pnlBottom
            // 
            pnlBottom.BackColor = Color.White;
            pnlBottom.Controls.Add(lblInfo);
            pnlBottom.Controls.Add(btnCancel);
            pnlBottom.Controls.Add(btnOk);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Location = new Point(0, 574);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(657, 69);
            pnlBottom.TabIndex = 4;
            // 
            // lblInfo
            // 
            lblInfo.AutoSize = true;
            lblInfo.Location = new Point(30, 7);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(209, 39);
            lblInfo.TabIndex = 24;
            lblInfo.Text = "Select the Recipients of the notification.\r\nYou may right click a Role or Team to view\r\nits members.";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(526, 15);
            btnCancel.Name = "btnCancel";
            btnCancel.Padding = new Padding(4, 0, 0, 0);
            btnCancel.Size = new Size(109, 34);
            btnCancel.TabIndex = 22;
            btnCancel.Text = "Cancel";
            btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOk.Enabled = false;
            btnOk.Location = new Point(401, 15);
            btnOk.Name = "btnOk";
            btnOk.Padding = new Padding(4, 0, 0, 0);
            btnOk.Size = new Size(109, 34);
            btnOk.TabIndex = 21;
            btnOk.Text = "OK";
            btnOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnOk.Click += BtnOk_Click;
            btnOk.DialogResult = DialogResult.OK;
            // 
            // muViewMembersOfRole
            // 
            muViewMembersOfRole.Name = "muViewMembersOfRole";
            muViewMembersOfRole.Size = new Size(214, 22);
            muViewMembersOfRole.Text = "View members of this Role";
            muViewMembersOfRole.Click += muViewMembersOfRoleTeam_Click;
            // 
            // frmUserFuncRoles
            // 
            frmUserFuncRoles.Dock = DockStyle.Fill;
            frmUserFuncRoles.Location = new Point(0, 0);
            frmUserFuncRoles.Margin = new Padding(0);
            frmUserFuncRoles.Name = "frmUserFuncRoles";
            frmUserFuncRoles.TabIndex = 0;
            // 
            // NotificationUserRoleTeamDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Caption = "NotificationUserRoleTeamDialog";
            ClientSize = new Size(669, 711);
            Name = "NotificationUserRoleTeamDialog";
            Text = "NotificationUserRoleTeamDialog";
            Controls.SetChildIndex(contentPanel, 0);
            contentPanel.ResumeLayout(false);
            pnlTop.ResumeLayout(true);
            pnlBottom.ResumeLayout(false);
            pnlBottom.PerformLayout();
            ((ISupportInitialize)btnCancel).EndInit();
            ((ISupportInitialize)btnOk).EndInit();
            ResumeLayout(false);
        }
    }
}
