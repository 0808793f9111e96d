/*
 * A modal dialog for moving records between an available list on the left and a selected list on
 * the right, with a search box that narrows both lists. Each list view holds its own
 * ListViewDataItem for every record, but both wrappers share the same KeyValueItems tag. Which
 * list shows a record depends only on that record's Selected flag and the search text, checked by
 * filter predicates. Buttons and double-clicks flip Selected on the shared records and then
 * refresh both views. The caller's objects change in place, whichever button closes the dialog.
 */
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Simple;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class TwoWaySelectionDialog : SkinnedFormBase
    {
        /// <summary>
        /// The caller's list from InitData; DistributeItems needs it to be non-null.
        /// </summary>
        private List<KeyValueItems> _items;

        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private System.Windows.Forms.Label lblHeaderInfo;
        private SearchTextBox txtSearchBox;
        private System.Windows.Forms.TableLayoutPanel tlpRoles;
        private System.Windows.Forms.FlowLayoutPanel flpBottom;
        private System.Windows.Forms.Label lblAvailableCaption;
        private System.Windows.Forms.Label lblSelectedCaption;
        private System.Windows.Forms.TableLayoutPanel flpRigthToLeft;
        private RadButton btnLeft;
        private RadButton btnRight;
        private RadButton btnCancel;
        private RadButton btnOK;
        private RadListView lvwRightItems;
        private RadListView lvwLefttems;

        public TwoWaySelectionDialog()
        {
            InitializeComponent();
            txtSearchBox.NullText = "Search";
        }

        /// <summary>
        /// Captions and items must be set before the base ShowDialog call, because the base call
        /// blocks until the dialog closes.
        /// </summary>
        public DialogResult ShowDialog(InitData initData, Form parentForm)
        {
            Caption = initData.Title;
            this.lblHeaderInfo.Text = initData.Header;
            this.lblAvailableCaption.Text = initData.AvailableCaption;
            this.lblSelectedCaption.Text = initData.SelectedCaption;
            _items = initData.Items;

            this.DistributeItems();

            lvwLefttems.EnableFiltering = true;
            lvwRightItems.EnableFiltering = true;

            return base.ShowDialog(parentForm);
        }

        private void DistributeItems()
        {
            // Separate wrapper arrays per view share one record, so a single Selected change moves
            // the record between the views.
            var allData = _items.Select(x => new ListViewDataItem { Tag = x, Text = x.Display }).ToArray();
            lvwLefttems.Items.AddRange(allData);

            allData = _items.Select(x => new ListViewDataItem { Tag = x, Text = x.Display }).ToArray();
            lvwRightItems.Items.AddRange(allData);

            // An empty search splits the records by Selected alone.
            ApplyFilters("");
        }

        private void ApplyFilters(string search)
        {
            var searchInLowerCase = search.ToLower();
            lvwLefttems.FilterPredicate = (ListViewDataItem item) =>
            {
                // Items whose tag is not a KeyValueItems are hidden in both lists.
                if (!(item.Tag is KeyValueItems record))
                    return false;

                // Matching is a case-insensitive substring test: with search "AB", a record
                // "Cable" with Selected false appears on the left only.
                var noFilter = string.IsNullOrWhiteSpace(searchInLowerCase);
                return !record.Selected
                    && (noFilter
                          || record.Display.ToLower().Contains(searchInLowerCase));
            };


            lvwRightItems.FilterPredicate = (ListViewDataItem item) =>
            {
                if (!(item.Tag is KeyValueItems record))
                    return false;

                var noFilterString = string.IsNullOrWhiteSpace(search);
                return record.Selected
                    && (noFilterString
                          || record.Display.ToLower().Contains(searchInLowerCase));
            };
        }

        private void UpdateFiltersState()
        {
            // The predicates read mutable flags, so filtering is switched off and on again to make
            // both views evaluate them anew.
            lvwLefttems.EnableFiltering = lvwRightItems.EnableFiltering = false;
            lvwLefttems.EnableFiltering = lvwRightItems.EnableFiltering = true;

            UpdateButtonStates();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            TransferSelection(lvwLefttems, true);
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            TransferSelection(lvwRightItems, false);
        }

        /// <summary>
        /// A true flag moves selected rows to the right list; when moving left, locked records are
        /// skipped and stay selected.
        /// </summary>
        private void TransferSelection(RadListView from, bool selectionFlag)
        {
            if (from.SelectedItems.Count == 0)
                return;

            foreach (ListViewDataItem item in from.SelectedItems)
            {
                if (!(item.Tag is KeyValueItems record))
                    continue;

                if (!selectionFlag && record.CantBeDeselected)
                    continue;

                record.Selected = selectionFlag;
            }

            UpdateFiltersState();
        }

        private void txtSearchBox_TextChanged(object sender, EventArgs e)
        {
            // The old predicates captured the previous search text, so they are replaced rather
            // than refreshed.
            ApplyFilters(txtSearchBox.Text);

            UpdateButtonStates();
        }

        private void UpdateButtonStates()
        {
            // Each button is enabled when its source list has at least one visible row, not when a
            // row is highlighted. For example, once every record is selected, the left list passes
            // nothing and ">" is disabled.
            btnLeft.Enabled = lvwRightItems.Items.Any(i => lvwRightItems.FilterPredicate == null || lvwRightItems.FilterPredicate(i));
            btnRight.Enabled = lvwLefttems.Items.Any(i => lvwLefttems.FilterPredicate == null || lvwLefttems.FilterPredicate(i));
        }

        private void lvwRightItems_ItemMouseDoubleClick(object sender, ListViewItemEventArgs e)
        {
            TransferOneItem(e.Item.Tag as KeyValueItems);
        }

        private void lvwLefttems_ItemMouseDoubleClick(object sender, ListViewItemEventArgs e)
        {
            TransferOneItem(e.Item.Tag as KeyValueItems);
        }

        /// <summary>
        /// Double-click toggles a record in either direction, except that a selected locked record
        /// never goes back.
        /// </summary>
        private void TransferOneItem(KeyValueItems item)
        {
            if (item == null)
                return;

            if (item.Selected && item.CantBeDeselected)
                return;

            item.Selected = !item.Selected;
            UpdateFiltersState();
        }

        /// <summary>
        /// Only the right list uses this handler: locked records are drawn gray, and any other
        /// record has its local color cleared so that gray applies only while its record is locked.
        /// </summary>
        private void lvwRightItems_VisualItemFormatting(object sender, ListViewVisualItemEventArgs e)
        {
            if (e.VisualItem?.Data?.Tag == null)
                return;

            if (!(e.VisualItem.Data.Tag is KeyValueItems item))
                return;

            if (item.CantBeDeselected)
            {
                e.VisualItem.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                e.VisualItem.ResetValue(LightVisualElement.ForeColorProperty, ValueResetFlags.Local);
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
        /// A three-column table puts the lists in the outer columns and the arrow buttons in the
        /// narrow middle column. OK and Cancel carry the dialog results.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.lblHeaderInfo = new System.Windows.Forms.Label();
            this.txtSearchBox = new SearchTextBox();
            this.tlpRoles = new System.Windows.Forms.TableLayoutPanel();
            this.lvwRightItems = new RadListView();
            this.lvwLefttems = new RadListView();
            this.lblAvailableCaption = new System.Windows.Forms.Label();
            this.lblSelectedCaption = new System.Windows.Forms.Label();
            this.flpRigthToLeft = new System.Windows.Forms.TableLayoutPanel();
            this.btnLeft = new RadButton();
            this.btnRight = new RadButton();
            this.flpBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new RadButton();
            this.btnOK = new RadButton();
            this.contentPanel.SuspendLayout();
            this.tlpBase.SuspendLayout();
            ((ISupportInitialize)(this.txtSearchBox)).BeginInit();
            this.tlpRoles.SuspendLayout();
            ((ISupportInitialize)(this.lvwRightItems)).BeginInit();
            ((ISupportInitialize)(this.lvwLefttems)).BeginInit();
            this.flpRigthToLeft.SuspendLayout();
            ((ISupportInitialize)(this.btnLeft)).BeginInit();
            ((ISupportInitialize)(this.btnRight)).BeginInit();
            this.flpBottom.SuspendLayout();
            ((ISupportInitialize)(this.btnCancel)).BeginInit();
            ((ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tlpBase);
            this.contentPanel.Size = new System.Drawing.Size(571, 570);
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Controls.Add(this.lblHeaderInfo, 0, 0);
            this.tlpBase.Controls.Add(this.txtSearchBox, 0, 1);
            this.tlpBase.Controls.Add(this.tlpRoles, 0, 2);
            this.tlpBase.Controls.Add(this.flpBottom, 0, 3);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(8, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 4;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpBase.Size = new System.Drawing.Size(563, 558);
            this.tlpBase.TabIndex = 0;
            // 
            // lblHeaderInfo
            // 
            this.lblHeaderInfo.AutoSize = true;
            this.lblHeaderInfo.Location = new System.Drawing.Point(3, 10);
            this.lblHeaderInfo.Margin = new System.Windows.Forms.Padding(3, 10, 3, 15);
            this.lblHeaderInfo.Name = "lblHeaderInfo";
            this.lblHeaderInfo.Size = new System.Drawing.Size(63, 13);
            this.lblHeaderInfo.TabIndex = 0;
            this.lblHeaderInfo.Text = "Header Info";
            // 
            // txtSearchBox
            // 
            this.txtSearchBox.Location = new System.Drawing.Point(3, 41);
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.Size = new System.Drawing.Size(250, 25);
            this.txtSearchBox.TabIndex = 1;
            this.txtSearchBox.TextChanged += new System.EventHandler(this.txtSearchBox_TextChanged);
            // 
            // tlpRoles
            // 
            this.tlpRoles.ColumnCount = 3;
            this.tlpRoles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpRoles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpRoles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpRoles.Controls.Add(this.lvwRightItems, 2, 1);
            this.tlpRoles.Controls.Add(this.lvwLefttems, 0, 1);
            this.tlpRoles.Controls.Add(this.lblAvailableCaption, 0, 0);
            this.tlpRoles.Controls.Add(this.lblSelectedCaption, 2, 0);
            this.tlpRoles.Controls.Add(this.flpRigthToLeft, 1, 1);
            this.tlpRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRoles.Location = new System.Drawing.Point(3, 72);
            this.tlpRoles.Name = "tlpRoles";
            this.tlpRoles.RowCount = 2;
            this.tlpRoles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRoles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRoles.Size = new System.Drawing.Size(557, 443);
            this.tlpRoles.TabIndex = 2;
            // 
            // lvwRightItems
            // 
            this.lvwRightItems.AllowEdit = false;
            this.lvwRightItems.AllowRemove = false;
            this.lvwRightItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwRightItems.EnableColumnSort = true;
            this.lvwRightItems.EnableFiltering = true;
            this.lvwRightItems.EnableSorting = true;
            this.lvwRightItems.HeaderHeight = 24F;
            this.lvwRightItems.HotTracking = false;
            this.lvwRightItems.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.lvwRightItems.Location = new System.Drawing.Point(306, 20);
            this.lvwRightItems.MultiSelect = true;
            this.lvwRightItems.Name = "lvwRightItems";
            this.lvwRightItems.ShowColumnHeaders = false;
            this.lvwRightItems.Size = new System.Drawing.Size(248, 420);
            this.lvwRightItems.TabIndex = 6;
            this.lvwRightItems.ItemMouseDoubleClick += new ListViewItemEventHandler(this.lvwRightItems_ItemMouseDoubleClick);
            this.lvwRightItems.VisualItemFormatting += new ListViewVisualItemEventHandler(this.lvwRightItems_VisualItemFormatting);
            // 
            // lvwLefttems
            // 
            this.lvwLefttems.AllowEdit = false;
            this.lvwLefttems.AllowRemove = false;
            this.lvwLefttems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwLefttems.EnableColumnSort = true;
            this.lvwLefttems.EnableFiltering = true;
            this.lvwLefttems.EnableSorting = true;
            this.lvwLefttems.HeaderHeight = 24F;
            this.lvwLefttems.HotTracking = false;
            this.lvwLefttems.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.lvwLefttems.Location = new System.Drawing.Point(3, 20);
            this.lvwLefttems.MultiSelect = true;
            this.lvwLefttems.Name = "lvwLefttems";
            this.lvwLefttems.ShowColumnHeaders = false;
            this.lvwLefttems.ShowItemToolTips = false;
            this.lvwLefttems.Size = new System.Drawing.Size(247, 420);
            this.lvwLefttems.TabIndex = 5;
            this.lvwLefttems.ItemMouseDoubleClick += new ListViewItemEventHandler(this.lvwLefttems_ItemMouseDoubleClick);
            // 
            // lblAvailableCaption
            // 
            this.lblAvailableCaption.AutoSize = true;
            this.lblAvailableCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAvailableCaption.Location = new System.Drawing.Point(3, 0);
            this.lblAvailableCaption.Name = "lblAvailableCaption";
            this.lblAvailableCaption.Size = new System.Drawing.Size(134, 17);
            this.lblAvailableCaption.TabIndex = 0;
            this.lblAvailableCaption.Text = "Available Caption";
            // 
            // lblSelectedCaption
            // 
            this.lblSelectedCaption.AutoSize = true;
            this.lblSelectedCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSelectedCaption.Location = new System.Drawing.Point(306, 0);
            this.lblSelectedCaption.Name = "lblSelectedCaption";
            this.lblSelectedCaption.Size = new System.Drawing.Size(131, 17);
            this.lblSelectedCaption.TabIndex = 1;
            this.lblSelectedCaption.Text = "Selected Caption";
            // 
            // flpRigthToLeft
            // 
            this.flpRigthToLeft.ColumnCount = 1;
            this.flpRigthToLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flpRigthToLeft.Controls.Add(this.btnLeft, 0, 3);
            this.flpRigthToLeft.Controls.Add(this.btnRight, 0, 1);
            this.flpRigthToLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpRigthToLeft.Location = new System.Drawing.Point(253, 17);
            this.flpRigthToLeft.Margin = new System.Windows.Forms.Padding(0);
            this.flpRigthToLeft.Name = "flpRigthToLeft";
            this.flpRigthToLeft.RowCount = 5;
            this.flpRigthToLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.flpRigthToLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.flpRigthToLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.flpRigthToLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.flpRigthToLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.flpRigthToLeft.Size = new System.Drawing.Size(50, 426);
            this.flpRigthToLeft.TabIndex = 2;
            // 
            // btnLeft
            // 
            this.btnLeft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnLeft.Location = new System.Drawing.Point(7, 170);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(35, 24);
            this.btnLeft.TabIndex = 106;
            this.btnLeft.Text = "<";
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            this.btnRight.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnRight.Location = new System.Drawing.Point(7, 125);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(35, 24);
            this.btnRight.TabIndex = 105;
            this.btnRight.Text = ">";
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // flpBottom
            // 
            this.flpBottom.Controls.Add(this.btnCancel);
            this.flpBottom.Controls.Add(this.btnOK);
            this.flpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpBottom.Location = new System.Drawing.Point(0, 518);
            this.flpBottom.Margin = new System.Windows.Forms.Padding(0);
            this.flpBottom.Name = "flpBottom";
            this.flpBottom.Size = new System.Drawing.Size(563, 40);
            this.flpBottom.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.Location = new System.Drawing.Point(485, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 103;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOK.Location = new System.Drawing.Point(404, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 104;
            this.btnOK.Text = "OK";
            // 
            // TwoWaySelectionDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "TwoWaySelectionDialog";
            this.ClientSize = new System.Drawing.Size(583, 626);
            this.Name = "TwoWaySelectionDialog";
            this.Text = "TwoWaySelectionDialog";
            this.contentPanel.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            ((ISupportInitialize)(this.txtSearchBox)).EndInit();
            this.tlpRoles.ResumeLayout(false);
            this.tlpRoles.PerformLayout();
            ((ISupportInitialize)(this.lvwRightItems)).EndInit();
            ((ISupportInitialize)(this.lvwLefttems)).EndInit();
            this.flpRigthToLeft.ResumeLayout(false);
            ((ISupportInitialize)(this.btnLeft)).EndInit();
            ((ISupportInitialize)(this.btnRight)).EndInit();
            this.flpBottom.ResumeLayout(false);
            ((ISupportInitialize)(this.btnCancel)).EndInit();
            ((ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Selected decides which list shows the record. CantBeDeselected blocks only the move back to
    /// the left, not the move into the selected list.
    /// </summary>
    public class KeyValueItems
    {
        public Guid Key { get; set; }
        public string Display { get; set; }
        public bool Selected { get; set; }
        public bool CantBeDeselected { get; set; }
    }

    /// <summary>
    /// Input for ShowDialog: the captions, plus Items, which must not be null.
    /// </summary>
    public class InitData
    {
        public string Title { get; set; }
        public string Header { get; set; }
        public string AvailableCaption { get; set; }
        public string SelectedCaption { get; set; }

        public List<KeyValueItems> Items { get; set; }
    }
}
