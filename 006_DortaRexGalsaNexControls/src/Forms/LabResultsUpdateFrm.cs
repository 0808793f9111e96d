/*
 * Edits one LabResultInfoForUpdate in place and hands it to
 * UpdateLabResultCommand.ProcessLabResult on Save. The constructor settles the mode first: a
 * CreateNewForAnyLab request carrying a treatment guid becomes CreateNewForProvidedLab when the
 * resident's lab list has a collection of that treatment without a result, and that collection's
 * result guid, time and components are copied into the info. The components grid mirrors
 * _info.Components row for row, and picking a lab type replaces that list. Attachments go through
 * RemoveAttachment so a stored document is recorded for deletion. Save validates, writes the grid
 * and pickers back, then saves.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Enters or edits the result of a lab: a value per component of the lab type, the result time,
    /// notes and an attached document. For an outside result (any lab) the user picks the lab type,
    /// and saving also creates the lab order it belongs to.
    /// </summary>
    public class LabResultsUpdateFrm : SkinnedFormBase
    {
        /// <summary>
        /// Chosen by the caller, but the constructor may switch CreateNewForAnyLab to
        /// CreateNewForProvidedLab; _mode holds the one in force.
        /// </summary>
        public enum DisplayMode
        {
            /// <summary>A new result for the lab given.</summary>
            CreateNewForProvidedLab,
            /// <summary>The result given, edited.</summary>
            UseExistedLabAndResult,
            /// <summary>A new outside result, of a lab type the user picks.</summary>
            CreateNewForAnyLab
        }

        /// <summary>
        /// Shared with the caller and changed in place: its components, times, notes, attachment
        /// and lab treatment are what the save sends.
        /// </summary>
        private readonly LabResultInfoForUpdate _info;
        private readonly DisplayMode _mode;
        private Label lblResident;
        private Label lblLab;
        private ComboBox cboLabType;
        private Label lblCollected;
        private DateTimePicker dtpCollected;
        private Label lblResult;
        private DateTimePicker dtpResult;
        private DataGridView gridComponents;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colValue;
        private Label lblNotes;
        private TextBox txtNotes;
        private Label lblAttachment;
        private RadButton btnAttach;
        private RadButton btnRemoveAttachment;
        private RadButton btnSave;
        private RadButton btnCancel;

        public LabResultsUpdateFrm(LabResultInfoForUpdate info, DisplayMode mode)
        {
            _info = info;
            // Opened on a lab order (the order editor's Enter Result): the result of its latest collection still without one.
            var collection = mode == DisplayMode.CreateNewForAnyLab && info.TreatmentGuid != Guid.Empty
                ? PatientLabInfoList.Get(info.PatientGuid).FirstOrDefault(l => l.TreatmentGuid == info.TreatmentGuid && !l.HasResult) : null;
            _mode = collection == null ? mode : DisplayMode.CreateNewForProvidedLab;
            if (collection != null)
            {
                info.TreatmentResultGuid = collection.TreatmentResultGuid;
                info.CollectedTime = collection.Collected;
                // Each component of that collection is appended to info.Components with an empty
                // result for the user to fill in.
                info.Components.AddRange(collection.Components.Select(c => new ComponentsInfo { Name = c.EntryName, Type = c.EntryType, LabTypeComponentId = c.LabTypeComponentId, RawResult = "" }));
            }
            InitializeComponent();

            // A collection's first result is entered (the Dashboard's Enter Result... opens it on its collection, as a new result).
            Caption = info.CreateNew ? "Enter Lab Result" : "Edit Lab Result";
            lblResident.Text = info.ResidentInfo;
            lblLab.Text = info.LabName;
            dtpCollected.Value = info.CollectedTime;
            dtpResult.Value = info.ResultDateTime;
            txtNotes.Text = info.Notes;

            // Only an outside result has its lab type and collection time chosen here.
            var anyLab = _mode == DisplayMode.CreateNewForAnyLab;
            cboLabType.Visible = anyLab;
            lblLab.Visible = !anyLab;
            dtpCollected.Enabled = anyLab;
            if (anyLab)
            {
                cboLabType.DisplayMember = "Title";
                cboLabType.DataSource = DataCache.GetLabTypes(EnvironmentInfo.CurrentFacility).Where(t => t.IsActive && !t.IsStub).ToList();
                // Nothing is selected at first, so Save refuses until the user picks a lab type.
                cboLabType.SelectedIndex = -1;
            }

            ShowComponents();
            ShowAttachment();
        }

        /// <summary>
        /// True once an outside result was saved: its lab order was created with it.
        /// </summary>
        public bool IsNewLabWasCreated { get; private set; }

        /// <summary>
        /// Rebuilds the grid from _info.Components in list order; btnSave reads row i back into
        /// component i, so the two must stay aligned.
        /// </summary>
        private void ShowComponents()
        {
            gridComponents.Rows.Clear();
            foreach (ComponentsInfo component in _info.Components)
            {
                gridComponents.Rows.Add(component.Name, component.RawResult);
            }
        }

        private void ShowAttachment()
        {
            lblAttachment.Text = _info.AttachmentInfo == null ? "(no document)" : _info.AttachmentInfo.FileName;
            btnRemoveAttachment.Enabled = _info.AttachmentInfo != null;
        }

        /// <summary>
        /// Replaces the component list with the picked type's components, each with an empty
        /// result, and takes the type's title as the lab name; with no selection the list is left
        /// empty.
        /// </summary>
        private void cboLabType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var labType = cboLabType.SelectedItem as LabType;
            _info.Components.Clear();
            if (labType != null)
            {
                _info.LabName = labType.Title;
                foreach (var component in LabTypeComponentList.Get().Where(c => c.LabTypeId == labType.Id))
                {
                    _info.Components.Add(new ComponentsInfo
                    {
                        Name = component.EntryName,
                        Type = component.EntryType,
                        LabTypeComponentId = component.Id,
                        RawResult = ""
                    });
                }
            }
            ShowComponents();
        }

        private void btnAttach_Click(object sender, EventArgs e)
        {
            using (var open = new OpenFileDialog())
            {
                // Cancelling either the file picker or the details dialog leaves the current
                // document in place.
                if (open.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                using (var details = new LabResultAttachmentInfo(open.FileName))
                {
                    if (details.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    // The previous document is removed first, so replacing a stored document also
                    // records it for deletion on save.
                    RemoveAttachment();
                    // The whole file is read into memory now; its document type is the first one
                    // set up for lab results at the current facility, or null when there is none.
                    _info.AttachmentInfo = new AttachmentInfo
                    {
                        AttachmentGuid = Guid.NewGuid(),
                        Data = File.ReadAllBytes(open.FileName),
                        FileName = Path.GetFileName(open.FileName),
                        Title = details.DocTitle,
                        Description = details.Description,
                        DocumentType = DataCache.GetDocumentReferenceTypeInfo(EnvironmentInfo.CurrentFacility, DocumentReferenceType.LabResult)?.DocumentTypes.FirstOrDefault(),
                        MimeType = MimeTypeHelper.GetDocumentTypeByExtention(Path.GetExtension(open.FileName)).ToMimeString(),
                        IsNew = true
                    };
                }
            }
            ShowAttachment();
        }

        private void btnRemoveAttachment_Click(object sender, EventArgs e)
        {
            RemoveAttachment();
            ShowAttachment();
        }

        /// <summary>
        /// A stored document is marked deleted on save; a document added in this dialog is dropped.
        /// </summary>
        private void RemoveAttachment()
        {
            if (_info.AttachmentInfo != null && !_info.AttachmentInfo.IsNew)
            {
                _info.DeletedAttachmentGuid = _info.AttachmentInfo.AttachmentGuid;
            }
            // Example: removing a stored document and then attaching a new one keeps the stored
            // one's guid in DeletedAttachmentGuid while the info holds only the new file, marked
            // IsNew.
            _info.AttachmentInfo = null;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The dialog stays open unless everything is valid and saved (btnSave carries no result: Mono closes at once on it).
            var labType = cboLabType.SelectedItem as LabType;
            if (_mode == DisplayMode.CreateNewForAnyLab && labType == null)
            {
                MessageBoxOK.ShowMessageBox("Invalid Entry", "Please select the lab.", this, MessageBoxIcon.Warning);
                return;
            }
            // An outside result's order runs from its collection to its result (a result before it failed the order's save).
            if (_mode == DisplayMode.CreateNewForAnyLab && dtpResult.Value < dtpCollected.Value)
            {
                MessageBoxOK.ShowMessageBox("Invalid Entry", "The result time cannot be before the collection time.", this, MessageBoxIcon.Warning);
                return;
            }

            for (var i = 0; i < _info.Components.Count; i++)
            {
                var component = _info.Components[i];
                // A null cell becomes an empty string, and surrounding spaces are dropped.
                var raw = Convert.ToString(gridComponents.Rows[i].Cells[colValue.Index].Value)?.Trim() ?? "";
                decimal number = 0;
                // Only Number components are parsed, in the current culture with thousands
                // separators allowed; a blank number is accepted with a numeric result of 0, and
                // text components always store 0. Example: 1,250.5 in an en-US culture stores
                // 1250.5.
                if (component.Type == ComponentTypes.Number && raw.Length > 0
                    && !decimal.TryParse(raw, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                {
                    // The first bad entry stops the save; the components before it have already
                    // been written back to _info.
                    MessageBoxOK.ShowMessageBox("Invalid Entry", "Incorrect entry for " + component.Name, this, MessageBoxIcon.Exclamation);
                    return;
                }
                component.RawResult = raw;
                component.NumericResult = number;
            }

            // The pickers are copied back only after every component is valid.
            _info.CollectedTime = dtpCollected.Value;
            _info.ResultDateTime = dtpResult.Value;
            _info.Notes = txtNotes.Text;
            if (_mode == DisplayMode.CreateNewForAnyLab)
            {
                _info.LabTreatmentInfo = new LabTreatmentInfo
                {
                    LabTypeId = labType.Id,
                    SpecimenType = labType.SpecimenType,
                    Description = labType.Title
                };
            }

            // DialogResult is set only after the save returns.
            UpdateLabResultCommand.ProcessLabResult(_info);
            // True whenever the info carries a lab treatment after the save, which this dialog
            // sets only for an outside result.
            IsNewLabWasCreated = _info.LabTreatmentInfo != null;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblResident = new System.Windows.Forms.Label();
            this.lblLab = new System.Windows.Forms.Label();
            this.cboLabType = new System.Windows.Forms.ComboBox();
            this.lblCollected = new System.Windows.Forms.Label();
            this.dtpCollected = new System.Windows.Forms.DateTimePicker();
            this.lblResult = new System.Windows.Forms.Label();
            this.dtpResult = new System.Windows.Forms.DateTimePicker();
            this.gridComponents = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.lblAttachment = new System.Windows.Forms.Label();
            this.btnAttach = new Telerik.WinControls.UI.RadButton();
            this.btnRemoveAttachment = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridComponents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAttach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblResident
            // 
            this.lblResident.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblResident.Location = new System.Drawing.Point(12, 10);
            this.lblResident.Name = "lblResident";
            this.lblResident.Size = new System.Drawing.Size(460, 20);
            // 
            // lblLab
            // 
            this.lblLab.Location = new System.Drawing.Point(12, 36);
            this.lblLab.Name = "lblLab";
            this.lblLab.Size = new System.Drawing.Size(460, 20);
            // 
            // cboLabType
            // 
            this.cboLabType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLabType.Location = new System.Drawing.Point(12, 34);
            this.cboLabType.Name = "cboLabType";
            this.cboLabType.Size = new System.Drawing.Size(300, 21);
            this.cboLabType.TabIndex = 0;
            this.cboLabType.SelectedIndexChanged += new System.EventHandler(this.cboLabType_SelectedIndexChanged);
            // 
            // lblCollected
            // 
            this.lblCollected.Location = new System.Drawing.Point(12, 66);
            this.lblCollected.Name = "lblCollected";
            this.lblCollected.Size = new System.Drawing.Size(90, 20);
            this.lblCollected.Text = "Collected:";
            // 
            // dtpCollected
            // 
            this.dtpCollected.CustomFormat = "d-MMM-yyyy h:mm tt";
            this.dtpCollected.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCollected.Location = new System.Drawing.Point(104, 64);
            this.dtpCollected.Name = "dtpCollected";
            this.dtpCollected.Size = new System.Drawing.Size(180, 20);
            this.dtpCollected.TabIndex = 1;
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(12, 92);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(90, 20);
            this.lblResult.Text = "Result:";
            // 
            // dtpResult
            // 
            this.dtpResult.CustomFormat = "d-MMM-yyyy h:mm tt";
            this.dtpResult.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpResult.Location = new System.Drawing.Point(104, 90);
            this.dtpResult.Name = "dtpResult";
            this.dtpResult.Size = new System.Drawing.Size(180, 20);
            this.dtpResult.TabIndex = 2;
            // 
            // gridComponents
            // 
            this.gridComponents.AllowUserToAddRows = false;
            this.gridComponents.AllowUserToDeleteRows = false;
            this.gridComponents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colName, this.colValue });
            this.gridComponents.Location = new System.Drawing.Point(12, 118);
            this.gridComponents.Name = "gridComponents";
            this.gridComponents.RowHeadersVisible = false;
            this.gridComponents.Size = new System.Drawing.Size(460, 140);
            this.gridComponents.TabIndex = 3;
            // 
            // colName
            // 
            this.colName.HeaderText = "Component";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 200;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "Result";
            this.colValue.Name = "colValue";
            // 
            // lblNotes
            // 
            this.lblNotes.Location = new System.Drawing.Point(12, 266);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(90, 20);
            this.lblNotes.Text = "Notes:";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(104, 264);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(368, 50);
            this.txtNotes.TabIndex = 4;
            // 
            // lblAttachment
            // 
            this.lblAttachment.Location = new System.Drawing.Point(12, 326);
            this.lblAttachment.Name = "lblAttachment";
            this.lblAttachment.Size = new System.Drawing.Size(240, 20);
            // 
            // btnAttach
            // 
            this.btnAttach.Location = new System.Drawing.Point(256, 322);
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Size = new System.Drawing.Size(104, 26);
            this.btnAttach.TabIndex = 5;
            this.btnAttach.Text = "Attach Document";
            this.btnAttach.Click += new System.EventHandler(this.btnAttach_Click);
            // 
            // btnRemoveAttachment
            // 
            this.btnRemoveAttachment.Location = new System.Drawing.Point(366, 322);
            this.btnRemoveAttachment.Name = "btnRemoveAttachment";
            this.btnRemoveAttachment.Size = new System.Drawing.Size(106, 26);
            this.btnRemoveAttachment.TabIndex = 6;
            this.btnRemoveAttachment.Text = "Remove Document";
            this.btnRemoveAttachment.Click += new System.EventHandler(this.btnRemoveAttachment_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(316, 362);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 28);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblResident);
            this.contentPanel.Controls.Add(this.lblLab);
            this.contentPanel.Controls.Add(this.cboLabType);
            this.contentPanel.Controls.Add(this.lblCollected);
            this.contentPanel.Controls.Add(this.dtpCollected);
            this.contentPanel.Controls.Add(this.lblResult);
            this.contentPanel.Controls.Add(this.dtpResult);
            this.contentPanel.Controls.Add(this.gridComponents);
            this.contentPanel.Controls.Add(this.lblNotes);
            this.contentPanel.Controls.Add(this.txtNotes);
            this.contentPanel.Controls.Add(this.lblAttachment);
            this.contentPanel.Controls.Add(this.btnAttach);
            this.contentPanel.Controls.Add(this.btnRemoveAttachment);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // LabResultsUpdateFrm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(496, 450);
            this.Name = "LabResultsUpdateFrm";
            ((System.ComponentModel.ISupportInitialize)(this.gridComponents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAttach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveAttachment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
