/*
 * Loads the facility's medication orders once into _meds. FillList rebuilds a four-column list
 * from them each time the search text changes. Add, Return (through AcceptButton) and a
 * double-click all call AddSelected, which raises AddEvent with the selected order and leaves the
 * dialog open; Close or Escape ends it. _meds is never reloaded, so orders created while the
 * dialog is open are not listed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// Picks medications of the facility's active orders into the med check: the list is narrowed
    /// by what is typed (resident, room, medication or Rx number) and each Add (or Return) raises AddEvent for
    /// the selected order; the dialog stays open for the next one.
    /// </summary>
    public class PickMedDialog : SkinnedFormBase
    {
        private readonly TextBox tbSearch;
        private readonly ListView lvMeds;
        private readonly MedTreatmentList _meds;

        public event EventHandler<PickupMedicationEventArgs> AddEvent;

        public PickMedDialog()
        {
            Caption = "Pick Medication";
            ClientSize = new Size(640, 420 + TitleBar.Height + Padding.Vertical);
            tbSearch = new TextBox { Location = new Point(70, 10), Size = new Size(555, 22) };
            lvMeds = new ListView
            {
                Location = new Point(12, 40),
                Size = new Size(613, 320),
                View = View.Details,
                FullRowSelect = true,
                MultiSelect = false,
                HideSelection = false
            };
            // FillList puts each row's four values in this column order, so the columns and that
            // array must change together.
            lvMeds.Columns.Add("Resident", 150);
            lvMeds.Columns.Add("Room", 60);
            lvMeds.Columns.Add("Medication", 280);
            lvMeds.Columns.Add("Rx", 100);
            var btnAdd = new Button { Text = "Add", Location = new Point(439, 370), Size = new Size(90, 30) };
            var btnClose = new Button { Text = "Close", Location = new Point(535, 370), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            btnAdd.Click += (s, e) => AddSelected();
            // A double-click takes the same path as the Add button.
            lvMeds.DoubleClick += (s, e) => AddSelected();
            // Every keystroke rebuilds the whole list from _meds.
            tbSearch.TextChanged += (s, e) => FillList();
            contentPanel.Controls.AddRange(new Control[] { new Label { Text = "Search:", Location = new Point(12, 13), AutoSize = true }, tbSearch, lvMeds, btnAdd, btnClose });
            CancelButton = btnClose;
            AcceptButton = btnAdd;

            // EnvironmentInfo.CurrentFacility must be set before the dialog is built.
            _meds = MedTreatmentList.GetForALC(EnvironmentInfo.CurrentFacility.OrganizationId, true, true, false);
            FillList();
        }

        private void FillList()
        {
            // Surrounding spaces are ignored, so " 12 " searches for "12".
            var text = tbSearch.Text.Trim();
            lvMeds.BeginUpdate();
            lvMeds.Items.Clear();
            // Rows are sorted by Name, then by Description.
            foreach (var med in _meds.OrderBy(m => m.Name).ThenBy(m => m.Description))
            {
                // A med stays when any of the four shown values contains the text, ignoring case;
                // null values are passed over. With "met", a Description "Metformin 500mg"
                // matches. An empty search keeps every med.
                if (text.Length > 0 && !new[] { med.Name, med.RoomNumber, med.Description, med.PharmacyRXCode }
                        .Any(v => v != null && v.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
                    continue;
                // The Tag keeps the order object so AddSelected can hand it on.
                lvMeds.Items.Add(new ListViewItem(new[] { med.Name, med.RoomNumber, med.Description, med.PharmacyRXCode }) { Tag = med });
            }
            lvMeds.EndUpdate();
        }

        private void AddSelected()
        {
            // Nothing is raised without a selection, for example after a search has emptied the
            // list.
            if (lvMeds.SelectedItems.Count == 0)
                return;
            // Raised once per Add; with no handler attached, nothing happens.
            AddEvent?.Invoke(this, new PickupMedicationEventArgs((MedTreatmentInfo)lvMeds.SelectedItems[0].Tag));
        }
    }
}
