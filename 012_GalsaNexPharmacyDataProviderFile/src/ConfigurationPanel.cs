/*
 * Shows the File Monitor provider's settings in text boxes, numeric fields and check boxes.
 * LoadConfigData copies each provider value into its control, and CommitChanges copies every
 * control back to the provider at once. Both depend on _isLoading, which is set only while the
 * controls are being filled, so change events raised by that filling neither write values back nor
 * mark the configuration dirty. A DataReset from the provider's Config refills every control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.FileMonitor
{
    /// <summary>
    /// Configuration panel for the File Monitor provider: the folder and extension of the command
    /// files, the scan delay and archive age, and the processing options.
    /// </summary>
    public partial class ConfigurationPanel : UserControl
    {
        /// <summary>
        /// Set once in the constructor; loading and committing both read and write its properties
        /// directly.
        /// </summary>
        private FileMonitorDataProvider _provider;
        /// <summary>
        /// True while the controls are filled from the configuration, so their change events
        /// neither mark pending changes nor write the values back.
        /// </summary>
        private bool _isLoading;

        public ConfigurationPanel(FileMonitorDataProvider provider)
        {
            InitializeComponent();

            _provider = provider;
            // The subscription is made before the first load, so any later reset of the
            // configuration refills the controls from the provider.
            _provider.Config.DataReset += new EventHandler(Config_DataReset);

            LoadConfigData();
        }

        private void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfigData();
        }

        private void CommitChanges()
        {
            // All eleven properties are written together, so a commit started from one text box
            // also pushes the current state of every other control.
            if (_isLoading == false)
            {
                _provider.MonitorFolder = txtMonitorFolder.Text;
                _provider.FileExtension = txtFileExtension.Text;
                // The explicit cast drops any fraction of the decimal Value, so 2.9 becomes 2.
                _provider.DelaySeconds = (int)numDelaySeconds.Value;
                _provider.ArchiveHours = (int)numArchiveHours.Value;
                _provider.ProcessKeywords = chkProcessKeywords.Checked;
                _provider.EnableImportLogSplit = chkImportLogSplit.Checked;
                _provider.RecordWhenNoChangesDetected = chkRecordNoChanges.Checked;
                _provider.UseSimpleModeProcessing = chkSimpleMode.Checked;
                _provider.IsFullProfile = chkFullProfile.Checked;
                _provider.IsFileIsPartialProfile = chkPartialProfile.Checked;
                _provider.SkipFileIfNewerExists = chkSkipOlder.Checked;
            }
        }

        private void LoadConfigData()
        {
            try
            {
                _isLoading = true;

                txtMonitorFolder.Text = _provider.MonitorFolder;
                txtFileExtension.Text = _provider.FileExtension;
                // NumericUpDown throws ArgumentOutOfRangeException for a Value outside
                // Minimum..Maximum, so the stored number is clamped first. With a range of 0 to
                // 60, a stored 90 shows as 60 and a stored -5 shows as 0.
                numDelaySeconds.Value = Math.Min(numDelaySeconds.Maximum, Math.Max(numDelaySeconds.Minimum, _provider.DelaySeconds));
                numArchiveHours.Value = Math.Min(numArchiveHours.Maximum, Math.Max(numArchiveHours.Minimum, _provider.ArchiveHours));
                chkProcessKeywords.Checked = _provider.ProcessKeywords;
                chkImportLogSplit.Checked = _provider.EnableImportLogSplit;
                chkRecordNoChanges.Checked = _provider.RecordWhenNoChangesDetected;
                chkSimpleMode.Checked = _provider.UseSimpleModeProcessing;
                chkFullProfile.Checked = _provider.IsFullProfile;
                chkPartialProfile.Checked = _provider.IsFileIsPartialProfile;
                chkSkipOlder.Checked = _provider.SkipFileIfNewerExists;
            }
            finally
            {
                // Reset in finally so that an exception during filling does not leave the panel
                // ignoring every later edit.
                _isLoading = false;
            }
        }

        private void txtData_Validating(object sender, CancelEventArgs e)
        {
            CommitChanges();
        }

        private void btnSelectDir_Click(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog())
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Setting Text in code does not raise Validating, so the chosen path is committed
                // explicitly.
                txtMonitorFolder.Text = dlg.SelectedPath;
                CommitChanges();
            }
        }

        private void OptionHasChanged(object sender, EventArgs e)
        {
            if (_isLoading == false)
            {
                // Marks the configuration dirty and raises DataChanged without copying any control
                // value; values reach the provider only through CommitChanges.
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }
    }
}
