namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class ShiftChangeHistoryDialog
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
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            this._lblTitle = new System.Windows.Forms.Label();
            this.pnlData = new System.Windows.Forms.Panel();
            this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
            this.btnPrint = new Simple.PrintExportButton();
            this.cbCards = new System.Windows.Forms.ComboBox();
            this.bsMedsCart = new System.Windows.Forms.BindingSource(this.components);
            this.lblCart = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.pnlData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMedsCart)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblCart);
            this.contentPanel.Controls.Add(this.cbCards);
            this.contentPanel.Controls.Add(this.btnPrint);
            this.contentPanel.Controls.Add(this.pnlData);
            this.contentPanel.Controls.Add(this._lblTitle);
            this.contentPanel.Size = new System.Drawing.Size(998, 354);
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTitle.Location = new System.Drawing.Point(22, 8);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(301, 17);
            this._lblTitle.TabIndex = 0;
            this._lblTitle.Text = "$(Shift Change) history for past 30 Days";
            // 
            // pnlData
            // 
            this.pnlData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlData.Controls.Add(this.radGridView1);
            this.pnlData.Location = new System.Drawing.Point(25, 37);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(954, 302);
            this.pnlData.TabIndex = 1;
            //
            // radGridView1
            //
            this.radGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radGridView1.EnableKeyMap = true;
            this.radGridView1.Location = new System.Drawing.Point(0, 0);
            this.radGridView1.Name = "radGridView1";
            this.radGridView1.MasterTemplate.AllowAddNewRow = false;
            this.radGridView1.MasterTemplate.AllowDeleteRow = false;
            this.radGridView1.MasterTemplate.AutoExpandGroups = true;
            this.radGridView1.MasterTemplate.AutoGenerateColumns = false;
            this.radGridView1.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.radGridView1.ShowGroupPanel = false;
            this.radGridView1.Size = new System.Drawing.Size(954, 302);
            this.radGridView1.StandardTab = true;
            this.radGridView1.TabIndex = 0;
            this.radGridView1.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.RadGridView1_CellDoubleClick);
            //
            // btnPrint
            //
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(933, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(46, 24);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_ExportCSVClick);
            // 
            // cbCards
            // 
            this.cbCards.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCards.DataSource = this.bsMedsCart;
            this.cbCards.DisplayMember = "CartName";
            this.cbCards.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCards.FormattingEnabled = true;
            this.cbCards.Location = new System.Drawing.Point(568, 10);
            this.cbCards.Name = "cbCards";
            this.cbCards.Size = new System.Drawing.Size(266, 21);
            this.cbCards.TabIndex = 3;
            this.cbCards.ValueMember = "CartGuid";
            this.cbCards.SelectedValueChanged += new System.EventHandler(this.cbCards_SelectedValueChanged);
            //
            // bsMedsCart
            //
            this.bsMedsCart.DataSource = typeof(Objects.ReadOnly.CartList);
            //
            //lblCart
            //
            this.lblCart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCart.AutoSize = true;
            this.lblCart.Location = new System.Drawing.Point(497, 13);
            this.lblCart.Name = "lblCart";
            this.lblCart.Size = new System.Drawing.Size(65, 13);
            this.lblCart.TabIndex = 4;
            this.lblCart.Text = "Med $(Cart):";
            //
            // ShiftChangeHistoryDialog
            //
            this.Caption = "$(Shift Change) History";
            this.ClientSize = new System.Drawing.Size(1010, 410);
            this.Name = "ShiftChangeHistoryDialog";
            this.Text = "$(Shift Change) History";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.pnlData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMedsCart)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label _lblTitle;
        private System.Windows.Forms.Panel pnlData;
        private Telerik.WinControls.UI.RadGridView radGridView1;
        private Simple.PrintExportButton btnPrint;
        private System.Windows.Forms.ComboBox cbCards;
        private System.Windows.Forms.BindingSource bsMedsCart;
        private System.Windows.Forms.Label lblCart;
    }
}
