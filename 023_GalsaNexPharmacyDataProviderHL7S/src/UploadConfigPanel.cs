/*
 * Edits the provider's HL7 receiver name, default pharmacy ID, and re-order IP address and port.
 * Fields are filled from the provider when the panel is built and again whenever its Config raises
 * DataReset. Values are written back when any text box validates. Typing flags Config as having
 * pending changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Standard
{
    public partial class UploadConfigPanel : UserControl
    {
        private GalsaNexHL7DataProvider _provider;
        
        public UploadConfigPanel(GalsaNexHL7DataProvider provider)
        {
            InitializeComponent();
            
            _provider = provider;
            _provider.Config.DataReset += Config_DataReset;
            LoadConfiguration();
        }

        private void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfiguration();
        }
        
        /// <summary>
        /// This stays true while LoadConfiguration sets the text boxes, so their TextChanged events
        /// do not mark the configuration as changed.
        /// </summary>
        private bool _isLoading = true;
        private void LoadConfiguration()
        {
            _isLoading = true;
            try
            {
                this.txtReceiverName.Text = _provider.Hl7ReceiverName;
                this.txtDefaultPharmId.Text = _provider.DefaultPharmacyId;
                this.txtReorderIP.Text = _provider.ReorderIpAddress;
                this.txtReorderPort.Text = _provider.ReorderPortNumber.ToString();
            }
            finally
            {
                _isLoading = false;
            }
        }
        
        /// <summary>
        /// All three text values are written back on every validation. The port is stored only if
        /// it parses as an integer; otherwise the event is cancelled, which keeps focus in the box
        /// and leaves the previous port in place.
        /// </summary>
        private void txtData_Validation(object sender, CancelEventArgs e)
        {
            _provider.Hl7ReceiverName = this.txtReceiverName.Text;
            _provider.DefaultPharmacyId = this.txtDefaultPharmId.Text;
            _provider.ReorderIpAddress = this.txtReorderIP.Text;
            int port;
            if (int.TryParse(this.txtReorderPort.Text, out port))
                _provider.ReorderPortNumber = port;
            else
                e.Cancel = true;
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
