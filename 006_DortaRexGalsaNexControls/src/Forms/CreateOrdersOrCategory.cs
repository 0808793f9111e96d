/*
 * Collects a description for a new order category, a new order, or a rename. The constructor
 * chooses the mode from the element type and from whether an old name is given. Order mode
 * enlarges the description box, shows a category picker bound to the supplied list, and shows
 * three checkboxes bound to public flag properties. The shared save and cancel buttons set
 * DialogResult to Yes or No and close the form. On Yes, Descriptions and IndexCategory hold the
 * entered text and the picked index for the caller to read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class CreateOrdersOrCategory : BaseForms.SkinnedFormBase     
    {
        private System.ComponentModel.IContainer components;

        private bool _printOnMAR; // local variable backing up the public property PrintOnMar
        private bool _showInMedPass; // local variable backing up the public property ShowInMedPass
        private bool _printOnPO; // local variable backing up the public property PrintOnPO
        public string Descriptions;
        public string OldName;
        /// <summary>
        /// Stays -1 until the user saves; it is copied from the selector even when the selector is
        /// hidden.
        /// </summary>
        public int IndexCategory; // index into combobox that user selected

        RadTextBox DescriptionText;
        Telerik.WinControls.UI.RadLabel lblCategory;
        private Telerik.WinControls.UI.RadDropDownList categorySelector;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private BaseControls.EditorControl valueButtons;
        private Telerik.WinControls.UI.RadTextBox tbOldName;
        private Telerik.WinControls.UI.RadLabel lblOldName;

        private Telerik.WinControls.UI.RadCheckBox chkPrintOnPO;
        private Telerik.WinControls.UI.RadCheckBox chkShowInMedPass;
        private Telerik.WinControls.UI.RadCheckBox chkPrintOnMAR;

        // This constructor create the dialog to insert order 
        public CreateOrdersOrCategory(Element typeCreateElement, InfoCategories categoryList, string oldName)
        {
            InitializeComponent();

            // bind checkboxes to public properties
            this.chkPrintOnMAR.DataBindings.Add("Checked", this, "PrintOnMAR");
            this.chkPrintOnPO.DataBindings.Add("Checked", this, "PrintOnPO");
            this.chkShowInMedPass.DataBindings.Add("Checked", this, "ShowInMedPass");

            _printOnMAR = _showInMedPass = true;
            _printOnPO = false;
            // Callers look for Yes; the cancel button sets No again.
            DialogResult = DialogResult.No;
            
            // Runs before the mode branches, so the order layout shift applies in every order
            // mode, rename included.
            ResizeForDescription(typeCreateElement);
            Descriptions = null;
            IndexCategory = -1;
            OldName = oldName;



            chkPrintOnMAR.Visible = chkPrintOnPO.Visible = chkShowInMedPass.Visible = (typeCreateElement == Element.Order);

            // A null old name means something is being created; otherwise the dialog renames and
            // hides the category picker.
            if (OldName == null) 
            {
                tbOldName.Visible = false;
                lblOldName.Visible = false;

                // Adding a new order category
                if (typeCreateElement == Element.Category) 
                {
                    lblCategory.Visible = false;
                    categorySelector.Visible = false;
                    Caption = "Category";
                    // Returns early, so the category list is never bound for a new category.
                    return;
                }
                // Adding a new order
                Caption = "Order";

                categorySelector.DataSource = categoryList;
                categorySelector.ValueMember = "CategoryName";
                // Preselects the first category when the list has items, and none (-1) when it is
                // empty.
                categorySelector.SelectedIndex = categorySelector.Items.Count > 0 ? 0 : -1;
            }
            else {
                lblCategory.Visible = false;
                categorySelector.Visible = false;

                tbOldName.Visible = true;
                tbOldName.Text = OldName;
                tbOldName.Enabled = false;
                DescriptionText.Text = OldName;
                // Prefilled with the old name and fully selected, so typing replaces it.
                DescriptionText.SelectAll();
                Caption = "Rename";

                lblOldName.Visible = true;
            }
        }

        private void ResizeForDescription(Element elementType) 
        {

            // Only orders get a multiline box 60 pixels taller, for example 22 to 82. The form and
            // each control below the box move down by the same 60 so nothing overlaps; the
            // checkboxes at top 104 move to 164.
            if (elementType == Element.Order) {
                int cur_value = DescriptionText.Height;
                DescriptionText.Multiline = true;
                DescriptionText.AcceptsReturn = true;
                DescriptionText.Height = cur_value+60;

                // Adjust the Height of the dialog ... 
                Height += 60;

                lblOldName.Top += 60;
                lblCategory.Top += 60;
                tbOldName.Top += 60;
                categorySelector.Top += 60;

                chkShowInMedPass.Top += 60;
                chkPrintOnMAR.Top += 60;
                chkPrintOnPO.Top += 60;
            }
        }

        void CancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        void AcceptClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Descriptions = DescriptionText.Text;
            // In category and rename modes, the hidden selector's index is still copied here.
            IndexCategory = categorySelector.SelectedIndex;
            Close();
        }
        
        
        public bool PrintOnPO
        {
            get { return _printOnPO; }
            set { _printOnPO = value; }
        }

        public bool ShowInMedPass
        {
            get { return _showInMedPass; }
            set { _showInMedPass = value; }
        }

        public bool PrintOnMAR
        {
            get { return _printOnMAR; }
            set { _printOnMAR = value; }
        }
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
        }

        private void InitializeComponent()
        {
            DescriptionText = new Telerik.WinControls.UI.RadTextBox();
            lblCategory = new Telerik.WinControls.UI.RadLabel();
            categorySelector = new Telerik.WinControls.UI.RadDropDownList();
            radLabel3 = new Telerik.WinControls.UI.RadLabel();
            valueButtons = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            tbOldName = new Telerik.WinControls.UI.RadTextBox();
            lblOldName = new Telerik.WinControls.UI.RadLabel();
            chkPrintOnMAR = new Telerik.WinControls.UI.RadCheckBox();
            chkShowInMedPass = new Telerik.WinControls.UI.RadCheckBox();
            chkPrintOnPO = new Telerik.WinControls.UI.RadCheckBox();
            contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(DescriptionText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(categorySelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tbOldName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblOldName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkPrintOnMAR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkShowInMedPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkPrintOnPO)).BeginInit();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(chkShowInMedPass);
            contentPanel.Controls.Add(chkPrintOnPO);
            contentPanel.Controls.Add(chkPrintOnMAR);
            contentPanel.Controls.Add(lblOldName);
            contentPanel.Controls.Add(tbOldName);
            contentPanel.Controls.Add(valueButtons);
            contentPanel.Controls.Add(DescriptionText);
            contentPanel.Controls.Add(lblCategory);
            contentPanel.Controls.Add(categorySelector);
            contentPanel.Controls.Add(radLabel3);
            contentPanel.Size = new Size(436, 145);
            // 
            // DescriptionText
            // 
            DescriptionText.ForeColor = Color.Black;
            DescriptionText.Location = new Point(25, 23);
            DescriptionText.Name = "DescriptionText";
            DescriptionText.Padding = new Padding(2, 2, 2, 3);
            DescriptionText.Size = new Size(391, 22);
            DescriptionText.TabIndex = 0;
            // 
            // lblCategory
            // 
            lblCategory.ForeColor = Color.Black;
            lblCategory.Location = new Point(25, 49);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new Size(87, 18);
            lblCategory.TabIndex = 21;
            lblCategory.Text = "Select Category:";
            lblCategory.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // categorySelector
            // 
            categorySelector.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
            categorySelector.DropDownStyle = RadDropDownStyle.DropDownList;
            categorySelector.ForeColor = Color.Black;
            categorySelector.Location = new Point(25, 75);
            categorySelector.Name = "categorySelector";
            categorySelector.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
            categorySelector.Size = new Size(190, 20);
            categorySelector.TabIndex = 23;
            // 
            // radLabel3
            // 
            radLabel3.ForeColor = Color.Black;
            radLabel3.Location = new Point(25, 7);
            radLabel3.Name = "radLabel3";
            radLabel3.Size = new Size(66, 18);
            radLabel3.TabIndex = 22;
            radLabel3.Text = "Description:";
            radLabel3.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // valueButtons
            // 
            valueButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            valueButtons.AutoScroll = true;
            valueButtons.AutoSize = true;
            valueButtons.DeleteButtonVisible = false;
            valueButtons.EditButtonVisible = false;
            valueButtons.Location = new Point(324, 67);
            valueButtons.Name = "valueButtons";
            valueButtons.NewButtonVisible = false;
            valueButtons.RaiseDataChangedEvents = false;
            valueButtons.Size = new Size(200, 72);
            valueButtons.TabIndex = 10;
            valueButtons.SaveButtonClicked += AcceptClick;
            valueButtons.CancelButtonClicked += CancelClick;
            // 
            // tbOldName
            // 
            tbOldName.ForeColor = Color.Black;
            tbOldName.Location = new Point(25, 72);
            tbOldName.Name = "tbOldName";
            tbOldName.Padding = new Padding(2, 2, 2, 3);
            tbOldName.Size = new Size(190, 22);
            tbOldName.TabIndex = 1;
            tbOldName.Visible = false;
            // 
            // lblOldName
            // 
            lblOldName.ForeColor = Color.Black;
            lblOldName.Location = new Point(25, 49);
            lblOldName.Name = "lblOldName";
            lblOldName.Size = new Size(58, 18);
            lblOldName.TabIndex = 26;
            lblOldName.Text = "Old name:";
            lblOldName.TextAlignment = ContentAlignment.MiddleCenter;
            lblOldName.Visible = false;
            // 
            // chkPrintOnMAR
            // 
            chkPrintOnMAR.Location = new Point(25, 104);
            chkPrintOnMAR.Name = "chkPrintOnMAR";
            chkPrintOnMAR.Size = new Size(87, 18);
            chkPrintOnMAR.TabIndex = 27;
            chkPrintOnMAR.Text = "Print on MAR";
            // 
            // chkShowInMedPass
            // 
            chkShowInMedPass.Location = new Point(202, 104);
            chkShowInMedPass.Name = "chkShowInMedPass";
            chkShowInMedPass.Size = new Size(111, 18);
            chkShowInMedPass.TabIndex = 28;
            chkShowInMedPass.Text = "Show In Med Pass";
            // 
            // chkPrintOnPO
            // 
            chkPrintOnPO.Location = new Point(118, 104);
            chkPrintOnPO.Name = "chkPrintOnPO";
            chkPrintOnPO.Size = new Size(78, 18);
            chkPrintOnPO.TabIndex = 29;
            chkPrintOnPO.Text = "Print on PO";
            // 
            // CreateOrdersOrCategory
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(448, 201);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "CreateOrdersOrCategory";
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(DescriptionText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(categorySelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tbOldName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblOldName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkPrintOnMAR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkShowInMedPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkPrintOnPO)).EndInit();
            ResumeLayout(false);
        }
    }
}
