namespace DortaRex.GalsaNex.Controls.MedPass
{
    partial class MedPassPatientButtonList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            Objects.Business.PickList.Saved -= new Objects.Business.PickList.SavedEventHandler(PickListSaved);
            Objects.Business.Task.Saved -= new Objects.Business.Task.SavedEventHandler(TaskSaved);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            flowPanel = new System.Windows.Forms.FlowLayoutPanel();
            lblSort = new System.Windows.Forms.Label();
            chkDisplayIncompleteFirst = new Telerik.WinControls.UI.RadCheckBox();
            cboSort2 = new System.Windows.Forms.ComboBox();
            pickListFilterDropDown1 = new PickListFilterDropDown();
            cartList = new Telerik.WinControls.UI.RadDropDownButton();
            mnuAllCarts = new Telerik.WinControls.UI.RadMenuItem();
            pnlWithButtons = new System.Windows.Forms.Panel();
            panelForTitleAndWarning = new System.Windows.Forms.Panel();
            layoutForTitle = new System.Windows.Forms.TableLayoutPanel();
            lblTitle = new System.Windows.Forms.Label();
            picWarning = new System.Windows.Forms.PictureBox();
            pnlTimeSlotWarnBanner = new MedPassTimeSlotWarningBanner();
            pnlTop = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)chkDisplayIncompleteFirst).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cartList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picWarning).BeginInit();
            pnlWithButtons.SuspendLayout();
            panelForTitleAndWarning.SuspendLayout();
            layoutForTitle.SuspendLayout();
            pnlTimeSlotWarnBanner.SuspendLayout();
            pnlTop.SuspendLayout();
            SuspendLayout();
            // 
            // flowPanel
            // 
            flowPanel.AutoScroll = true;
            flowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            flowPanel.Location = new System.Drawing.Point(6, 28);
            flowPanel.Margin = new System.Windows.Forms.Padding(10);
            flowPanel.Name = "flowPanel";
            flowPanel.Size = new System.Drawing.Size(936, 386);
            flowPanel.TabIndex = 0;
            // 
            // pnlTop
            // 
            pnlTop.AutoSize = false;
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(936, 37);
            pnlTop.Controls.Add(pnlWithButtons);
            pnlTop.Controls.Add(panelForTitleAndWarning);
            pnlTop.Controls.Add(chkDisplayIncompleteFirst);
            pnlTop.Controls.Add(cboSort2);
            pnlTop.Controls.Add(lblSort);
            // 
            // lblSort
            // 
            lblSort.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblSort.AutoSize = true;
            lblSort.Location = new System.Drawing.Point(754, 8);
            lblSort.Name = "lblSort";
            lblSort.Size = new System.Drawing.Size(44, 13);
            lblSort.TabIndex = 0;
            lblSort.Text = "Sort By:";
            // 
            // chkDisplayIncompleteFirst
            // 
            chkDisplayIncompleteFirst.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            chkDisplayIncompleteFirst.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            chkDisplayIncompleteFirst.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            chkDisplayIncompleteFirst.IsChecked = true;
            chkDisplayIncompleteFirst.Location = new System.Drawing.Point(537, 7);
            chkDisplayIncompleteFirst.Name = "chkDisplayIncompleteFirst";
            chkDisplayIncompleteFirst.Size = new System.Drawing.Size(211, 17);
            chkDisplayIncompleteFirst.TabIndex = 2;
            chkDisplayIncompleteFirst.Text = "Show Residents with items due on top";
            chkDisplayIncompleteFirst.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            chkDisplayIncompleteFirst.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            chkDisplayIncompleteFirst.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            chkDisplayIncompleteFirst.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(ChkDisplayIncompleteFirstToggleStateChanged);
            // 
            // cboSort2
            // 
            cboSort2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cboSort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboSort2.FormattingEnabled = true;
            cboSort2.Location = new System.Drawing.Point(800, 3);
            cboSort2.Name = "cboSort2";
            cboSort2.Size = new System.Drawing.Size(135, 21);
            cboSort2.TabIndex = 3;
            cboSort2.SelectedIndexChanged += new System.EventHandler(CboSort2SelectedIndexChanged);
            // 
            // pickListFilterDropDown1
            // 
            pickListFilterDropDown1.AutoScroll = true;
            pickListFilterDropDown1.Dock = System.Windows.Forms.DockStyle.Left;
            pickListFilterDropDown1.Location = new System.Drawing.Point(175, 0);
            pickListFilterDropDown1.Name = "pickListFilterDropDown1";
            pickListFilterDropDown1.RaiseDataChangedEvents = false;
            pickListFilterDropDown1.SelectedTimeFilterKey = -1;
            pickListFilterDropDown1.ShowPatientCount = true;
            pickListFilterDropDown1.Size = new System.Drawing.Size(150, 28);
            pickListFilterDropDown1.TabIndex = 0;
            pickListFilterDropDown1.Click += new System.EventHandler(PickListFilterDropDown1Click);
            pickListFilterDropDown1.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            // 
            // cartList
            // 
            cartList.AutoScroll = true;
            cartList.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            cartList.Dock = System.Windows.Forms.DockStyle.Left;
            cartList.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            cartList.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            cartList.Items.AddRange(new Telerik.WinControls.RadItem[] { mnuAllCarts });
            cartList.Location = new System.Drawing.Point(330, 0);
            cartList.Name = "cartList";
            cartList.Size = new System.Drawing.Size(130, 28);
            cartList.TabIndex = 1;
            cartList.Text = "All";
            cartList.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            cartList.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // mnuAllCarts
            // 
            mnuAllCarts.Class = "RadMenuItem";
            mnuAllCarts.DescriptionText = "";
            mnuAllCarts.IsMainMenuItem = false;
            mnuAllCarts.Name = "mnuAllCarts";
            mnuAllCarts.Text = "All $(Cart)s";
            mnuAllCarts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            mnuAllCarts.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            mnuAllCarts.Click += new System.EventHandler(CartLListClick);
            // 
            // pnlWithButtons
            // 
            pnlWithButtons.AutoSize = true;
            pnlWithButtons.Dock = System.Windows.Forms.DockStyle.Left;
            pnlWithButtons.Controls.Add(cartList);
            pnlWithButtons.Controls.Add(pickListFilterDropDown1);
            pnlWithButtons.Location = new System.Drawing.Point(0, 0);
            pnlWithButtons.Name = "pnlWithButtons";
            pnlWithButtons.Size = new System.Drawing.Size(200, 28);
            pnlWithButtons.TabIndex = 0;
            pnlWithButtons.Padding = new System.Windows.Forms.Padding(4, 2, 2, 10);
            // 
            // panelForTitleAndWarning
            // 
            panelForTitleAndWarning.Controls.Add(layoutForTitle);
            panelForTitleAndWarning.Dock = System.Windows.Forms.DockStyle.Left;
            panelForTitleAndWarning.Location = new System.Drawing.Point(0, 0);
            panelForTitleAndWarning.Name = "panelForTitleAndWarning";
            panelForTitleAndWarning.Size = new System.Drawing.Size(180, 32);
            panelForTitleAndWarning.TabIndex = 0;
            // 
            // layoutForTitle
            // 
            layoutForTitle.ColumnCount = 1;
            layoutForTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            layoutForTitle.Controls.Add(picWarning, 0, 0);
            layoutForTitle.Controls.Add(lblTitle, 0, 1);
            layoutForTitle.Location = new System.Drawing.Point(0, 0);
            layoutForTitle.Name = "layoutForTitle";
            layoutForTitle.RowCount = 2;
            layoutForTitle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutForTitle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutForTitle.Size = new System.Drawing.Size(176, 32);
            layoutForTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = false;
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.Location = new System.Drawing.Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Margin = new System.Windows.Forms.Padding(0);
            lblTitle.Size = new System.Drawing.Size(162, 24);
            lblTitle.TabIndex = 4;
            lblTitle.Text = "## $(Treatments)";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // picWarning
            // 
            picWarning.Image = Properties.Resources.tomorrows;
            picWarning.Location = new System.Drawing.Point(0, 0);
            picWarning.Name = "picWarning";
            picWarning.Size = new System.Drawing.Size(89, 16);
            picWarning.TabIndex = 0;
            picWarning.TabStop = false;
            picWarning.Visible = false;
            picWarning.Margin = new System.Windows.Forms.Padding(0);
            // 
            // pnlTimeSlotWarnBanner
            // 
            pnlTimeSlotWarnBanner.AutoSize = false;
            pnlTimeSlotWarnBanner.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTimeSlotWarnBanner.Location = new System.Drawing.Point(0, 0);
            pnlTimeSlotWarnBanner.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            pnlTimeSlotWarnBanner.Name = "pnlTimeSlotWarnBanner";
            pnlTimeSlotWarnBanner.Size = new System.Drawing.Size(856, 34);
            pnlTimeSlotWarnBanner.TabIndex = 0;
            pnlTimeSlotWarnBanner.Visible = false;
            // 
            // MedPassPatientButtonList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(flowPanel);
            Controls.Add(pnlTop);
            Controls.Add(pnlTimeSlotWarnBanner);
            Name = "MedPassPatientButtonList";
            Size = new System.Drawing.Size(948, 416);
            ((System.ComponentModel.ISupportInitialize)picWarning).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkDisplayIncompleteFirst).EndInit();
            ((System.ComponentModel.ISupportInitialize)cartList).EndInit();
            pnlWithButtons.ResumeLayout(false);
            pnlWithButtons.PerformLayout();
            panelForTitleAndWarning.ResumeLayout(false);
            layoutForTitle.ResumeLayout(false);
            layoutForTitle.PerformLayout();
            pnlTimeSlotWarnBanner.ResumeLayout(false);
            pnlTimeSlotWarnBanner.PerformLayout();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowPanel;
        private System.Windows.Forms.Label lblSort;
        private Telerik.WinControls.UI.RadCheckBox chkDisplayIncompleteFirst;
        private System.Windows.Forms.ComboBox cboSort2;
        private PickListFilterDropDown pickListFilterDropDown1;
        private Telerik.WinControls.UI.RadDropDownButton cartList;
        private Telerik.WinControls.UI.RadMenuItem mnuAllCarts;
        private System.Windows.Forms.Panel pnlWithButtons;
        private System.Windows.Forms.Panel panelForTitleAndWarning;
        private System.Windows.Forms.TableLayoutPanel layoutForTitle;
        private System.Windows.Forms.PictureBox picWarning;
        private System.Windows.Forms.Label lblTitle;
        private MedPassTimeSlotWarningBanner pnlTimeSlotWarnBanner;
        private System.Windows.Forms.Panel pnlTop;
    }
}
