/*
 * Lets the user pick a local IPv4 address. PromptForIPAddress creates the dialog. ShowDialog fills
 * the list from network interfaces that are up, then shows it. The picked address replaces the
 * existing one only when the user chooses OK with a row selected.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataInterface.Forms
{
    public partial class SelectLocalIPAddressDialog : Form
    {
        public SelectLocalIPAddressDialog()
        {
            InitializeComponent();
        }

        private void PopulateList()
        {
            foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (netInterface.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties prop = netInterface.GetIPProperties();
                    foreach (UnicastIPAddressInformation ipAddrInfo in prop.UnicastAddresses)
                    {
                        // Only IPv4 addresses are listed; IPv6 addresses are skipped.
                        if (ipAddrInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            ListViewItem item = lvwIpAddresses.Items.Add(ipAddrInfo.Address.ToString());
                            item.SubItems.Add(netInterface.Name);
                        }
                    }
                }

                // Runs on each pass of the interface loop, so the first row ends up selected
                // whenever any row exists.
                if (lvwIpAddresses.Items.Count > 0)
                    lvwIpAddresses.Items[0].Selected = true;
            }
        }

        public DialogResult ShowDialog(Form parent, ref string ipAddress)
        {
            PopulateList();

            DialogResult dr = base.ShowDialog(parent);
            // OK with no row selected leaves ipAddress unchanged.
            if (dr == DialogResult.OK && lvwIpAddresses.SelectedItems.Count > 0)
                ipAddress = lvwIpAddresses.SelectedItems[0].Text;

            return dr;
        }

        public static string PromptForIPAddress(Form parentForm, string existingIpAddress)
        {
            using (SelectLocalIPAddressDialog ipForm = new SelectLocalIPAddressDialog())
            {
                string ip = existingIpAddress;
                // Cancel, or OK with nothing selected, returns the existing address.
                if (ipForm.ShowDialog(parentForm, ref ip) == DialogResult.OK)
                    return ip;
                else
                    return existingIpAddress;
            }
        }
    }
}
