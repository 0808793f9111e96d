/*
 * Lets an administrative user pick which pharmacy to log in to, and on OK replaces the caller's
 * pharmacy with the chosen one. FillPharmacyList loads every pharmacy that is not inactive into
 * the combo box, preselects the current one and tags names that occur more than once. The OK
 * handler accepts either the selected item's exact text or a typed numeric Id, and pressing Enter
 * in the combo box routes to the same handler.
 */
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System;
using System.Linq;
using System.Windows.Forms;



namespace GalsaNexPharmacyAdmin.Forms
{
    public partial class SelectLoginPharmacyDialog : SkinnedFormBase
    {
        private PharmacyList _pharmList;
        public SelectLoginPharmacyDialog()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(Form parent, ref Pharmacy curPharmacy)
        {
            FillPharmacyList(curPharmacy);

            var dlgResult = ShowDialog(parent);

            if (dlgResult == DialogResult.OK)
            {
                var sel = (SelPharmacy)cboPharmacy.SelectedItem;
                // The pharmacy is reloaded only when the choice differs from the current one;
                // otherwise the caller keeps its own instance.
                if (sel.PharmacyId != curPharmacy.OrganizationGUID)
                {
                    curPharmacy = OrganizationBase.Get<Pharmacy>(sel.Id);
                }
            }


            return dlgResult;
        }

        private void FillPharmacyList(Pharmacy curPharmacy)
        {
            _pharmList = PharmacyList.Get();

            foreach (var p in _pharmList.Where(p => p.Status != OrganizationStatus.InActive))
            {
                var item = new SelPharmacy(p);
                cboPharmacy.Items.Add(item);
                if (p.GUID == curPharmacy.OrganizationGUID)
                    cboPharmacy.SelectedItem = item;
            }


            // Runs after all items are added, so two pharmacies named "Main" with Ids 4 and 9 show
            // as "Main (4)" and "Main (9)".
            foreach (var grp in cboPharmacy.Items.Cast<SelPharmacy>().GroupBy(x => x.Name).Where(g => g.Count() > 1).ToList())
            {
                foreach (var p in grp)
                    p.HasDuplicateName = true;
            }
        }

        private void FormOkButton_Click(object sender, EventArgs e)
        {
            var checkedSelection = cboPharmacy.Text;
            var selection = cboPharmacy.SelectedItem;
            if (selection != null)
            {
                // The typed text must equal the selected item's display text; if the user edited
                // the text after selecting, the Id check below decides.
                if (selection.ToString().Equals(checkedSelection))
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            int pharmId;
            // Typing "9" selects the item whose Id is 9, provided it is in both the full list and
            // the combo box, so inactive pharmacies are refused.
            if (int.TryParse(cboPharmacy.Text, out pharmId))
            {
                if (_pharmList.FirstOrDefault(p => p.Id == pharmId) != null
                    && cboPharmacy.Items.Cast<SelPharmacy>().Any(p => p.Id == pharmId))
                {
                    cboPharmacy.SelectedItem = cboPharmacy.Items.Cast<SelPharmacy>().FirstOrDefault(p => p.Id == pharmId);
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            // No DialogResult is set here, so the dialog stays open after an invalid entry.
            lblInvalidSelection.Text = "Invalid Selection";
        }

        private class SelPharmacy
        {
            public string Name { get; }
            public int Id { get; }

            public Guid PharmacyId { get; }

            public bool HasDuplicateName { private get; set; }
            public override string ToString()
            {
                return !HasDuplicateName ? Name : $"{Name} ({Id})";
            }

            public SelPharmacy(PharmacyInfo value)
            {
                Name = value.Name;
                Id = value.Id;
                PharmacyId = value.GUID;
            }
        }

        private void cboPharmacy_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter with blank text is left to the default handling; otherwise it is consumed and
            // validated through the OK button.
            if (e.KeyChar == '\r' && !string.IsNullOrWhiteSpace(cboPharmacy.Text))
            {
                e.Handled = true;
                btnOK.PerformClick();
            }
        }
    }
}
