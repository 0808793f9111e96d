/*
 * Shows the members of a role or team in a read-only two-column list of name and title. The
 * constructor builds the caption from the role's name, title and organization. It takes the
 * organization id from the current facility, else the current pharmacy, else the current
 * organization. It then fetches the members for the role's Guid in that organization, fills the
 * list and sorts by name and then title. On each resize the two columns share the list width in
 * proportion to their minimum widths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Notifications
{
    /// <summary>
    /// Used to view the members of a person or team.
    /// </summary>
    public class ViewRoleTeamMembersDlg : SkinnedFormBase
    {
        private IContainer components;
        private RadListView lvItems;

        /// <summary>
        /// The column for the name.
        /// </summary>
        private readonly ListViewDetailColumn _colName = new ListViewDetailColumn("colName", "Name")
            {
                MinWidth = 100,
                AutoSizeMode = ListViewBestFitColumnMode.AllCellsExceptHeader
            };
        /// <summary>
        /// The column for the title of the person.
        /// </summary>
        private readonly ListViewDetailColumn _colTitle = new ListViewDetailColumn("colTitle", "Title")
            {
                MinWidth = 100,
                AutoSizeMode = ListViewBestFitColumnMode.AllCellsExceptHeader
            };

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewRoleTeamMembersDlg"/> class.
        /// </summary>
        public ViewRoleTeamMembersDlg(IFuncRoleSelector role)
        {
            InitializeComponent();
            Text = "View members of: " + role.Name;
            // Title and organization are appended only when non-blank, for example "View members
            // of: Nurses (Head) - North".
            Text += String.IsNullOrWhiteSpace(role.Title) ? String.Empty : " (" + role.Title + ")";
            Text += String.IsNullOrWhiteSpace(role.Organization) ? String.Empty : " - " + role.Organization;
            int organization = EnvironmentInfo.CurrentFacility != null ? EnvironmentInfo.CurrentFacility.OrganizationId
                                   : EnvironmentInfo.CurrentPharmacy != null ? EnvironmentInfo.CurrentPharmacy.OrganizationId
                                        : EnvironmentInfo.CurrentOrganization.OrganizationId;
            var dataSource = GetUsersForRoleCommand.GetUsersInfo(role.Guid, organization);
            // Columns are added before filling so each item's two subitems map by position to name
            // and title.
            lvItems.Columns.Add(_colName);
            lvItems.Columns.Add(_colTitle);
            FillListView(dataSource);
            // Name is the primary sort key and title breaks ties.
            lvItems.SortDescriptors.Add(_colName.Name, ListSortDirection.Ascending);
            lvItems.SortDescriptors.Add(_colTitle.Name, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Calculates the min width.
        /// </summary>
        /// <returns></returns>
        private int CalculateMinWidth()
        {
            // With both columns at a MinWidth of 100 the sum is 200. It is cast to int for the
            // integer arithmetic in lvlItems_Resize.
            return (int)lvItems.Columns.Select(c => c.MinWidth).Sum();
        }

        /// <summary>
        /// Handles the Resize event of the lvlItems control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lvlItems_Resize(object sender, System.EventArgs e)
        {
            // Avoids dividing by a zero sum while no columns exist, since Resize can fire from
            // InitializeComponent before the constructor adds them.
            if (lvItems.Columns.Count == 0) return;
            int min = CalculateMinWidth();
            // Ten pixels are held back from the list width before sharing it out.
            int vWidth = lvItems.Width - 10;
            foreach (var col in lvItems.Columns)
            {
                // Multiplying before dividing keeps integer precision, for example a width of 650
                // gives 640 * 100 / 200 = 320 per column.
                col.Width = vWidth * col.MinWidth / min;
            }
        }

        /// <summary>
        /// Fills the list view.
        /// </summary>
        /// <param name="items">The items.</param>
        private void FillListView(IEnumerable<ContactInfo> items)
        {
            try
            {
                // Paired with EndUpdate in finally so the list resumes drawing even if building
                // the items throws.
                lvItems.BeginUpdate();
                var data = items.Select(fc =>
                    {
                        var item = new ListViewDataItem();
                        // The displayed name is the first and last name joined by one space.
                        item.SubItems.Add(fc.FirstName + " " + fc.LastName);
                        item.SubItems.Add(fc.Title);
                        return item;
                    }).ToArray();
                lvItems.Items.AddRange(data);
            }
            finally
            {
                lvItems.EndUpdate();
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
        /// The list is docked to fill the content panel, and its Resize event drives the
        /// proportional column widths.
        /// </summary>
        private void InitializeComponent()
        {
            lvItems = new RadListView();
            contentPanel.SuspendLayout();
            ((ISupportInitialize)lvItems).BeginInit();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(lvItems);
            contentPanel.Size = new Size(640, 420);
            // 
            // lvItems
            // 
            lvItems.AllowColumnReorder = false;
            lvItems.AllowEdit = false;
            lvItems.AllowRemove = false;
            lvItems.Dock = DockStyle.Fill;
            lvItems.EnableColumnSort = true;
            lvItems.EnableFiltering = true;
            lvItems.EnableSorting = true;
            lvItems.HeaderHeight = 24F;
            lvItems.ImageScalingSize = new Size(32, 32);
            lvItems.ItemSpacing = -1;
            lvItems.Location = new Point(8, 0);
            lvItems.Name = "lvItems";
            lvItems.ShowGridLines = true;
            lvItems.Size = new Size(632, 408);
            lvItems.TabIndex = 6;
            lvItems.ViewType = ListViewType.DetailsView;
            lvItems.Resize += lvlItems_Resize;
            // 
            // ViewRoleTeamMembersDlg
            // 
            MinimumSize = new Size(300, 300);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Caption = "ViewRoleTeamMembersDlg";
            ClientSize = new Size(652, 476);
            Name = "ViewRoleTeamMembersDlg";
            Text = "ViewRoleTeamMembersDlg";
            contentPanel.ResumeLayout(false);
            ((ISupportInitialize)lvItems).EndInit();
            ResumeLayout(false);
        }
    }
}
