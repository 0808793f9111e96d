using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.Forms
{
    /// <summary>
    /// The advanced shift change's first step: which residents' medications are counted (none ticked
    /// counts them all) and whether only controlled medications are counted.
    /// </summary>
    public class AdvShiftChangeDialog : SkinnedFormBase
    {
        public class ResidentFilterInfo
        {
            public string FullName { get; set; }
            public Guid PatientGuid { get; set; }

            public override string ToString() => FullName;
        }

        private readonly CheckedListBox clbResidents;
        private readonly CheckBox chkControlledOnly;

        public AdvShiftChangeDialog()
        {
            Caption = "Shift Change";
            ClientSize = new Size(380, 420 + TitleBar.Height + Padding.Vertical);
            var lblInfo = new Label { Text = "Count the medications of these residents (none ticked: all residents):", Location = new Point(12, 10), Size = new Size(350, 30) };
            clbResidents = new CheckedListBox { Location = new Point(12, 44), Size = new Size(352, 270), CheckOnClick = true };
            var chkAll = new CheckBox { Text = "All residents", Location = new Point(12, 320), AutoSize = true };
            chkControlledOnly = new CheckBox { Text = "Count controlled medications only", Location = new Point(12, 344), AutoSize = true, Checked = true };
            var btnOk = new Button { Text = "OK", Location = new Point(178, 372), Size = new Size(90, 30), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(274, 372), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            chkAll.CheckedChanged += (s, e) =>
            {
                for (int i = 0; i < clbResidents.Items.Count; i++)
                    clbResidents.SetItemChecked(i, chkAll.Checked);
            };
            contentPanel.Controls.AddRange(new Control[] { lblInfo, clbResidents, chkAll, chkControlledOnly, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public DialogResult ShowDialog(IWin32Window owner, IList<ResidentFilterInfo> residents)
        {
            clbResidents.Items.Clear();
            foreach (var resident in residents)
                clbResidents.Items.Add(resident);
            return ShowDialog(owner);
        }

        /// <summary>
        /// The ticked residents, or null when none is ticked (all residents are counted).
        /// </summary>
        public IList<ResidentFilterInfo> PotentialResidents
        {
            get
            {
                var ticked = clbResidents.CheckedItems.Cast<ResidentFilterInfo>().ToList();
                return ticked.Count > 0 ? ticked : null;
            }
        }

        public bool ControlledOnly => chkControlledOnly.Checked;
    }
}
