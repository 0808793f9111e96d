using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.Kroll.Forms
{
    /// <summary>
    /// Lists the Kroll nursing homes of the store with their Kroll id, the facility code that a
    /// facility is activated with in GalsaNex.
    /// </summary>
    public class SyncFacilityIdsDlg : Form
    {
        public SyncFacilityIdsDlg(KrollDataProvider provider)
        {
            Text = "Kroll Facility Codes";
            ClientSize = new Size(420, 320);
            var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Controls.Add(grid);
            try
            {
                grid.DataSource = provider.Server.GetFacilities(provider.PharmacyCode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text);
            }
        }
    }
}
