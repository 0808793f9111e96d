/*
 * Collects one free-text note from the user and writes it onto the items passed in. The dialog
 * either shows a single item by title or lists several items with checkboxes for the user to pick
 * from. Each ShowDialog overload first lays out the form in single or list mode, fills the title,
 * note and list, and then shows the form modally. Only on OK does it copy the trimmed note to the
 * chosen items. UpdateOkButton runs on text and check changes and keeps OK disabled until there is
 * a note and, when the list has rows, at least one checked row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.AdminResults;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class AddResultNoteDialog : BaseForms.SkinnedFormBase
    {
        public AddResultNoteDialog()
        {
            InitializeComponent();
            // OK starts disabled; UpdateOkButton enables it once the note box holds non-blank
            // text.
            FormOkButton.Enabled = false;
        }

        public DialogResult ShowDialog(Form parentForm, BaseAdminResult result)
        {
            PrepareSingleModeDesign();

            lblTitle.Text = "Enter Note for " + result.Title;
            // Setting the text raises TextChanged, so a non-blank existing note enables OK right
            // away.
            txtNote.Text = result.Notes;
            txtNote.Focus();
            DialogResult r = ShowDialog(parentForm);
            if (r == DialogResult.OK)
            {
                string note = txtNote.Text.Trim();
                // Cancel leaves Notes untouched; OK replaces them with the trimmed text, so an
                // all-space note is stored as an empty string.
                result.Notes = note;
            }
            return r;
        }

        public DialogResult ShowDialog(Form parentForm, IEnumerable<BaseAdminResult> results)
        {
            // A single result falls through to the one-item layout. Zero results still open list
            // mode with no rows, where OK needs only a note and then changes nothing.
            if (results.Count() == 1)
            {
                return ShowDialog(parentForm, results.First());
            }
            PrepareMultipleModeDesign();

            // Each row keeps its result in Tag so the checked rows can be mapped back after OK;
            // the second column shows Schedule.
            lvwItemNotes.Items.AddRange(results.Select(item =>
            {
                return new ListViewItem(item.Title)
                {
                    Tag = item,
                    SubItems =
                    {
                        item.Schedule
                    }
                };
            }).ToArray());
            // Every row starts checked, so by default the note goes to all results.
            ToggleSelection(true);
            txtNote.Focus();

            DialogResult r = ShowDialog(parentForm);
            if (r == DialogResult.OK)
            {
                string note = txtNote.Text.Trim();
                // The same trimmed note overwrites Notes on every checked result; unchecked ones
                // keep theirs.
                lvwItemNotes.CheckedItems.Cast<ListViewItem>().Select(
                    lvi => (BaseAdminResult)lvi.Tag)
                    .ForEach(item => item.Notes = note);
            }

            return r;
        }

        /// <summary>
        /// Adds a note to a set of pick list items
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public DialogResult ShowDialog(Form parentForm, PickListItem[] items)
        {
            // With one item the note box is prefilled only when a Result exists and its
            // AdditionalComments holds text.
            if (items.Length == 1)
            {
                PrepareSingleModeDesign();
                var item = items[0];
                lblTitle.Text = "Enter Note for " + item.Description;
                if (item.Result != null && !string.IsNullOrEmpty(item.Result.AdditionalComments))
                {
                    txtNote.Text = item.Result.AdditionalComments;
                }
            }
            else
            {
                PrepareMultipleModeDesign();

                foreach (var item in items)
                {
                    // Task items get no row, so in list mode they can never be checked and receive
                    // no note; a single task passed alone is still edited.
                    if (!item.IsTask)
                    {
                        var lvi = new ListViewItem(item.Description);
                        // The Time column shows PRN for PRN items instead of their time.
                        lvi.SubItems.Add(item.IsPRN ? "PRN" : item.Time);
                        lvi.Tag = item;
                        lvwItemNotes.Items.Add(lvi);
                    }
                }
                ToggleSelection(true);

            }
            txtNote.Focus();

            DialogResult r = ShowDialog(parentForm);
            if (r == DialogResult.OK)
            {
                List<PickListItem> its = new List<PickListItem>();
                // A lone item has no checkbox and is always written to; otherwise only the checked
                // rows are.
                if (items.Length == 1)
                {
                    //single editing mode
                    its.Add(items[0]);
                }
                else
                {
                    foreach (ListViewItem lvi in lvwItemNotes.CheckedItems)
                        its.Add((PickListItem)lvi.Tag);
                }
                foreach (var item in its)
                {
                    // Where no Result exists, AdministerTreatment(false) is called before
                    // AdditionalComments is written through Result.
                    if (item.Result == null)
                    {
                        //this is a temp result
                        item.AdministerTreatment(false);
                    }
                    item.Result.AdditionalComments = txtNote.Text.Trim();
                }
            }
            return r;
        }

        /// <summary>
        /// Shows a note dialog that returns a note to ad to a general collection of items
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="note"></param>
        /// <returns></returns>
        public DialogResult ShowDialog(Form parentForm, out string note)
        {
            PrepareSingleModeDesign();
            lblTitle.Text = "Enter Note for selected items";
            txtNote.Focus();
            var dialogResult = ShowDialog(parentForm);
            // The note is filled even when the user cancels, so callers must check the returned
            // result before using it.
            note = txtNote.Text.Trim();
            return dialogResult;
        }

        /// <summary>
        /// Hides the list by collapsing the top panel. The minimum size is lowered first so a zero
        /// splitter distance is allowed, and the form is made 200 pixels taller than the
        /// container's top.
        /// </summary>
        private void PrepareSingleModeDesign()
        {
            splitContainer1.Panel1MinSize = 0;
            splitContainer1.SplitterDistance = 0;
            Height = splitContainer1.Top + 200;
            btnSelectAll.Visible = btnClearAll.Visible = false;
        }

        private void PrepareMultipleModeDesign()
        {
            // The form grows first so the container, anchored on all sides, has room for the
            // 100-pixel minimum and the 160-pixel splitter position.
            Height = splitContainer1.Top + 400;
            splitContainer1.Panel1MinSize = 100;
            splitContainer1.SplitterDistance = 160;

            btnSelectAll.Visible = btnClearAll.Visible = true;
            lblTitle.Text = "Select Items from the list and enter a note below.";
        }
        /// <summary>
        /// Checking rows in code raises ItemChecked for each row. UpdateOkButton is still called
        /// once at the end, which covers an empty list where no event fires.
        /// </summary>
        private void ToggleSelection(bool select)
        {
            foreach (ListViewItem lvi in lvwItemNotes.Items)
                lvi.Checked = select;
            UpdateOkButton();
        }
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            ToggleSelection(true);
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            ToggleSelection(false);
        }

        /// <summary>
        /// The Focus calls made before ShowDialog can fail while the form is hidden, so focus is
        /// put in the note box again once it is visible.
        /// </summary>
        private void AddResultNoteDialog_Shown(object sender, EventArgs e)
        {
            txtNote.Focus();
        }

        private void txtNote_TextChanged(object sender, EventArgs e)
        {
            UpdateOkButton();
        }

        /// <summary>
        /// Example: in list mode with three rows all cleared by Clear All, OK stays disabled even
        /// with a note. Single mode has no rows, so text alone is enough, and whitespace-only text
        /// never counts.
        /// </summary>
        private void UpdateOkButton()
        {
            FormOkButton.Enabled = !string.IsNullOrWhiteSpace(txtNote.Text) &&
                                   (lvwItemNotes.Items.Count == 0 || lvwItemNotes.CheckedItems.Count > 0);
        }

        private void lvwItemNotes_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            UpdateOkButton();
        }

        #region Designer code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private Telerik.WinControls.UI.RadButton FormCancelButton;
        private Telerik.WinControls.UI.RadButton FormOkButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ListView lvwItemNotes;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colTime;
        private Telerik.WinControls.UI.RadButton btnClearAll;
        private Telerik.WinControls.UI.RadButton btnSelectAll;

        /// <summary>
        /// The OK and Cancel buttons carry DialogResult values, so clicking either closes the modal
        /// form with that result. The note is limited to 250 characters, and the list shows
        /// checkboxes whose changes raise ItemChecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.FormCancelButton = new Telerik.WinControls.UI.RadButton();
            this.FormOkButton = new Telerik.WinControls.UI.RadButton();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lvwItemNotes = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.btnClearAll = new Telerik.WinControls.UI.RadButton();
            this.btnSelectAll = new Telerik.WinControls.UI.RadButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FormCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnClearAll);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Controls.Add(this.btnSelectAll);
            this.contentPanel.Controls.Add(this.splitContainer1);
            this.contentPanel.Controls.Add(this.FormCancelButton);
            this.contentPanel.Controls.Add(this.FormOkButton);
            this.contentPanel.Size = new System.Drawing.Size(449, 240);
            // 
            // FormCancelButton
            // 
            this.FormCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.FormCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.FormCancelButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.FormCancelButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.FormCancelButton.Location = new System.Drawing.Point(366, 191);
            this.FormCancelButton.Name = "FormCancelButton";
            this.FormCancelButton.Size = new System.Drawing.Size(75, 28);
            this.FormCancelButton.TabIndex = 4;
            this.FormCancelButton.TabStop = false;
            this.FormCancelButton.Text = "Cancel";
            this.FormCancelButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.FormCancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // FormOkButton
            // 
            this.FormOkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.FormOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.FormOkButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.FormOkButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.FormOkButton.Location = new System.Drawing.Point(285, 191);
            this.FormOkButton.Name = "FormOkButton";
            this.FormOkButton.Size = new System.Drawing.Size(75, 28);
            this.FormOkButton.TabIndex = 3;
            this.FormOkButton.TabStop = false;
            this.FormOkButton.Text = "OK";
            this.FormOkButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.FormOkButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // txtNote
            // 
            this.txtNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNote.Location = new System.Drawing.Point(0, 0);
            this.txtNote.MaxLength = 250;
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(429, 73);
            this.txtNote.TabIndex = 0;
            this.txtNote.TextChanged += new System.EventHandler(this.txtNote_TextChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            this.splitContainer1.Location = new System.Drawing.Point(11, 31);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.pnlTop);
            this.splitContainer1.Panel2.Controls.Add(this.txtNote);
            this.splitContainer1.Size = new System.Drawing.Size(429, 154);
            this.splitContainer1.SplitterDistance = 77;
            this.splitContainer1.TabIndex = 9;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lvwItemNotes);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(429, 77);
            this.pnlTop.TabIndex = 1;
            // 
            // lvwItemNotes
            // 
            this.lvwItemNotes.CheckBoxes = true;
            this.lvwItemNotes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colTime});
            this.lvwItemNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwItemNotes.Location = new System.Drawing.Point(0, 0);
            this.lvwItemNotes.Name = "lvwItemNotes";
            this.lvwItemNotes.Size = new System.Drawing.Size(429, 77);
            this.lvwItemNotes.TabIndex = 0;
            this.lvwItemNotes.UseCompatibleStateImageBehavior = false;
            this.lvwItemNotes.View = System.Windows.Forms.View.Details;
            this.lvwItemNotes.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwItemNotes_ItemChecked);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 254;
            // 
            // colTime
            // 
            this.colTime.Text = "Time";
            this.colTime.Width = 144;
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClearAll.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnClearAll.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearAll.Location = new System.Drawing.Point(366, 4);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(75, 24);
            this.btnClearAll.TabIndex = 2;
            this.btnClearAll.TabStop = false;
            this.btnClearAll.Text = "Clear All";
            this.btnClearAll.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClearAll.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSelectAll.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnSelectAll.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectAll.Location = new System.Drawing.Point(285, 4);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 24);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.TabStop = false;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectAll.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(11, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(35, 13);
            this.lblTitle.TabIndex = 10;
            this.lblTitle.Text = "label1";
            // 
            // AddResultNoteDialog
            // 
            this.Caption = "Add Note";
            this.ClientSize = new System.Drawing.Size(458, 300);
            this.Name = "AddResultNoteDialog";
            this.ShowInTaskbar = true;
            this.Text = "Add Note";
            this.Shown += new System.EventHandler(this.AddResultNoteDialog_Shown);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FormCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClearAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
