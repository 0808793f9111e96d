/*
 * A multi-select popup for interventions that puts the item from
 * InterventionInfo.GetStabItemForNone at the top of the list and adds a button for choosing a
 * custom intervention and a Done button. NoneWasSelected and CustomInterventionSelected carry the
 * outcome to the owner, which reads them in its ItemsSelected handler. The selection-change
 * handler keeps the fixed None key exclusive of the other items.
 */
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class InterventionsMultiSelectPopup : MultiSelectPopup
    {
        private Button _btnSave;

        public bool NoneWasSelected { get; set; }
        public bool CustomInterventionSelected { get; set; }

        public InterventionsMultiSelectPopup()
        {
            // Made before InitializeComponent: the form's auto-scaling there can already resize it.
            _btnSave = new Button();
            InitializeComponent();

            this.SelectionWasChanged += InterventionsMultiSelectPopup_SelectionWasChanged;

            CustomInterventionSelected = false;
            NoneWasSelected = false;
            // Its position is set only in the Resize handler.
            this.Controls.Add(_btnSave);
            _btnSave.Name = "btnSave";
            _btnSave.Size = new System.Drawing.Size(100, 20);
            _btnSave.TabIndex = 6;
            _btnSave.Text = "Done";
            _btnSave.Click += new EventHandler(this.btnSave_Click);

            ShowGripElement = true;
        }

        private void btnCustomIntervention_Click(object sender, EventArgs e)
        {
            // Clears the ticked items so the owner receives only the custom flag; the owner then
            // shows its text box.
            ClearSelection();
            CustomInterventionSelected = true;
            NoneWasSelected = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnNone_Click(object sender, EventArgs e)
        {
            ClearSelection();
            NoneWasSelected = true;
            CustomInterventionSelected = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InventoryMultiSelectPopup_Resize(object sender, EventArgs e)
        {
            // For example, at Width 250 the custom button is 240 wide and Done (100 wide) sits at
            // Left 130, 24 pixels above the bottom edge. The bottom padding of 24 keeps room for
            // it.
            btnCustomIntervention.Width = Width - 10;

            _btnSave.Top = Height - 24;
            _btnSave.Left = Width - _btnSave.Width - 20;
            this.Padding = new Padding(1, 1, 1, 24);
        }

        private void InterventionsMultiSelectPopup_SelectionWasChanged(object sender, EventArgs e)
        {
            var selected = SelectedKeys;
            // Keeps None exclusive: ticking None beside item A leaves only None, and ticking A
            // while None was the selection leaves only A.
            if (selected.Contains("11111111-1111-1111-1111-111111111111"))
            {
                ClearSelection();

                if (!NoneWasSelected)
                {
                    SelectedKeys = new[] { "11111111-1111-1111-1111-111111111111" };
                    NoneWasSelected = true;
                }
                else
                {
                    SelectedKeys = selected.Where(x => x != "11111111-1111-1111-1111-111111111111").ToArray();
                    NoneWasSelected = false;
                }
            }
            else
            {
                NoneWasSelected = false;
            }

            // Any change to the ticked items leaves custom mode.
            CustomInterventionSelected = false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        internal override IKeyValueItem[] AllItems
        {
            get
            {
                return base.AllItems;
            }

            set
            {
                // The caller's array is not changed; a new array is built with the stub first.
                var selectInfo = InterventionInfo.GetStabItemForNone();
                base.AllItems = new IKeyValueItem[] { selectInfo }.Concat(value).ToArray();
            }
        }
    }
}
