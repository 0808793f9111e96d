/*
 * Shows a drop-down button whose menu holds caller-added status items, then a separator, then
 * fixed "Select All" and "Clear All" items. AddItem places each status item just above the
 * separator, keeps the value in the item's Tag and the display name as its text, and hooks its
 * click to StatusMenu_Click. That handler raises StatusSelected with the Tag and text, while the
 * two fixed items raise SelectAllClicked and ClearAllClicked. Items exposes the menu collection
 * that AddItem also uses, so status items keep landing in the right place only while the separator
 * stays in it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DortaRex.GalsaNex.Controls.Simple
{
    /// <summary>
    /// Generic control used to display a 'Change Status' split button
    /// shows all statuses and handles status selected event
    /// </summary>
    public class ChangeStatusButton : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Insertion anchor: AddItem looks up its position each time, so status items always end up
        /// above "Select All" and "Clear All".
        /// </summary>
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadDropDownButton btnMenu;
        private Telerik.WinControls.UI.RadMenuItem mnuSelectAll;
        private Telerik.WinControls.UI.RadMenuItem mnuClearAll;

        /// <summary>
        /// Delegate used to handle events related to status selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="enumValue"></param>
        /// <param name="displayName"></param>
        public delegate void OnStatusSelectedEventHandler(ChangeStatusButton sender, object enumValue, string displayName);

        /// <summary>
        /// Caller can refernce to subscribe to status selected events
        /// </summary>
        public event OnStatusSelectedEventHandler StatusSelected;

        /// <summary>
        /// Caller can refernce to subscribe to 'Select All' events
        /// </summary>
        public event EventHandler SelectAllClicked;

        /// <summary>
        /// Caller can refernce to subscribe to 'Clear All' events
        /// </summary>
        public event EventHandler ClearAllClicked;

        /// <summary>
        /// Ctor
        /// </summary>
        public ChangeStatusButton()
        {
            InitializeComponent();
        }

        #region Properties/Methods

        /// <summary>
        /// Exposes menu collection
        /// </summary>
        public Telerik.WinControls.RadItemOwnerCollection Items
        {
            // Returns the button's own item collection, not a copy, so changes made through it
            // change the menu.
            get { return btnMenu.Items; }
        }

        /// <summary>
        /// Add a menu item to the collection
        /// enum type and display name required
        /// </summary>
        /// <param name="enumValue"></param>
        /// <param name="displayName"></param>
        /// <param name="menuImage"></param>
        public void AddItem<T>(T enumValue, string displayName, Image menuImage)
        {
            Telerik.WinControls.UI.RadMenuItem mnuNewStatus = new Telerik.WinControls.UI.RadMenuItem();
            // The value is stored in Tag as an object, and StatusSelected hands that same object
            // back to subscribers.
            mnuNewStatus.Tag = enumValue; //enum value;
            mnuNewStatus.Text = displayName;     // display name
            mnuNewStatus.Image = menuImage;
            // Inserting at the separator's current index keeps items in the order they were added:
            // after A and then B the menu reads A, B, separator, Select All, Clear All.
            btnMenu.Items.Insert(btnMenu.Items.IndexOf(radMenuSeparatorItem1), mnuNewStatus); // display name
            // Each added item gets its own handler; all of them raise the same StatusSelected
            // event.
            mnuNewStatus.Click += new EventHandler(StatusMenu_Click);
        }

        #endregion

        #region Event Handlers
        void StatusMenu_Click(object sender, EventArgs e)
        {
            // The cast holds because this handler is attached only to items created by AddItem.
            Telerik.WinControls.UI.RadMenuItem menu = (Telerik.WinControls.UI.RadMenuItem)sender;
            // With no subscribers the click is ignored; the same rule applies to the two handlers
            // below.
            if (StatusSelected != null)
                StatusSelected(this, menu.Tag, menu.Text);
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            if (SelectAllClicked != null)
                SelectAllClicked(this, new EventArgs());
        }

        private void mnuClearAll_Click(object sender, EventArgs e)
        {
            if (ClearAllClicked != null)
                ClearAllClicked(this, new EventArgs());
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.btnMenu = new Telerik.WinControls.UI.RadDropDownButton();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuSelectAll = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuClearAll = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.btnMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // btnMenu
            // 
            this.btnMenu.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMenu.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.btnMenu.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuSeparatorItem1,
            this.mnuSelectAll,
            this.mnuClearAll});
            this.btnMenu.Location = new System.Drawing.Point(0, 0);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(121, 27);
            this.btnMenu.TabIndex = 1;
            this.btnMenu.Text = "Change Status";
            this.btnMenu.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMenu.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnMenu.ThemeName = "ControlDefault";
            ((Telerik.WinControls.UI.RadDropDownButtonElement)(this.btnMenu.GetChildAt(0))).Text = "Change Status";
            ((Telerik.WinControls.UI.RadArrowButtonElement)(this.btnMenu.GetChildAt(0).GetChildAt(1).GetChildAt(0))).MinSize = new System.Drawing.Size(16, 12);
            ((Telerik.WinControls.Primitives.ArrowPrimitive)(this.btnMenu.GetChildAt(0).GetChildAt(1).GetChildAt(0).GetChildAt(2))).MinSize = new System.Drawing.Size(8, 5);
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.AutoSize = false;
            this.radMenuSeparatorItem1.Bounds = new System.Drawing.Rectangle(0, 22, 57, 1);
            this.radMenuSeparatorItem1.Class = "RadMenuItem";
            this.radMenuSeparatorItem1.IsMainMenuItem = false;
            this.radMenuSeparatorItem1.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            this.radMenuSeparatorItem1.SweepAngle = 0;
            this.radMenuSeparatorItem1.Text = "New item";
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Class = "RadMenuItem";
            this.mnuSelectAll.DescriptionText = "";
            this.mnuSelectAll.IsMainMenuItem = false;
            this.mnuSelectAll.Text = "Select All";
            this.mnuSelectAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuSelectAll.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.mnuSelectAll.ToolTipText = null;
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // mnuClearAll
            // 
            this.mnuClearAll.Class = "RadMenuItem";
            this.mnuClearAll.DescriptionText = "";
            this.mnuClearAll.IsMainMenuItem = false;
            this.mnuClearAll.Text = "Clear All";
            this.mnuClearAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuClearAll.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.mnuClearAll.ToolTipText = null;
            this.mnuClearAll.Click += new System.EventHandler(this.mnuClearAll_Click);
            // 
            // ChangeStatusButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMenu);
            this.Name = "ChangeStatusButton";
            this.Size = new System.Drawing.Size(121, 27);
            ((System.ComponentModel.ISupportInitialize)(this.btnMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
