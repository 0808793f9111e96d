namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class ADLTreatmentControl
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
            this.chckbxRequiresTwoPeople = new System.Windows.Forms.CheckBox();
            this.bsADLTreatment = new System.Windows.Forms.BindingSource(this.components);
            this.chckbxChartingNoteRequired = new System.Windows.Forms.CheckBox();
            this.dtoStart = new DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker();
            this.dtoEndDate = new DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.bsADLCategories = new System.Windows.Forms.BindingSource(this.components);
            this.lblDescription = new System.Windows.Forms.Label();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.vitalDataToCollectControl = new DortaRex.GalsaNex.Controls.Simple.VitalDataToCollectControl();
            this.performedByControl = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
            this.lblCategory = new System.Windows.Forms.Label();
            this.cbCategory = new System.Windows.Forms.ComboBox();
            this.pnlCategory = new System.Windows.Forms.Panel();
            this.reviewOrderControl = new DortaRex.GalsaNex.Controls.OrderMgmt.ReviewOrderControlcs();
            this.tlpTopControls = new System.Windows.Forms.TableLayoutPanel();
            this.tlpGeneralControls = new System.Windows.Forms.TableLayoutPanel();
            this.tlpGeneralRightColumn = new System.Windows.Forms.TableLayoutPanel();
            this.tlpGeneralLeftColumn = new System.Windows.Forms.TableLayoutPanel();
            this.ctlGivenBy = new DortaRex.GalsaNex.Controls.Simple.GivenByControl();
            this.tlpGeneralMidleColumn = new System.Windows.Forms.TableLayoutPanel();
            this.chkRequireFollowUpResult = new System.Windows.Forms.CheckBox();
            this._lblFollowup = new System.Windows.Forms.Label();
            this.cboFollowUpTime = new DortaRex.GalsaNex.Controls.Simple.FollowUpTimeComboBox();
            this.lblAveDuration = new System.Windows.Forms.Label();
            this.flpAvgDuration = new System.Windows.Forms.FlowLayoutPanel();
            this.tbAveDuraion = new Telerik.WinControls.UI.RadDropDownList();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.pnlLayoutTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsADLTreatment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsADLCategories)).BeginInit();
            this.pnlCategory.SuspendLayout();
            this.tlpTopControls.SuspendLayout();
            this.tlpGeneralControls.SuspendLayout();
            this.tlpGeneralRightColumn.SuspendLayout();
            this.tlpGeneralLeftColumn.SuspendLayout();
            this.tlpGeneralMidleColumn.SuspendLayout();
            this.flpAvgDuration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAveDuraion)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLayoutTop
            // 
            this.pnlLayoutTop.Controls.Add(this.tlpGeneralControls);
            this.pnlLayoutTop.Controls.Add(this.tlpTopControls);
            this.pnlLayoutTop.Size = new System.Drawing.Size(855, 140);
            this.pnlLayoutTop.TabIndex = 0;
            this.pnlLayoutTop.Controls.SetChildIndex(this.tlpTopControls, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.tlpGeneralControls, 0);
            // 
            // pnlLayoutTopExtra
            // 
            this.pnlLayoutTopExtra.Location = new System.Drawing.Point(0, 174);
            this.pnlLayoutTopExtra.Size = new System.Drawing.Size(855, 10);
            this.pnlLayoutTopExtra.TabIndex = 1;
            // 
            // chckbxRequiresTwoPeople
            // 
            this.chckbxRequiresTwoPeople.AutoSize = true;
            this.chckbxRequiresTwoPeople.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsADLTreatment, "RequireTwoPeople", true));
            this.chckbxRequiresTwoPeople.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chckbxRequiresTwoPeople.Location = new System.Drawing.Point(3, 3);
            this.chckbxRequiresTwoPeople.Name = "chckbxRequiresTwoPeople";
            this.chckbxRequiresTwoPeople.Size = new System.Drawing.Size(244, 17);
            this.chckbxRequiresTwoPeople.TabIndex = 2;
            this.chckbxRequiresTwoPeople.Text = "Requires two-people";
            this.chckbxRequiresTwoPeople.UseVisualStyleBackColor = true;
            // 
            // bsADLTreatment
            // 
            this.bsADLTreatment.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.ADLTreatment);
            bindingSourceRefresh1.SetReadValuesOnChange(this.bsADLTreatment, false);
            this.bsADLTreatment.CurrentItemChanged += new System.EventHandler(this.ADLTreatmentCurrentItemChanged);
            // 
            // chckbxChartingNoteRequired
            // 
            this.chckbxChartingNoteRequired.AutoSize = true;
            this.chckbxChartingNoteRequired.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsADLTreatment, "RequireNote", true));
            this.chckbxChartingNoteRequired.Location = new System.Drawing.Point(12, 104);
            this.chckbxChartingNoteRequired.Name = "chckbxChartingNoteRequired";
            this.chckbxChartingNoteRequired.Size = new System.Drawing.Size(130, 17);
            this.chckbxChartingNoteRequired.TabIndex = 10;
            this.chckbxChartingNoteRequired.Text = "Charting note required";
            this.chckbxChartingNoteRequired.UseVisualStyleBackColor = true;
            this.chckbxChartingNoteRequired.Visible = false;
            // 
            // dtoStart
            // 
            this.dtoStart.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtoStart.DataEntryType = DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker.EntryType.StartDate;
            this.dtoStart.IsOverridden = false;
            this.dtoStart.Location = new System.Drawing.Point(30, 0);
            this.dtoStart.Margin = new System.Windows.Forms.Padding(0);
            this.dtoStart.Name = "dtoStart";
            this.dtoStart.ObjectWrapper = null;
            this.dtoStart.OriginalValue = new System.DateTime(2019, 3, 27, 15, 32, 25, 277);
            this.dtoStart.OverrideValue = new System.Nullable<System.DateTime>(new System.DateTime(2019, 3, 27, 15, 32, 25, 277));
            this.dtoStart.Size = new System.Drawing.Size(230, 32);
            this.dtoStart.TabIndex = 6;
            this.dtoStart.TimePartVisible = true;
            // 
            // dtoEndDate
            // 
            this.dtoEndDate.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtoEndDate.DataEntryType = DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker.EntryType.EndDate;
            this.dtoEndDate.IsOverridden = false;
            this.dtoEndDate.Location = new System.Drawing.Point(30, 32);
            this.dtoEndDate.Margin = new System.Windows.Forms.Padding(0);
            this.dtoEndDate.Name = "dtoEndDate";
            this.dtoEndDate.ObjectWrapper = null;
            this.dtoEndDate.OriginalValue = new System.DateTime(2019, 3, 27, 15, 32, 25, 284);
            this.dtoEndDate.OverrideValue = new System.Nullable<System.DateTime>(new System.DateTime(2019, 3, 27, 15, 32, 25, 284));
            this.dtoEndDate.Size = new System.Drawing.Size(230, 32);
            this.dtoEndDate.TabIndex = 7;
            this.dtoEndDate.TimePartVisible = true;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // bsADLCategories
            // 
            this.bsADLCategories.DataSource = typeof(DortaRex.GalsaNex.Objects.OrderTemplateCategory);
            bindingSourceRefresh1.SetReadValuesOnChange(this.bsADLCategories, false);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 4);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 49;
            this.lblDescription.Text = "Description:";
            // 
            // tbDescription
            // 
            this.tbDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsADLTreatment, "Description", true));
            this.tbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDescription.Location = new System.Drawing.Point(70, 3);
            this.tbDescription.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(550, 20);
            this.tbDescription.TabIndex = 0;
            // 
            // vitalDataToCollectControl
            // 
            this.vitalDataToCollectControl.ChartingToObject = null;
            this.vitalDataToCollectControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vitalDataToCollectControl.HideCheckBox = false;
            this.vitalDataToCollectControl.Location = new System.Drawing.Point(3, 54);
            this.vitalDataToCollectControl.Name = "vitalDataToCollectControl";
            this.vitalDataToCollectControl.Size = new System.Drawing.Size(244, 24);
            this.vitalDataToCollectControl.TabIndex = 4;
            this.vitalDataToCollectControl.VitalsToObject = null;
            // 
            // performedByControl
            // 
            this.performedByControl.CheckboxText = "Restrict To Role(s):";
            this.performedByControl.Checked = false;
            this.performedByControl.DataBindings.Add(new System.Windows.Forms.Binding("RestrictedRoleList", this.bsADLTreatment, "RestrictedRoleList", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, ""));
            this.performedByControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.performedByControl.EmptyListText = "(none)";
            this.performedByControl.Location = new System.Drawing.Point(3, 84);
            this.performedByControl.Name = "performedByControl";
            this.performedByControl.PreferedControls = DortaRex.GalsaNex.Controls.Simple.Base.MultiSelectEntry.ControlsType.WinForms;
            this.performedByControl.RestrictedRoleList = "";
            this.performedByControl.Size = new System.Drawing.Size(244, 22);
            this.performedByControl.TabIndex = 6;
            this.performedByControl.VisibleColumns = DortaRex.GalsaNex.Controls.Simple.FuncRoles.FuncRoleColumns.Name;
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(4, 5);
            this.lblCategory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(46, 13);
            this.lblCategory.TabIndex = 53;
            this.lblCategory.Text = "Service:";
            // 
            // cbCategory
            // 
            this.cbCategory.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsADLTreatment, "CategoryGUID", true));
            this.cbCategory.DataSource = this.bsADLCategories;
            this.cbCategory.DisplayMember = "CategoryName";
            this.cbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCategory.FormattingEnabled = true;
            this.cbCategory.Location = new System.Drawing.Point(60, 1);
            this.cbCategory.Margin = new System.Windows.Forms.Padding(0);
            this.cbCategory.Name = "cbCategory";
            this.cbCategory.Size = new System.Drawing.Size(166, 21);
            this.cbCategory.TabIndex = 0;
            this.cbCategory.ValueMember = "GUID";
            // 
            // pnlCategory
            // 
            this.pnlCategory.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCategory.Controls.Add(this.lblCategory);
            this.pnlCategory.Controls.Add(this.cbCategory);
            this.pnlCategory.Location = new System.Drawing.Point(620, 0);
            this.pnlCategory.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(235, 29);
            this.pnlCategory.TabIndex = 1;
            // 
            // reviewOrderControl
            // 
            this.reviewOrderControl.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.reviewOrderControl.CheckTreatment = null;
            this.reviewOrderControl.Location = new System.Drawing.Point(32, 86);
            this.reviewOrderControl.Margin = new System.Windows.Forms.Padding(0);
            this.reviewOrderControl.Name = "reviewOrderControl";
            this.reviewOrderControl.SelectedALC = null;
            this.reviewOrderControl.Size = new System.Drawing.Size(228, 25);
            this.reviewOrderControl.TabIndex = 52;
            this.reviewOrderControl.OnTreatmentNeedToSave += new DortaRex.GalsaNex.Controls.OrderMgmt.ReviewOrderControlcs.OnTreatmentNeedToSaveDelegate(this.OnReviewOrderControlTreatmentNeedToSave);
            this.reviewOrderControl.OnFocusEndDateOverride += new System.EventHandler(this.OnReviewOrderControlFocusEndDateOverride);
            this.reviewOrderControl.OnEnableEditMode += new System.EventHandler(this.OnReviewOrderControlEnableEditMode);
            this.reviewOrderControl.OnTreatmentReviewStatusChanged += new DortaRex.GalsaNex.Controls.Simple.Treatments.TreatmentReviewStatusChanged(this.OnTreatmentReviewStatusChanged);
            // 
            // tlpTopControls
            // 
            this.tlpTopControls.AutoSize = true;
            this.tlpTopControls.ColumnCount = 3;
            this.tlpTopControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpTopControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 235F));
            this.tlpTopControls.Controls.Add(this.pnlCategory, 2, 0);
            this.tlpTopControls.Controls.Add(this.tbDescription, 1, 0);
            this.tlpTopControls.Controls.Add(this.lblDescription, 0, 0);
            this.tlpTopControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopControls.Location = new System.Drawing.Point(0, 0);
            this.tlpTopControls.Name = "tlpTopControls";
            this.tlpTopControls.RowCount = 1;
            this.tlpTopControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopControls.Size = new System.Drawing.Size(855, 29);
            this.tlpTopControls.TabIndex = 53;
            // 
            // tlpGeneralControls
            // 
            this.tlpGeneralControls.ColumnCount = 3;
            this.tlpGeneralControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tlpGeneralControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGeneralControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 260F));
            this.tlpGeneralControls.Controls.Add(this.tlpGeneralRightColumn, 2, 0);
            this.tlpGeneralControls.Controls.Add(this.tlpGeneralLeftColumn, 0, 0);
            this.tlpGeneralControls.Controls.Add(this.tlpGeneralMidleColumn, 1, 0);
            this.tlpGeneralControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGeneralControls.Location = new System.Drawing.Point(0, 29);
            this.tlpGeneralControls.Name = "tlpGeneralControls";
            this.tlpGeneralControls.RowCount = 1;
            this.tlpGeneralControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGeneralControls.Size = new System.Drawing.Size(855, 111);
            this.tlpGeneralControls.TabIndex = 55;
            // 
            // tlpGeneralRightColumn
            // 
            this.tlpGeneralRightColumn.ColumnCount = 1;
            this.tlpGeneralRightColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGeneralRightColumn.Controls.Add(this.dtoStart, 0, 0);
            this.tlpGeneralRightColumn.Controls.Add(this.reviewOrderControl, 0, 3);
            this.tlpGeneralRightColumn.Controls.Add(this.dtoEndDate, 0, 1);
            this.tlpGeneralRightColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGeneralRightColumn.Location = new System.Drawing.Point(595, 0);
            this.tlpGeneralRightColumn.Margin = new System.Windows.Forms.Padding(0);
            this.tlpGeneralRightColumn.Name = "tlpGeneralRightColumn";
            this.tlpGeneralRightColumn.RowCount = 4;
            this.tlpGeneralRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGeneralRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralRightColumn.Size = new System.Drawing.Size(260, 111);
            this.tlpGeneralRightColumn.TabIndex = 0;
            // 
            // tlpGeneralLeftColumn
            // 
            this.tlpGeneralLeftColumn.AutoSize = true;
            this.tlpGeneralLeftColumn.ColumnCount = 1;
            this.tlpGeneralLeftColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGeneralLeftColumn.Controls.Add(this.ctlGivenBy, 0, 1);
            this.tlpGeneralLeftColumn.Controls.Add(this.vitalDataToCollectControl, 0, 2);
            this.tlpGeneralLeftColumn.Controls.Add(this.performedByControl, 0, 3);
            this.tlpGeneralLeftColumn.Controls.Add(this.chckbxRequiresTwoPeople, 0, 0);
            this.tlpGeneralLeftColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGeneralLeftColumn.Location = new System.Drawing.Point(0, 0);
            this.tlpGeneralLeftColumn.Margin = new System.Windows.Forms.Padding(0);
            this.tlpGeneralLeftColumn.Name = "tlpGeneralLeftColumn";
            this.tlpGeneralLeftColumn.RowCount = 5;
            this.tlpGeneralLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralLeftColumn.Size = new System.Drawing.Size(250, 111);
            this.tlpGeneralLeftColumn.TabIndex = 1;
            // 
            // ctlGivenBy
            // 
            this.ctlGivenBy.CheckboxText = "Done by: ";
            this.ctlGivenBy.DataBindings.Add(new System.Windows.Forms.Binding("IsSelfAdminister", this.bsADLTreatment, "SelfAdminister", true));
            this.ctlGivenBy.DataBindings.Add(new System.Windows.Forms.Binding("ResponsibleParty", this.bsADLTreatment, "ResponsiblePartyType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ctlGivenBy.DataBindings.Add(new System.Windows.Forms.Binding("Description", this.bsADLTreatment, "ResponsiblePartyName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, ""));
            this.ctlGivenBy.Description = null;
            this.ctlGivenBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlGivenBy.EmptyListText = "(none)";
            this.ctlGivenBy.IsSelfAdminister = false;
            this.ctlGivenBy.Location = new System.Drawing.Point(3, 26);
            this.ctlGivenBy.Name = "ctlGivenBy";
            this.ctlGivenBy.ResponsibleParty = new System.Nullable<DortaRex.GalsaNex.Objects.Business.Enums.ResponsiblePartyType>();
            this.ctlGivenBy.Size = new System.Drawing.Size(244, 22);
            this.ctlGivenBy.TabIndex = 3;
            this.ttMain.SetToolTip(this.ctlGivenBy, "Self-administered, or done by Home Health or other outside party");
            this.ctlGivenBy.CheckedChanged += new System.EventHandler(this.OnGivenByCheckboxStateChanged);
            // 
            // tlpGeneralMidleColumn
            // 
            this.tlpGeneralMidleColumn.ColumnCount = 2;
            this.tlpGeneralMidleColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpGeneralMidleColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGeneralMidleColumn.Controls.Add(this.flpAvgDuration, 1, 0);
            this.tlpGeneralMidleColumn.Controls.Add(this.lblAveDuration, 0, 0);
            this.tlpGeneralMidleColumn.Controls.Add(this.chkRequireFollowUpResult, 0, 1);
            this.tlpGeneralMidleColumn.Controls.Add(this._lblFollowup, 0, 2);
            this.tlpGeneralMidleColumn.Controls.Add(this.cboFollowUpTime, 1, 2);
            this.tlpGeneralMidleColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGeneralMidleColumn.Location = new System.Drawing.Point(280, 0);
            this.tlpGeneralMidleColumn.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.tlpGeneralMidleColumn.Name = "tlpGeneralMidleColumn";
            this.tlpGeneralMidleColumn.RowCount = 4;
            this.tlpGeneralMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneralMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGeneralMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpGeneralMidleColumn.Size = new System.Drawing.Size(315, 111);
            this.tlpGeneralMidleColumn.TabIndex = 2;
            // 
            // chkRequireFollowUpResult
            // 
            this.chkRequireFollowUpResult.AutoSize = true;
            this.tlpGeneralMidleColumn.SetColumnSpan(this.chkRequireFollowUpResult, 2);
            this.chkRequireFollowUpResult.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsADLTreatment, "IsFollowUpRequired", true));
            this.chkRequireFollowUpResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkRequireFollowUpResult.Location = new System.Drawing.Point(3, 27);
            this.chkRequireFollowUpResult.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkRequireFollowUpResult.Name = "chkRequireFollowUpResult";
            this.chkRequireFollowUpResult.Size = new System.Drawing.Size(309, 17);
            this.chkRequireFollowUpResult.TabIndex = 75;
            this.chkRequireFollowUpResult.Text = "Require Follow-up Result";
            this.chkRequireFollowUpResult.UseVisualStyleBackColor = true;
            this.chkRequireFollowUpResult.CheckedChanged += new System.EventHandler(this.chkRequireFollowUpResult_CheckedChanged);
            // 
            // _lblFollowup
            // 
            this._lblFollowup.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblFollowup.AutoSize = true;
            this._lblFollowup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblFollowup.Location = new System.Drawing.Point(3, 45);
            this._lblFollowup.Name = "_lblFollowup";
            this._lblFollowup.Size = new System.Drawing.Size(81, 22);
            this._lblFollowup.TabIndex = 76;
            this._lblFollowup.Text = "Follow-up Time:";
            this._lblFollowup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboFollowUpTime
            // 
            this.cboFollowUpTime.DataBindings.Add(new System.Windows.Forms.Binding("FollowUpMinutes", this.bsADLTreatment, "FollowUpMinutes", true));
            this.cboFollowUpTime.FollowUpMinutes = 0;
            this.cboFollowUpTime.IncludeDefault = true;
            this.cboFollowUpTime.Location = new System.Drawing.Point(103, 46);
            this.cboFollowUpTime.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cboFollowUpTime.Name = "cboFollowUpTime";
            this.cboFollowUpTime.Size = new System.Drawing.Size(110, 21);
            this.cboFollowUpTime.TabIndex = 77;
            // 
            // lblAveDuration
            // 
            this.lblAveDuration.AutoSize = true;
            this.lblAveDuration.Location = new System.Drawing.Point(3, 6);
            this.lblAveDuration.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblAveDuration.Name = "lblAveDuration";
            this.lblAveDuration.Size = new System.Drawing.Size(72, 13);
            this.lblAveDuration.TabIndex = 78;
            this.lblAveDuration.Text = "Avg Duration:";
            // 
            // flpAvgDuration
            // 
            this.flpAvgDuration.AutoSize = true;
            this.flpAvgDuration.Controls.Add(this.tbAveDuraion);
            this.flpAvgDuration.Controls.Add(this.lblMinutes);
            this.flpAvgDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpAvgDuration.Location = new System.Drawing.Point(100, 0);
            this.flpAvgDuration.Margin = new System.Windows.Forms.Padding(0);
            this.flpAvgDuration.Name = "flpAvgDuration";
            this.flpAvgDuration.Size = new System.Drawing.Size(215, 26);
            this.flpAvgDuration.TabIndex = 80;
            // 
            // tbAveDuraion
            // 
            this.tbAveDuraion.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsADLTreatment, "AvgDurationMinutes", true));
            this.tbAveDuraion.Location = new System.Drawing.Point(3, 3);
            this.tbAveDuraion.Name = "tbAveDuraion";
            this.tbAveDuraion.Size = new System.Drawing.Size(50, 20);
            this.tbAveDuraion.TabIndex = 5;
            this.tbAveDuraion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbAveDuraion_KeyDown);
            // 
            // lblMinutes
            // 
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(134, 6);
            this.lblMinutes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(43, 13);
            this.lblMinutes.TabIndex = 51;
            this.lblMinutes.Text = "minutes";
            // 
            // ADLTreatmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ADLTreatmentControl";
            this.Size = new System.Drawing.Size(855, 466);
            this.pnlLayoutTop.ResumeLayout(false);
            this.pnlLayoutTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsADLTreatment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsADLCategories)).EndInit();
            this.pnlCategory.ResumeLayout(false);
            this.pnlCategory.PerformLayout();
            this.tlpTopControls.ResumeLayout(false);
            this.tlpTopControls.PerformLayout();
            this.tlpGeneralControls.ResumeLayout(false);
            this.tlpGeneralControls.PerformLayout();
            this.tlpGeneralRightColumn.ResumeLayout(false);
            this.tlpGeneralLeftColumn.ResumeLayout(false);
            this.tlpGeneralLeftColumn.PerformLayout();
            this.tlpGeneralMidleColumn.ResumeLayout(false);
            this.tlpGeneralMidleColumn.PerformLayout();
            this.flpAvgDuration.ResumeLayout(false);
            this.flpAvgDuration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAveDuraion)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chckbxRequiresTwoPeople;
        private System.Windows.Forms.CheckBox chckbxChartingNoteRequired;
        private Simple.DateTimeOverridePicker dtoStart;
        private Simple.DateTimeOverridePicker dtoEndDate;
        private System.Windows.Forms.BindingSource bsADLTreatment;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.BindingSource bsADLCategories;
        private Simple.VitalDataToCollectControl vitalDataToCollectControl;
        private Simple.PerformedByControl performedByControl;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.ComboBox cbCategory;
        private System.Windows.Forms.Panel pnlCategory;
        private OrderMgmt.ReviewOrderControlcs reviewOrderControl;
        private System.Windows.Forms.TableLayoutPanel tlpTopControls;
        private System.Windows.Forms.TableLayoutPanel tlpGeneralControls;
        private System.Windows.Forms.TableLayoutPanel tlpGeneralRightColumn;
        private System.Windows.Forms.TableLayoutPanel tlpGeneralLeftColumn;
        private System.Windows.Forms.TableLayoutPanel tlpGeneralMidleColumn;
        private System.Windows.Forms.CheckBox chkRequireFollowUpResult;
        private System.Windows.Forms.Label _lblFollowup;
        private Simple.FollowUpTimeComboBox cboFollowUpTime;
        private Simple.GivenByControl ctlGivenBy;
        private System.Windows.Forms.FlowLayoutPanel flpAvgDuration;
        private Telerik.WinControls.UI.RadDropDownList tbAveDuraion;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.Label lblAveDuration;
    }
}
