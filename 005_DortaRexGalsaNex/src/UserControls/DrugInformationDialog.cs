using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// Manual entry of a medication the med check cannot find by its barcode: name, prescription
    /// (Rx) number, resident and quantity. Add raises AddEvent; a handler that sets Cancel keeps
    /// the entry on screen, otherwise the fields are cleared for the next one. A scan while the
    /// dialog is open fills the Rx number.
    /// </summary>
    public class DrugInformationDialog : SkinnedFormBase
    {
        private readonly TextBox tbDrugName;
        private readonly TextBox tbRx;
        private readonly ComboBox cbResident;
        private readonly NumericUpDown udQuantity;

        public event CancelEventHandler AddEvent;

        public DrugInformationDialog()
        {
            Caption = "Add Medication";
            ClientSize = new Size(430, 230 + TitleBar.Height + Padding.Vertical);
            tbDrugName = new TextBox { Location = new Point(120, 12), Size = new Size(290, 22) };
            tbRx = new TextBox { Location = new Point(120, 44), Size = new Size(290, 22) };
            cbResident = new ComboBox { Location = new Point(120, 76), Size = new Size(290, 22), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(PatientInfo.PatientFullName) };
            udQuantity = new NumericUpDown { Location = new Point(120, 108), Size = new Size(100, 22), DecimalPlaces = 2, Maximum = 100000, Value = 1 };
            var btnAdd = new Button { Text = "Add", Location = new Point(224, 170), Size = new Size(90, 30) };
            var btnClose = new Button { Text = "Close", Location = new Point(320, 170), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            btnAdd.Click += OnAddClick;
            contentPanel.Controls.AddRange(new Control[]
            {
                new Label { Text = "Medication:", Location = new Point(12, 15), AutoSize = true }, tbDrugName,
                new Label { Text = "Rx Number:", Location = new Point(12, 47), AutoSize = true }, tbRx,
                new Label { Text = "Resident:", Location = new Point(12, 79), AutoSize = true }, cbResident,
                new Label { Text = "Quantity:", Location = new Point(12, 111), AutoSize = true }, udQuantity,
                btnAdd, btnClose
            });
            AcceptButton = btnAdd;
            CancelButton = btnClose;

            var facility = EnvironmentInfo.CurrentFacility;
            if (facility != null)
            {
                cbResident.Items.Add(string.Empty);
                foreach (var patient in facility.GetPatientList(PatientList.Filter.Active).OrderBy(p => p.PatientFullName))
                    cbResident.Items.Add(patient);
            }
        }

        public string DrugName => tbDrugName.Text.Trim();

        public string RX => tbRx.Text.Trim();

        /// <summary>
        /// The chosen resident, or Guid.Empty for stock that belongs to no resident.
        /// </summary>
        public Guid Resident => (cbResident.SelectedItem as PatientInfo)?.PatientGUID ?? Guid.Empty;

        public decimal Quantity => udQuantity.Value;

        /// <summary>
        /// Takes a scan meant for this dialog: the first code becomes the Rx number, and the scan
        /// goes no further.
        /// </summary>
        public void ItemScanned(object sender, ScannedItemEventArgs args)
        {
            if (args.ScannedStrings.Length == 0)
                return;
            tbRx.Text = args.ScannedStrings[0];
            args.Stop = true;
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            if (DrugName.Length == 0 || Quantity <= 0)
            {
                MessageBoxOK.ShowMessageBox("Add Medication", "Enter the medication's name and a quantity above zero.", this, MessageBoxIcon.Warning);
                return;
            }

            var args = new CancelEventArgs(false);
            AddEvent?.Invoke(this, args);
            if (args.Cancel)
            {
                MessageBoxOK.ShowMessageBox("Add Medication", "The medication could not be added.", this, MessageBoxIcon.Error);
                return;
            }

            tbDrugName.Clear();
            tbRx.Clear();
            udQuantity.Value = 1;
            tbDrugName.Focus();
        }
    }
}
