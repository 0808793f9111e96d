/*
 * Shows a patient's chart notes in a read-only grid and lets users add, edit, print, export,
 * search and view the change log of those notes. Setting Patient loads the patient's treatments
 * and then the notes, and each note is initialised against the cached categories, its user and
 * those treatments before binding. The time-range combo and the med-pass checkbox both rebuild the
 * grid through LoadNotes. The search button turns on custom filtering, which hides every row whose
 * category and note text lack the phrase. Button enabling is recomputed from security rights and
 * the current selection after every load and row change.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Simple;
using GalsaNex.Security;
using DataTable = System.Data.DataTable;
using DortaRex.GalsaNex.Controls.Simple.SearchDropDownButton;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public partial class ChartNotesControl : Base, IPatientLazyLoadControl
    {
        /// <summary>
        /// Extra pixels added below the measured note text when OnRowFormatting sets a row's
        /// height.
        /// </summary>
        private const int AdditionalHeight = 10;
        /// <summary>
        /// Cell indexes follow the column order built by the designer: image 0, category 1, user 2,
        /// date 3, order 4, note 5. Reordering those columns requires changing these values.
        /// </summary>
        private const int CATEGORY_COLLUMN_INDEX = 1;
        private const int NOTE_COLLUMN_INDEX = 5;
        /// <summary>
        /// Only the category and note cells are searched by gvChartNotes_CustomFiltering.
        /// </summary>
        private static int[] _columnsForFiltration = new int[] { CATEGORY_COLLUMN_INDEX, NOTE_COLLUMN_INDEX };
        private PatientInfo _patient;
        /// <summary>
        /// Holds the full loaded collection, including med-pass notes that may be hidden from the
        /// grid. Add appends new notes to it.
        /// </summary>
        private PatientChartNotes _chartNotes;
        /// <summary>
        /// Last phrase entered in the search drop-down. CustomFiltering only reads it while
        /// filtering is enabled.
        /// </summary>
        private string _searchPhrase;

        private ChartNoteCategories _categories;
        private TreatmentList _treatments;
        //this flag is used to filter charting notes by TreamentId i.e. Results from med passes
        private bool _showMedPassResults = false;


        public ChartNotesControl()
        {
            InitializeComponent();
            // Moving from no selection to index 0 ("All Time") raises SelectedIndexChanged and
            // reaches LoadNotes. The patient is still null then, so the grid is only cleared.
            cboTimeRange.SelectedIndex = 0;
            searchDropDownButton.EnteredSearchPhrase += searchDropDownButton_EnteredSearchPhrase;
            gvChartNotes.CustomFiltering += new GridViewCustomFilteringEventHandler(gvChartNotes_CustomFiltering);
            gvChartNotes.ShowFilteringRow = false;
            // The grid starts unfiltered. Filtering is turned on only once a search phrase
            // arrives.
            EnableFiltering(false);
            _categories = DataCache.GetChartNoteCategories(EnvironmentInfo.CurrentFacility, false);
        }

        public PatientInfo Patient
        {
            get { return _patient; }
            set
            {
                _patient = value;
                // A null patient disables the whole control, so none of the buttons can be used
                // without one.
                Enabled = (_patient != null);

                // Treatments must be loaded before the notes, because LoadNotes passes _treatments
                // into each note's Init.
                LoadTreatments();
                LoadNotes();
            }
        }
        /// <summary>
        /// Add depends only on the right to record notes. Edit and Change Log also need exactly one
        /// selected note.
        /// </summary>
        private void ToggleButtons()
        {
            btnAddNew.Enabled = CanAddNew;
            btnEdit.Enabled = CanEdit && SelectedNote != null;
            btnChangeLog.Enabled = SelectedNote != null && CanViewChangeLog;
        }

        #region Permissions & Flags

        /// <summary>
        /// edit is allowed when forbidChartNoteEditing attribute in DB is false and allowEdit is allowed in Core.dll
        /// </summary>
        public bool CanEdit
        {
            // Editing is refused when there is no current facility or the facility forbids chart
            // note editing. Only after both checks pass is the patient-level right consulted.
            get
            {
                AssistedLivingCenter facility = EnvironmentInfo.CurrentFacility;
                if (facility == null) return false;
                if (!facility.ForbidEditingChartNote)
                {
                    return _patient != null && DortaRex.GalsaNex.Controls.BaseControls.Base.IsAllowed(SecurityRight.EditChartNotes, _patient);
                }
                return false;
            }
        }

        /// <summary>
        /// add new is allowed when allowAdd is allowed in Core.dll
        /// </summary>
        public bool CanAddNew
        {
            get
            {
                return _patient != null && DortaRex.GalsaNex.Controls.BaseControls.Base.IsAllowed(SecurityRight.RecordChartNotes, _patient);
            }
        }
        public bool CanViewChangeLog
        {
            get { return _patient != null && DortaRex.GalsaNex.Controls.BaseControls.Base.IsAllowed(SecurityRight.ViewChangeLog, _patient); }
        }
        #endregion Permissions & Flags

        private void LoadTreatments()
        {
            _treatments = _patient != null ? TreatmentList.Get(_patient.PatientGUID, true, false, true, true) : null;
        }

        private void LoadNotes()
        {
            this.ExecuteLongOperation(() =>
            {
                if (Patient != null)
                {
                    // SelectedStartDate is null for "All Time", so the notes are requested without
                    // a lower date bound.
                    _chartNotes = Patient.Patient.GetNotes(SelectedStartDate);
                    _chartNotes?.ForEach(c => c.Init(_categories, DataCache.GetUser(c.ContactGUID), _treatments));

                    // Unless med-pass results are shown, notes linked to a treatment are dropped.
                    // The grid binds to a new list, so _chartNotes itself keeps every note.
                    gvChartNotes.DataSource = _chartNotes?.Where(c => _showMedPassResults || c.TreatmentGUID == null).ToList();
                }
                else
                {
                    // With no patient, the bindings and rows are cleared so no previous patient's
                    // notes remain visible.
                    gvChartNotes.DataBindings.Clear();
                    gvChartNotes.DataSource = null;
                }
                ToggleButtons();
            });
        }

        /// <summary>
        /// Both branches keep the Order column's visibility in step with the flag, then reload,
        /// because the filtering happens in LoadNotes rather than in the grid.
        /// </summary>
        private void chkShowMedPassCharting_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowMedPassCharting.Checked)
            {
                _showMedPassResults = true;
                clmOrder.IsVisible = true;
                LoadNotes();
            }
            else
            {
                _showMedPassResults = false;
                clmOrder.IsVisible = false;
                LoadNotes();
            }
        }
        /// <summary>
        /// Maps the combo index to a cut-off counted back from midnight today. For example, index 2
        /// gives today minus 30 days. AddMonths(-6) clamps to the last valid day of the target
        /// month.
        /// </summary>
        private DateTime? SelectedStartDate
        {
            get
            {
                switch (cboTimeRange.SelectedIndex)
                {
                    case 1:
                        return DateTime.Today.AddDays(-5);
                    case 2:
                        return DateTime.Today.AddDays(-30);
                    case 3:
                        return DateTime.Today.AddDays(-90);
                    case 4:
                        return DateTime.Today.AddMonths(-6);
                    default:
                        return null;
                }
            }
        }

        private void OnEditButtonClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                if (SelectedNote != null)
                {
                    // The selection is copied to a local once, so the values sent to the dialog
                    // and the values written back apply to the same note object.
                    var selectedNote = SelectedNote;
                    using (AddChartingNoteDialog dlg = new AddChartingNoteDialog())
                    {
                        // A note with no event time opens with its entered time instead.
                        dlg.Init(selectedNote.PatientGUID, selectedNote.ChartNoteCategoryGUID, selectedNote.ContactGUID,
                            selectedNote.EventDateTime ?? selectedNote.EnteredDateTime, selectedNote.NoteText, false);
                        if (dlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                        {
                            selectedNote.PatientGUID = dlg.SelectedPatient;
                            selectedNote.ChartNoteCategoryGUID = dlg.SelectedCategory;
                            selectedNote.NoteText = dlg.Details;
                            selectedNote.ContactGUID = dlg.SelectedUser;
                            selectedNote.EventDateTime = dlg.EventDateTime;

                            // ApplyEdit is called before Save. LoadNotes then re-reads from the
                            // source, so the grid shows the stored values rather than the edited
                            // object.
                            selectedNote.ApplyEdit();
                            selectedNote.Save();

                            LoadNotes();
                        }
                    }
                }
            });
        }

        private void OnAddButtonclick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                using (AddChartingNoteDialog dlg = new AddChartingNoteDialog())
                {
                    // A new note starts with no category, the logged-in user's contact and the
                    // current time.
                    dlg.Init(_patient.PatientGUID, Guid.Empty, UserIdentity.LoggedInUser.ContactGUID, DateTime.Now, null, true);

                    if (dlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        // Adding to _chartNotes rather than to the grid's list places the note in
                        // the loaded collection before it is saved.
                        PatientChartNote newNote = _chartNotes.Add();
                        newNote.PatientGUID = dlg.SelectedPatient;
                        newNote.ChartNoteCategoryGUID = dlg.SelectedCategory;
                        newNote.NoteText = dlg.Details;
                        newNote.EventDateTime = dlg.EventDateTime;

                        newNote.ApplyEdit();
                        newNote.Save();

                        LoadNotes();
                    }
                }
            });
        }

        protected PatientChartNote SelectedNote
        {
            get
            {
                // Returns null unless exactly one row is selected. The designer turns multi-select
                // off, so this means no selection or a row without a chart note behind it.
                return gvChartNotes.SelectedRows.Count != 1 ? null : gvChartNotes.SelectedRows[0].DataBoundItem as PatientChartNote;
            }
        }

        private void OnChartNotesCurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            ToggleButtons();
        }


        private void OnRowFormatting(object sender, RowFormattingEventArgs e)
        {
            var current = e.RowElement.RowInfo.DataBoundItem as PatientChartNote;
            if (current != null)
            {
                // Every column yields the same measurement of NoteText, wrapped at 200 pixels
                // wide. The 20 in the concat acts as a minimum. A note measuring 45 pixels gives a
                // row of 55, and a one-line note gives at least 30.
                int height = gvChartNotes.Columns.Cast<GridViewColumn>().Select(column => TextRenderer.MeasureText(current.NoteText, gvChartNotes.Font, new Size(200, 20), TextFormatFlags.WordBreak).Height)
                    .Concat(new[] { 20 }).Max();

                e.RowElement.RowInfo.Height = height + AdditionalHeight;
            }
        }


        private void cboTimeRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadNotes();
        }

        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                if (Patient != null)
                {
                    var printDocument = new RadGridViewPrintDocument(
                        gvChartNotes,
                        "Charting Notes for " + Patient.PatientFullName + "\r\n" + cboTimeRange.SelectedItem,
                        ReportPrinter.TitleAlign.Left)
                    {
                    };
                    // A width of zero drops the modified-image column from the printout. The Order
                    // column is given no custom width.
                    printDocument.SetCustomColumnWidth("IsModifiedImage", 0);
                    printDocument.SetCustomColumnWidth("ChartNoteCategory", 26);
                    printDocument.SetCustomColumnWidth("Contact", 30);
                    printDocument.SetCustomColumnWidth("ObservedDateTime", 36);
                    printDocument.SetCustomColumnWidth("NoteText", 80);
                    RadGridViewHelper.PrintGrid(this.ParentForm, printDocument);
                }
            });
        }

        private void btnPrint_EportCSVClick(object sender, EventArgs e)
        {
            // The title uses the patient's name, so with no patient nothing is exported.
            if (Patient == null) return;
            this.ExecuteLongOperation(() =>
            RadGridViewHelper.ExportToCSV(
                gvChartNotes, "Charting Notes for " + Patient.PatientFullName + "\r\n" + cboTimeRange.SelectedItem));
        }

        private void OnChangeLogClicked(object sender, EventArgs e)
        {
            // The change log is keyed by the selected note's GUID, and its title uses the
            // patient's name, so both are needed.
            if (SelectedNote == null || _patient == null)
            {
                return;
            }
            this.ExecuteLongOperation(() =>
            {
                var title = string.Format("Note for {0} at {1}",
                    _patient.PatientFullName,
                    SelectedNote.EnteredDateTime.ToString(DateFormat.ShortDateTimeFormat));
                // The history is looked up by the type name PatientChartNote together with the
                // note's GUID.
                ChangeHistoryDialog.ShowHistory(ParentForm, title, nameof(PatientChartNote), SelectedNote.GUID, false);
            });
        }

        /// <summary>
        /// Closing the search banner turns filtering off, which makes every bound row visible
        /// again.
        /// </summary>
        private void lblX_Click(object sender, EventArgs e)
        {
            pnlSearch.Visible = false;
            EnableFiltering(false);
        }

        private void lblX_MouseEnter(object sender, EventArgs e)
        {
            lblX.ForeColor = Color.Blue;
        }

        private void lblX_MouseLeave(object sender, EventArgs e)
        {
            lblX.ForeColor = Color.Black;
        }

        private void searchDropDownButton_EnteredSearchPhrase(string e)
        {
            this.ExecuteLongOperation(()=>{
                lblSearchText.Text = "Search Results for : " + e;
            pnlSearch.Visible = true;
            _searchPhrase = e;

            // Switching filtering off and then on makes the change to true happen even when a
            // previous search already left it on, so the rows are tested again with the new
            // phrase.
            EnableFiltering(false);
            EnableFiltering(true);
            });
        }
        private void EnableFiltering(bool enable)
        {
            // Both flags are set together, so the grid's own filtering and the custom handler are
            // switched as one.
            gvChartNotes.EnableFiltering = enable;
            gvChartNotes.EnableCustomFiltering = enable;
        }

        private void gvChartNotes_CustomFiltering(object sender, GridViewCustomFilteringEventArgs e)
        {
            // Each row starts hidden and is shown only if its category or note text contains the
            // phrase, ignoring case. For example, "fall" matches a note reading "Fall risk
            // reviewed".
            e.Handled = true; //Stop native filtering
            e.Visible = false; //Instructs the row to exclude from the UI

            foreach (var index in _columnsForFiltration)
            {
                // Empty or whitespace cells never match, so a row with neither a category nor note
                // text stays hidden.
                string columnValue = e.Row.Cells[index].Value?.ToString();
                if (!string.IsNullOrWhiteSpace(columnValue) && columnValue.IndexOf(_searchPhrase, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    e.Visible = true; //Show the row
                    break;
                }
            }
        }
    }
}
