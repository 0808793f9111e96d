/*
 * Lets a user record a new wound assessment or view and edit an existing one, together with at
 * most one attached document. The public constructors fill the controls from a wound id or a saved
 * assessment, and typed properties read and write each control. SaveAssessment copies those
 * properties into a PatientWoundAssessment, saves it, then saves any newly chosen attachment with
 * references to both the assessment and the wound. A stored attachment is deleted only after its
 * replacement has been saved. The stage, drainage-type and dressing toggle buttons map to enum
 * values through their Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Properties;

namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    using Enums = DortaRex.GalsaNex.Objects.Business.Enums;

    public partial class AddWoundAssessmentDialog : SkinnedFormBase
    {
        /// <summary>
        /// Fixed wound id; when set, it takes precedence over the wound combo in WoundId.
        /// </summary>
        private Guid? _woundId;
        /// <summary>
        /// Null for a new assessment until the first save; otherwise the record being edited,
        /// replaced by the instance Save returns.
        /// </summary>
        private PatientWoundAssessment _assessment;
        /// <summary>
        /// Document chosen in this session and not yet saved; cleared when the remove button is
        /// pressed.
        /// </summary>
        private DocumentAttachment _newAttachment;
        /// <summary>
        /// Attachment already stored for the assessment being edited, looked up once in
        /// InitAttachmentFields.
        /// </summary>
        private WoundAttachmentInfo _currAttachment;
        /// <summary>
        /// Set when the remove button is pressed, and never reset afterwards.
        /// </summary>
        private bool _removeCurrAttachment;
        /// <summary>
        /// Suppresses the stage-button handler while it unchecks another button itself, so that
        /// change does not run the handler again.
        /// </summary>
        private bool _isSelectionHandling;
        
        private AddWoundAssessmentDialog()
        {
            InitializeComponent();

            txtResident.Visible = false;
            txtWound.Visible = false;
            cboResident.Visible = true;
            cboWound.Visible = true;

            // Set up resident comboBox
            BindResidentControl();
            BindWoundControl();
            BindWoundStatus();
            BindDrainageAmount();

            optOther.IsCheckedChanged += (s, e) => txtOtherWoundDressing.Enabled = optOther.IsChecked;

            dtpNextDue.MinDate = dtpCompleted.MaxDate;

            SetupStageButtons();
        }

        public AddWoundAssessmentDialog(string residentName, string woundDescirption, Guid woundId)
            : this(residentName, woundDescirption, null, true)
        {
            // The chained constructor passed a null assessment, so the id comes from the argument,
            // and the status combo starts on the wound's latest status, or New when none exists.
            _woundId = woundId;

            var lastAssessment = GetLastWoundAssessmentCommand.GetForWound(woundId);
            WoundStatus = lastAssessment != null ? lastAssessment.WoundStatus : WoundStatus.New;
        }

        public AddWoundAssessmentDialog(string residentName, string woundDescirption, PatientWoundAssessment assessment, bool lastOneAssessment = false)
        {
            InitializeComponent();

            // Show label fields
            txtResident.Text = residentName;
            txtWound.Text = woundDescirption;

            // Bind Combos
            this.cboWoundStatus.Enabled = lastOneAssessment;
            BindWoundStatus();
            BindDrainageAmount();
            
            optOther.IsCheckedChanged += (s, e) => txtOtherWoundDressing.Enabled = optOther.IsChecked;

            // Fields must be filled before the attachment lookup and before MinDate below, which
            // reads Completed and NextDueTime.
            InitAssessmentFields(assessment);
            InitAttachmentFields(assessment);

            // MinDate becomes the earlier of Completed and the due date, or now when no due date
            // is set. For example, with Completed three days ago and no due date, MinDate is three
            // days ago, so a due date already stored is not rejected.
            dtpNextDue.MinDate = Completed < (NextDueTime ?? DateTime.Now) ? Completed : (NextDueTime ?? DateTime.Now);

            SetupStageButtons();
        }

        private void InitAssessmentFields(PatientWoundAssessment assessment)
        {
            if (assessment == null)
                return;

            // The designer caption says Add; a supplied assessment switches the dialog to edit
            // mode.
            Caption = "View/Edit Wound Assessment";

            WoundStatus = assessment.WoundStatus;
            Completed = assessment.CompletedDateTime;
            NextDueTime = assessment.NextDueDateTime;
            CompletedBy = assessment.CompletedByDescription;
            Stage = assessment.Stage;
            WoundSize = assessment.SizeDescription;
            DrainageAmount = assessment.DrainageAmount;
            DrainageTypes = assessment.DrainageTypes;
            WoundBed = assessment.WoundBed;
            DressingTypes = assessment.WoundDressingTypes;
            OtherWoundDressing = assessment.WoundDressingOther;
            Notes = assessment.Notes;

            _assessment = assessment;
            _woundId = assessment.WoundId;
            // Only shown for a stored record, so ShowChangeLog can rely on _assessment being
            // non-null.
            btnChangeLog.Visible = true;
        }

        private void InitAttachmentFields(PatientWoundAssessment assessment)
        {
            lblAttachment.ValidationCallback = () =>
                {
                    // Fails only when a stored attachment was removed and nothing replaced it.
                    // With no stored file, or a stored file kept, or a stored file removed and a
                    // new one picked, it passes.
                    var isValid = _currAttachment == null || _currAttachment != null && _removeCurrAttachment == false || this.AttachmentWasReplaced;
                    lblFileName.BorderStyle = isValid ? BorderStyle.FixedSingle : BorderStyle.None;
                    return isValid;
                };

            btnRemoveFile.Click += (s, args) =>
                {
                    // The flag is set even when nothing was stored; AttachmentWasReplaced and the
                    // validation also require _currAttachment, so it has no effect then.
                    _removeCurrAttachment = true;
                    _newAttachment = null;
                    btnRemoveFile.Visible = false;
                    btnAttach.Enabled = true;

                    if (_currAttachment != null)
                    {
                        // Removing a stored file makes a replacement mandatory, so the label turns
                        // into a required field and the text prompts for a new file.
                        lblAttachment.ShowAsterisk = true;
                        lblFileName.Text = "-Select replacement for removed attachment-";
                    }
                    else
                    {
                        lblFileName.Text = string.Empty;
                        lblFileName.BorderStyle = BorderStyle.FixedSingle;
                    }
                };

            // see if we have an attachment
            if (assessment != null)
            {
                // Only the first attachment referenced by the assessment is shown or managed here.
                _currAttachment = WoundAttachmentInfoList.GetByRef(assessment.Id, DocumentReferenceType.WoundAssessment).FirstOrDefault();
                if (_currAttachment != null)
                {
                    lblFileName.Text = _currAttachment.AttachmentFileName;
                    lblFileName.BorderStyle = BorderStyle.FixedSingle;
                    btnRemoveFile.Visible = true;
                    // Picking a second file is blocked until the current one is removed.
                    btnAttach.Enabled = false;
                }
            }
        }

        private void BindResidentControl()
        {
            // Keyed by patient GUID; ToDictionary throws if two active patients share a GUID. The
            // comparer receives the same dictionary to sort the combo items.
            var patientDic = EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.Active).ToDictionary(p => p.PatientGUID);

            this.cboResident.Items.Clear();
            this.cboResident.ItemsSortComparer = new Forms.PatientComparer(patientDic);
            // Placeholder item with Guid.Empty as value keeps index 0 and stands for no selection.
            this.cboResident.Items.Add(new RadListDataItem("-Pick a Resident-", Guid.Empty));

            foreach (PatientInfo p in patientDic.Values)
                this.cboResident.Items.Add(new RadListDataItem(p.PatientFullName, p.PatientGUID));

            cboResident.SelectedIndex = 0;
            cboResident.SelectedValueChanged += (s, e) =>
                {
                    // The placeholder passes Guid.Empty rather than null, so the wound list is
                    // still queried, with an empty id.
                    BindWoundControl(cboResident.SelectedValue as Guid?);
                };
        }

        private void BindWoundControl(Guid? patientId = null)
        {
            this.cboWound.Items.Clear();
            this.cboWound.Items.Add(new RadListDataItem("-Pick a Wound-", Guid.Empty));

            if (patientId != null)
            {
                foreach (var p in PatientWoundInfoList.GetForPatient(patientId.Value, false))
                    this.cboWound.Items.Add(new RadListDataItem(p.Type.Description() + " : " + p.FullLocation, p.Id));
            }

            cboWound.SelectedIndex = 0;
            cboWound.SelectedValueChanged += (s, e) =>
            {
                if (this.WoundId != Guid.Empty)
                {
                    // Read on the UI thread before the background call, because WoundId reads the
                    // combo control.
                    var woundId = this.WoundId;
                    this.AsyncExecuteLongOperation(() =>
                    {
                        var lastAssessment = GetLastWoundAssessmentCommand.GetForWound(woundId);
                        // The setter touches cboWoundStatus, so the result is sent back to the UI
                        // thread with Invoke.
                        this.Invoke(new Action(() => WoundStatus = lastAssessment != null ? lastAssessment.WoundStatus : WoundStatus.New));
                    });
                }
                else
                {
                    WoundStatus = WoundStatus.New;
                }                
            };
        }

        private void SetupStageButtons()
        {
            // Fix to allow de-selection
            ToggleButton[] buttons = { optStageI, optStageII, optStageIII, optStageIV, optDeepTissueInjury, optUnstageable };
            foreach (ToggleButton button in buttons)
            {
                // Gives radio-like behaviour while still allowing no stage. Checking B while A is
                // checked finds A as the only other checked button and unchecks it. Unchecking the
                // only checked button finds five other unchecked buttons, returns early, and so
                // leaves all six clear.
                button.IsCheckedChanged += (s, e) =>
                {
                    if (_isSelectionHandling)
                        return;

                    ToggleButton senderOpositeButton = null;

                    foreach (ToggleButton otherButton in buttons)
                    {
                        if (otherButton != button && otherButton.IsChecked == button.IsChecked)
                        {
                            // More than one other button is in the same state, so there is nothing
                            // to swap.
                            if (senderOpositeButton != null)
                                return;
                            senderOpositeButton = otherButton;
                        }
                    }

                    if (senderOpositeButton != null)
                    {
                        _isSelectionHandling = true;
                        senderOpositeButton.IsChecked = !button.IsChecked;
                        _isSelectionHandling = false;
                    }
                };
            }
        }
        #region Properties

        public Guid WoundId
        {
            // Falls back to the wound combo, and then to Guid.Empty when nothing usable is
            // selected.
            get { return _woundId ?? (cboWound.SelectedValue as Guid?) ?? Guid.Empty; }
        }

        public WoundStatus WoundStatus
        {
            // Casts the selected value directly, so it relies on the combo always holding a
            // WoundStatus value.
            get { return (WoundStatus)cboWoundStatus.SelectedValue; }
            set { cboWoundStatus.SelectedValue = value; }
        }

        public DateTime Completed
        {
            get { return dtpCompleted.Value; }
            set { dtpCompleted.Value = value; }
        }

        public DateTime? NextDueTime
        {
            get { return dtpNextDue.NullableValue; }
            set { dtpNextDue.NullableValue = value; }
        }

        public string CompletedBy
        {
            get { return txtCompletedBy.Text; }
            set { txtCompletedBy.Text = value; }
        }

        public Stage? Stage
        {
            get
            {
                // Note - radio behavior not used because we want to force unselect 
                // all the buttons when first shown as new records often 
                // have it unassigned to 0.
                var buttonSelection = this.GetToggleButtonSelection<Enums.Stage>(this.pnlStage.Controls);
                // Zero or several checked buttons both read as no stage.
                return buttonSelection.Count != 1 ? null : (Enums.Stage?)buttonSelection[0];
            }
            set
            {
                List<Enums.Stage> selection = new List<Stage>();
                if (value != null) selection.Add(value.Value);
                this.SetToggleButtonSelection(this.pnlStage.Controls, selection); 
            }
        }

        public string WoundSize
        {
            get { return txtSize.Text; }
            set { txtSize.Text = value; }
        }

        public DrainageAmount DrainageAmount
        {
            get { return (DrainageAmount)cboDrainageAmount.SelectedValue; }
            set { cboDrainageAmount.SelectedValue = value; }
        }

        public IEnumerable<DrainageType> DrainageTypes
        {
            get
            {
                return this.GetToggleButtonSelection<Enums.DrainageType>(this.pnlDrainageType.Controls);
            }

            set
            {
                this.SetToggleButtonSelection(this.pnlDrainageType.Controls, value); 
            }
        }

        public string WoundBed
        {
            get { return txtWoundBed.Text; }
            set { txtWoundBed.Text = value; }
        }

        public IEnumerable<Enums.WoundDressingType> DressingTypes
        {
            get
            {
                var list =
                    this.GetToggleButtonSelection<Enums.WoundDressingType>(this.pnlWoundDressing.Controls);
                // optOther sits in pnlOtherWoundDressing, not in pnlWoundDressing, so the panel
                // scan never sees it and Other is added here.
                if (optOther.IsChecked) list.Add(WoundDressingType.Other);

                return list;
            }

            set
            {
                this.SetToggleButtonSelection(this.pnlWoundDressing.Controls, value);
                // Same reason as the getter: the panel-wide setter cannot reach optOther. A null
                // value unchecks it.
                this.optOther.IsChecked = value == null ? false : value.Contains(WoundDressingType.Other);
            }
        }

        public string OtherWoundDressing
        {
            get { return txtOtherWoundDressing.Text; }
            set { txtOtherWoundDressing.Text = value; }
        }

        public string Notes
        {
            get { return txtNotes.Text; }
            set { txtNotes.Text = value; }
        }
        #endregion

        /// <summary>
        /// Scans only the direct children of the collection and returns the Tag of each checked
        /// ToggleButton. Any checked button must carry a TEnum tag, because the cast is not
        /// guarded.
        /// </summary>
        private List<TEnum> GetToggleButtonSelection<TEnum>(Control.ControlCollection collection) where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            var result = new List<TEnum>();

            foreach (var cntrls in collection)
            {
                var toggleBtn = cntrls as  ToggleButton;
                if (toggleBtn != null && toggleBtn.IsChecked)
                    result.Add((TEnum)toggleBtn.Tag);
            }

            return result;
        }

        /// <summary>
        /// Checks each ToggleButton among the direct children whose Tag is in the selection and
        /// unchecks the others; a null selection unchecks them all.
        /// </summary>
        private void SetToggleButtonSelection<TEnum>(Control.ControlCollection collection, IEnumerable<TEnum> selection) where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            foreach (var cntrls in collection)
            {
                var toggleBtn = cntrls as ToggleButton;
                // Buttons whose Tag is of another type are left untouched.
                if (toggleBtn != null && toggleBtn.Tag is TEnum)
                    toggleBtn.IsChecked = selection != null && selection.Contains((TEnum)toggleBtn.Tag);
            }
        }

        // Bind combo controls
        private void BindWoundStatus()
        {
            ComboBoxHelper.BindEnum(cboWoundStatus, WoundStatus.New, "-Select-", new List<Enum>() { WoundStatus.Resolved, WoundStatus.Undefined });

            // Resolved clears and disables the due date. Any other status restores a missing due
            // date one day after Completed, so 09:00 completed gives 09:00 the next day.
            cboWoundStatus.SelectedValueChanged += (s, e) =>
                {
                    if (this.WoundStatus == Enums.WoundStatus.Resolved)
                    {
                        NextDueTime = null;
                    }
                    else if (NextDueTime == null)
                    {
                        NextDueTime = Completed.AddDays(1);
                    }

                    this.dtpNextDue.Enabled = this.WoundStatus != Enums.WoundStatus.Resolved;
                };
        }

        private void BindDrainageAmount()
        {
            ComboBoxHelper.BindEnum(cboDrainageAmount, Enums.DrainageAmount.None, "-Select-");
        }

        private void ShowChangeLog(object sender, EventArgs e)
        {
            // The history is looked up by the saved assessment's id under the entity name
            // PatientWoundAssessment.
            this.ExecuteLongOperation(() => ChangeHistoryDialog.ShowHistory(this.ParentForm, "Assessment of " + txtWound.Text, "PatientWoundAssessment", _assessment.Id,
                false, null));
        }
        #region File Attach
        private void btnAttach_Click(object sender, EventArgs e)
        {
            // A null result means the user cancelled or reading failed, and the panel is left as
            // it was.
            _newAttachment = this.AttachDocument();
            if (_newAttachment != null)
                this.UpdateAttachmentPanel(_newAttachment.FileName);
        }
        private DocumentAttachment AttachDocument()
        {
            try
            {

                using (var attachFileDialog = new OpenFileDialog())
                {
                attachFileDialog.Filter = @"Supported files (jpg, jpeg, gif, tiff, png, pdf, txt)|*.jpg;*.jpeg;*.gif;*.tiff;*.tif;*.png;*.pdf;*.txt|Image Files (jpg, jpeg, gif, tiff, png)|*.jpg;*.jpeg;*.gif;*.tiff;*.tif;*.png|Plaint text (txt)|*.txt|Portable document format (pdf)|*.pdf|All Files (*.*)|*.*";
                attachFileDialog.FilterIndex = 0;

                // Show dialog
                if (attachFileDialog.ShowDialog(this.ParentForm) != DialogResult.OK)
                    return null;

                // The reference type is passed to the info dialog; references to the assessment
                // and wound are only added in SaveAssessment once the assessment id exists.
                var refType = DocumentReferenceType.WoundAssessment;

                var info = new FileInfo(attachFileDialog.FileName);
                using (var dlg = new WoundAttachmentInfoDialog(info.Name, refType))
                {

                // Select document info 
                if (dlg.ShowDialog(this.ParentForm) != DialogResult.OK)
                    return null;

                // Start Read file
                this.Cursor = Cursors.WaitCursor; //// Begin Wait Cursor
                byte[] truthBytes;
                var ext = MimeTypeHelper.GetDocumentTypeByExtention(info.Extension);
                using (var fs = new FileStream(attachFileDialog.FileName, FileMode.Open, FileAccess.Read))
                {
                    // The whole file is loaded into memory in one buffer sized from the stream
                    // length.
                    truthBytes = new byte[fs.Length];
                    fs.Read(truthBytes, 0, (int)fs.Length);
                }

                // Create Attachment
                var newAttach = DocumentAttachment.CreateNew();

                newAttach.SetData(truthBytes);
                newAttach.Title = dlg.DocTitle;
                newAttach.Description = dlg.Description;
                newAttach.FileName = info.Name;
                // The MIME type comes from the file extension, not from the file's contents.
                newAttach.MimeType = MimeTypeHelper.ToMimeString(ext);
                newAttach.DocumentType = dlg.DocumentType;

                return newAttach;
                }
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and turns into a null result instead of
                // propagating.
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                // Runs on every exit, including the early cancel returns, so the wait cursor never
                // stays on.
                this.Cursor = Cursors.Default; // End Wait Cursor
            }

            return null;
        }

        private void UpdateAttachmentPanel(string fileName)
        {
            // Null hides the file row and re-enables picking; a name shows it with the remove
            // button and disables picking.
            if (fileName == null)
            {
                lblFileName.Visible = false;
                btnRemoveFile.Visible = false;
                btnAttach.Enabled = true;
            }
            else
            {
                lblFileName.Visible = true;
                lblFileName.Text = fileName;
                btnRemoveFile.Visible = true;
                btnAttach.Enabled = false;
            }
        }
        #endregion
        #region Save
        private void ShowWarningLabel()
        {
            // Suspending layout around the change lets the auto-sized first row re-lay out once
            // when the label appears.
            this.pnlMain.SuspendLayout();
            this.lblRequiredFields.Visible = true;
            this.pnlMain.ResumeLayout(true);
        }

        private void SaveAssessment(object sender, EventArgs e)
        {
            if (!this.GetMandatoryFields().ValidateMandatoryFields())
            {
                this.ShowWarningLabel();
                // Returns without setting DialogResult, so the dialog stays open for the user to
                // fill the fields.
                return;
            }

            if (_assessment == null)
            {
                // A new record is tied to WoundId, which may come from the constructor or the
                // wound combo.
                _assessment = PatientWoundAssessment.Create(this.WoundId);
            }
            
            _assessment.WoundStatus = WoundStatus;
            _assessment.CompletedDateTime = Completed;
            _assessment.NextDueDateTime = NextDueTime;
            _assessment.CompletedByDescription = CompletedBy;
            _assessment.Stage = Stage;
            _assessment.SizeDescription = WoundSize;
            _assessment.DrainageAmount = DrainageAmount;
            _assessment.DrainageTypes = DrainageTypes;
            _assessment.WoundBed = WoundBed;
            _assessment.WoundDressingTypes = DressingTypes;
            _assessment.WoundDressingOther = OtherWoundDressing;
            _assessment.Notes = Notes;
            
            _assessment.ApplyEdit();
            // The saved instance is kept because its Id is used for the attachment reference below
            // and for later saves or the change log.
            _assessment = _assessment.Save();

            if (_newAttachment != null)
            {
                // The attachment is saved after the assessment because it needs the assessment's
                // id.
                _newAttachment.References.Add(_assessment.Id, DocumentReferenceType.WoundAssessment);
                _newAttachment.References.Add(this.WoundId, DocumentReferenceType.Wound);
                _newAttachment.ApplyEdit();
                _newAttachment.Save();
            }

            // The old document is deleted only after the replacement has been saved, so a failed
            // save above leaves it in place.
            if (this.AttachmentWasReplaced)
                DeleteDocumentCommand.Delete(_currAttachment.AttachmentGuid);
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        public bool AttachmentWasReplaced
        {
            // True only when a stored attachment was removed and a new file was picked in its
            // place.
            get { return _currAttachment != null && _removeCurrAttachment && _newAttachment != null; }
        }

        public bool AttachmentWasAdded
        {
            // True when there was no stored attachment and a new file was picked.
            get { return _currAttachment == null && _newAttachment != null; }
        }
        #endregion
    }
}
