/*
 * Builds a one-reorder InsertReorderCommand from fixed test values, passes its XML to the given
 * provider's InsertReorder and shows the returned status in a read-only box. The provider uses its
 * current settings, so a set output folder gets the test file instead of the server.
 */
using System;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataProvider.DocuTrack
{
    /// <summary>
    /// Sends a test reorder through the DocuTrack provider with its current settings and shows the outcome.
    /// </summary>
    public class TestMessage : Form
    {
        private readonly TextBox txtResult = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public TestMessage()
        {
            Text = "DocuTrack Test Message";
            ClientSize = new System.Drawing.Size(420, 160);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(txtResult);
        }

        public void Show(IWin32Window owner, DocuTrackReorderProvider provider)
        {
            var cmd = new InsertReorderCommand();
            ReorderData reorder = cmd.AddReorder();
            // A fresh GUID gives each test its own source ID, so repeated tests do not reuse a
            // file name.
            reorder.ID = Guid.NewGuid().ToString();
            reorder.FacilityId = "TEST";
            reorder.FacilityName = "Test Facility";
            reorder.PatientId = "TEST";
            reorder.PatientFirstName = "Test";
            reorder.PatientLastName = "Patient";
            // With AlwaysUseRxForUniqueId set, this becomes the source ID: "0", or "TEST_0" when
            // the facility ID is included.
            reorder.RXCode = "0";
            reorder.TreatmentTitle = "Test Reorder";
            reorder.RequestDateTime = DateTime.Now;

            // InsertReorder catches its own exceptions and returns them as a failure status, so
            // errors land in the text box.
            var result = new CommandResult(provider.InsertReorder(cmd.ToXMLString()));
            txtResult.Text = result.Status == StatusCodeEnum.Success
                ? "Test reorder sent."
                : "Test reorder failed: " + result.ErrorDescription + Environment.NewLine + result.ErrorDetails;
            Show(owner);
        }
    }
}
