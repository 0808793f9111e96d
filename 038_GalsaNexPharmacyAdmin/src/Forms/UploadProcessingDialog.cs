/*
 * Runs the pharmacy's upload interfaces on demand for one assisted living facility or for all of
 * them, and shows the engine's status messages as a timestamped, colour-coded log. Start reads the
 * chosen facility and launches a worker thread that builds an RxUploadEngine, subscribes to its
 * events and calls BeginProcessing. Status events from that thread are marshalled to the UI thread
 * before log rows are added. The worker and the Stop button share the _upload field, and the
 * worker re-enables Start when it finishes, whether processing succeeded or failed.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects;
using GalsaNex.Pharmacy.DataInterface.Engines;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNexPharmacyAdmin.Forms
{
    public partial class UploadProcessingDialog : SkinnedFormBase
    {
        public UploadProcessingDialog()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Skipped in the designer so that no pharmacy data is loaded at design time.
                FillFacilityList();
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            lvwSummary.Items.Clear();
            // Stays null when the "All Facilities" entry is chosen, because that entry's Key is
            // null, so the engine gets no facility filter.
            Guid? alcGuid = null;
            if (cboFacility.SelectedItem is ListValue)
                alcGuid = (cboFacility.SelectedItem as ListValue).Key;
            // Processing runs off the UI thread so the dialog stays responsive and Stop can be
            // clicked.
            Thread newThread = new Thread(new ParameterizedThreadStart(StartProcessing));
            newThread.Start(alcGuid);
            btnStop.Enabled = true;
            btnStart.Enabled = false;
        }

        private void ResetButtons()
        {
            btnStart.Enabled = true;
            btnStop.Enabled = false;
        }

        private void FillFacilityList()
        {
            // The leading null-keyed entry becomes index 0 and is selected by default; the real
            // facilities follow, sorted by name.
            AssistedLivingCenterList fac = AssistedLivingCenterList.Get(EnvironmentInfo.CurrentPharmacy.OrganizationId, false);
            cboFacility.Items.Add(new ListValue { Key = null, Title = "- All Facilities -" });
            foreach (AssistedLivingCenterInfo f in fac.OrderBy(x => x.Name))
                cboFacility.Items.Add(new ListValue { Key = f.GUID, Title = f.Name });
            cboFacility.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs on the worker thread started by btnStart_Click; alcGuid is the boxed Guid? from
        /// that handler.
        /// </summary>
        private void StartProcessing(object alcGuid)
        {
            try
            {
                _upload = new RxUploadEngine
                {
                    PharmacyId = EnvironmentInfo.CurrentPharmacy.OrganizationId,
                    AllowSimultaneousProcessing = false,
                    SaveAll = true,
                    IsScheduledRun = false,
                    TraceLevel = (int)txtTraceLevel.Value,
                    AlcGuidFilter = (Guid?)alcGuid
                };
                _upload.ProgressUpdated += new BaseEngine.ProgressUpdatedEvent(uploadEngine_ProgressUpdated);
                _upload.StatusUpdated += new BaseEngine.StatusUpdatedEvent(uploadEngine_StatusUpdated);
                _upload.BeginProcessing();
            }
            catch (Exception ex)
            {
                // Errors from building or running the engine appear in the log as a top-level
                // Error row; _upload may still be null here if construction failed.
                uploadEngine_StatusUpdated(_upload, ex.Message, 0, StatusType.Error);
            }
            finally
            {
                if (_upload != null)
                {
                    // Unsubscribing with new delegate instances works because delegate equality
                    // compares the target and method.
                    _upload.ProgressUpdated -= new BaseEngine.ProgressUpdatedEvent(uploadEngine_ProgressUpdated);
                    _upload.StatusUpdated -= new BaseEngine.StatusUpdatedEvent(uploadEngine_StatusUpdated);
                }
                try
                {
                    // BeginInvoke throws InvalidOperationException once the window handle is gone,
                    // for example after the dialog is closed, so that case is ignored.
                    this.BeginInvoke(new Action(() => ResetButtons()));
                }
                catch (InvalidOperationException)
                { }
            }
        }

        /// <summary>
        /// Engine events may arrive on the worker thread, and the ListView may only be touched on
        /// the UI thread.
        /// </summary>
        void uploadEngine_StatusUpdated(BaseEngine sender, string statusMessage, int indentlevel, StatusType statusType)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // The timestamp is taken before marshalling, so it records when the event
                    // fired, not when the row was drawn.
                    this.BeginInvoke(new Action<DateTime, string, int, StatusType>(AppendLogEntry), DateTime.Now, statusMessage, indentlevel, statusType);
                }
                else
                    AppendLogEntry(DateTime.Now, statusMessage, indentlevel, statusType);
            }
            catch (Exception)
            { }
        }

        void uploadEngine_ProgressUpdated(BaseEngine sender, string statusMessage, int currentIndex, int totalCount, int totalPercent)
        { }

        /// <summary>
        /// Each indent level adds three spaces. For example, level 2 with message "Done" at
        /// 14:05:09 gives "[14:05:09]        Done": two spaces after the bracket, then six indent
        /// spaces. Zero or negative levels add no indent.
        /// </summary>
        private void AppendLogEntry(DateTime time, string statusMessage, int indentlevel, StatusType statusType)
        {
            string indent = "";
            for (int indentSpaceCount = 0; indentSpaceCount < indentlevel; indentSpaceCount++)
                indent += "   ";

            indent += statusMessage;
            ListViewItem logItem = lvwSummary.Items.Add(indent);
            logItem.Text = time.ToString("[HH:mm:ss]  ") + indent;

            switch (statusType)
            {
                case StatusType.Error:
                    // Derives a bold copy from the item's current font; the same is done for the
                    // other bold styles below.
                    logItem.Font = new Font(logItem.Font, FontStyle.Bold);
                    logItem.ForeColor = Color.White;
                    logItem.BackColor = Color.Red;
                    break;
                case StatusType.Debug:
                    logItem.ForeColor = Color.Gray;
                    logItem.BackColor = Color.White;
                    break;
                case StatusType.UpdateNotes:
                    logItem.ForeColor = Color.DarkGreen;
                    logItem.BackColor = Color.White;
                    logItem.Font = new Font(logItem.Font, FontStyle.Bold);
                    break;
                case StatusType.Critical:
                    logItem.Font = new Font(logItem.Font, FontStyle.Bold);
                    logItem.ForeColor = Color.DarkRed;
                    logItem.BackColor = Color.White;
                    break;
                case StatusType.Informational:
                    logItem.ForeColor = Color.Black;
                    logItem.BackColor = Color.White;
                    break;
                // Important and Warning change only the font and text colour, so they keep the
                // default background; Summary and unknown types keep all defaults.
                case StatusType.Important:
                    logItem.Font = new Font(logItem.Font, FontStyle.Bold);
                    logItem.ForeColor = Color.Black;
                    break;
                case StatusType.Warning:
                    logItem.Font = new Font(logItem.Font, FontStyle.Bold);
                    logItem.ForeColor = Color.Black;
                    break;
                case StatusType.Summary:
                    break;
                default:
                    break;
            }
            // Scrolls the list so the newest row stays in view.
            logItem.EnsureVisible();
        }

        /// <summary>
        /// Assigned on the worker thread and read by btnStop_Click on the UI thread; it is null
        /// until the first run builds an engine.
        /// </summary>
        private RxUploadEngine _upload;

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Clicking Stop before the worker has assigned _upload does nothing.
            if (_upload != null)
                _upload.StopSync();
        }

        /// <summary>
        /// Combo box entry whose ToString returns Title, so the list shows names while Key holds
        /// the facility GUID.
        /// </summary>
        private class ListValue
        {
            public Guid? Key;
            public string Title;

            public override string ToString()
            {
                return Title;
            }
        }
    }
}
