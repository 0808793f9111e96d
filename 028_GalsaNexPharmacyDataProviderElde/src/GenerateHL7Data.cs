/*
 * Lays out ten labelled text boxes and a button in code, with no designer file. Each click builds
 * one HL7 ORM^O01 message from the typed values. The message has MSH, PID, PV1, ORC and RXE
 * segments joined by carriage returns. It is written to the chosen folder under a name made from
 * the current time and a per-form counter. Success or the error text is then shown in a message
 * box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.Eldetra
{
    /// <summary>
    /// Developer tool: builds an HL7 ORM^O01 order message from the resident and drug typed in and
    /// saves it as a file in a folder (e.g. the folder a file monitor reads).
    /// </summary>
    [Obsolete]
    public class GenerateHL7Data : Form
    {
        private readonly TextBox txtFolder = new TextBox();
        private readonly TextBox txtFacility = new TextBox();
        private readonly TextBox txtPatientId = new TextBox();
        private readonly TextBox txtLastName = new TextBox();
        private readonly TextBox txtFirstName = new TextBox();
        private readonly TextBox txtRoom = new TextBox();
        private readonly TextBox txtRxNumber = new TextBox();
        private readonly TextBox txtNdc = new TextBox();
        private readonly TextBox txtDrug = new TextBox();
        private readonly TextBox txtInstructions = new TextBox();
        private readonly Button btnGenerate = new Button { Text = "Generate ORM", Width = 120 };
        /// <summary>
        /// Counts the messages generated since the form opened; the first click makes it 1. It is
        /// appended to both the control id and the file name, so two clicks in the same second
        /// still produce different files.
        /// </summary>
        private int _messageNo;

        public GenerateHL7Data()
        {
            Text = "Generate HL7 Test Data";
            ClientSize = new Size(380, 330);
            // Top of the current row. Each row sits 28 pixels below the last, so after ten rows y
            // is 12 + 10 × 28 = 292, where the button is placed.
            int y = 12;
            foreach (var field in new[] {
                Tuple.Create("Folder:", txtFolder), Tuple.Create("Facility Id:", txtFacility), Tuple.Create("Patient Id:", txtPatientId),
                Tuple.Create("Last Name:", txtLastName), Tuple.Create("First Name:", txtFirstName), Tuple.Create("Room:", txtRoom),
                Tuple.Create("Rx Number:", txtRxNumber), Tuple.Create("NDC:", txtNdc), Tuple.Create("Drug:", txtDrug), Tuple.Create("Instructions:", txtInstructions) })
            {
                // The label is placed 3 pixels lower than its box so its text lines up with the
                // box's text.
                Controls.Add(new Label { Text = field.Item1, Location = new Point(12, y + 3), AutoSize = true });
                field.Item2.Location = new Point(100, y);
                field.Item2.Width = 260;
                Controls.Add(field.Item2);
                y += 28;
            }
            btnGenerate.Location = new Point(240, y);
            btnGenerate.Click += btnGenerate_Click;
            Controls.Add(btnGenerate);
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Local time to the second. It is reused for the message time, the control id, the ORC
            // and RXE times and the file name.
            string now = DateTime.Now.ToString("yyyyMMddHHmmss");
            string facility = HL7Util.EncodeHL7(txtFacility.Text);
            string rx = HL7Util.EncodeHL7(txtRxNumber.Text);
            // The pre-increment runs here, before the file name is built, so the message's control
            // id and the file name carry the same counter value, e.g. the timestamp followed by 3
            // on the third click. The patient id is written to both PID-2 and PID-3.
            string msg =
                "MSH|^~\\&|PMC|" + facility + "|GALSANEX|" + facility + "|" + now + "||ORM^O01|" + now + (++_messageNo) + "|P|2.5\r" +
                "PID|1|" + HL7Util.EncodeHL7(txtPatientId.Text) + "|" + HL7Util.EncodeHL7(txtPatientId.Text) + "||" + HL7Util.EncodeHL7(txtLastName.Text) + "^" + HL7Util.EncodeHL7(txtFirstName.Text) + "\r" +
                "PV1|1|I|^" + HL7Util.EncodeHL7(txtRoom.Text) + "^^" + facility + "\r" +
                "ORC|NW|" + rx + "|" + rx + "||||||" + now + "\r" +
                "RXE|^^^" + now + "|" + HL7Util.EncodeHL7(txtNdc.Text) + "^" + HL7Util.EncodeHL7(txtDrug.Text) + "^NDC|||||^" + HL7Util.EncodeHL7(txtInstructions.Text) + "|||||||||" + rx + "\r";
            try
            {
                // An empty folder gives a bare file name, which resolves against the process's
                // current directory.
                string file = Path.Combine(txtFolder.Text, "ORM_" + now + "_" + _messageNo + ".hl7");
                // An existing file with the same name is overwritten.
                File.WriteAllText(file, msg);
                MessageBox.Show(this, "Saved " + file, Text);
            }
            catch (Exception ex)
            {
                // The error is only reported. The counter has already advanced, so a retry uses
                // the next number.
                MessageBox.Show(this, ex.Message, Text);
            }
        }
    }
}
