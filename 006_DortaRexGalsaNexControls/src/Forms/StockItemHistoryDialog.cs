using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class StockItemHistoryDialog : SkinnedFormBase
    {
        /// <summary>
        /// Holds the Patient's Guid.
        /// </summary>
        Guid _patientGuid;

        /// <summary>
        /// Holds the medication's Guid.
        /// </summary>
        Guid _medGuid;

        string _patientName;

        string _medName;

        bool _showADLResults;

        /// <summary>
        /// Counts only edits confirmed on the modal path. Modeless edits reload the grid but leave
        /// HasChanges false.
        /// </summary>
        int _numberOfChanges;

        bool _showModal;


        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public StockItemHistoryDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the Normal Dialog For the Patient
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="patientGuid"></param>
        /// <param name="patientName"></param>
        /// <param name="showAdlResults"></param>
        public void Show(Form parent, Guid patientGuid, string patientName, bool showAdlResults)
        {
            lblTitle.Text = "$(Stock Items) administered for " + patientName;
            _patientName = patientName;
            _patientGuid = patientGuid;
            _showADLResults = showAdlResults;

            // Must follow the field assignments above, because changing the index raises
            // SelectedIndexChanged, which reloads using those fields. The event fires only when
            // the index actually changes, e.g. from the initial -1.
            cboTimeRange.SelectedIndex = 0;
            ControlsCommon.FixGridDateFormats(grdHistory, DateFormat.ShortDateTimeFormat);

            // The column is bound to Description, which names the order in this view. The
            // item-only view relabels it Patient.
            grdHistory.Columns["colOrderName"].HeaderText = "Order"; //non-loalized


            this.Show(parent);
        }

        /// <summary>
        /// _patientGuid is not set here, so it keeps Guid.Empty unless an earlier call on this
        /// instance set it. EditSelected relies on that to read Description as the patient.
        /// </summary>
        public void ShowDialog(Form parent, Guid medGuid, string medName)
        {
            lblTitle.Text = "$(Stock Items) - " + medName;
            _medGuid = medGuid;
            _medName = medName;
            _showADLResults = false;

            cboTimeRange.SelectedIndex = 0;
            ControlsCommon.FixGridDateFormats(grdHistory, DateFormat.ShortDateTimeFormat);

            grdHistory.Columns["colOrderName"].HeaderText = "Patient"; //non-localized

            // Set before ShowDialog, which blocks until close, because EditSelected reads it while
            // the dialog is open.
            _showModal = true;

            this.ShowDialog(parent);


        }

        public void ShowDialog(Form parent, Guid patientGuid, string patientName, Guid medGuid, string medName)
        {
            lblTitle.Text = "$(Stock Items) - " + medName + " for " + patientName;
            _medGuid = medGuid;
            _medName = medName;
            _showADLResults = false;
            _patientGuid = patientGuid;
            _patientName = patientName;

            cboTimeRange.SelectedIndex = 0;
            ControlsCommon.FixGridDateFormats(grdHistory, DateFormat.ShortDateTimeFormat);

            // Both resident and item are in the title, so the Description column is hidden.
            grdHistory.Columns["colOrderName"].IsVisible = false;

            _showModal = true;

            this.ShowDialog(parent);

        }

        public bool HasChanges
        {
            get { return _numberOfChanges > 0; }
        }

        /// <summary>
        /// Gets the from date filter.
        /// </summary>
        /// <value>From date filter.</value>
        DateTime FromDateFilter
        {
            get
            {
                // Index 2 uses calendar months, so its span varies from 181 to 184 days. Any other
                // index, including -1, falls back to 30 days.
                switch (cboTimeRange.SelectedIndex)
                {
                    case 0:
                        return DateTime.Today.AddDays(-30);
                    case 1:
                        return DateTime.Today.AddDays(-90);
                    case 2:
                        return DateTime.Today.AddMonths(-6);
                }
                return DateTime.Today.AddDays(-30);
            }
        }

        /// <summary>
        /// Reloads the lissting.
        /// </summary>
        private void Reload()
        {
            // The upper bound is midnight four days ahead, so records through the end of the third
            // day after today are included.
            StockResultList resultList = StockResultList.Get(_patientGuid, _medGuid, FromDateFilter, DateTime.Today.AddDays(4),
                _showADLResults);
            BindData(resultList);
        }

        /// <summary>
        /// Binds the data to the controls.
        /// </summary>
        /// <param name="results"></param>
        private void BindData(StockResultList results)
        {
            grdHistory.DataSource = results;

            //Autosize columns.
            for (int i = grdHistory.Columns.Count; i > 0; i--)
            {
                // i runs from Count down to 1, so i - 1 fits every column, last to first.
                grdHistory.Columns[i - 1].BestFit();
            }
            grdHistory.ClearSelection();

            if (grdHistory.RowCount > 0)
            {
                // An empty list leaves no current row, so Edit then shows Invalid Selection.
                grdHistory.Rows[grdHistory.RowCount - 1].IsCurrent = true;
            }

            grdHistory.Refresh();
        }

        #region Event Handlers
        /// <summary>
        /// Handles the SelectedIndexChanged event of the cboTimeRange control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cboTimeRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Reload();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the PrintClick event of the btnPrint control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                RadGridViewHelper.PrintGrid(this, grdHistory, lblTitle.Text, ReportPrinter.TitleAlign.Center);
            });
        }

        /// <summary>
        /// Handles the ExportCSVClick event of the btnPrint control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnPrint_ExportCSVClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                RadGridViewHelper.ExportToCSV(grdHistory, lblTitle.Text);
            });

        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EditSelected();

        }

        #endregion Event Handlers



        /// <summary>
        /// When the user clicks the Edit button this opens the selected admin record for editing.
        /// </summary>
        private void EditSelected()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // A row bound to StockResultInfo is required before the offline check. Anything
                // else gets Invalid Selection.
                if (grdHistory.CurrentRow != null && grdHistory.CurrentRow.DataBoundItem is StockResultInfo)
                {
                    if (OfflineMonitor.CurrentlyOffline)
                    {
                        MessageBoxOK.ShowMessageBox("Cannot Edit", "You Cannot make changes to this data while Offline.", this, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        StockResultInfo resultInfo = (StockResultInfo)grdHistory.CurrentRow.DataBoundItem;

                        var updateDialog = new Forms.HistoryUpdaterFrm();

                        // A patient Guid means Description names the item. Otherwise it names the
                        // patient, matching the Patient header.
                        if (_patientGuid != Guid.Empty)
                        {
                            updateDialog.MedInfo.DrugName = resultInfo.Description + " for " + _patientName;
                        }
                        else
                        {
                            updateDialog.MedInfo.DrugName = _medName + " for " + resultInfo.Description;
                        }
                        var treatment = resultInfo.GetTreatment();
                        updateDialog.MedInfo.DisplayType = HistoryGrid.GetDisplayTypeFromTreatment(treatment, true);

                        // A modeless form is disposed on Close, so this reloads after OK and
                        // re-shows this window, which the modeless path hides. A form shown with
                        // ShowDialog is not disposed on close.
                        updateDialog.Disposed += (disposedSender, disposedArgs) =>
                        {
                            if (updateDialog.DialogResult == DialogResult.OK)
                            {
                                Reload();
                            }

                            this.Show();
                        };

                        updateDialog.MedInfo.LoadStockResult(resultInfo);
                        updateDialog.MedInfo.PreventInsert = true;

                        if (_showModal)
                        {
                            // Disposing after the modal form closes triggers the Disposed
                            // handler, which reloads after OK.
                            using (updateDialog)
                            {
                                if (updateDialog.ShowDialog(this.Owner) == DialogResult.OK)
                                {
                                    _numberOfChanges += 1;
                                }
                            }
                        }
                        else
                        {
                            updateDialog.Show(this.Owner);
                            updateDialog.Activate();
                            this.Hide();
                        }
                    }
                }
                else
                {
                    MessageBoxOK.ShowMessageBox("Invalid Selection", "Please select a row in the list.", this);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

    }
}
