/*
 * Binds two text boxes, the upload server's IP address and its port, to the HL7 provider.
 * LoadConfiguration fills them when the panel is built and on every DataReset. Typing only marks
 * pending changes and raises DataChanged; the values reach the provider when a box is validated.
 * The DataReset handler is removed when the panel is disposed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Framework
{
    /// <summary>
    /// UI panel for the order uploading: the Framework LTC server the reorders and order changes
    /// are sent to.
    /// </summary>
    public class UploadConfigPanel : UserControl
    {
        private readonly FrameworkHL7DataProvider _provider;
        private readonly TextBox txtServerIP = new TextBox { Left = 187, Top = 12, Width = 96 };
        private readonly TextBox txtServerPort = new TextBox { Left = 336, Top = 12, Width = 43 };
        /// <summary>
        /// True while LoadConfiguration fills the boxes, so that OptionHasChanged does not mark the
        /// configuration as changed during a load.
        /// </summary>
        private bool _isLoading;

        public UploadConfigPanel(FrameworkHL7DataProvider provider)
        {
            _provider = provider;
            Controls.Add(new Label { Text = "Framework Server IP Address:", Left = 16, Top = 15, AutoSize = true });
            Controls.Add(new Label { Text = "Port:", Left = 289, Top = 15, AutoSize = true });
            Controls.Add(txtServerIP);
            Controls.Add(txtServerPort);
            Size = new System.Drawing.Size(453, 72);
            foreach (var box in new[] { txtServerIP, txtServerPort })
            {
                box.TextChanged += OptionHasChanged;
                // Both boxes share one validator, and it copies both values, so validating either
                // one also stores the other.
                box.Validating += txtData_Validation;
            }

            _provider.Config.DataReset += new EventHandler(Config_DataReset);
            LoadConfiguration();
        }

        private void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfiguration();
        }

        private void LoadConfiguration()
        {
            try
            {
                _isLoading = true;
                txtServerIP.Text = _provider.ServerIPAddress;
                txtServerPort.Text = _provider.ServerPortNumber.ToString();
            }
            finally
            {
                _isLoading = false;
            }
        }

        /// <summary>
        /// A port that is not a number keeps the focus in its box and the old port in the provider.
        /// </summary>
        private void txtData_Validation(object sender, CancelEventArgs e)
        {
            // The IP address is stored as typed, with no check.
            _provider.ServerIPAddress = txtServerIP.Text;
            int port;
            // "8080" stores port 8080. "80a" or an empty box sets Cancel, which keeps the focus in
            // the box and leaves the old port in the provider.
            if (int.TryParse(txtServerPort.Text, out port))
                _provider.ServerPortNumber = port;
            else
                e.Cancel = true;
        }

        private void OptionHasChanged(object sender, EventArgs e)
        {
            // Only the change flag and the event; the provider's values are written in
            // txtData_Validation.
            if (!_isLoading)
            {
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // A new delegate with the same target and method removes the handler added in the
            // constructor, so the provider's configuration no longer holds this panel.
            if (disposing)
                _provider.Config.DataReset -= new EventHandler(Config_DataReset);
            base.Dispose(disposing);
        }
    }
}
