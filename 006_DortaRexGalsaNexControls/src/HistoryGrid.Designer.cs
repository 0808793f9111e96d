namespace DortaRex.GalsaNex.Controls {
  partial class HistoryGrid {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.
    /// </param>
    protected override void Dispose(bool disposing) {
      if(disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.pnlGridView = new System.Windows.Forms.Panel();
      this.historyGridView = new Telerik.WinControls.UI.RadGridView();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn11 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn12 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
      Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn20 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn21 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn22 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      this.colWitnessName = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn23 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn24 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
      this.gridViewTextBoxColumn14 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      this.gridViewTextBoxColumn15 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      this.gridViewTextBoxColumn16 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      this.gridViewTextBoxColumn18 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      this.gridViewTextBoxColumn19 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
      Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
      this.interventionTemplate1 = new Telerik.WinControls.UI.GridViewTemplate();
      this.pnlGridView.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.historyGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.historyGridView.MasterTemplate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.interventionTemplate1)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlGridView

      this.pnlGridView.BackColor = System.Drawing.Color.Transparent;
      this.pnlGridView.Controls.Add(this.historyGridView);
      this.pnlGridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGridView.Location = new System.Drawing.Point(0, 0);
      this.pnlGridView.Name = "pnlGridView";
      this.pnlGridView.Size = new System.Drawing.Size(785, 287);
      this.pnlGridView.TabIndex = 1;
      // 
      // historyGridView
      // 
      this.historyGridView.AutoScroll = true;
      this.historyGridView.BackColor = System.Drawing.Color.White;
      this.historyGridView.Cursor = System.Windows.Forms.Cursors.Default;
      this.historyGridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.historyGridView.Location = new System.Drawing.Point(0, 0);
      // 
      // 
      // 
      this.historyGridView.MasterTemplate.AllowAddNewRow = false;
      this.historyGridView.MasterTemplate.AllowCellContextMenu = false;
      this.historyGridView.MasterTemplate.AllowColumnHeaderContextMenu = false;
      this.historyGridView.MasterTemplate.AllowColumnReorder = false;
      this.historyGridView.MasterTemplate.AllowDragToGroup = false;
      gridViewTextBoxColumn1.FieldName = "ScheduledTimeAsString";
      gridViewTextBoxColumn1.HeaderText = "Scheduled";
      gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn1.MaxWidth = 140;
      gridViewTextBoxColumn1.MinWidth = 120;
      gridViewTextBoxColumn1.Name = "ScheduledTimeAsString";
      gridViewTextBoxColumn1.Width = 120;
      gridViewDateTimeColumn1.FieldName = "AdministeredTime";
      gridViewDateTimeColumn1.FormatString = "{0:M/d/yy h:mm tt}";
      gridViewDateTimeColumn1.HeaderText = "Administered";
      gridViewDateTimeColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewDateTimeColumn1.MaxWidth = 140;
      gridViewDateTimeColumn1.MinWidth = 120;
      gridViewDateTimeColumn1.Name = "AdministeredTime";
      gridViewDateTimeColumn1.Width = 120;
      gridViewTextBoxColumn2.FieldName = "NurseFullName";
      gridViewTextBoxColumn2.HeaderText = "Caregiver";
      gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn2.MaxWidth = 300;
      gridViewTextBoxColumn2.MinWidth = 120;
      gridViewTextBoxColumn2.Name = "NurseFullName";
      gridViewTextBoxColumn2.Width = 120;
      gridViewTextBoxColumn3.FieldName = "Exception";
      gridViewTextBoxColumn3.HeaderText = "Recorded Exception";
      gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn3.MaxWidth = 300;
      gridViewTextBoxColumn3.MinWidth = 150;
      gridViewTextBoxColumn3.Name = "Exception";
      gridViewTextBoxColumn3.Width = 150;
      gridViewTextBoxColumn4.FieldName = "Results";
      gridViewTextBoxColumn4.HeaderText = "Results";
      gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn4.MaxWidth = 350;
      gridViewTextBoxColumn4.MinWidth = 150;
      gridViewTextBoxColumn4.Name = "Results";
      gridViewTextBoxColumn4.Width = 150;
      gridViewTextBoxColumn5.FieldName = "VitalSignResults";
      gridViewTextBoxColumn5.HeaderText = "Data";
      gridViewTextBoxColumn5.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn5.MaxWidth = 200;
      gridViewTextBoxColumn5.MinWidth = 100;
      gridViewTextBoxColumn5.Name = "VitalSignResults";
      gridViewTextBoxColumn5.Width = 100;
      gridViewTextBoxColumn6.FieldName = "VitalSignResults2";
      gridViewTextBoxColumn6.HeaderText = "Data";
      gridViewTextBoxColumn6.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn6.MaxWidth = 200;
      gridViewTextBoxColumn6.MinWidth = 100;
      gridViewTextBoxColumn6.Name = "VitalSignResults2";
      gridViewTextBoxColumn6.Width = 100;
      gridViewTextBoxColumn7.FieldName = "VitalSignResults3";
      gridViewTextBoxColumn7.HeaderText = "Data";
      gridViewTextBoxColumn7.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn7.MaxWidth = 200;
      gridViewTextBoxColumn7.MinWidth = 100;
      gridViewTextBoxColumn7.Name = "VitalSignResults3";
      gridViewTextBoxColumn7.Width = 100;
      gridViewTextBoxColumn8.FieldName = "VitalSignResults4";
      gridViewTextBoxColumn8.HeaderText = "Data";
      gridViewTextBoxColumn8.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn8.MaxWidth = 200;
      gridViewTextBoxColumn8.MinWidth = 100;
      gridViewTextBoxColumn8.Name = "VitalSignResults4";
      gridViewTextBoxColumn8.Width = 100;
      gridViewTextBoxColumn9.Width = 100;
      gridViewTextBoxColumn9.FieldName = "VitalSignResults5";
      gridViewTextBoxColumn9.HeaderText = "Data";
      gridViewTextBoxColumn9.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn9.MaxWidth = 200;
      gridViewTextBoxColumn9.MinWidth = 100;
      gridViewTextBoxColumn9.Name = "VitalSignResults5";
      gridViewTextBoxColumn10.Width = 100;
      gridViewTextBoxColumn10.FieldName = "VitalSignResults6";
      gridViewTextBoxColumn10.HeaderText = "Data";
      gridViewTextBoxColumn10.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn10.MaxWidth = 200;
      gridViewTextBoxColumn10.MinWidth = 100;
      gridViewTextBoxColumn10.Name = "VitalSignResults6";
      gridViewTextBoxColumn11.FieldName = "ReasonGiven";
      gridViewTextBoxColumn11.HeaderText = "Reason";
      gridViewTextBoxColumn11.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn11.MaxWidth = 400;
      gridViewTextBoxColumn11.MinWidth = 200;
      gridViewTextBoxColumn11.Name = "ReasonGiven";
      gridViewTextBoxColumn11.Width = 200;
      gridViewDecimalColumn1.FieldName = "DosesGiven";
      gridViewDecimalColumn1.FormatString = "{0:0.0##}";
      gridViewDecimalColumn1.HeaderText = "Quantity";
      gridViewDecimalColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewDecimalColumn1.MaxWidth = 80;
      gridViewDecimalColumn1.MinWidth = 70;
      gridViewDecimalColumn1.Name = "DosesGiven";
      gridViewDecimalColumn1.Width = 70;
      gridViewTextBoxColumn12.FieldName = "BodyLocationCode";
      gridViewTextBoxColumn12.HeaderText = "Site";
      gridViewTextBoxColumn12.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn12.MaxWidth = 200;
      gridViewTextBoxColumn12.MinWidth = 100;
      gridViewTextBoxColumn12.Name = "BodyLocationCode";
      gridViewTextBoxColumn12.Width = 100;
      gridViewDateTimeColumn2.FieldName = "TaskCompletedTime";
      gridViewDateTimeColumn2.HeaderText = "Completed";
      gridViewDateTimeColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewDateTimeColumn2.MaxWidth = 140;
      gridViewDateTimeColumn2.MinWidth = 120;
      gridViewDateTimeColumn2.Name = "TaskCompletedTime";
      gridViewDateTimeColumn2.Width = 120;
      gridViewTextBoxColumn20.FieldName = "CompletionResults";
      gridViewTextBoxColumn20.HeaderText = "Results";
      gridViewTextBoxColumn20.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn20.MaxWidth = 600;
      gridViewTextBoxColumn20.MinWidth = 200;
      gridViewTextBoxColumn20.Name = "CompletionResults";
      gridViewTextBoxColumn20.Width = 200;
      gridViewTextBoxColumn21.FieldName = "AdditionalComments";
      gridViewTextBoxColumn21.HeaderText = "Notes";
      gridViewTextBoxColumn21.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn21.MaxWidth = 300;
      gridViewTextBoxColumn21.MinWidth = 150;
      gridViewTextBoxColumn21.Name = "AdditionalComments";
      gridViewTextBoxColumn21.Width = 150;
      gridViewTextBoxColumn21.WrapText = true;
      gridViewTextBoxColumn22.FieldName = "MoreOrLess";
      gridViewTextBoxColumn22.HeaderText = "Duration";
      gridViewTextBoxColumn22.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn22.MaxWidth = 100;
      gridViewTextBoxColumn22.MinWidth = 50;
      gridViewTextBoxColumn22.Name = "MoreOrLess";
      gridViewTextBoxColumn22.WrapText = true;
      this.colWitnessName.FieldName = "this";
      this.colWitnessName.HeaderText = "Witness";
      this.colWitnessName.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.colWitnessName.MaxWidth = 300;
      this.colWitnessName.MinWidth = 120;
      this.colWitnessName.Name = "WitnessName";
      this.colWitnessName.Width = 120;
      gridViewTextBoxColumn23.FieldName = "GUID";
      gridViewTextBoxColumn23.HeaderText = "GUID";
      gridViewTextBoxColumn23.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      gridViewTextBoxColumn23.IsVisible = false;
      gridViewTextBoxColumn23.MaxWidth = 300;
      gridViewTextBoxColumn23.MinWidth = 120;
      gridViewTextBoxColumn23.Name = "GUID";
      gridViewTextBoxColumn23.Width = 120;
      gridViewTextBoxColumn24.FieldName = "Interventions";
      gridViewTextBoxColumn24.HeaderText = "Interventions";
      gridViewTextBoxColumn24.Name = "Interventions";
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewDateTimeColumn1);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn8);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn9);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn10);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn11);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewDecimalColumn1);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn12);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewDateTimeColumn2);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn20);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn21);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn22);
      this.historyGridView.MasterTemplate.Columns.Add(this.colWitnessName);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn23);
      this.historyGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn24);
      this.historyGridView.MasterTemplate.HorizontalScrollState = Telerik.WinControls.UI.ScrollState.AlwaysHide;
      this.historyGridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
      this.historyGridView.Name = "historyGridView";
      this.historyGridView.ReadOnly = true;
      // 
      // 
      // 
      this.historyGridView.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 240, 150);
      this.historyGridView.ShowGroupPanel = false;
      this.historyGridView.Size = new System.Drawing.Size(785, 287);
      this.historyGridView.TabIndex = 0;
      this.historyGridView.Text = "radGridView1";
      this.historyGridView.RowFormatting += GridRowFormatted;
      // 
      // 
      this.historyGridView.ViewCellFormatting+=HistoryGridViewOnViewCellFormatting;
      // 
      // interventionTemplate1
      // 
      this.gridViewTextBoxColumn14.FieldName = "Description";
      this.gridViewTextBoxColumn14.HeaderText = "Intervention";
      this.gridViewTextBoxColumn14.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.gridViewTextBoxColumn14.MaxWidth = 300;
      this.gridViewTextBoxColumn14.MinWidth = 120;
      this.gridViewTextBoxColumn14.Name = "Description";
      this.gridViewTextBoxColumn14.Width = 120;
      this.gridViewTextBoxColumn15.FieldName = "Outcome";
      this.gridViewTextBoxColumn15.HeaderText = "Outcome";
      this.gridViewTextBoxColumn15.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.gridViewTextBoxColumn15.MaxWidth = 300;
      this.gridViewTextBoxColumn15.MinWidth = 120;
      this.gridViewTextBoxColumn15.Name = "Outcome";
      this.gridViewTextBoxColumn15.Width = 120;
      this.gridViewTextBoxColumn16.FieldName = "SideEffect";
      this.gridViewTextBoxColumn16.HeaderText = "Side Effect";
      this.gridViewTextBoxColumn16.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.gridViewTextBoxColumn16.MaxWidth = 300;
      this.gridViewTextBoxColumn16.MinWidth = 120;
      this.gridViewTextBoxColumn16.Name = "SideEffect";
      this.gridViewTextBoxColumn16.Width = 120;
      this.gridViewTextBoxColumn18.FieldName = "ResultGUID";
      this.gridViewTextBoxColumn18.HeaderText = "ResultGUID";
      this.gridViewTextBoxColumn18.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.gridViewTextBoxColumn18.IsVisible = false;
      this.gridViewTextBoxColumn18.MaxWidth = 300;
      this.gridViewTextBoxColumn18.MinWidth = 120;
      this.gridViewTextBoxColumn18.Name = "ResultGUID";
      this.gridViewTextBoxColumn18.Width = 120;
      this.gridViewTextBoxColumn19.FieldName = "MedicationName";
      this.gridViewTextBoxColumn19.HeaderText = "Medication Name";
      this.gridViewTextBoxColumn19.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.gridViewTextBoxColumn19.MaxWidth = 300;
      this.gridViewTextBoxColumn19.MinWidth = 120;
      this.gridViewTextBoxColumn19.Name = "MedicationName";
      this.gridViewTextBoxColumn19.Width = 120;
      this.interventionTemplate1.Columns.Add(this.gridViewTextBoxColumn14);
      this.interventionTemplate1.Columns.Add(this.gridViewTextBoxColumn15);
      this.interventionTemplate1.Columns.Add(this.gridViewTextBoxColumn16);
      this.interventionTemplate1.Columns.Add(this.gridViewTextBoxColumn18);
      this.interventionTemplate1.Columns.Add(this.gridViewTextBoxColumn19);
      this.interventionTemplate1.ViewDefinition = tableViewDefinition2;
      //
      // HistoryGrid
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlGridView);
      this.Name = "HistoryGrid";
      this.Size = new System.Drawing.Size(785, 287);
      this.pnlGridView.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.historyGridView.MasterTemplate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.historyGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.interventionTemplate1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.Panel pnlGridView;
    private Telerik.WinControls.UI.GridViewTextBoxColumn colWitnessName;
    private Telerik.WinControls.UI.RadGridView historyGridView;
    private Telerik.WinControls.UI.GridViewTemplate interventionTemplate1;
    private Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn14;
    private Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn15;
    private Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn16;
    private Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn18;
    private Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn19;
  }
}
