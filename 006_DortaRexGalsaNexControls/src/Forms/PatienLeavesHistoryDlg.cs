/*
 * Shows a read-only grid of one patient's leaves in a modal window. The constructor builds the
 * three columns once. The public ShowDialog overload puts the patient's name in the title, binds
 * that patient's leaves and then runs the modal loop, which the OK button ends.
 */
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using System;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class PatienLeavesHistoryDlg : BaseForms.SkinnedFormBase
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpBase;
        private FlowLayoutPanel flpBottom;
        private Telerik.WinControls.UI.RadButton btnOK;
        private Telerik.WinControls.UI.RadGridView gridView;

        public PatienLeavesHistoryDlg()
        {
            InitializeComponent();

            // The designer turns off automatic column generation, so without these columns the
            // bound grid would show none.
            InitGrid();
        }

        public void ShowDialog(string patientName, Guid patientId)
        {
            this.Text = $"History Of Leaves For {patientName}";
            LoadData(patientId);
            ShowDialog();
        }

        private void LoadData(Guid patientId)
        {
            // Each call rebinds the grid, replacing the rows of any earlier showing.
            PatientLeaves patientLeaves = PatientLeaves.Get(patientId);
            this.gridView.DataSource = patientLeaves;
        }

        private new DialogResult ShowDialog()
        {
            return base.ShowDialog();
        }

        private void InitGrid()
        {            
            RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), "StartDateTime", "Start", 100);
            RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), "EndDateTime", "End", 100);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "CommentText", "Reason", 200);
            // The designer hides headers; they are turned on once the captions exist.
            gridView.MasterTemplate.ShowColumnHeaders = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            tlpBase = new TableLayoutPanel();
            gridView = new Telerik.WinControls.UI.RadGridView();
            flpBottom = new FlowLayoutPanel();
            btnOK = new Telerik.WinControls.UI.RadButton();
            contentPanel.SuspendLayout();
            tlpBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView.MasterTemplate).BeginInit();
            flpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnOK).BeginInit();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(tlpBase);
            contentPanel.Padding = new Padding(0);
            contentPanel.Size = new System.Drawing.Size(828, 230);
            // 
            // tlpBase
            // 
            tlpBase.ColumnCount = 1;
            tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBase.Controls.Add(gridView, 0, 0);
            tlpBase.Controls.Add(flpBottom, 0, 1);
            tlpBase.Dock = DockStyle.Fill;
            tlpBase.Location = new System.Drawing.Point(0, 0);
            tlpBase.Name = "tlpBase";
            tlpBase.RowCount = 2;
            tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBase.RowStyles.Add(new RowStyle());
            tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpBase.Size = new System.Drawing.Size(828, 230);
            tlpBase.TabIndex = 0;
            // 
            // gridView
            // 
            gridView.Dock = DockStyle.Fill;
            gridView.EnableKeyMap = true;
            gridView.Location = new System.Drawing.Point(3, 3);
            gridView.MasterTemplate.AllowAddNewRow = false;
            gridView.MasterTemplate.AllowAutoSizeColumns = false;
            gridView.MasterTemplate.AllowDeleteRow = false;
            gridView.MasterTemplate.AllowEditRow = false;
            gridView.MasterTemplate.AutoExpandGroups = true;
            gridView.MasterTemplate.AutoGenerateColumns = false;
            gridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridView.MasterTemplate.ShowColumnHeaders = false;
            gridView.MasterTemplate.ShowRowHeaderColumn = false;
            gridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            gridView.Name = "gridView";
            gridView.ShowGroupPanel = false;
            gridView.Size = new System.Drawing.Size(822, 195);
            gridView.StandardTab = true;
            gridView.TabIndex = 1;
            // 
            // flpBottom
            // 
            flpBottom.AutoSize = true;
            flpBottom.Controls.Add(btnOK);
            flpBottom.Dock = DockStyle.Fill;
            flpBottom.FlowDirection = FlowDirection.RightToLeft;
            flpBottom.Location = new System.Drawing.Point(0, 201);
            flpBottom.Margin = new Padding(0);
            flpBottom.Name = "flpBottom";
            flpBottom.Size = new System.Drawing.Size(828, 29);
            flpBottom.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(750, 3);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            // 
            // PatienLeavesHistoryDlg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Caption = "Leaves History";
            ClientSize = new System.Drawing.Size(840, 286);
            Name = "PatienLeavesHistoryDlg";
            Text = "Leaves History";
            contentPanel.ResumeLayout(false);
            tlpBase.ResumeLayout(false);
            tlpBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridView.MasterTemplate).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
            flpBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)btnOK).EndInit();
            ResumeLayout(false);
        }
    }
}
