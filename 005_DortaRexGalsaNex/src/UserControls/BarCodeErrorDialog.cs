using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// Told when a scan in the med check matches no medication: OK goes back to scanning, Add
    /// Manually (also OK, with AddButtonClicked set) lets the user enter the medication by hand.
    /// </summary>
    public class BarCodeErrorDialog : SkinnedFormBase
    {
        public bool AddButtonClicked { get; private set; }

        public BarCodeErrorDialog()
        {
            Caption = "Invalid Scan";
            ClientSize = new Size(420, 170);
            var lblMessage = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(390, 70),
                Font = new Font("Microsoft Sans Serif", 10F),
                Text = "The scanned barcode does not match any medication of this facility.\r\n\r\nScan it again, or add the medication manually."
            };
            var btnAdd = new Button { Text = "Add Manually", Location = new Point(190, 90), Size = new Size(110, 30), DialogResult = DialogResult.OK };
            var btnOk = new Button { Text = "OK", Location = new Point(310, 90), Size = new Size(90, 30), DialogResult = DialogResult.OK };
            btnAdd.Click += (s, e) => AddButtonClicked = true;
            contentPanel.Controls.Add(lblMessage);
            contentPanel.Controls.Add(btnAdd);
            contentPanel.Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
