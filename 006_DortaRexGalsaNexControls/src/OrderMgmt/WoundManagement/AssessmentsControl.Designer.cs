using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;

namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    public class AssessmentsControl : Base
    {
        /// <summary>
        /// Converter for GridView column binding to Patient Assessment 'Guid' field
        /// which shows a 'paperclip' image when a row has a document attached.
        /// </summary>
        private class CustomAttachmentImageConverter : PrintableDataTypeConverter
        {
            // injected dependency
            private readonly Func<Guid, bool> _hasAttachmentCallback;

            public CustomAttachmentImageConverter(Func<Guid, bool> hasAttachmentCallback)
            {
                _hasAttachmentCallback = hasAttachmentCallback;
                DestinationType = typeof(Image);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                return DestinationType == destinationType;
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (DestinationType == destinationType)
                {
                    var id = value as Guid?;
                    if (id.HasValue && _hasAttachmentCallback(id.Value))
                        return Properties.Resources.paperclip_small;
                }

                return null;
            }
        }

        /// <summary>
        /// Signals parent form that 
        /// an attachment was selected in the assessments grid
        /// </summary>
        public event EventHandler<Guid> AttachmentSelected;


        /// <summary>
        /// Signals parent form that 
        /// there were changes in attachments in wounds control
        /// </summary>

        public event EventHandler AttachmentsWasChanged;

        /// <summary>
        /// Signals parent form that  
        /// there were changes in wounds control
        /// </summary>
        public event EventHandler WoundsWasChanged;


        private PatientInfo _patient;

        /// <summary>
        /// Indicates selected Patient. 
        /// Each Patient may have multiple wounds.
        /// </summary>
        public PatientInfo Patient
        {
            get { return _patient; }
            set
            {
                _patient = value;
                LoadWoundAssessments();
                UpdateStateOfControls();
            }
        }

        private PatientWound _patientWound;

        /// <summary>
        /// Indicates selected Patient Wound. 
        /// Each Wound has one or more assessments and may have one or more documents attached.
        /// </summary>
        public PatientWound PatientWound
        {
            get { return _patientWound; }
            set
            {
                if (_patientWound == value)
                    return;          // same reference

                _patientWound = value;
                LoadWoundAssessments(_patientWound?.Id);
                UpdateStateOfControls();
            }
        }

        /// <summary>
        /// Create a descriptive string with 
        /// Type (Original/New) and Location (Left/Right Heel) - (description, from legacy QMAR).
        /// </summary>
        private string WoundDescription
        {
            get { return (_patientWound == null) ? string.Empty 
                : _patientWound.Type.Description() + " : " + _patientWound.FullLocation; }
        }


        /// <summary>
        /// Loads a lookup of wound assessment id's and attachment info
        /// for rendering wound tracking as well as 
        /// for current wound, creates grid's data source 
        /// for assessments of selected wound. 
        /// NOTE: For performance reasons, data is used 
        /// directly from read-only object collections,
        /// bind only: no BindingList, no binding source 
        /// (would need pagination for that)
        /// </summary>
        /// <param name="woundId"></param>
        private void LoadWoundAssessments(Guid? woundId = null)
        {
            if (woundId == null)
            {
                grdAssessments.DataBindings.Clear();
                _assessments = null;
                grdAssessments.DataSource = null;
            }

            else
            {
                // build lookup for attachment file images 
                _assessmentAttachmentMap = WoundAttachmentInfoList.GetByWound(woundId.Value, DocumentReferenceType.WoundAssessment)
                   .ToDictionary(d => d.RefObjId);

                _assessments = PatientWoundAssessments.GetForWound(woundId.Value);
                grdAssessments.DataSource = _assessments;
            }
        }


        private IEnumerable<PatientWoundAssessment> _assessments;


        /// <summary>
        /// Updates control state for Add dependent on
        /// Patient and Wound selected, 
        /// and View/Print on row selection in grid.
        /// </summary>
        private void UpdateStateOfControls()
        {
            btnAdd.Enabled = (_patient != null) && (_patientWound != null);
            btnPrint.Enabled = grdAssessments.SelectedRows.Count > 0;
            btnViewEdit.Enabled = grdAssessments.SelectedRows.Count > 0 &&
                 grdAssessments.SelectedRows[0].DataBoundItem is PatientWoundAssessment;
        }


        /// <summary>
        /// Opens Edit form for Wound Assessment.
        /// </summary>
        private void EditWoundAssessment(object sender, EventArgs e)
        {
            PatientWoundAssessment woundAssessment;

            if ((grdAssessments.SelectedRows.Count > 0) &&
                ( (woundAssessment = grdAssessments.SelectedRows[0].DataBoundItem as PatientWoundAssessment) != null))
            {
                // Is editable only if it is the last one for this wound...
                var isEditable = _assessments?.Any(x => x.CompletedDateTime > woundAssessment.CompletedDateTime) == false;

                ShowWoundAssessmentDialog(new AddWoundAssessmentDialog(Patient.PatientFullName,
                    WoundDescription, woundAssessment, isEditable));
            }
        }


        /// <summary>
        /// Opens empty Add form for New Wound Assessment.
        /// </summary>
        private void AddWoundAssessment(object sender, EventArgs e)
        {
            ShowWoundAssessmentDialog(new AddWoundAssessmentDialog(Patient.PatientFullName,
                WoundDescription, _patientWound.Id));
        }

        /// <summary>
        /// Shows Add/Edit Wound Assessment dialog.
        /// </summary>
        private void ShowWoundAssessmentDialog(AddWoundAssessmentDialog dlg)
        {
            this.ExecuteLongOperation(() =>
            {
                if (dlg.ShowDialog(ParentForm) == System.Windows.Forms.DialogResult.OK)
                {
                    // Any change in attachments
                    if (dlg.AttachmentWasAdded || dlg.AttachmentWasReplaced)
                    {
                        _patientWound.HasDocumentAttachments = true;
                        AttachmentsWasChanged?.Invoke(this, new EventArgs());
                    }

                    // Any change in wounds
                    if (_patientWound.Status != dlg.WoundStatus)
                    {
                        _patientWound.Status = dlg.WoundStatus;
                        WoundsWasChanged?.Invoke(this, new EventArgs());
                    }

                    LoadWoundAssessments(_patientWound.Id);
                }
            });
        }


        private void PrintWoundAssessments(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                RadGridViewHelper.PrintGrid(ParentForm, grdAssessments, $"{_patient.PatientFullName}, {WoundDescription}", ReportPrinter.TitleAlign.Center);
            });
        }

        private void ExportCSVWoundAssessments(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                grdAssessments.ExportToCSV($"{_patient.PatientFullName}, {WoundDescription}");
            });
        }
        
        public void UpdateAssessments()
        {
            LoadWoundAssessments(_patientWound?.Id);
        }


        /// <summary>
        /// Lookup of assessment id to its attachment info,
        /// used for showing paperclip images in grid rows.
        /// </summary>
        private IDictionary<Guid, WoundAttachmentInfo> _assessmentAttachmentMap = new Dictionary<Guid, WoundAttachmentInfo>();

        public AssessmentsControl()
        {
            InitializeComponent();

            grdAssessments.SelectionChanged += (s, e) => { UpdateStateOfControls(); };

            // Set converter for DataTypes based on Enums so that can take advantage 
            // of 'Description' extension values for display purposes.
            ((GridViewDataColumn)colDrainageAmount).DataTypeConverter
                = new EnumToStringConverter<DrainageAmount>(DrainageAmount.None);

            ((GridViewDataColumn)gridViewStageColumn).DataTypeConverter
                = new EnumToStringConverter<Stage>();

            ((GridViewDataColumn)colDrainageTypes).DataTypeConverter
                = new EnumListToStringConverter<DrainageType>();

            ((GridViewDataColumn)colDressingTypes).DataTypeConverter
                = new EnumListToStringConverter<WoundDressingType>();

            // Attachment converter needs an injected dependency
            ((GridViewDataColumn)colAttachmentFlag).DataTypeConverter =
                new CustomAttachmentImageConverter(g => _assessmentAttachmentMap.ContainsKey(g));

            grdAssessments.CellClick += GrdAssessments_CellClick;
        }

        private void GrdAssessments_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && grdAssessments.Columns[e.ColumnIndex] is GridViewImageColumn)
            {
                if (e.Value is Guid id && _assessmentAttachmentMap.ContainsKey(id))
                {
                    AttachmentSelected?.Invoke(this, _assessmentAttachmentMap[id].Id);
                }
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.gridViewStageColumn = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.colDrainageAmount = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.colDrainageTypes = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.colDressingTypes = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.colAttachmentFlag = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.grdAssessments = new Telerik.WinControls.UI.RadGridView();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnViewEdit = new Telerik.WinControls.UI.RadButton();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.lblCompletedAssessments = new System.Windows.Forms.Label();
            this.tlpBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAssessments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAssessments.MasterTemplate)).BeginInit();
            this.tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 2;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpBase.Controls.Add(this.grdAssessments, 0, 1);
            this.tlpBase.Controls.Add(this.tlpButtons, 1, 1);
            this.tlpBase.Controls.Add(this.lblCompletedAssessments, 0, 0);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 2;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Size = new System.Drawing.Size(735, 379);
            this.tlpBase.TabIndex = 1;
            // 
            // grdAssessments
            // 
            this.grdAssessments.AutoSizeRows = true;
            this.grdAssessments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAssessments.Location = new System.Drawing.Point(3, 33);
            // 
            // grdAssessments
            // 
            this.grdAssessments.MasterTemplate.ReadOnly = true;
            this.grdAssessments.MasterTemplate.MultiSelect = false;
            this.grdAssessments.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
            this.grdAssessments.MasterTemplate.AllowAddNewRow = false;
            this.grdAssessments.MasterTemplate.AllowCellContextMenu = false;
            this.grdAssessments.MasterTemplate.AllowColumnChooser = false;
            this.grdAssessments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdAssessments.MasterTemplate.AllowColumnReorder = false;
            this.grdAssessments.MasterTemplate.AllowDeleteRow = false;
            this.grdAssessments.MasterTemplate.AllowDragToGroup = false;
            this.grdAssessments.MasterTemplate.AllowEditRow = false;
            this.grdAssessments.MasterTemplate.AllowRowResize = false;
            this.grdAssessments.MasterTemplate.AutoGenerateColumns = false;
            this.grdAssessments.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewDateTimeColumn1.FieldName = "CompletedDateTime";
            gridViewDateTimeColumn1.FormatString = "{0:g}";
            gridViewDateTimeColumn1.HeaderText = "Completed";
            gridViewDateTimeColumn1.Name = "colCompleted";
            gridViewDateTimeColumn1.Width = 120;
            this.gridViewStageColumn.FieldName = "Stage";
            this.gridViewStageColumn.HeaderText = "Stage";
            this.gridViewStageColumn.Name = "colStage";
            this.gridViewStageColumn.Width = 100;
            gridViewTextBoxColumn5.FieldName = "SizeDescription";
            gridViewTextBoxColumn5.HeaderText = "Size (L x W x D)";
            gridViewTextBoxColumn5.Name = "colSize";
            gridViewTextBoxColumn5.Width = 100;
            this.colDrainageAmount.FieldName = "DrainageAmount";
            this.colDrainageAmount.HeaderText = "Drainage Amount";
            this.colDrainageAmount.Name = "colDrainageAmount";
            this.colDrainageAmount.Width = 100;
            this.colDrainageTypes.FieldName = "DrainageTypes";
            this.colDrainageTypes.HeaderText = "Drainage Type";
            this.colDrainageTypes.Name = "colDrainageType";
            this.colDrainageTypes.Width = 100;
            gridViewTextBoxColumn8.FieldName = "WoundBed";
            gridViewTextBoxColumn8.HeaderText = "Wound Bed";
            gridViewTextBoxColumn8.Name = "colWoundBed";
            gridViewTextBoxColumn8.Width = 100;
            this.colDressingTypes.FieldName = "WoundDressingTypes";
            this.colDressingTypes.HeaderText = "Dressing";
            this.colDressingTypes.Name = "colDressing";
            this.colDressingTypes.Width = 85;
            this.colAttachmentFlag.FieldName = "Id";
            this.colAttachmentFlag.HeaderText = "";
            this.colAttachmentFlag.MaxWidth = 20;
            this.colAttachmentFlag.MinWidth = 20;
            this.colAttachmentFlag.Name = "colAttachmentFlag";
            this.colAttachmentFlag.Width = 20;
            this.grdAssessments.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDateTimeColumn1,
            this.gridViewStageColumn,
            gridViewTextBoxColumn5,
            this.colDrainageAmount,
            this.colDrainageTypes,
            gridViewTextBoxColumn8,
            this.colDressingTypes,
            this.colAttachmentFlag});
            this.grdAssessments.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] { new Telerik.WinControls.Data.SortDescriptor("colCompleted", System.ComponentModel.ListSortDirection.Descending)});
            this.grdAssessments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdAssessments.Name = "grdAssessments";
            this.grdAssessments.ShowGroupPanel = false;
            this.grdAssessments.Size = new System.Drawing.Size(609, 343);
            this.grdAssessments.TabIndex = 15;
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 1;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Controls.Add(this.btnViewEdit, 0, 1);
            this.tlpButtons.Controls.Add(this.btnPrint, 0, 3);
            this.tlpButtons.Controls.Add(this.btnAdd, 0, 0);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(618, 33);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 4;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpButtons.Size = new System.Drawing.Size(114, 343);
            this.tlpButtons.TabIndex = 1;
            // 
            // btnViewEdit
            // 
            this.btnViewEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnViewEdit.Location = new System.Drawing.Point(7, 33);
            this.btnViewEdit.Name = "btnViewEdit";
            this.btnViewEdit.Size = new System.Drawing.Size(100, 24);
            this.btnViewEdit.TabIndex = 4;
            this.btnViewEdit.Text = "View/Edit...";
            this.btnViewEdit.Enabled = false;
            this.btnViewEdit.Click += new System.EventHandler(this.EditWoundAssessment);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.Location = new System.Drawing.Point(7, 316);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(100, 24);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "Print";
            this.btnPrint.Enabled = false;
            this.btnPrint.PrintClick += new System.EventHandler(this.PrintWoundAssessments);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.ExportCSVWoundAssessments);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAdd.Location = new System.Drawing.Point(7, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 24);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add...";
            this.btnAdd.Enabled = false;
            this.btnAdd.Click += new System.EventHandler(this.AddWoundAssessment);
            // 
            // lblCompletedAssessments
            // 
            this.lblCompletedAssessments.AutoSize = true;
            this.lblCompletedAssessments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompletedAssessments.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCompletedAssessments.Location = new System.Drawing.Point(3, 0);
            this.lblCompletedAssessments.Name = "lblCompletedAssessments";
            this.lblCompletedAssessments.Size = new System.Drawing.Size(609, 30);
            this.lblCompletedAssessments.TabIndex = 16;
            this.lblCompletedAssessments.Text = "Completed Assessments";
            this.lblCompletedAssessments.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AssessmentsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpBase);
            this.Name = "AssessmentsControl";
            this.Size = new System.Drawing.Size(735, 379);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAssessments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAssessments)).EndInit();
            this.tlpButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colDrainageAmount;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colDrainageTypes;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colDressingTypes;
        private Telerik.WinControls.UI.GridViewImageColumn colAttachmentFlag;
        private Telerik.WinControls.UI.GridViewTextBoxColumn gridViewStageColumn;
        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private Telerik.WinControls.UI.RadGridView grdAssessments;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private Telerik.WinControls.UI.RadButton btnViewEdit;
        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
        private Telerik.WinControls.UI.RadButton btnAdd;
        private System.Windows.Forms.Label lblCompletedAssessments;
    }
}
