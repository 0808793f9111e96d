/*
 * Edits the provider's MonitorFolder and TreatPatientIdAsInteger settings through a folder text
 * box, a browse button and a check box. The constructor loads the current values and listens for
 * the configuration's DataReset event to reload them. Any edit marks the configuration as having
 * pending changes, and validation or a folder pick writes the control values back to the provider.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.McKesson
{
    public partial class ConfigurationPanel : UserControl
    {
        McKessonDataProvider _provider;
        /// <summary>
        /// Set while LoadConfiguration fills the controls, so the change events that filling raises
        /// neither mark pending changes nor write values back.
        /// </summary>
        bool _isLoading = false;
      
        public ConfigurationPanel(McKessonDataProvider provider)
        {
            InitializeComponent();
            _provider = provider;
            _provider.Config.DataReset += new EventHandler(Config_DataReset);
            this.Disposed += new EventHandler(ConfigurationPanel_Disposed);
            LoadConfiguration();
        }

        private void ConfigurationPanel_Disposed(object sender, EventArgs e)
        {
            // A new delegate for the same instance and method compares equal, so this removes the
            // handler that the constructor added.
            _provider.Config.DataReset -= new EventHandler(Config_DataReset);
        }

        void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfiguration();
        }

		void CommitChanges()
		{
            if (!_isLoading)
            {
                _provider.MonitorFolder = this.txtOutputFolder.Text;
                _provider.TreatPatientIdAsInteger = ckTreatPatientIdAsInteger.Checked;
            }
		}


     	void LoadConfiguration()
		{
			try
			{
               _isLoading = true;
               this.txtOutputFolder.Text = _provider.MonitorFolder ;
               this.ckTreatPatientIdAsInteger.Checked = _provider.TreatPatientIdAsInteger;
            }
			finally
			{
				_isLoading = false;
			}
		}

		private void txtData_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CommitChanges();
		}
	
        private void btnSelectDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();
  
 			if (f.ShowDialog()==  DialogResult.OK)
 			{
                this.txtOutputFolder.Text = f.SelectedPath;
                CommitChanges();
			}
            f.Dispose();
       
        }

        private void OptionHasChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();

            }
        }
    }
}
