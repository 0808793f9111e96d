/*
 * Builds its form in code rather than through a designer. Read looks the typed Rx number up
 * through the provider's Kroll server for the provider's pharmacy code and converts the order row
 * and its pass times to HL7 text in the message box. Send then passes that box's text to the
 * provider and shows the reply in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.Kroll.Forms
{
    /// <summary>
    /// Reads one prescription from Kroll by its Rx number, shows it as the HL7 order message the
    /// provider builds from it, and can send that message to GalsaNex as the monitor would.
    /// </summary>
    public class GetSingleOrderFromKroll : Form
    {
        private readonly KrollDataProvider _provider;
        private readonly TextBox txtRxNumber = new TextBox { Location = new Point(90, 12), Width = 120 };
        private readonly Button btnRead = new Button { Text = "Read", Location = new Point(220, 10) };
        private readonly Button btnSend = new Button { Text = "Send to GalsaNex", Location = new Point(300, 10), Width = 120, Enabled = false };
        private readonly TextBox txtMessage = new TextBox { Location = new Point(12, 42), Size = new Size(560, 300), Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        public GetSingleOrderFromKroll(KrollDataProvider provider)
        {
            _provider = provider;
            Text = "Read an RX order from Kroll";
            ClientSize = new Size(584, 354);
            Controls.Add(new Label { Text = "Rx Number:", Location = new Point(12, 15), AutoSize = true });
            Controls.AddRange(new Control[] { txtRxNumber, btnRead, btnSend, txtMessage });
            btnRead.Click += btnRead_Click;
            btnSend.Click += btnSend_Click;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // Send stays disabled until a read succeeds, so not-found or error text in the box is
            // not offered for sending.
            btnSend.Enabled = false;
            try
            {
                using (DataSet order = _provider.Server.GetOrderById(txtRxNumber.Text.Trim(), _provider.PharmacyCode))
                {
                    // OrderSql filters on NH.Store, so a number belonging to another store's
                    // nursing home also gives no row.
                    if (order.Tables[0].Rows.Count == 0)
                    {
                        txtMessage.Text = "Rx " + txtRxNumber.Text + " not found in Kroll.";
                        return;
                    }
                    DataRow row = order.Tables[0].Rows[0];
                    // The facility code passed along is the patient's nursing home id, which
                    // OrderSql returns as PharmacyAlcCode.
                    txtMessage.Text = _provider.ConvertOrderDataToHl7(row["PharmacyAlcCode"].ToString(), row, order.Tables[1]);
                    btnSend.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // The full exception, stack included, goes into the same box, and Send stays
                // disabled.
                txtMessage.Text = ex.ToString();
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // The box is editable, so whatever text it holds, including hand edits, is what gets
            // sent.
            MessageBox.Show(this, _provider.SendMessageToGalsaNex(txtMessage.Text), Text);
        }
    }
}
