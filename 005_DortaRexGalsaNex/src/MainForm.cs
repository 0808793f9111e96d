/*
 * Holds shared enums and delegates, several MainForm menu and button handlers, MainForm's Dispose,
 * and BarCodeHelper. BarCodeHelper tells fast scanner keystroke bursts apart from ordinary typing.
 * Keys are passed to AddKey, which buffers each character with its arrival time. Cleanup drops
 * characters that fall outside an age window. A gap of more than 200 ms, or an idle timer, raises
 * ScanCompleted with the buffer when it is long enough and no excluded control or grid cell has
 * focus. ScanEnabled separately reports whether any registered control is visible and enabled, and
 * it is recomputed whenever registration, visibility or focus changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Utilities;
using System.Net.Http;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using DortaRex.GalsaNex.Controls.Localization;



namespace DortaRex.GalsaNex
{
    /// <summary>
    /// Values start at 1, so default(RegistryType), which is 0, is not a named member.
    /// </summary>
    public enum RegistryType
    {
        REG_KEY = 1,
        FULLY_QUALIFIED_PATH = 2
    }

    public delegate void ShowErrorStatusDelegate(Exception ex);
    public delegate void ShowMessagesDelegate();
    /// <summary>
    /// Used by RemindersDlg to marshal RefreshAndShowReminders onto the UI thread.
    /// </summary>
    public delegate void ShowRemindersDelegate();
}

namespace DortaRex.GalsaNex.Forms
{
    public partial class MainForm : Telerik.WinControls.UI.ShapedForm, Controls.IItemScannedEventReceiver
    {
        #region member variables

        private static string BUBBLE_TEXT_ERROR = "!";
        /// <summary>
        /// Composite format string; {0} takes the count, for example 3 gives "3 Urgent Unread
        /// Messages".
        /// </summary>
        private static string UNREAD_MESSAGES_NOTIFICATION = "{0} Urgent Unread Messages";

        /// <summary>
        /// ThreadStatic gives each thread its own copy, so a check running on one thread is not
        /// visible to another.
        /// </summary>
        [ThreadStatic]
        private static bool IsCheckingDeviceActivation = false;

        /// <summary>
        /// These delegates carry UI-status calls from worker threads through Invoke or BeginInvoke.
        /// </summary>
        private delegate void DisplayEmergencyMARStatusDelegate(string msg, bool error);
        private delegate void DisplayErrorStatusDelegate(Exception ex);
        private delegate void ShowNetworkStatusDelegate(bool connectionActive, string errorMsg);

        #endregion member variables

        #region Events

        /// <summary>
        /// Exports the center's data to a .dat file the user picks; it only runs when the
        /// RxPertise feature check passes.
        /// </summary>
        private void mnuUtilityExportRXpertise_Click(object sender, EventArgs e)
        {
            // When the feature check fails, nothing is exported.
            if (featureGUI1.CheckFeature(FeatureItemEnum.RxPertise, this) == false)
                return;

            using (var dlg = new SaveFileDialog())
            {
                dlg.Filter = "Data Export File (*.dat)|*.dat|All Files (*.*)|*.*";
                dlg.FilterIndex = 0;
                dlg.OverwritePrompt = true;
                dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                dlg.FileName = "RxPertise_export.dat";

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        Cursor = Cursors.WaitCursor;
                        // DoEvents lets the wait cursor paint before the export blocks the UI
                        // thread.
                        Application.DoEvents();

                        var export = new RXpertiseExport(ALC, dlg.FileName);
                        export.ExportToFile();
                        // Logged only after ExportToFile returns. If the export throws, the
                        // finally block restores the cursor and the exception propagates with no
                        // log entry and no message.
                        UserActivityLogger.LogActivity(ScreenNames.ADM_EXPORT_RX, ALC.OrganizationGUID, ALC.Name, ActionCodes.DOWNLOADED);

                        MessageBoxOK.ShowMessageBox("Export Complete", "All Data has successfully been exported.",
                                                    this, MessageBoxIcon.Information);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
        }
        private void mnuGoOffline_Click(object sender, EventArgs e)
        {
            DortaRex.GalsaNex.Objects.Offline.OfflineMonitor.ForceOffline(300);
        }

        private void mnuHelpLoadTheme_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.CheckFileExists = true;
                dlg.Filter = "Theme Files (*.tssp)|*.tssp|All Files (*.*)|*.*";
                // FilterIndex is 1-based, so this preselects the theme-file filter.
                dlg.FilterIndex = 1;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme.LoadFromFile(dlg.FileName);
                }
            }
        }

        private void mnuUtilExportToFile_Click(object sender, EventArgs e)
        {
            if (featureGUI1.CheckFeature(FeatureItemEnum.ExportData, this) == false)
                return;

            // Shown modeless and not disposed here; a modeless form is disposed by WinForms when
            // it closes.
            var dlg = new ExportDataToFile();
            dlg.Show(this);
        }

        private void mnuReports_Click(object sender, EventArgs e)
        {

        }

        private void btnNotification_ShowNotificationConsole(object sender, EventArgs e)
        {
            ShowNotificationManager(false);
        }

        private void btnFacilityTasks_ShowTaskCenter(object sender, EventArgs e)
        {
            ShowTaskCenter();
        }

        private void OnMenuItemDeploymentManagerClick(object sender, EventArgs e)
        {
            ShowDeploymentManager();
        }

        /// <summary>
        /// When the message icon is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblMessageIcon_Click(object sender, EventArgs e)
        {
            ShowMessageManager();
        }

        private void btnMedAlerts_Click(object sender, EventArgs e)
        {
            ShowReminders();
        }

        private void picUniversity_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns before the wait cursor is set, so an unsupported feature leaves the
                // cursor unchanged.
                if (EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.QMUniversity) == false)
                    return;

                Cursor = Cursors.WaitCursor;

                // Process.Start on the expanded glossary text opens it through the shell's default
                // handler.
                Process.Start(Glossary.ApplyGlossary("$(https://galsanex.com/training)"));
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void onSearchDropDownItemClicked(object sender, Telerik.WinControls.UI.ListViewDataItem e)
        {
            // Only results whose Tag is a RadMenuItem act; PerformClick runs that item's own Click
            // handler, so a search pick behaves exactly like the menu choice.
            if (e != null && e.Tag != null && e.Tag is RadMenuItem)
            {
                RadMenuItem item = e.Tag as Telerik.WinControls.UI.RadMenuItem;
                item.PerformClick();
            }
        }

        private void onMainFormKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+S moves focus to the search box.
            if (e.Control && e.KeyCode == Keys.S)
            {
                this.txtSearchBox.Focus();
            }
        }

        #endregion Events

        #region Script Builder

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Stopped and released whether or not disposing is true, so the connection timer
            // cannot fire into a disposed form.
            if (_delayConnectionClear != null)
            {
                _delayConnectionClear.Enabled = false;
                _delayConnectionClear.Dispose();
                _delayConnectionClear = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Windows Form Designer generated code

        /// <summary>
        /// Registers controls that accept scanning and controls or grid cells that block it, and
        /// keeps ScanEnabled up to date. It buffers timed keystrokes and raises ScanCompleted once
        /// a burst ends.
        /// </summary>
        internal class BarCodeHelper
        {
            #region private variables

            /// <summary>
            /// Minimum buffered characters before a burst counts as a scan.
            /// </summary>
            private int _minChars;
            /// <summary>
            /// Per-character milliseconds used by Cleanup to size the age window.
            /// </summary>
            private int _maxTime;
            /// <summary>
            /// chars and keyTimes are parallel: the same index holds a character and its arrival
            /// time, and Cleanup clears both if their counts ever differ.
            /// </summary>
            private List<char> chars = new List<char>();
            private List<DateTime> keyTimes = new List<DateTime>();
            /// <summary>
            /// Held through WeakReference so registration does not keep a control alive; dead
            /// entries are pruned by RemoveControl.
            /// </summary>
            private List<WeakReference> _enabledControls = new List<WeakReference>();
            private List<WeakReference> _disabledControls = new List<WeakReference>();
            /// <summary>
            /// Fires 200 ms after the last key, because AddKey restarts it on every call; it ends a
            /// burst that no later key follows.
            /// </summary>
            private System.Timers.Timer _delayTimer;
            private bool _scanEnabled = false;
            private bool _excludedCtrlHasFocus = false;
            private bool _excludedColumnHasFocus = false;
            #endregion private variables

            #region Events
            public delegate void ScanCompletedEventHandler(object sender, string barcode);
            public event ScanCompletedEventHandler ScanCompleted;
            public event EventHandler ScanEnabledChanged;
            #endregion Events

            #region Constructor
            public BarCodeHelper(int minChars, int maxMilliseconds)
            {
                _minChars = minChars;
                _maxTime = maxMilliseconds;

                // Created stopped; the first AddKey starts it.
                _delayTimer = new System.Timers.Timer(200);
                _delayTimer.Elapsed += new System.Timers.ElapsedEventHandler(_delayTimer_Elapsed);
            }

            #endregion Constructor

            #region Public Methods
            /// <summary>
            /// The same control added twice gets two entries and duplicate handlers. Adding any
            /// control also clears the excluded-focus flag.
            /// </summary>
            public void EnableBarCodeForControl(Control ctl)
            {
                _enabledControls.Add(new WeakReference(ctl));
                ctl.VisibleChanged += new EventHandler(ctl_VisibleChanged);
                ctl.Disposed += new EventHandler(ctl_Disposed);
                ctl.ParentChanged += new EventHandler(ctl_ParentChanged);
                _excludedCtrlHasFocus = false;

                CalculateScanEnabled();
            }

            /// <summary>
            /// Disabled controls do not count toward ScanEnabled; only their focus matters, through
            /// Enter and Leave setting _excludedCtrlHasFocus.
            /// </summary>
            public void DisableBarCodeForControl(Control[] ctls)
            {
                foreach (Control ctl in ctls)
                {
                    _disabledControls.Add(new WeakReference(ctl));
                    ctl.VisibleChanged += new EventHandler(ctl_VisibleChanged);
                    ctl.Disposed += new EventHandler(ctl_Disposed);
                    ctl.ParentChanged += new EventHandler(ctl_ParentChanged);
                    ctl.Enter += new EventHandler(disabledctl_Enter);
                    ctl.Leave += new EventHandler(disabledctl_Leave);
                }

                CalculateScanEnabled();
            }

            /// <summary>
            /// Call this in the Grid Initialization
            /// </summary>
            public void DisableBarCodeForCellEditing(RadGridView grid)
            {
                // The grid counts as a scanning control, but scanning is suppressed while one of
                // its cells is in edit mode.
                EnableBarCodeForControl(grid);
                grid.CellBeginEdit += new GridViewCellCancelEventHandler(grid_CellBeginEdit);
                grid.CellEndEdit += new GridViewCellEventHandler(grid_CellEndEdit);
                grid.Disposed += new EventHandler(grid_Disposed);

                CalculateScanEnabled();
            }

            private void grid_Disposed(object sender, EventArgs e)
            {
                // Only clears the flag; ScanEnabled is not recomputed until the next
                // CalculateScanEnabled call.
                _excludedColumnHasFocus = false;
            }

            void grid_CellEndEdit(object sender, GridViewCellEventArgs e)
            {
                _excludedColumnHasFocus = false;
                CalculateScanEnabled();
            }

            void grid_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
            {
                _excludedColumnHasFocus = true;
                CalculateScanEnabled();
            }

            public void DisableBarCodeForControl(Control ctl)
            {
                DisableBarCodeForControl(new Control[] { ctl });
            }

            void disabledctl_Leave(object sender, EventArgs e)
            {
                _excludedCtrlHasFocus = false;
            }

            void disabledctl_Enter(object sender, EventArgs e)
            {
                _excludedCtrlHasFocus = true;
            }

            void ctl_ParentChanged(object sender, EventArgs e)
            {
                // A control is unregistered only when it is detached; moving it to another parent
                // keeps it registered.
                if (((Control)sender).Parent == null)
                {
                    RemoveControl(sender);
                }
            }

            void ctl_Disposed(object sender, EventArgs e)
            {
                RemoveControl(sender);
            }

            void ctl_VisibleChanged(object sender, EventArgs e)
            {
                CalculateScanEnabled();
            }

            #endregion Public Methods

            #region Public Properties

            public bool ScanEnabled
            {
                get
                {
                    return _scanEnabled;
                }
            }
            /// <summary>
            /// ScanEnabled is false while an excluded control or cell has focus. Otherwise it is
            /// true if any live registered control is both visible and enabled. ScanEnabledChanged
            /// is raised only when the value actually changes.
            /// </summary>
            private void CalculateScanEnabled()
            {
                bool newValue = false;
                if (_excludedCtrlHasFocus == false && _excludedColumnHasFocus == false)
                {
                    foreach (WeakReference wk in _enabledControls)
                    {
                        if (wk.IsAlive)
                        {
                            // Target is checked again because the control may be collected between
                            // the IsAlive check and this read.
                            if (wk.Target != null)
                            {
                                Control ctl = (Control)wk.Target;
                                if (ctl.Visible && ctl.Enabled)
                                {
                                    newValue = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (newValue != _scanEnabled)
                {
                    _scanEnabled = newValue;
                    if (ScanEnabledChanged != null)
                        ScanEnabledChanged(this, new EventArgs());
                }
            }
            #endregion Public Properties

            #region Private Methods

            private void RemoveControl(object ctl)
            {
                // Scans both lists backwards so RemoveAt does not skip entries, and also drops any
                // entry whose control was collected. Removing with new delegate instances works
                // because delegate equality compares target and method.
                foreach (List<WeakReference> list in new List<WeakReference>[] { _enabledControls, _disabledControls })
                {
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        if (list[i].IsAlive)
                        {
                            if (list[i].Target == ctl)
                            {
                                Control c = (Control)list[i].Target;
                                c.VisibleChanged -= new EventHandler(ctl_VisibleChanged);
                                c.Disposed -= new EventHandler(ctl_Disposed);
                                c.ParentChanged -= new EventHandler(ctl_ParentChanged);
                                list.RemoveAt(i);
                            }
                        }
                        else
                        {
                            list.RemoveAt(i);
                        }
                    }
                }

                CalculateScanEnabled();
            }

            /// <summary>
            /// Runs on a thread-pool thread, so ScanCompleted can be raised off the UI thread;
            /// subscribers that touch controls must marshal.
            /// </summary>
            private void _delayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
            {
                _delayTimer.Stop();
                CheckScanCompleted();
            }

            private void CheckScanCompleted()
            {
                if (chars.Count >= _minChars && ScanCompleted != null
                    && _excludedCtrlHasFocus == false
                    && _excludedColumnHasFocus == false)
                {
                    ScanCompleted(this, Buffer);
                    // Cleared only after a successful scan; a burst shorter than _minChars stays
                    // buffered until Cleanup ages it out.
                    Clear();
                }

                Cleanup();
            }
            public string Buffer
            {
                get
                {
                    // Returns a new string each time, a snapshot of the current buffer.
                    return new string(chars.ToArray());
                }
            }
            public int Length
            {
                get
                {
                    if (chars == null)
                        return 0;
                    return chars.Count;
                }
            }
           public void Clear()
            {
                // Locks chars so clearing cannot interleave with AddKey or Cleanup, which take the
                // same lock.
                lock (chars)
                {
                    keyTimes.Clear();
                    chars.Clear();
                }
            }

            /// <summary>
            /// This is the main method for this Helper Class
            /// </summary>
            /// <param name="newChar"></param>
            public void AddKey(char newChar)
            {
                // Keys are ignored while an excluded control or cell has focus. '~', CR and LF are
                // never buffered, and '|' is buffered only after the first character.
                if (_excludedCtrlHasFocus == false && _excludedColumnHasFocus == false)
                {
                    if (newChar != '~' && newChar != '\r' && newChar != '\n')
                    {
                        if (newChar != '|' || chars.Count > 0)
                        {
                            // Needs at least three buffered keys. A gap of more than 200 ms since
                            // the last key ends the earlier burst, which is evaluated before the
                            // new key starts the next one.
                            if (keyTimes.Count > 2)
                            {
                                double ms = DateTime.Now.Subtract(keyTimes[keyTimes.Count - 1]).TotalMilliseconds;
                                if (ms > 200)
                                {
                                    CheckScanCompleted();
                                }
                            }

                            lock (chars)
                            {
                                chars.Add(newChar);
                                keyTimes.Add(DateTime.Now);
                            }
                        }
                    }
                }

                // Runs for every key, ignored ones included, so stale characters keep being
                // trimmed.
                Cleanup();

                // Stop then Start restarts the 200 ms countdown from this key.
                _delayTimer.Stop();
                _delayTimer.Start();
            }
            #endregion Private Methods

            internal void Cleanup()
            {
                lock (chars)
                {
                    // The window is (_maxTime, or twice _maxTime while ScanEnabled) times the
                    // buffered count, plus 120 ms, capped at 2000 ms. For example, _maxTime 50
                    // with 10 characters gives 1120 ms when enabled and 620 ms when not; an empty
                    // buffer gives 120 ms.
                    DateTime earliestTime = DateTime.Now.AddMilliseconds(Math.Max(-2000, -(_scanEnabled ? _maxTime * 2 : _maxTime) * chars.Count - 120));

                    // Removes the oldest entries first, from both lists together, using the cutoff
                    // computed once above.
                    while (keyTimes.Count > 0 && keyTimes[0] < earliestTime)
                    {
                        keyTimes.RemoveAt(0);
                        chars.RemoveAt(0);
                    }
                }

                // A count mismatch means the lists no longer line up, so both are emptied.
                if (keyTimes.Count != chars.Count)
                    Clear();
            }

        }
    }
}

namespace DortaRex.GalsaNex.Utilities
{
    internal enum ConfigurationForChecking
    {
        MedAsshure = 0,
        EmergencyMARs = 1,
        Contacts = 2
    }

    public enum WhenRaiseNextTime
    {
        /// <summary>
        /// UserChooseOption is 0, so it is the default value.
        /// </summary>
        UserChooseOption = 0,
        Tomorrow = 1,
        InThreeDays = 2,
        NextWeek = 3,
        InThreeMonths = 4,
        NeverRemind = 5
    }
}
