/*
 * Shows a patient's lab history in a grid, previews the selected lab's attachment below it, and
 * opens a result dialog in one of three modes. Setting Patient loads the list through Reload,
 * which rebinds the grid and then either resets the buttons through the selection handler or
 * reselects a given lab by Id. Which buttons are enabled depends on the security rights cached at
 * construction and on whether the selected lab already has a result. After the dialog closes with
 * OK, the grid is reloaded, and NewLabWasCreated is raised if the dialog reports a new lab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public partial class LabHistoryControl : Base
    {
        /// <summary>
        /// Raised with null event args, and only after the result dialog closes with OK and its
        /// IsNewLabWasCreated flag is set.
        /// </summary>
        public event EventHandler NewLabWasCreated;

        /// <summary>
        /// Both rights are read once in the constructor. They stay false in design mode because
        /// they are only assigned outside it.
        /// </summary>
        private readonly bool _recordLabsSecCheck;
        private readonly bool _recordLabResultsSecCheck;
        private Guid _patientGuid;
        private PatientLabInfo _currentItem;
        private string _residentFullName;
        private PatientInfo _patientInfo;

        #region ctor(s)

        public LabHistoryControl()
        {
            InitializeComponent();
            foreach (var dateTimeCol in grdHistory.Columns.Where(x => x.FieldName == "Collected" || x.FieldName == "ResultDateTime").Cast<GridViewDateTimeColumn>())
            {
                // Wraps the shared short date-time pattern as "{0:pattern}" so both date columns
                // use the same format as the CellFormatting handler.
                dateTimeCol.FormatString = "{0:" + DateFormat.ShortDateTimeFormat + "}";
            }
            if (!InDesignMode(this))
            {
                _recordLabsSecCheck = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordLabs);
                _recordLabResultsSecCheck = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordLabResults);
                this.btnEnterResult.Enabled = _recordLabsSecCheck;
            }
            // Other Result needs no selected row, so the RecordLabs right alone decides whether it
            // is enabled.
            this.btnOtherResult.Enabled = this._recordLabsSecCheck;
            // Enter Result and View/Edit start disabled and are only turned on by
            // grdHistory_SelectionChanged once a row is selected.
            this.btnEnterResult.Enabled = false;
            this.btnViewEdit.Enabled = false;
            // The Print button follows the preview control's report of whether its current
            // attachment can be printed.
            ctlAttachmentPreview.OnPrintAviabilityChanged += availabe => btnPrint.Enabled = availabe;
        }

        #endregion ctor(s)

        #region Values Loading

        public PatientInfo Patient
        {
            get { return _patientInfo; }
            set
            {
                // A null patient clears the grid, resets the stored guid so that the next non-null
                // patient always reloads, and disables the whole control.
                if(value == null)
                {
                    grdHistory.DataSource = null;
                    _patientGuid = Guid.Empty;
                    this.Enabled = false;
                    return;
                }
                this.Enabled = true;
                // Assigning a patient with the same PatientGUID does not refresh the grid; only a
                // different patient triggers Reload.
                if (_patientGuid == value.PatientGUID)
                    return;
                _patientInfo = value;
                _patientGuid = value.PatientGUID;
                _residentFullName = value.PatientFullName;
                Reload(null);
            }
        }

        private object LoadLabHistory(Guid valueGuid)
        {
            return PatientLabInfoList.Get(valueGuid);
        }

          #endregion Values Loading

        private void grdHistory_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // If the cell value is not a DateTime, the cast yields null and the cell text is set
            // to null.
            if (e.Column is GridViewDateTimeColumn)
                e.CellElement.Text = (e.CellElement.Value as DateTime?)?.ToString(DateFormat.ShortDateTimeFormat);
        }

        private void grdHistory_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Headers get a minimum height of 30 pixels and data cells a minimum height of 24.
            if (e.CellElement is GridHeaderCellElement)
                (e.CellElement.RowInfo as GridViewTableHeaderRowInfo).MinHeight = 30;
            else
                e.CellElement.MinSize = new Size(0, 24);
        }

        private PatientLabInfo SelectedLabInfo { get { 
            // Returns the bound item of the first selected row, or null when nothing is selected
            // or the item is not a PatientLabInfo.
            return (this.grdHistory.SelectedRows.Count == 0 ? null : this.grdHistory.SelectedRows[0].DataBoundItem) 
                as PatientLabInfo; } }

        private void grdHistory_SelectionChanged(object sender, EventArgs e)
        {
            // Every change first disables the buttons and clears the preview, so losing the
            // selection leaves nothing active. For example, a lab with HasResult true and the
            // RecordLabResults right enables only View/Edit.
            btnEnterResult.Enabled = false;
            btnViewEdit.Enabled = false;
            btnPrint.Enabled = false;
            ctlAttachmentPreview.ClearAttachment();
            var item = SelectedLabInfo;
            if (item == null) return;
            btnViewEdit.Enabled = this._recordLabResultsSecCheck && item.HasResult;
            btnEnterResult.Enabled = this._recordLabResultsSecCheck && !item.HasResult;
            ctlAttachmentPreview.ShowAttachmentFor(item);
        }
      
        private void btnEnterResult_Click(object sender, EventArgs e)
        {
            ShowDlgForUpdateLabResult(LabResultsUpdateFrm.DisplayMode.CreateNewForProvidedLab);
        }

        private void btnViewEdit_Click(object sender, EventArgs e)
        {
            ShowDlgForUpdateLabResult(LabResultsUpdateFrm.DisplayMode.UseExistedLabAndResult);
        }

        private void btnOtherResult_Click(object sender, EventArgs e)
        {
            ShowDlgForUpdateLabResult(LabResultsUpdateFrm.DisplayMode.CreateNewForAnyLab);
        }

        private void ShowDlgForUpdateLabResult(LabResultsUpdateFrm.DisplayMode displayMode)
        {
            // Other Result ignores the selection. Both create modes set showForEnteringNewResult,
            // so only the edit mode loads existing values.
            var item = displayMode == LabResultsUpdateFrm.DisplayMode.CreateNewForAnyLab ? null : SelectedLabInfo;
            bool showForEnteringNewResult = displayMode != LabResultsUpdateFrm.DisplayMode.UseExistedLabAndResult;
            LabResultInfoForUpdate info = new LabResultInfoForUpdate(showForEnteringNewResult)
            {
                LabName = item?.LabName,
                ResidentInfo = _residentFullName,
                PatientGuid = _patientGuid,
                TreatmentGuid = item?.TreatmentGuid ?? Guid.Empty,
                TreatmentResultGuid = item?.TreatmentResultGuid ?? Guid.Empty,
                CollectedTime = item?.Collected ?? DateTime.Now,
                ResultDateTime = DateTime.Now,
                LabResultId = Guid.NewGuid()
            };
            if (item != null)
            {
                // Only the edit mode copies the notes, the result time and the existing result id.
                // Otherwise the new id and the current time set above are kept.
                if (!showForEnteringNewResult)
                {
                    info.Notes = item.Notes;
                    info.ResultDateTime = item.ResultDateTime ?? DateTime.Now;
                    info.LabResultId = item.PatientLabResultId ?? Guid.NewGuid();
                }
                // Components are copied in any mode that has a lab. For a new result, their raw
                // and numeric values are blanked to "" and 0.
                info.Components.AddRange(item.Components.Select(x => new ComponentsInfo()
                {
                    Id = x.PatientLabResultComponentId ?? Guid.Empty,
                    Name = x.EntryName,
                    Type = x.EntryType,
                    RawResult = showForEnteringNewResult ? "" : x.RawResult,
                    NumericResult = showForEnteringNewResult ? 0M : x.NumericResult ?? 0M,
                    LabTypeComponentId = x.LabTypeComponentId
                }));

                // The existing attachment is passed only in edit mode, with IsNew false to mark it
                // as already stored.
                if (item.HasAttachment && !showForEnteringNewResult)
                {
                    info.AttachmentInfo = new AttachmentInfo()
                    {
                        AttachmentGuid = item.AttachmentGuid,
                        FileName = item.AttachmentFileName,
                        IsNew = false
                    };
                }
            }
            using (LabResultsUpdateFrm frm = new LabResultsUpdateFrm(info, displayMode))
            {
                if (frm.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    // Reselects the same lab after the refresh. For Other Result the item is null,
                    // so the selection is reset instead.
                    Reload(item);
                    if (frm.IsNewLabWasCreated)
                        NewLabWasCreated?.Invoke(this, null);
                }
            }
        }

        private void Reload(PatientLabInfo item)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var labHistory = LoadLabHistory(_patientGuid);
                grdHistory.DataSource = labHistory;
                if (item == null)
                {
                    // Runs the selection handler directly so that the buttons and the preview
                    // match the freshly bound data.
                    grdHistory_SelectionChanged(this, null);
                    return;
                }
                // Matches by Id rather than by reference because the list has just been fetched
                // again.
                GridViewRowInfo rowToSelect = grdHistory.Rows.FirstOrDefault(x => (x.DataBoundItem as PatientLabInfo).Id == item.Id);
                // If the lab no longer appears in the list, the grid keeps whatever selection it
                // made on its own.
                if (rowToSelect == null) return;
                rowToSelect.IsSelected = true;
                rowToSelect.IsCurrent = true;
                rowToSelect.EnsureVisible();
                ctlAttachmentPreview.ShowAttachmentFor(rowToSelect.DataBoundItem as PatientLabInfo);
            }
            catch (Exception ex)
            {
                // Any load failure is shown in the exception dialog, and the finally block still
                // restores the cursor.
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
      
        private void btnPrint_Click(object sender, EventArgs e)
        {
            ctlAttachmentPreview.Print();
        }
    }
}
