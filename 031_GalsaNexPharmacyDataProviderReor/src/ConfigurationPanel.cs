/*
 * Edits a FileReorderProvider's output settings through the designer-built controls.
 * LoadConfiguration copies the provider's values into the controls at construction and again on
 * each DataReset of its Config. Edits only flag Config as having pending changes. The values are
 * copied back to the provider when a control validates or when a folder is picked. The _isLoading
 * flag keeps the control events raised during a load from doing either.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.Reorder.Misc.FileWriter
{
    /// <summary>
    /// Settings of the file writer: output folder, file format, facility id pattern, one file per batch, and the CSV
    /// line templates of reorders, patient changes and order changes.
    /// </summary>
    public partial class ConfigurationPanel : UserControl
    {
        FileReorderProvider _provider;
        /// <summary>
        /// True while LoadConfiguration fills the controls, so the change events they raise are neither committed nor
        /// flagged as pending edits.
        /// </summary>
        bool _isLoading = false;

        /// <summary>
        /// The DataReset handler is attached before the first load, so a reset that happens
        /// afterwards always refreshes the controls.
        /// </summary>
        public ConfigurationPanel(FileReorderProvider provider)
        {
            InitializeComponent();
            _provider = provider;
            _provider.Config.DataReset += new EventHandler(Config_DataReset);
            // Detaching on dispose stops the provider's Config from keeping the panel alive and
            // reloading a disposed control. Removal works because a new delegate for the same
            // target and method compares equal to the one added.
            this.Disposed += delegate { _provider.Config.DataReset -= new EventHandler(Config_DataReset); };
            LoadConfiguration();
        }

        void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfiguration();
        }

        void CommitChanges()
        {
            if (!_isLoading)
            {
                _provider.OutputFolder = this.txtOutputFolder.Text;
                _provider.FileFormat = this.cboFileFormat.Text;
                _provider.FacIdRegEx = this.txtFacIdRegEx.Text;
                _provider.MultiplePerFile = this.ckMultiplePerFile.Checked;
                _provider.UseCustomFmt = this.ckUseCustomFmt.Checked;
                // The three CSV templates are copied only while custom formats are checked. With
                // the box unchecked, the provider keeps its earlier templates even if the boxes
                // were edited.
                if (this.ckUseCustomFmt.Checked)
                {
                    _provider.ReorderCSVFormat = this.txtReorderFormat.Text;
                    _provider.PatientCSVFormat = this.txtPatientFormat.Text;
                    _provider.OrderCSVFormat = this.txtOrderFormat.Text;
                }
            }
        }

        void LoadConfiguration()
        {
            try
            {
                _isLoading = true;
                this.txtOutputFolder.Text = _provider.OutputFolder;
                this.cboFileFormat.Text = _provider.FileFormat;
                this.txtFacIdRegEx.Text = _provider.FacIdRegEx;
                this.ckMultiplePerFile.Checked = _provider.MultiplePerFile;
                this.ckUseCustomFmt.Checked = _provider.UseCustomFmt;
                this.txtReorderFormat.Text = _provider.ReorderCSVFormat;
                this.txtPatientFormat.Text = _provider.PatientCSVFormat;
                this.txtOrderFormat.Text = _provider.OrderCSVFormat;
                // Called explicitly because CheckedChanged fires only when the loaded value
                // differs from the box's current state. Without this call the template boxes could
                // keep a stale enabled state.
                EnableFormats();
            }
            finally
            {
                // Reset in finally so that a failing provider getter does not leave every later
                // edit ignored.
                _isLoading = false;
            }
        }

        void EnableFormats()
        {
            this.txtReorderFormat.Enabled = this.txtPatientFormat.Enabled = this.txtOrderFormat.Enabled = this.ckUseCustomFmt.Checked;
        }

        /// <summary>
        /// Commits every field whenever any control loses focus. The event is never cancelled, so
        /// no value is rejected here.
        /// </summary>
        private void txtData_Validating(object sender, CancelEventArgs e)
        {
            CommitChanges();
        }

        private void btnSelectDir_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog f = new FolderBrowserDialog())
            if (f.ShowDialog() == DialogResult.OK)
            {
                this.txtOutputFolder.Text = f.SelectedPath;
                // Setting Text raises only TextChanged, which merely flags pending changes, and
                // Validating may not follow without a focus change. So the picked folder is
                // committed here directly.
                CommitChanges();
            }
        }

        private void OptionHasChanged(object sender, EventArgs e)
        {
            if (sender == this.ckUseCustomFmt)
            {
                // Runs even while loading, so the template boxes follow the checkbox whatever
                // raised the change.
                EnableFormats();
            }
            if (!_isLoading)
            {
                // Only marks the configuration dirty and notifies listeners. The values themselves
                // reach the provider in CommitChanges.
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }
    }
}
