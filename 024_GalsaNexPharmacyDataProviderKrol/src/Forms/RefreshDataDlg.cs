/*
 * Asks for a Kroll facility code and, on Refresh, inserts queue rows for that nursing home through
 * the provider's Kroll server, then reports how many were queued or the error.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.Kroll.Forms
{
    /// <summary>
    /// Queues every resident of a Kroll nursing home and their active prescriptions, so the monitor
    /// sends them to GalsaNex again.
    /// </summary>
    public class RefreshDataDlg : Form
    {
        private readonly KrollDataProvider _provider;
        private readonly TextBox txtFacilityId = new TextBox { Location = new Point(130, 12), Width = 100 };
        private readonly Button btnRefresh = new Button { Text = "Refresh", Location = new Point(240, 10) };

        public RefreshDataDlg(KrollDataProvider provider)
        {
            _provider = provider;
            Text = "Refresh Data from Kroll";
            ClientSize = new Size(330, 48);
            Controls.Add(new Label { Text = "Kroll Facility Code:", Location = new Point(12, 15), AutoSize = true });
            Controls.AddRange(new Control[] { txtFacilityId, btnRefresh });
            btnRefresh.Click += btnRefresh_Click;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The count is the inserted resident rows plus the inserted active prescription
                // rows, so an unknown facility code queues 0 without an error.
                int queued = _provider.Server.QueueFacilityData(txtFacilityId.Text.Trim());
                MessageBox.Show(this, queued + " records queued to be sent to GalsaNex.", Text);
            }
            catch (Exception ex)
            {
                // Only the message is shown, not the stack.
                MessageBox.Show(this, ex.Message, Text);
            }
        }
    }
}
