/*
 * Lets the user keep the current assisted living center's list of received med flags: a grid
 * sorted by Number shows the list, a text box edits the selected flag's description, and an editor
 * control supplies New, Save, Cancel and Delete. OnLoad fetches the list and binds it. Every
 * change that is kept goes through SaveList, which saves, swaps in the saved list and rebinds the
 * grid. ToggleButtons recomputes which controls are enabled after each selection or text change.
 * Move Up and Move Down swap Numbers with the neighbouring flag, save, then reselect the moved
 * flag by its new Number.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.UserControls
{
    public class ReceivedMedFlagsControl : BaseControl
    {
        #region Fields

        /// <summary>
        /// Set in OnLoad only when a main form instance exists; Delete uses it to reload the list
        /// after a failed removal.
        /// </summary>
        private AssistedLivingCenter alc;

        /// <summary>
        /// The list bound to the grid; SaveList replaces it with the object returned by Save, so
        /// older references to it go stale.
        /// </summary>
        private ReceivedMedFlags itemList;

        /// <summary>
        /// A flag added by New and not yet saved; cleared only after a successful SaveList.
        /// </summary>
        private ReceivedMedFlag itemNew;

        private System.ComponentModel.IContainer components;

        private RadPanel pnlMain;

        private Label lblCaption;

        private RadPanel listPanel;

        private RadGridView gridList;

        private RadLabel lblDescription;

        private Button btnUp;

        private Button btnDown;

        private EditorControl editorControl;

        private RadTextBox tbDescription;

        #endregion

        #region Constructors and Destructors

        public ReceivedMedFlagsControl()
        {
            this.InitializeComponent();
            this.InitGridView();
        }

        #endregion

        #region Properties

        protected ReceivedMedFlag SelectedItem
        {
            get
            {
                // Returns null when no row is current or the row is bound to something other than
                // a ReceivedMedFlag.
                if (this.gridList.CurrentRow != null && this.gridList.CurrentRow.DataBoundItem != null)
                {
                    return this.gridList.CurrentRow.DataBoundItem as ReceivedMedFlag;
                }

                return null;
            }
            set
            {
                // Single needs exactly one row bound to an equal item and throws otherwise; a null
                // value gives -1 and clears the current row.
                var rowIndex = value != null ? this.gridList.Rows.IndexOf(this.gridList.Rows.Single(t => Equals(t.DataBoundItem, value))) : -1;
                this.gridList.CurrentRow = rowIndex != -1 ? this.gridList.Rows[rowIndex] : null;
            }
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without a main form instance, itemList stays null and the grid is bound to nothing.
            if (Forms.MainForm.CurrentInstance != null)
            {
                this.alc = Forms.MainForm.CurrentInstance.ALC;
                this.itemList = this.alc.GetReceivedMedFlags();
            }
            this.BindDataList();
            this.ToggleButtons();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        private void BindDataList()
        {
            // Clearing the source first makes the grid rebind even when the same list instance is
            // assigned again.
            this.gridList.MasterTemplate.DataSource = null;
            this.gridList.MasterTemplate.DataSource = this.itemList;
            // After a rebind no row is current, so ToggleButtons then sees no selection.
            this.DeSelectCurrentRow();
            this.gridList.Update();
            this.gridList.Show();
        }

        private void DeSelectCurrentRow()
        {
            // With no current row the text box is left as it is.
            if (this.gridList.CurrentRow == null || this.gridList.Rows.Count <= 0)
            {
                return;
            }

            this.gridList.CurrentRow.IsCurrent = false;
            this.tbDescription.Text = string.Empty;
        }

        private void InitGridView()
        {
            // Only these two columns show, since the grid does not generate columns; Number is
            // titled Order and is the sort key.
            RadGridViewHelper.AddGridTextColumn(this.gridList, typeof(int), "Number", "Order", 70, true);
            RadGridViewHelper.AddGridTextColumn(this.gridList, typeof(string), "Description", "Description", 425, true);
        }

        private void SaveList()
        {
            // A new flag left for another row is dropped, as Cancel drops it, so it is not stored
            // nameless with the list.
            if (this.itemNew != null && this.itemNew != this.SelectedItem)
            {
                this.itemList.Remove(this.itemNew);
            }

            // When the list cannot be saved, a message is shown and itemNew stays set, so the
            // unsaved flag remains in the list.
            if (this.itemList.IsSavable)
            {
                this.itemList.ApplyEdit();
                this.itemList = this.itemList.Save();
                this.BindDataList();
                this.itemNew = null;
            }
            else
            {
                MessageBoxOK.ShowObjectCannotBeSaved("Received med flags", this.ParentForm);
            }
        }

        private void ToggleButtons()
        {
            ReceivedMedFlag selectedItem = this.SelectedItem;
            if (selectedItem != null)
            {
                this.tbDescription.Enabled = true;
                // Save needs non-empty text that differs from the flag's description: with
                // description "Oral" and text "Oral", Save stays disabled.
                this.editorControl.SaveButtonEnable = !string.IsNullOrEmpty(this.tbDescription.Text) && this.tbDescription.Text != selectedItem.Description;
                // New is off while the selected flag is unsaved, so at most one new flag is
                // pending at a time.
                this.editorControl.NewButtonEnable = !selectedItem.IsNew;
                this.editorControl.DeleteButtonEnable = true;
                // Cancel is offered for an unsaved flag or for edited text.
                this.editorControl.CancelButtonEnable = selectedItem.IsNew || this.tbDescription.Text != selectedItem.Description;
                this.tbDescription.Enabled = true;
            }
            else
            {
                // With nothing selected only New is enabled, and the text box is emptied and
                // locked.
                this.tbDescription.Text = null;
                this.tbDescription.Enabled = false;
                this.editorControl.NewButtonEnable = true;
                this.editorControl.DeleteButtonEnable = false;
                this.editorControl.CancelButtonEnable = false;
                this.editorControl.SaveButtonEnable = false;
            }
        }

        /// <summary>
        /// Builds the layout; the grid is read-only and sorted by Number, so row index follows
        /// Number order, which the Move Up and Move Down bounds checks rely on.
        /// </summary>
        private void InitializeComponent()
        {
            SortDescriptor sortDescriptor1 = new SortDescriptor();
            this.pnlMain = new RadPanel();
            this.tbDescription = new RadTextBox();
            this.editorControl = new EditorControl();
            this.btnDown = new Button();
            this.btnUp = new Button();
            this.lblDescription = new RadLabel();
            this.listPanel = new RadPanel();
            this.gridList = new RadGridView();
            this.lblCaption = new Label();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pnlMain).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.tbDescription).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lblDescription).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.listPanel).BeginInit();
            this.listPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.gridList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gridList.MasterTemplate).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.pnlMain);
            this.radPanel1.Size = new System.Drawing.Size(615, 400);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tbDescription);
            this.pnlMain.Controls.Add(this.editorControl);
            this.pnlMain.Controls.Add(this.btnDown);
            this.pnlMain.Controls.Add(this.btnUp);
            this.pnlMain.Controls.Add(this.lblDescription);
            this.pnlMain.Controls.Add(this.listPanel);
            this.pnlMain.Controls.Add(this.lblCaption);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.Color.Black;
            this.pnlMain.Location = new System.Drawing.Point(2, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(611, 396);
            this.pnlMain.TabIndex = 0;
            // 
            // tbDescription
            // 
            this.tbDescription.ForeColor = System.Drawing.Color.Black;
            this.tbDescription.Location = new System.Drawing.Point(17, 57);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Padding = new Padding(2, 2, 2, 3);
            this.tbDescription.RootElement.Padding = new Padding(2, 2, 2, 3);
            this.tbDescription.Size = new System.Drawing.Size(290, 22);
            this.tbDescription.TabIndex = 25;
            this.tbDescription.TabStop = false;
            this.tbDescription.TextChanged += new EventHandler(this.DescriptionTextChanged);
            // 
            // editorControl
            // 
            this.editorControl.AutoScroll = true;
            this.editorControl.EditButtonVisible = false;
            this.editorControl.Location = new System.Drawing.Point(17, 83);
            this.editorControl.Name = "editorControl";
            this.editorControl.RaiseDataChangedEvents = false;
            this.editorControl.Size = new System.Drawing.Size(200, 56);
            this.editorControl.TabIndex = 1;
            this.editorControl.SaveButtonClicked += new EventHandler(this.OnSaveButtonClick);
            this.editorControl.CancelButtonClicked += new EventHandler(this.OnCancelButtonClick);
            this.editorControl.DeleteButtonClicked += new EventHandler(this.OnDeleteButtonClick);
            this.editorControl.NewButtonClicked += new EventHandler(this.OnNewButtonClick);
            // 
            // btnDown
            // 
            this.btnDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnDown.Location = new System.Drawing.Point(523, 174);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 4;
            this.btnDown.Text = "Move Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.DownClick);
            // 
            // btnUp
            // 
            this.btnUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnUp.Location = new System.Drawing.Point(523, 145);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 3;
            this.btnUp.Text = "Move Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.UpClick);
            // 
            // lblDescription
            // 
            this.lblDescription.ForeColor = System.Drawing.Color.Black;
            this.lblDescription.Location = new System.Drawing.Point(17, 35);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(66, 18);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Description:";
            this.lblDescription.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listPanel
            // 
            this.listPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listPanel.Controls.Add(this.gridList);
            this.listPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listPanel.ForeColor = System.Drawing.Color.Black;
            this.listPanel.Location = new System.Drawing.Point(17, 145);
            this.listPanel.Name = "listPanel";
            this.listPanel.Size = new System.Drawing.Size(500, 230);
            this.listPanel.TabIndex = 24;
            this.listPanel.Text = "radPanelBar1";
            // 
            // gridList
            // 
            this.gridList.Dock = DockStyle.Fill;
            this.gridList.EnableHotTracking = false;
            this.gridList.ForeColor = System.Drawing.Color.Black;
            this.gridList.Location = new System.Drawing.Point(0, 0);
            this.gridList.MasterTemplate.AllowAddNewRow = false;
            this.gridList.MasterTemplate.AllowDeleteRow = false;
            this.gridList.MasterTemplate.AllowEditRow = false;
            this.gridList.MasterTemplate.AutoGenerateColumns = false;
            this.gridList.MasterTemplate.EnableGrouping = false;
            this.gridList.MasterTemplate.ShowRowHeaderColumn = false;
            sortDescriptor1.PropertyName = "Number";
            this.gridList.MasterTemplate.SortDescriptors.AddRange(new SortDescriptor[] { sortDescriptor1 });
            this.gridList.Name = "gridList";
            this.gridList.NewRowEnterKeyMode = RadGridViewNewRowEnterKeyMode.None;
            this.gridList.ReadOnly = true;
            this.gridList.ShowGroupPanel = false;
            this.gridList.Size = new System.Drawing.Size(500, 230);
            this.gridList.TabIndex = 2;
            this.gridList.CurrentRowChanged += new CurrentRowChangedEventHandler(this.GridListCurrentRowChanged);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblCaption.Location = new System.Drawing.Point(13, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(171, 20);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Received Med Flags";
            // 
            // ReceivedMedFlagsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ReceivedMedFlagsControl";
            this.Size = new System.Drawing.Size(615, 400);
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.pnlMain).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.tbDescription).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lblDescription).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.listPanel).EndInit();
            this.listPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.gridList.MasterTemplate).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gridList).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Typing re-evaluates Save and Cancel on each keystroke.
        /// </summary>
        private void DescriptionTextChanged(object sender, EventArgs e)
        {
            this.ToggleButtons();
        }

        private void DownClick(object sender, EventArgs e)
        {
            if (this.SelectedItem == null)
            {
                return;
            }

            var idBeingMoved = this.SelectedItem.Number;
            // Because rows are sorted by Number, the last row has index Count - 1.
            if (this.gridList.CurrentRow.Index >= this.itemList.Count - 1)
            {
                return; // Already the last item. Exit subroutine.
            }

            // Swaps Numbers with the flag exactly one higher: selected 3 and neighbour 4 become 4
            // and 3. The else keeps the flag just raised to 4 from being lowered again in the same
            // pass.
            foreach (var item in this.itemList)
            {
                if (item.Number == idBeingMoved)
                {
                    item.Number++;
                }
                else if (item.Number == idBeingMoved + 1)
                {
                    item.Number--;
                }
            }

            this.SaveList();
            var numberForSelection = idBeingMoved + 1;
            // After SaveList rebinds, no row is current, so the moved flag is found again by its
            // new Number.
            this.SelectItemWithNextNumber(numberForSelection);
        }

        private void GridListCurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            ReceivedMedFlag selectedItem = this.SelectedItem;
            if (selectedItem != null)
            {
                // Setting the text also raises DescriptionTextChanged, which calls ToggleButtons.
                this.tbDescription.Text = selectedItem.Description;
            }

            this.ToggleButtons();
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            if (this.itemNew != null)
            {
                this.itemList.Remove(this.itemNew);
            }

            // Reloads the text box from the current row's flag, dropping typed text.
            this.GridListCurrentRowChanged(null, null);
            this.ToggleButtons();
        }

        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            ReceivedMedFlag selectedFlag = this.SelectedItem;
            if (selectedFlag == null)
            {
                return;
            }

            try
            {
                // Removal and save run together; any exception from either shows the in-use
                // message.
                this.itemList.Remove(selectedFlag);
                this.SaveList();
            }
            catch (Exception)
            {
                MessageBoxOK.ShowMessageBox("Received med flags", "This received med flag is been used. You cannot remove it.", Forms.MainForm.CurrentInstance);
                // Reloading from the center drops the failed removal and any other unsaved
                // changes.
                this.itemList = this.alc.GetReceivedMedFlags();
                this.BindDataList();
            }

            this.ToggleButtons();
        }

        private void OnNewButtonClick(object sender, EventArgs e)
        {
            // A new item takes the highest Number + 1 so it sorts last, also after a delete left a
            // gap in the Numbers.
            this.itemNew = this.itemList.Add(this.itemList.Count > 0 ? this.itemList.Max(f => f.Number) + 1 : 1, string.Empty);
            // The new flag starts with an empty description, so Save stays disabled until text is
            // typed.
            this.tbDescription.Text = this.itemNew.Description;
            this.SelectedItem = this.itemNew;
            this.ToggleButtons();
            this.tbDescription.Focus();
        }

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            ReceivedMedFlag selectedItem = this.SelectedItem;

            // Lookup by description; a match blocks the save, including when the text equals the
            // selected item's current name. Thrown as informational, it shows as the screen's alert (not an Application Error).
            if (this.itemList[this.tbDescription.Text] != null)
            {
                throw new Objects.Utils.InformationalException("Received med flag with the same name already exists");
            }

            // The description is written to the flag only here, so typing alone never changes the
            // object and Cancel can restore the text from it.
            selectedItem.Description = this.tbDescription.Text;
            this.SaveList();
            this.ToggleButtons();
        }

        private void UpClick(object sender, EventArgs e)
        {
            if (this.SelectedItem == null)
            {
                return;
            }

            var oldRowNumber = this.SelectedItem.Number;
            if (this.gridList.CurrentRow.Index < 1)
            {
                return;
            }

            // Runs from the end, swapping with the flag exactly one lower: selected 5 and
            // neighbour 4 become 4 and 5, the else stopping a second change to the same flag.
            for (int f = this.itemList.Count - 1; f >= 0; f--)
            {
                if (this.itemList[f].Number == oldRowNumber)
                {
                    this.itemList[f].Number--;
                }
                else if (this.itemList[f].Number == oldRowNumber - 1)
                {
                    this.itemList[f].Number++;
                }
            }
            this.SaveList();
            var numberForSelection = oldRowNumber - 1;
            this.SelectItemWithNextNumber(numberForSelection);
        }

        /// <summary>
        /// Makes the first row current, then moves to the row whose flag has the given Number, if
        /// any, and marks only that row selected.
        /// </summary>
        private void SelectItemWithNextNumber(int numberForSelection)
        {
            this.gridList.CurrentRow = this.gridList.Rows[0];
            foreach (var item in this.gridList.Rows)
            {
                if (((ReceivedMedFlag)item.DataBoundItem).Number == numberForSelection)
                {
                    this.gridList.CurrentRow = item;
                    break;
                }
            }
            this.gridList.ClearSelection();
            this.gridList.CurrentRow.IsSelected = true;
        }
        #endregion
    }
}
