using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls;
using DortaRex.GalsaNex.Controls.Simple;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy 
{
    partial class ReordersReceivedControl
    {
        private System.ComponentModel.IContainer components = null;
        private ReordersReceivedListControl rrControl;
        private ChangeStatusButton btnChangeStatus;

        #region Component Designer generated code

        private System.Windows.Forms.Label _lblDisplay;
        private Telerik.WinControls.UI.RadCheckBox chkAllowNotesAlways;
        private System.Windows.Forms.Label lblFilter;
        private DortaRex.GalsaNex.Controls.Simple.CustomDropDownList cbFilterStatus;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rrControl = new DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.ReordersReceivedListControl();
            this.btnChangeStatus = new DortaRex.GalsaNex.Controls.Simple.ChangeStatusButton();
            this._lblDisplay = new System.Windows.Forms.Label();
            this.chkAllowNotesAlways = new Telerik.WinControls.UI.RadCheckBox();
            this.lblFilter = new System.Windows.Forms.Label();
            this.cbFilterStatus = new DortaRex.GalsaNex.Controls.Simple.CustomDropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTopFilters.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowNotesAlways)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilterStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(658, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.cbFilterStatus);
            this.pnlContent.Controls.Add(this.lblFilter);
            this.pnlContent.Controls.Add(this.rrControl);
            this.pnlContent.Location = new System.Drawing.Point(0, 90);
            this.pnlContent.Size = new System.Drawing.Size(658, 310);
            // 
            // pnlTopFilters
            // 
            this.pnlTopFilters.Controls.Add(this._lblDisplay);
            this.pnlTopFilters.Controls.Add(this.chkAllowNotesAlways);
            this.pnlTopFilters.Controls.Add(this.btnChangeStatus);
            this.pnlTopFilters.Size = new System.Drawing.Size(658, 30);
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(658, 60);
            // 
            // pnlFiltration
            // 
            this.pnlFiltration.Location = new System.Drawing.Point(0, 60);
            this.pnlFiltration.Size = new System.Drawing.Size(658, 30);
            this.pnlFiltration.Visible = true;
            // 
            // cbSortBy
            // 
            this.cbSortBy.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // cbGroupBy
            // 
            this.cbGroupBy.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // rrControl
            // 
            this.rrControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.rrControl.DataSource = null;
            this.rrControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rrControl.Location = new System.Drawing.Point(0, 0);
            this.rrControl.Name = "rrControl";
            this.rrControl.Size = new System.Drawing.Size(658, 310);
            this.rrControl.TabIndex = 0;
            // 
            // btnChangeStatus
            // 
            this.btnChangeStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeStatus.Location = new System.Drawing.Point(554, 3);
            this.btnChangeStatus.Name = "btnChangeStatus";
            this.btnChangeStatus.Size = new System.Drawing.Size(99, 23);
            this.btnChangeStatus.TabIndex = 2;
            this.btnChangeStatus.StatusSelected += new DortaRex.GalsaNex.Controls.Simple.ChangeStatusButton.OnStatusSelectedEventHandler(this.btnChangeStatus_StatusSelected);
            this.btnChangeStatus.SelectAllClicked += new System.EventHandler(this.btnChangeStatus_SelectAllClicked);
            this.btnChangeStatus.ClearAllClicked += new System.EventHandler(this.btnChangeStatus_ClearAllClicked);
            // 
            // _lblDisplay
            // 
            this._lblDisplay.AutoSize = true;
            this._lblDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDisplay.Location = new System.Drawing.Point(5, 9);
            this._lblDisplay.Name = "_lblDisplay";
            this._lblDisplay.Size = new System.Drawing.Size(54, 13);
            this._lblDisplay.TabIndex = 5;
            this._lblDisplay.Text = "Options:";
            // 
            // chkAllowNotesAlways
            // 
            this.chkAllowNotesAlways.Location = new System.Drawing.Point(65, 8);
            this.chkAllowNotesAlways.Name = "chkAllowNotesAlways";
            this.chkAllowNotesAlways.Size = new System.Drawing.Size(180, 18);
            this.chkAllowNotesAlways.TabIndex = 4;
            this.chkAllowNotesAlways.Text = "Add notes to Any status change";
            this.chkAllowNotesAlways.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.BackColor = System.Drawing.Color.Transparent;
            this.lblFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilter.Location = new System.Drawing.Point(388, 36);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(35, 13);
            this.lblFilter.TabIndex = 1;
            this.lblFilter.Text = "Filter";
            // 
            // cbFilterStatus
            // 
            this.cbFilterStatus.AllSelectionText = null;
            this.cbFilterStatus.DropDownHeight = 300;
            this.cbFilterStatus.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.cbFilterStatus.Location = new System.Drawing.Point(425, 32);
            this.cbFilterStatus.Name = "cbFilterStatus";
            this.cbFilterStatus.Size = new System.Drawing.Size(215, 21);
            this.cbFilterStatus.TabIndex = 2;
            this.cbFilterStatus.PopupClosed += new Telerik.WinControls.UI.RadPopupClosedEventHandler(this.cbFilterStatus_PopupClosed);
            // 
            // ReordersReceivedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Reorders Received";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.LoadAsync = true;
            this.Name = "ReordersReceivedControl";
            this.ReportName = "Reorders Received";
            this.Size = new System.Drawing.Size(658, 400);
            this.TopFilterPanelHeight = 30;
            this.OnPeriodItemChanged += new BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlTopFilters.ResumeLayout(false);
            this.pnlTopFilters.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowNotesAlways)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilterStatus)).EndInit();
            this.ResumeLayout(false);
        }
         
        #endregion
    }
}
