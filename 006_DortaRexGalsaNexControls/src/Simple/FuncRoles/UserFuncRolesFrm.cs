/*
 * A WinForms user control that lists users, roles and teams from a caller-supplied set of
 * IFuncRoleSelector items in a Telerik list view. Users can tick items and filter them by type,
 * search text or ticked state, and can optionally see the resulting users in a second list. Init
 * must run first: it builds columns, groups, sort order and filters, fills both lists and restores
 * the saved filter flags. Ticking an item writes Selected back onto the item, raises
 * SelectedItemsChanged and recomputes the side list, which expands ticked roles and teams into
 * their active linked users in a background operation. The filter flags are saved under a
 * preferences key when the handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.UserPreferences;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace DortaRex.GalsaNex.Controls.Simple.FuncRoles
{
   public class UserFuncRolesFrm : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// The item types currently shown. This starts from the saved preferences or from Init's
      /// filters, and changes as the type check boxes are toggled.
      /// </summary>
      private FuncRoleType _filters;
      /// <summary>
      /// The columns Init enabled. CreateListViewItem and FilterItems read this, so it must be set
      /// before the list is filled.
      /// </summary>
      private FuncRoleColumns _columns;
      private IEnumerable<IFuncRoleSelector> _items;
      /// <summary>
      /// The three type groups are created once and reused; GetGroupByFuncRoleType hands them out
      /// only when groups are shown.
      /// </summary>
      private readonly ListViewDataItemGroup _grUser = new ListViewDataItemGroup("Users");
      private readonly ListViewDataItemGroup _grRoles = new ListViewDataItemGroup("Roles");
      private readonly ListViewDataItemGroup _grTeams = new ListViewDataItemGroup("Teams");
      private bool _showGroups;
      private bool _showSelection;
      private string _preferencesKey;
      /// <summary>
      /// Each FilterSelection call increments this, so a background role lookup that finishes after
      /// a newer call can tell its result is stale and drop it.
      /// </summary>
      private int _selectionVersion;
      private const string FILTERS_KEY = "Filters";
      /// <summary>
      /// Raised with the current ticked items after any tick change or replacement of Items.
      /// </summary>
      public event EventHandler<FuncRoleSelectedItemsEventArgs> SelectedItemsChanged;
      /// <summary>
      /// Forwarded from the item context menu's Opening event; handlers can set Cancel to stop the
      /// menu from showing.
      /// </summary>
      public event CancelEventHandler ContextMenuOpening;

      public UserFuncRolesFrm()
      {
         InitializeComponent();
      }

      /// <summary>
      /// The order of steps matters. Columns and _columns are set before FillListView because each
      /// item gets one sub-item per enabled column. Groups exist before items are assigned to them.
      /// InitFilters comes last so that its check box assignments happen before its handlers are
      /// attached.
      /// </summary>
      public void Init(FuncRoleType filters, FuncRoleColumns columns, IEnumerable<IFuncRoleSelector> items, FuncRoleColumns? sortColumns = null, bool showIcons = false, bool showGroups = false, bool showSelection = false, string preferencesKey = null)
      {
         _showGroups = showGroups;
         _showSelection = showSelection;
         _preferencesKey = preferencesKey;

         if (showIcons)
         {
            ilItemImages.Images.Add("user", Properties.Resources.fa_user2);
            ilItemImages.Images.Add("role", Properties.Resources.fa_role);
            ilItemImages.Images.Add("team", Properties.Resources.fa_users);
         }

         if ((columns & FuncRoleColumns.Name) != FuncRoleColumns.None)
         {
            lvItems.Columns.Add(colName);
         }

         // The Name column alone doesn't count, so a list showing only names hides its column
         // headers and grid lines.
         var hasVisibleColumn = false;
         if ((columns & FuncRoleColumns.Title) != FuncRoleColumns.None)
         {
            colTitle.HeaderText = GetTitleColumnHeaderText(filters);
            lvItems.Columns.Add(colTitle);
            hasVisibleColumn = true;
         }

         if ((columns & FuncRoleColumns.Organization) != FuncRoleColumns.None)
         {
            lvItems.Columns.Add(colOrg);
            hasVisibleColumn = true;
         }

         lvItems.ShowColumnHeaders = hasVisibleColumn;
         lvItems.ShowGridLines = hasVisibleColumn;

         _columns = columns;

         // With groups on, items fall under Users, Roles and Teams; with groups off, the custom
         // comparer is used instead, which also lists ticked items first.
         if (_showGroups)
         {
            if (filters.HasFlag(FuncRoleType.User))
            {
               lvItems.Groups.Add(_grUser);
            }

            if (filters.HasFlag(FuncRoleType.Role))
            {
               lvItems.Groups.Add(_grRoles);
            }

            if (filters.HasFlag(FuncRoleType.Team))
            {
               lvItems.Groups.Add(_grTeams);
            }
         }
         else
         {
            lvItems.ListViewElement.DataView.Comparer = new UserFuncRoleComparer(lvItems.ListViewElement) { NameColumn = colName.Name, TitleColumn = colTitle.Name, OrganizationColumn = colOrg.Name };
         }

         // A sort descriptor is added only for a column that is both requested and shown; for
         // example, sortColumns Name|Organization with columns Name|Title adds only the name
         // descriptor.
         if (sortColumns != null)
         {
            if ((sortColumns & columns & FuncRoleColumns.Name) != FuncRoleColumns.None)
            {
               lvItems.SortDescriptors.Add(new Telerik.WinControls.Data.SortDescriptor(colName.Name, ListSortDirection.Ascending));
            }

            if ((sortColumns & columns & FuncRoleColumns.Title) != FuncRoleColumns.None)
            {
               lvItems.SortDescriptors.Add(new Telerik.WinControls.Data.SortDescriptor(colTitle.Name, ListSortDirection.Ascending));
            }

            if ((sortColumns & columns & FuncRoleColumns.Organization) != FuncRoleColumns.None)
            {
               lvItems.SortDescriptors.Add(new Telerik.WinControls.Data.SortDescriptor(colOrg.Name, ListSortDirection.Ascending));
            }
         }

         _items = items;

         FillListView(_items);

         // The selection panel is attached to the split container only here; the designer leaves
         // it out.
         chkSelection.Visible = _showSelection;
         if (_showSelection)
         {
            sptMain.SplitPanels.Add(pnlSelection);
            lvSelection.Columns.Add(colSelected);
            FillSelectionListView(_items);
         }

         InitFilters(filters);
      }

      private void InitFilters(FuncRoleType filters)
      {
         chkUsers.Visible = filters.HasFlag(FuncRoleType.User);
         chkRoles.Visible = filters.HasFlag(FuncRoleType.Role);
         chkTeams.Visible = filters.HasFlag(FuncRoleType.Team);

         // Each check box is visible according to the types Init allowed, while its checked state
         // follows the saved preference, and the two may differ.
         _filters = GetPreselectedFilters(filters);

         _grUser.Visible = chkUsers.Checked = _filters.HasFlag(FuncRoleType.User);
         _grRoles.Visible = chkRoles.Checked = _filters.HasFlag(FuncRoleType.Role);
         _grTeams.Visible = chkTeams.Checked = _filters.HasFlag(FuncRoleType.Team);

         chkUsers.CheckStateChanged += OnFilterChanged;
         chkRoles.CheckStateChanged += OnFilterChanged;
         chkTeams.CheckStateChanged += OnFilterChanged;
         // The handlers are attached after the Checked assignments above, so restoring the saved
         // state doesn't fire OnFilterChanged.
         chkSelection.CheckStateChanged += (s, e) => FilterItems(_filters, txtSearch.Text, chkSelection.Checked);
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         // The filter predicate is first applied on load, once the saved filters and the search
         // box are in place.
         FilterItems(_filters, txtSearch.Text, chkSelection.Checked);

         if (_showSelection)
         {
            FilterSelection(SelectedItems);
         }
      }

      protected override void OnHandleDestroyed(EventArgs e)
      {
         base.OnHandleDestroyed(e);

         // The filters are saved when the handle goes away, which needs both PreferencesProvider
         // and a preferences key.
         SaveSelectedFilters(_filters);
      }

      /// <summary>
      /// Groups the items that have an organization id by that id, and names each group after the
      /// first item's Organization text; items without an id get no group.
      /// </summary>
      private IDictionary<int, ListViewDataItemGroup> CreateOrgGroups(IEnumerable<IFuncRoleSelector> items)
      {
         return items
            .Where(fs => fs.OrganizationId != null)
            .GroupBy(fs => fs.OrganizationId.Value)
            .ToDictionary(g => g.Key, g => new ListViewDataItemGroup(g.First().Organization));
      }

      public IEnumerable<IFuncRoleSelector> Items
      {
         get => _items;
         // Replacing the items refills both lists and raises SelectedItemsChanged, since the
         // ticked set now comes from the new items.
         set
         {
            _items = value;
            FillListView(_items);

            if (_showSelection)
            {
               FillSelectionListView(_items);
               FilterSelection(SelectedItems);
            }

            OnSelectedItemsChanged();
         }
      }

      public bool ContextMenuEnabled { get; set; }

      public IFuncRoleSelector SelectedItem => lvItems.SelectedItem.Value as IFuncRoleSelector;

      /// <summary>
      /// Evaluated lazily on each read, so it reflects the items' current Selected flags.
      /// </summary>
      public IEnumerable<IFuncRoleSelector> SelectedItems => _items.Where(fc => fc.Selected);

      /// <summary>
      /// Builds the header from the types in play. For example, User|Role gives
      /// "Title/Description", Role alone gives "Description", and no types give an empty string.
      /// </summary>
      private string GetTitleColumnHeaderText(FuncRoleType filters)
      {
         var headerText = new List<string>();
         if ((filters & FuncRoleType.User) != FuncRoleType.None)
         {
            headerText.Add("Title");
         }
         if ((filters & (FuncRoleType.Role | FuncRoleType.Team)) != FuncRoleType.None)
         {
            headerText.Add("Description");
         }

         return string.Join("/", headerText);
      }

      /// <summary>
      /// The check handler is detached while items are added, so setting each item's initial
      /// CheckState can't write back into the model or raise SelectedItemsChanged. The finally
      /// block reattaches it even if building an item throws.
      /// </summary>
      private void FillListView(IEnumerable<IFuncRoleSelector> items)
      {
         try
         {
            lvItems.BeginUpdate();
            lvItems.ItemCheckedChanged -= OnItemCheckStateChanged;
            lvItems.Items.Clear();

            lvItems.Items.AddRange(items
               .Select(CreateListViewItem)
               .ToArray());
         }
         finally
         {
            lvItems.ItemCheckedChanged += OnItemCheckStateChanged;
            lvItems.EndUpdate();

            lvItems.ExpandAll();
         }
      }

      /// <summary>
      /// Holds only users: each item's Value is the user's Guid, placed under that user's
      /// organization group. FilterSelection later narrows the list to the selected users.
      /// </summary>
      private void FillSelectionListView(IEnumerable<IFuncRoleSelector> items)
      {
         try
         {
            lvSelection.BeginUpdate();
            lvSelection.Items.Clear();

            if (lvSelection.Groups.Count > 0)
            {
               lvSelection.Groups.Clear();
            }

            var groups = CreateOrgGroups(items);
            lvSelection.Groups.AddRange(groups.Select(kv => kv.Value).ToArray());

            lvSelection.Items.AddRange(items
               .Where(fc => fc.Type == FuncRoleType.User)
               .Select(fc =>
               {
                  var i = new ListViewDataItem(fc.Guid) { Group = groups[fc.OrganizationId.Value], Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point) };
                  i.SubItems.Add(fc.Name);
                  return i;
               })
               .ToArray()
            );
         }
         finally
         {
            lvSelection.EndUpdate();
            lvSelection.ExpandAll();
         }
      }

      /// <summary>
      /// The item's Value is the selector itself, which the filter, the comparer and the check
      /// handler cast back. ImageIndex is the type's numeric value shifted right by one bit.
      /// Without groups, roles and teams are drawn bold so they stand apart from users.
      /// </summary>
      private ListViewDataItem CreateListViewItem(IFuncRoleSelector fc)
      {
         var lvi = new ListViewDataItem(fc)
         {
            CheckState = fc.Selected ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off,
            ImageIndex = (int)fc.Type >> 1,
            Group = GetGroupByFuncRoleType(fc.Type),
            Font = new Font("Microsoft Sans Serif", 8.25F, (!_showGroups && (fc.Type == FuncRoleType.Role || fc.Type == FuncRoleType.Team)) ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point)
         };

         // Sub-items are added in the same order Init added the columns, so each value lands under
         // its own header.
         if ((_columns & FuncRoleColumns.Name) != FuncRoleColumns.None)
         {
            lvi.SubItems.Add(fc.Name);
         }

         if ((_columns & FuncRoleColumns.Title) != FuncRoleColumns.None)
         {
            lvi.SubItems.Add(fc.Title);
         }

         if ((_columns & FuncRoleColumns.Organization) != FuncRoleColumns.None)
         {
            lvi.SubItems.Add(fc.Organization);
         }

         return lvi;
      }

      /// <summary>
      /// Returns null when groups are off, or when the type is not exactly one of the three single
      /// flags.
      /// </summary>
      private ListViewDataItemGroup GetGroupByFuncRoleType(FuncRoleType funcRoleType)
      {
         if (!_showGroups)
         {
            return null;
         }

         if (funcRoleType == FuncRoleType.User)
         {
            return _grUser;
         }

         if (funcRoleType == FuncRoleType.Role)
         {
            return _grRoles;
         }

         if (funcRoleType == FuncRoleType.Team)
         {
            return _grTeams;
         }

         return null;
      }

      /// <summary>
      /// Copies the tick state onto the model object, then notifies listeners and refreshes the
      /// selected-users list.
      /// </summary>
      private void OnItemCheckStateChanged(object sender, ListViewItemEventArgs e)
      {
         var item = e.Item;
         ((IFuncRoleSelector)item.Value).Selected = item.CheckState == Telerik.WinControls.Enumerations.ToggleState.On;
         OnSelectedItemsChanged();
         if (_showSelection)
         {
            FilterSelection(SelectedItems);
         }
      }

      /// <summary>
      /// Users picked directly are collected at once. For ticked roles and teams, the linked users
      /// with active links are fetched in a background operation, and the result is applied on the
      /// UI thread through Invoke. The version check drops that result if another call started in
      /// the meantime. The set removes duplicates, so a user picked directly and also linked to a
      /// role appears once.
      /// </summary>
      private void FilterSelection(IEnumerable<IFuncRoleSelector> selectedItems)
      {
         var version = ++_selectionVersion;
         var selectedUsers = selectedItems
            .Where(fs => fs.Type == FuncRoleType.User)
            .Select(fs => fs.Guid)
            .ToList();

         var selectedRoles = selectedItems
            .Where(fs => (fs.Type == FuncRoleType.Role || fs.Type == FuncRoleType.Team))
            .Select(fs => fs.Guid);

         // With no roles or teams ticked there is nothing to look up, so the filter is applied
         // immediately on the calling thread.
         if (selectedRoles.Any())
         {
            this.AsyncExecuteLongOperation(() =>
            {
               selectedRoles.ForEach(roleId => selectedUsers.AddRange(DataCache.GetUsersLinkedToRole(roleId).Where(u => u.IsLinkActive).Select(u => u.UserId)));

               Invoke(new Action(() =>
               {
                  if (version != _selectionVersion)
                  {
                     return;
                  }

                  var selection = selectedUsers.ToSet();

                  try
                  {
                     lvSelection.BeginUpdate();

                     lvSelection.FilterPredicate = item => selection.Contains((Guid)item.Value);
                     // Each organization group is shown only when it has items.
                     lvSelection.Groups.ForEach(g => g.Visible = g.Items.Any());
                  }
                  finally
                  {
                     lvSelection.EndUpdate();
                     lvSelection.ExpandAll();
                  }
               }));
            });
         }
         else
         {
            var selection = selectedUsers.ToSet();

            try
            {
               lvSelection.BeginUpdate();

               lvSelection.FilterPredicate = item => selection.Contains((Guid)item.Value);
               // Same group visibility rule as in the background path.
               lvSelection.Groups.ForEach(g => g.Visible = g.Items.Any());
            }
            finally
            {
               lvSelection.EndUpdate();
               lvSelection.ExpandAll();
            }
         }
      }

      /// <summary>
      /// Builds the predicate for the main list. An item must be of a shown type, and must be
      /// ticked when onlySelected is set. With a non-blank search, it must also contain the search
      /// text, ignoring case, in Name or Title, each checked only when that column is enabled. For
      /// example, the search "adm" keeps a user named "Admin", but hides every role if Roles is
      /// unchecked. The organization column is not searched.
      /// </summary>
      private void FilterItems(FuncRoleType filter, string search, bool onlySelected = false)
      {
         try
         {
            lvItems.BeginUpdate();

            lvItems.FilterPredicate = item =>
            {
               if (!(item.Value is IFuncRoleSelector funcRoleSelector))
               {
                  return false;
               }

               if (onlySelected && !funcRoleSelector.Selected)
               {
                  return false;
               }

               var typeMatched = (funcRoleSelector.Type & filter) != 0;
               // A blank search leaves only the type test, and a type mismatch ends the check
               // before any text is compared.
               if (string.IsNullOrWhiteSpace(search) || !typeMatched)
               {
                  return typeMatched;
               }

               var match = false;
               if ((_columns & FuncRoleColumns.Name) != FuncRoleColumns.None && !string.IsNullOrWhiteSpace(funcRoleSelector.Name))
               {
                  match = funcRoleSelector.Name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
                  if (match)
                  {
                     return true;
                  }
               }

               if ((_columns & FuncRoleColumns.Title) != FuncRoleColumns.None && !string.IsNullOrWhiteSpace(funcRoleSelector.Title))
               {
                  match = funcRoleSelector.Title.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
               }

               return match;
            };
         }
         finally
         {
            lvItems.EndUpdate();
            lvItems.ExpandAll();
         }
      }

      private void OnFilterChanged(object sender, EventArgs eventArgs)
      {
         if (!(sender is RadCheckBox checkbox))
         {
            return;
         }

         // Each check box's Tag carries its FuncRoleType, set in InitializeComponent.
         var funcRoleType = (FuncRoleType)checkbox.Tag;
         // Checking ORs the flag in. Unchecking XORs it out, which clears a flag that was set: for
         // example, User|Role with Roles unchecked becomes User.
         _filters = checkbox.Checked ? _filters | funcRoleType : _filters ^ funcRoleType;

         var grItems = GetGroupByFuncRoleType(funcRoleType);
         if (grItems != null)
         {
            grItems.Visible = checkbox.Checked;
         }

         FilterItems(_filters, txtSearch.Text, chkSelection.Checked);

         // The combined header text depends on which types are shown, so it is rebuilt after each
         // change.
         if ((_columns & FuncRoleColumns.Title) != FuncRoleColumns.None)
         {
            colTitle.HeaderText = GetTitleColumnHeaderText(_filters);
         }
      }

      private void OnSearchStringChanged(object sender, EventArgs eventArgs)
      {
         FilterItems(_filters, txtSearch.Text, chkSelection.Checked);
      }

      private void OnSelectedItemsChanged()
      {
         SelectedItemsChanged?.Invoke(this, new FuncRoleSelectedItemsEventArgs { Items = SelectedItems });
      }

      /// <summary>
      /// Sums the column minimum widths. For example, the three main columns give 170 + 120 + 100 =
      /// 390, plus 100 for the selection column when it is shown, for 490.
      /// </summary>
      public int CalculateMinWidth()
      {
         var width = CalculateMinWidth(lvItems);
         if (_showSelection)
         {
            width += CalculateMinWidth(lvSelection);
         }

         return width;
      }

      private int CalculateMinWidth(RadListView listView)
      {
         return (int)listView.Columns.Select(c => c.MinWidth).Sum();
      }

      private void listView_Resize(object sender, EventArgs e)
      {
         var listView = sender as RadListView;
         if (listView.Columns.Count == 0)
         {
            return;
         }

         // Reserves a fixed strip for the scrollbar, wider when check boxes are shown, then shares
         // the rest among the columns in proportion to their minimum widths. For a list 500 wide
         // without check boxes and with the three main columns, 480 is split as 480*170/390 ≈
         // 209.2, then 147.7 and 123.1.
         var scrollW = listView.ShowCheckBoxes ? 36 : 20;
         var totMinWidths = CalculateMinWidth(listView);
         var w = listView.Width - scrollW;

         foreach (var col in listView.Columns)
         {
            col.Width = w * col.MinWidth / totMinWidths; ;
         }
      }

      private void lvItems_ItemMouseDown(object sender, ListViewItemMouseEventArgs e)
      {
         // The clicked item is selected before the menu shows, so ContextMenuOpening handlers can
         // read it through SelectedItem.
         if (e.OriginalEventArgs.Button == MouseButtons.Right && ContextMenuEnabled)
         {
            lvItems.SelectedItem = e.Item;
            mnuContextItem.Show(lvItems, lvItems.PointToClient(Control.MousePosition));
         }
      }

      private void ContextMenu_Opening(object sender, CancelEventArgs e)
      {
         ContextMenuOpening?.Invoke(sender, e);
      }

      #region Preferences

      /// <summary>
      /// Static, so one provider serves every instance. When it is null or no key was given,
      /// filters are neither saved nor restored.
      /// </summary>
      public static IUserPreferencesProvider PreferencesProvider { get; set; }

      private void SaveSelectedFilters(FuncRoleType filters)
      {
         if (PreferencesProvider == null || string.IsNullOrWhiteSpace(_preferencesKey))
         {
            return;
         }

         // Stored under the key plus "_Filters", as the enum's string form, which
         // GetPreselectedFilters parses back.
         PreferencesProvider.SetValue(_preferencesKey + "_" + FILTERS_KEY, _filters.ToString());
      }

      private FuncRoleType GetPreselectedFilters(FuncRoleType defaultFilters)
      {
         if (PreferencesProvider == null || string.IsNullOrWhiteSpace(_preferencesKey))
         {
            return defaultFilters;
         }

         var filtersString = PreferencesProvider.GetValue(_preferencesKey + "_" + FILTERS_KEY);
         if (string.IsNullOrWhiteSpace(filtersString))
         {
            return defaultFilters;
         }

         // A blank stored value falls back to the defaults passed in; otherwise the text is parsed
         // as flags, with None given as the fallback.
         return EnumExtensions.TryParseFlags(filtersString, FuncRoleType.None);
      }

      #endregion Preferences

      #region Designer

      private System.ComponentModel.IContainer components;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// The columns and the selection panel are created here but attached in Init; only the item
      /// panel joins the split container here.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.txtSearch = new SearchTextBox();
         this.pnlSearch = new Telerik.WinControls.UI.RadPanel();
         this.lblFilter = new RadLabel();
         this.chkUsers = new RadCheckBox();
         this.chkRoles = new RadCheckBox();
         this.chkTeams = new RadCheckBox();
         this.chkSelection = new RadCheckBox();
         this.pnlFilter = new Telerik.WinControls.UI.RadPanel();
         this.ilItemImages = new System.Windows.Forms.ImageList();
         this.colName = new Telerik.WinControls.UI.ListViewDetailColumn("colName");
         this.colTitle = new Telerik.WinControls.UI.ListViewDetailColumn("colTitle");
         this.colOrg = new Telerik.WinControls.UI.ListViewDetailColumn("colOrg");
         this.lvItems = new Telerik.WinControls.UI.RadListView();
         this.pnlItems = new Telerik.WinControls.UI.SplitPanel();
         this.pnlSelection = new Telerik.WinControls.UI.SplitPanel();
         this.lvSelection = new Telerik.WinControls.UI.RadListView();
         this.colSelected = new Telerik.WinControls.UI.ListViewDetailColumn("colSelected");
         this.sptMain = new Telerik.WinControls.UI.RadSplitContainer();
         this.mnuContextItem = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.toolTip = new System.Windows.Forms.ToolTip(this.components);
         this.pnlSearch.SuspendLayout();
         this.pnlFilter.SuspendLayout();
         this.pnlSelection.SuspendLayout();
         this.sptMain.SuspendLayout();
         this.mnuContextItem.SuspendLayout();
         this.SuspendLayout();
         // 
         // txtSearch
         // 
         this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
         this.txtSearch.Name = "txtSearch";
         this.txtSearch.TabIndex = 0;
         this.txtSearch.Margin = new System.Windows.Forms.Padding(4);
         this.txtSearch.NullText = "Search";
         this.txtSearch.TextChanged += new System.EventHandler(this.OnSearchStringChanged);
         // 
         // pnlSearch
         // 
         this.pnlSearch.Size = new System.Drawing.Size(150, 30);
         this.pnlSearch.Controls.Add(this.txtSearch);
         this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
         this.pnlSearch.Name = "pnlSearch";
         // 
         // pnlFilter
         // 
         this.lblFilter.AutoSize = true;
         this.lblFilter.Dock = System.Windows.Forms.DockStyle.Left;
         this.lblFilter.Name = "lblFilter";
         this.lblFilter.TabStop = false;
         this.lblFilter.Text = "Show:";
         this.lblFilter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
         this.chkUsers.AutoSize = true;
         this.chkUsers.Dock = System.Windows.Forms.DockStyle.Left;
         this.chkUsers.Tag = FuncRoleType.User;
         this.chkUsers.Name = "chkUsers";
         this.chkUsers.Text = "Users";
         this.chkUsers.TabIndex = 1;
         this.chkUsers.Margin = new System.Windows.Forms.Padding(0, 0, 4, 8);
         this.chkRoles.AutoSize = true;
         this.chkRoles.Dock = System.Windows.Forms.DockStyle.Left;
         this.chkRoles.Tag = FuncRoleType.Role;
         this.chkRoles.Name = "chkRoles";
         this.chkRoles.Text = "Roles";
         this.chkRoles.TabIndex = 2;
         this.chkRoles.Margin = new System.Windows.Forms.Padding(0, 0, 4, 8);
         this.chkTeams.AutoSize = true;
         this.chkTeams.Dock = System.Windows.Forms.DockStyle.Left;
         this.chkTeams.Tag = FuncRoleType.Team;
         this.chkTeams.Name = "chkTeams";
         this.chkTeams.Text = "Teams";
         this.chkTeams.TabIndex = 3;
         this.chkTeams.Margin = new System.Windows.Forms.Padding(0, 0, 4, 8);
         this.chkSelection.AutoSize = true;
         this.chkSelection.Dock = System.Windows.Forms.DockStyle.Left;
         this.chkSelection.Name = "chkSelection";
         this.chkSelection.Text = "Selected Only";
         this.chkSelection.TabIndex = 3;
         this.chkSelection.Margin = new System.Windows.Forms.Padding(0, 0, 4, 8);
         this.pnlFilter.Controls.Add(this.chkSelection);
         this.pnlFilter.Controls.Add(this.chkTeams);
         this.pnlFilter.Controls.Add(this.chkRoles);
         this.pnlFilter.Controls.Add(this.chkUsers);
         this.pnlFilter.Controls.Add(this.lblFilter);
         this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
         this.pnlFilter.Name = "pnlFilter";
         this.pnlFilter.Size = new System.Drawing.Size(150, 20);
         // 
         // colName
         // 
         this.colName.HeaderText = "Name";
         this.colName.MinWidth = 170F;
         // 
         // colTitle
         // 
         this.colTitle.HeaderText = "Title";
         this.colTitle.MinWidth = 120F;
         // 
         // colOrg
         // 
         this.colOrg.HeaderText = "Organization";
         this.colOrg.MinWidth = 100F;
         // 
         // lvItems
         // 
         this.lvItems.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lvItems.FullRowSelect = true;
         this.lvItems.MultiSelect = false;
         this.lvItems.Name = "lvItems";
         this.lvItems.TabIndex = 4;
         this.lvItems.ImageList = this.ilItemImages;
         this.lvItems.ViewType = Telerik.WinControls.UI.ListViewType.DetailsView;
         this.lvItems.ShowCheckBoxes = true;
         this.lvItems.ShowGridLines = true;
         this.lvItems.ImageScalingSize = new System.Drawing.Size(32, 32);
         this.lvItems.EnableSorting = true;
         this.lvItems.EnableColumnSort = true;
         this.lvItems.EnableCustomGrouping = true;
         this.lvItems.UseCompatibleTextRendering = true;
         this.lvItems.HeaderHeight = 24F;
         this.lvItems.EnableFiltering = true;
         this.lvItems.AllowEdit = false;
         this.lvItems.AllowColumnReorder = false;
         this.lvItems.AllowDragDrop = false;
         this.lvItems.AllowRemove = false;
         this.lvItems.ItemMouseDown += new Telerik.WinControls.UI.ListViewItemMouseEventHandler(this.lvItems_ItemMouseDown);
         this.lvItems.Resize += new System.EventHandler(this.listView_Resize);
         this.lvItems.ShowGroups = true;
         this.pnlSelection.Controls.Add(this.lvSelection);
         this.pnlSelection.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
         this.pnlSelection.SizeInfo.MinimumSize = new System.Drawing.Size(80, 100);
         this.pnlSelection.SizeInfo.AbsoluteSize = new System.Drawing.Size(120, 100);
         this.pnlItems.Controls.Add(this.lvItems);
         this.pnlItems.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
         // 
         // sptMain
         // 
         this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.sptMain.SplitPanels.Add(pnlItems);
         this.sptMain.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Relative;
         this.sptMain.Orientation = System.Windows.Forms.Orientation.Vertical;
         this.colSelected.HeaderText = "Selected Users:";
         this.colSelected.MinWidth = 100F;
         // 
         // lvSelection
         // 
         this.lvSelection.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lvSelection.FullRowSelect = false;
         this.lvSelection.MultiSelect = false;
         this.lvSelection.Name = "lvSelection";
         this.lvSelection.TabIndex = 4;
         this.lvSelection.ViewType = Telerik.WinControls.UI.ListViewType.DetailsView;
         this.lvSelection.EnableSorting = false;
         this.lvSelection.EnableColumnSort = false;
         this.lvSelection.EnableCustomGrouping = true;
         this.lvSelection.UseCompatibleTextRendering = true;
         this.lvSelection.HeaderHeight = 24F;
         this.lvSelection.EnableFiltering = true;
         this.lvSelection.AllowEdit = false;
         this.lvSelection.AllowColumnReorder = false;
         this.lvSelection.AllowDragDrop = false;
         this.lvSelection.AllowRemove = false;
         this.lvSelection.AllowShowFocusCues = false;
         this.lvSelection.Resize += new System.EventHandler(this.listView_Resize);
         this.lvSelection.ShowGroups = true;
         // 
         // mnuContextItem
         // 
         this.mnuContextItem.Name = "mnuContextItem";
         this.mnuContextItem.Size = new System.Drawing.Size(215, 26);
         this.mnuContextItem.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
         // 
         // UserFuncRolesPopup
         // 
         this.AutoSize = true;
         this.BackColor = System.Drawing.Color.WhiteSmoke;
         this.Name = "UserFuncRolesPopup";
         this.Controls.Add(this.sptMain);
         this.Controls.Add(this.pnlFilter);
         this.Controls.Add(this.pnlSearch);
         this.pnlSearch.ResumeLayout(false);
         this.pnlSearch.PerformLayout();
         this.pnlFilter.ResumeLayout(false);
         this.pnlSelection.ResumeLayout(false);
         this.sptMain.ResumeLayout(false);
         this.mnuContextItem.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      private SearchTextBox txtSearch;
      private Telerik.WinControls.UI.RadPanel pnlSearch;
      private Telerik.WinControls.UI.RadLabel lblFilter;
      private Telerik.WinControls.UI.RadCheckBox chkUsers;
      private Telerik.WinControls.UI.RadCheckBox chkRoles;
      private Telerik.WinControls.UI.RadCheckBox chkTeams;
      private Telerik.WinControls.UI.RadCheckBox chkSelection;
      private Telerik.WinControls.UI.RadPanel pnlFilter;
      private System.Windows.Forms.ImageList ilItemImages;
      private Telerik.WinControls.UI.ListViewDetailColumn colName;
      private Telerik.WinControls.UI.ListViewDetailColumn colTitle;
      private Telerik.WinControls.UI.ListViewDetailColumn colOrg;
      /// <summary>
      /// In this list each item's Value is an IFuncRoleSelector, while in lvSelection each Value is
      /// a user Guid.
      /// </summary>
      private Telerik.WinControls.UI.RadListView lvItems;
      private Telerik.WinControls.UI.ListViewDetailColumn colSelected;
      private Telerik.WinControls.UI.SplitPanel pnlSelection;
      private Telerik.WinControls.UI.RadListView lvSelection;
      private ToolTip toolTip;
      private ContextMenuStrip mnuContextItem;
      private Telerik.WinControls.UI.SplitPanel pnlItems;
      private Telerik.WinControls.UI.RadSplitContainer sptMain;
      #endregion

      /// <summary>
      /// Used only when groups are off. Ticked items sort ahead of unticked ones. Among items with
      /// the same ticked state, the first sort descriptor picks the column, which is compared with
      /// invariant culture and reversed when descending.
      /// </summary>
      private class UserFuncRoleComparer : IComparer<ListViewDataItem>
      {
         private readonly RadListViewElement _listViewElement;

         public UserFuncRoleComparer(RadListViewElement listViewElement)
         {
            _listViewElement = listViewElement;
         }

         public string TitleColumn { get; set; }
         public string NameColumn { get; set; }
         public string OrganizationColumn { get; set; }

         public int Compare(ListViewDataItem x, ListViewDataItem y)
         {
            var xVal = (IFuncRoleSelector)x.Value;
            var yVal = (IFuncRoleSelector)y.Value;
            if (xVal.Selected && !yVal.Selected)
            {
               return -1;
            }

            if (yVal.Selected && !xVal.Selected)
            {
               return 1;
            }

            foreach (var sd in _listViewElement.SortDescriptors)
            {
               var c = 0;
               if (sd.PropertyName.Equals(TitleColumn))
               {
                  c = string.Compare(xVal.Title, yVal.Title, StringComparison.InvariantCulture);
               }
               else if (sd.PropertyName.Equals(NameColumn))
               {
                  c = string.Compare(xVal.Name, yVal.Name, StringComparison.InvariantCulture);
               }
               else if (sd.PropertyName.Equals(OrganizationColumn))
               {
                  c = string.Compare(xVal.Organization, yVal.Organization, StringComparison.InvariantCulture);
               }

               // The return inside the loop means only the first descriptor is consulted. With no
               // descriptors, or one naming none of the three columns, the items compare equal.
               return c * (sd.Direction == ListSortDirection.Ascending ? 1 : -1);
            }

            return 0;
         }
      }
   }
}
