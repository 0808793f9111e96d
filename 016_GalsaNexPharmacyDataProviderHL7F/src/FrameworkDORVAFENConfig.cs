/*
 * Lays out labelled text boxes and check boxes in a two-column table and keeps them in step with
 * the DORVAFEN provider in both directions. LoadConfiguration copies the provider's values into
 * the controls when the panel is built and again whenever the provider's configuration raises
 * DataReset. After that, any edit copies every control's value back to the provider, marks the
 * configuration as having pending changes and raises its DataChanged event. The _isLoading flag,
 * shared by both paths, keeps the loading itself from counting as an edit.
 */
using System;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Framework
{
    /// <summary>
    /// Upload settings of the DORVAFEN provider: the service address, the facility's mailbox and
    /// credentials, and the pharmacy it sends to. Edits are written to the provider as they are
    /// made and mark its configuration as changed.
    /// </summary>
    public class FrameworkDORVAFENConfig : UserControl
    {
        private readonly FrameworkDORVAFENDataProvider _provider;
        /// <summary>
        /// With two columns and each AddRow call adding a label and then its control, the table
        /// fills label, control, label, control, so every pair lands on a row of its own.
        /// </summary>
        private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private readonly TextBox txtServiceUrl = new TextBox();
        private readonly TextBox txtMailbox = new TextBox();
        private readonly TextBox txtUsername = new TextBox();
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly TextBox txtPharmacyNCPDP = new TextBox();
        private readonly TextBox txtStoreName = new TextBox();
        private readonly TextBox txtDefaultPharmacyId = new TextBox();
        private readonly CheckBox chkWriteToDisk = new CheckBox { Text = "Write uploads to disk (do not send)", AutoSize = true };
        private readonly CheckBox chkUsePhysician = new CheckBox { Text = "Use the physician when the prescriber is missing", AutoSize = true };
        /// <summary>
        /// True only while LoadConfiguration is writing into the controls, so the TextChanged and
        /// CheckedChanged events those writes raise are not mistaken for user edits.
        /// </summary>
        private bool _isLoading;

        public FrameworkDORVAFENConfig(FrameworkDORVAFENDataProvider provider)
        {
            _provider = provider;
            AddRow("Service address:", txtServiceUrl);
            AddRow("Mailbox:", txtMailbox);
            AddRow("Username:", txtUsername);
            AddRow("Password:", txtPassword);
            AddRow("Pharmacy NCPDP ID:", txtPharmacyNCPDP);
            AddRow("Pharmacy store name:", txtStoreName);
            AddRow("Default pharmacy ID:", txtDefaultPharmacyId);
            AddRow("", chkWriteToDisk);
            AddRow("", chkUsePhysician);
            Controls.Add(_table);
            Size = new System.Drawing.Size(460, 280);

            // Subscribed before the first load, so a later reset of the configuration always
            // refreshes the boxes from the provider.
            _provider.Config.DataReset += new EventHandler(Config_DataReset);
            LoadConfiguration();
        }

        private void AddRow(string label, Control control)
        {
            // Callers pass only text boxes and check boxes; any other control falls into the else
            // branch and the cast there throws InvalidCastException.
            if (control is TextBox)
            {
                control.Width = 280;
                control.TextChanged += OptionHasChanged;
            }
            else
            {
                ((CheckBox)control).CheckedChanged += OptionHasChanged;
            }
            // The label must be added before its control, or the pairs would swap columns.
            _table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            _table.Controls.Add(control);
        }

        private void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfiguration();
        }

        private void LoadConfiguration()
        {
            try
            {
                // The flag is set inside the try so that the finally block clears it even if a
                // provider getter throws; a flag left set would make every later edit be ignored.
                _isLoading = true;
                txtServiceUrl.Text = _provider.ServiceUrl;
                txtMailbox.Text = _provider.Mailbox;
                txtUsername.Text = _provider.Username;
                txtPassword.Text = _provider.Password;
                txtPharmacyNCPDP.Text = _provider.PharmacyNCPDP;
                txtStoreName.Text = _provider.PharmStoreName;
                txtDefaultPharmacyId.Text = _provider.DefaultPharmacyId;
                chkWriteToDisk.Checked = _provider.WriteUploadsToDisk;
                chkUsePhysician.Checked = _provider.UsePhysicianIfPrescriberMissing;
            }
            finally
            {
                _isLoading = false;
            }
        }

        /// <summary>
        /// Whichever control changed, all nine values are written back, so the provider matches the
        /// whole form and not just the edited field.
        /// </summary>
        private void OptionHasChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;
            _provider.ServiceUrl = txtServiceUrl.Text;
            _provider.Mailbox = txtMailbox.Text;
            _provider.Username = txtUsername.Text;
            _provider.Password = txtPassword.Text;
            _provider.PharmacyNCPDP = txtPharmacyNCPDP.Text;
            _provider.PharmStoreName = txtStoreName.Text;
            _provider.DefaultPharmacyId = txtDefaultPharmacyId.Text;
            _provider.WriteUploadsToDisk = chkWriteToDisk.Checked;
            _provider.UsePhysicianIfPrescriberMissing = chkUsePhysician.Checked;
            // The flag is set and the event raised only after every value is written, so listeners
            // see the new settings.
            _provider.Config.IsPendingChanges = true;
            _provider.Config.FireDataChangedEvent();
        }
    }
}
