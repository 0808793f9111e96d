/*
 * Lists cycle fills newest first: either the ones passed in or, when the argument is null, all of
 * them from MedCheckCycleFills.Get(). An empty but non-null collection shows an empty list, not
 * all fills. Open stays disabled until a row is selected. After the dialog closes, CheckGUID and
 * CartGUID read the fill of the selected row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// Picks a cycle fill to open: the ones handed in (the unfinished ones of the last weeks), or
    /// with none handed in every cycle fill of the facility, newest first. OK gives the chosen
    /// fill's CheckGUID and CartGUID.
    /// </summary>
    public class RetrieveMedCheckCycleFillDialog : SkinnedFormBase
    {
        private readonly ListView lvChecks;
        private readonly Button btnOk;

        public RetrieveMedCheckCycleFillDialog(IEnumerable<MedCheckCycleFill> cycleFills)
        {
            Caption = "Open $(Cycle Fill)";
            ClientSize = new Size(600, 360 + TitleBar.Height + Padding.Vertical);
            lvChecks = new ListView { Location = new Point(12, 12), Size = new Size(573, 290), View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            lvChecks.Columns.Add("Started", 140);
            lvChecks.Columns.Add("$(Cart)", 120);
            lvChecks.Columns.Add("Owner", 140);
            lvChecks.Columns.Add("Meds", 60);
            lvChecks.Columns.Add("Status", 100);
            btnOk = new Button { Text = "Open", Location = new Point(399, 312), Size = new Size(90, 30), DialogResult = DialogResult.OK, Enabled = false };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(495, 312), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            // Open, and so Return through AcceptButton, works only with a selection, which keeps
            // CheckGUID from being Guid.Empty after the button is used.
            lvChecks.SelectedIndexChanged += (s, e) => btnOk.Enabled = lvChecks.SelectedItems.Count > 0;
            // Checking btnOk.Enabled ignores double-clicks that leave nothing selected.
            lvChecks.DoubleClick += (s, e) => { if (btnOk.Enabled) { DialogResult = DialogResult.OK; } };
            contentPanel.Controls.AddRange(new Control[] { lvChecks, btnOk, btnCancel });
            CancelButton = btnCancel;
            AcceptButton = btnOk;

            // Fills without a start time compare lowest, so OrderByDescending puts them last.
            foreach (var fill in (cycleFills ?? MedCheckCycleFills.Get()).OrderByDescending(f => f.StartDateTime))
            {
                // "g" gives the short date and time in the current culture, and a missing start
                // time shows as empty text.
                lvChecks.Items.Add(new ListViewItem(new[]
                {
                    fill.StartDateTime?.ToString("g") ?? string.Empty, fill.CartName, fill.Owner,
                    fill.MedCount.ToString(), fill.Completed ? "Completed" : "Not finished"
                }) { Tag = fill });
            }
        }

        /// <summary>
        /// Null when no row is selected.
        /// </summary>
        private MedCheckCycleFill Selected => lvChecks.SelectedItems.Count > 0 ? (MedCheckCycleFill)lvChecks.SelectedItems[0].Tag : null;

        /// <summary>
        /// Guid.Empty when no row is selected.
        /// </summary>
        public Guid CheckGUID => Selected?.GUID ?? Guid.Empty;

        /// <summary>
        /// Null when no row is selected.
        /// </summary>
        public Guid? CartGUID => Selected?.CartGuid;
    }
}
