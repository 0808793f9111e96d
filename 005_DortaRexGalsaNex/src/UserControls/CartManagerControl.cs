/*
 * Shows cart management as a page view with one CartsControl tab per cart group (Med, Treatment,
 * ADL), placed inside the inherited radPanel1. On Load it hides the Treatment and ADL tabs when
 * the current main form's ALC flags turn them off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.UserControls.Controls;
using Telerik.WinControls;

namespace DortaRex.GalsaNex.UserControls
{
    public class CartManagerControl : BaseControl
    {
        public CartManagerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This handler is added in InitializeComponent, after the base constructor hooked its own
        /// Load handler, so the base offline setup and localization run first.
        /// </summary>
        private void CartManagerControlLoad(object sender, EventArgs e)
        {
#pragma warning disable S2583 // Conditionally executed code should be reachable
            // With no main form instance or no ALC, all three tabs keep their default visibility.
            if (MainForm.CurrentInstance != null && MainForm.CurrentInstance.ALC != null)
#pragma warning restore S2583 // Conditionally executed code should be reachable
            {
                tabItemTreatmentCart.Item.Visibility = (MainForm.CurrentInstance.ALC.SepTreatmentCart ? ElementVisibility.Visible : ElementVisibility.Collapsed);
                tabItemADLCart.Item.Visibility = (MainForm.CurrentInstance.ALC.ADLCartsEnabled ? ElementVisibility.Visible : ElementVisibility.Collapsed);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call also unsubscribes from the offline monitor event.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new Telerik.WinControls.UI.RadPanel();
            this.tabStrip = new Telerik.WinControls.UI.RadPageView();
            this.tabItemMedCart = new Telerik.WinControls.UI.RadPageViewPage();
            this.ccMed = new CartsControl();
            this.tabItemTreatmentCart = new Telerik.WinControls.UI.RadPageViewPage();
            this.ccTreatment = new CartsControl();
            this.tabItemADLCart = new Telerik.WinControls.UI.RadPageViewPage();
            this.ccADL = new CartsControl();
            Label cartNameLabel = new Label();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
            this.tabStrip.SuspendLayout();
            this.tabItemMedCart.SuspendLayout();
            this.tabItemTreatmentCart.SuspendLayout();
            this.tabItemADLCart.SuspendLayout();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.mainPanel);
            this.radPanel1.Size = new System.Drawing.Size(318, 529);
            // 
            // cartNameLabel
            // 
            cartNameLabel.AutoSize = true;
            cartNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            cartNameLabel.Location = new System.Drawing.Point(13, 12);
            cartNameLabel.Name = "cartNameLabel";
            cartNameLabel.Size = new System.Drawing.Size(204, 20);
            cartNameLabel.TabIndex = 0;
            cartNameLabel.Text = "Manage $(Facility) $(Carts)";
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.tabStrip);
            this.mainPanel.Controls.Add(cartNameLabel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.ForeColor = System.Drawing.Color.Black;
            this.mainPanel.Location = new System.Drawing.Point(2, 2);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RootElement.ForeColor = System.Drawing.Color.Black;
            this.mainPanel.Size = new System.Drawing.Size(314, 525);
            this.mainPanel.TabIndex = 0;
            // 
            // tabStrip
            // 
            this.tabStrip.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabStrip.BackColor = System.Drawing.Color.FromArgb(191, 219, 254);
            this.tabStrip.ForeColor = System.Drawing.Color.Black;
            this.tabStrip.Controls.Add(this.tabItemMedCart);
            this.tabStrip.Controls.Add(this.tabItemTreatmentCart);
            this.tabStrip.Controls.Add(this.tabItemADLCart);
            this.tabStrip.Location = new System.Drawing.Point(0, 35);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.RootElement.ForeColor = System.Drawing.Color.Black;
            this.tabStrip.Size = new System.Drawing.Size(316, 490);
            this.tabStrip.TabIndex = 3;
            this.tabStrip.Text = "radTabStrip1";
            // 
            // tabItemMedCart
            // 
            this.tabItemMedCart.BackColor = System.Drawing.Color.White;
            this.tabItemMedCart.Controls.Add(this.ccMed);
            this.tabItemMedCart.ForeColor = System.Drawing.Color.Black;
            this.tabItemMedCart.Location = new System.Drawing.Point(6, 30);
            this.tabItemMedCart.Name = "ContentPanel";
            this.tabItemMedCart.Size = new System.Drawing.Size(314, 467);
            this.tabItemMedCart.TabIndex = 3;
            this.tabItemMedCart.Margin = new Padding(4, 0, 0, 0);
            this.tabItemMedCart.Name = "tabItemMedCart";
            this.tabItemMedCart.Text = "Med $(Cart)";
            this.tabItemMedCart.TextAlignment = ContentAlignment.MiddleLeft;
            this.tabItemMedCart.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // ccMed
            // 
            this.ccMed.BackColor = System.Drawing.Color.White;
            this.ccMed.CartGroup = CartGroup.Med;
            this.ccMed.Dock = DockStyle.Fill;
            this.ccMed.ForeColor = System.Drawing.Color.Black;
            this.ccMed.Location = new System.Drawing.Point(0, 0);
            this.ccMed.Name = "ccMed";
            this.ccMed.Size = new System.Drawing.Size(314, 467);
            this.ccMed.TabIndex = 0;
            // 
            // tabItemTreatmentCart
            // 
            this.tabItemTreatmentCart.BackColor = System.Drawing.Color.White;
            this.tabItemTreatmentCart.Controls.Add(this.ccTreatment);
            this.tabItemTreatmentCart.ForeColor = System.Drawing.Color.Black;
            this.tabItemTreatmentCart.Location = new System.Drawing.Point(6, 30);
            this.tabItemTreatmentCart.Name = "ContentPanel";
            this.tabItemTreatmentCart.Size = new System.Drawing.Size(314, 467);
            this.tabItemTreatmentCart.TabIndex = 4;
            this.tabItemTreatmentCart.Margin = new Padding(4, 0, 0, 0);
            this.tabItemTreatmentCart.Name = "tabItemTreatmentCart";
            this.tabItemTreatmentCart.Text = "Treatment $(Cart)";
            this.tabItemTreatmentCart.TextAlignment = ContentAlignment.MiddleLeft;
            this.tabItemTreatmentCart.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // ccTreatment
            // 
            this.ccTreatment.BackColor = System.Drawing.Color.White;
            this.ccTreatment.CartGroup = CartGroup.Treatment;
            this.ccTreatment.Dock = DockStyle.Fill;
            this.ccTreatment.ForeColor = System.Drawing.Color.Black;
            this.ccTreatment.Location = new System.Drawing.Point(0, 0);
            this.ccTreatment.Name = "ccTreatment";
            this.ccTreatment.Size = new System.Drawing.Size(314, 467);
            this.ccTreatment.TabIndex = 0;
            // 
            // tabItemADLCart
            // 
            this.tabItemADLCart.BackColor = System.Drawing.Color.White;
            this.tabItemADLCart.Controls.Add(this.ccADL);
            this.tabItemADLCart.Location = new System.Drawing.Point(6, 30);
            this.tabItemADLCart.Name = "ContentPanel";
            this.tabItemADLCart.Size = new System.Drawing.Size(314, 467);
            this.tabItemADLCart.TabIndex = 5;
            this.tabItemADLCart.Margin = new Padding(4, 0, 0, 0);
            this.tabItemADLCart.Name = "tabItem1";
            this.tabItemADLCart.Text = "ADL $(Cart)";
            this.tabItemADLCart.TextAlignment = ContentAlignment.MiddleLeft;
            this.tabItemADLCart.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // ccADL
            // 
            this.ccADL.BackColor = System.Drawing.Color.White;
            this.ccADL.CartGroup = CartGroup.ADL;
            this.ccADL.Dock = DockStyle.Fill;
            this.ccADL.ForeColor = System.Drawing.Color.Black;
            this.ccADL.Location = new System.Drawing.Point(0, 0);
            this.ccADL.Name = "ccADL";
            this.ccADL.Size = new System.Drawing.Size(314, 467);
            this.ccADL.TabIndex = 1;
            // 
            // CartManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.Name = "CartManagerControl";
            this.Size = new System.Drawing.Size(318, 529);
            this.Load += new System.EventHandler(this.CartManagerControlLoad);
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
            this.tabStrip.ResumeLayout(false);
            this.tabItemMedCart.ResumeLayout(false);
            this.tabItemTreatmentCart.ResumeLayout(false);
            this.tabItemADLCart.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private Telerik.WinControls.UI.RadPanel mainPanel;
        private Telerik.WinControls.UI.RadPageView tabStrip;
        private Telerik.WinControls.UI.RadPageViewPage tabItemMedCart;
        private Telerik.WinControls.UI.RadPageViewPage tabItemTreatmentCart;
        /// <summary>
        /// Each CartsControl gets its CartGroup in InitializeComponent and fills its tab page.
        /// </summary>
        private CartsControl ccMed;
        private CartsControl ccTreatment;
        private Telerik.WinControls.UI.RadPageViewPage tabItemADLCart;
        private CartsControl ccADL;
        private System.ComponentModel.IContainer components;
    }
}
