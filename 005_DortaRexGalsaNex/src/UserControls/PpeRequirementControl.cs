/*
 * Shows the current organization's PPE requirements as four rows, each with an icon, a read-only
 * level box and an editable instruction box. OnLoad fetches the requirements from DataCache and
 * BindRequirements copies them into the rows. Any instruction edit re-runs ToggleButtons, which
 * enables the editor only while the text differs from what is stored. Save writes the trimmed
 * texts back, persists, clears the cache and rebinds; Cancel just rebinds.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class PpeRequirementControl : BaseControl
    {
        
        private PpeRequirements _requirements;
        /// <summary>
        /// Maps each PPERequired value to its row: Item1 is the icon, Item2 the level box and Item3
        /// the instruction box. Binding, change detection and saving all find controls through this
        /// map.
        /// </summary>
        private Dictionary<PPERequired, Tuple<PictureBox, Telerik.WinControls.UI.RadTextBox, Telerik.WinControls.UI.RadTextBox>> _controlsByType;
        public PpeRequirementControl()
        {
            InitializeComponent();

            _controlsByType = new Dictionary<PPERequired, Tuple<PictureBox, Telerik.WinControls.UI.RadTextBox, Telerik.WinControls.UI.RadTextBox>>()
            {
                {PPERequired.Standard, new Tuple<PictureBox, Telerik.WinControls.UI.RadTextBox, Telerik.WinControls.UI.RadTextBox>(picStandart, edtStandartLevel, edtStandardInstruction) },
                {PPERequired.Contact, new Tuple<PictureBox, Telerik.WinControls.UI.RadTextBox, Telerik.WinControls.UI.RadTextBox>(picContact, edtContactLevel, edtContactInstuction) },
                {PPERequired.Droplet, new Tuple<PictureBox, Telerik.WinControls.UI.RadTextBox, Telerik.WinControls.UI.RadTextBox>(picDroplet, edtDropletLevel, edtDropletInstruction) },
                {PPERequired.Airborne, new Tuple<PictureBox, Telerik.WinControls.UI.RadTextBox, Telerik.WinControls.UI.RadTextBox>(picAirborne, edtAirborneLevel, edtAirborneInstruction) },
            };

            Dictionary<PPERequired, System.Drawing.Image> images = new Dictionary<PPERequired, System.Drawing.Image>()
            {
                { PPERequired.Standard, DortaRex.GalsaNex.Controls.Properties.Resources.fa_head_side_mask_green },
                {  PPERequired.Contact, DortaRex.GalsaNex.Controls.Properties.Resources.fa_head_side_mask_yellow},
                {  PPERequired.Droplet, DortaRex.GalsaNex.Controls.Properties.Resources.fa_head_side_mask_orange},
                {  PPERequired.Airborne, DortaRex.GalsaNex.Controls.Properties.Resources.fa_head_side_mask_red}
            };

            // Each of the four levels gets its colored icon once, at construction.
            foreach (var requirementlevel in images)
            {
                _controlsByType[requirementlevel.Key].Item1.Image = requirementlevel.Value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Without a main form instance, _requirements stays null, nothing is bound and
            // ToggleButtons disables the editor.
            if(Forms.MainForm.CurrentInstance != null)
            {
                _requirements = DataCache.GetPpeRequirements(Forms.MainForm.CurrentInstance.ALC.OrganizationGUID);
                BindRequirements();
            }
            ToggleButtons();
        }

        private void BindRequirements()
        {
            foreach (var req in _requirements)
            {
                // The lookup expects every requirement's level to be one of the four mapped keys.
                var controls = _controlsByType[req.PpeLevel];
                // The level box shows the enum's description text, not stored data.
                controls.Item2.Text = req.PpeLevel.Description();
                controls.Item3.Text = req.PpeInstructions;
            }
            ToggleButtons();
        }

        private void ToggleButtons()
        {
            // Save and Cancel are enabled only while some instruction box differs from its stored
            // value. The comparison is ordinal-insensitive culture compare, and a null stored
            // instruction counts as empty text.
            editorControl.Enabled = _requirements != null && _requirements.Any(x => _controlsByType[x.PpeLevel].Item3.Text.CompareTo(x.PpeInstructions ?? string.Empty) != 0);
        }

        private void editorControl_CancelButtonClicked(object sender, EventArgs e)
        {
            // Rebinding puts the stored texts back, so ToggleButtons then finds no difference and
            // disables the editor.
            BindRequirements();
        }                       

        private void editorControl_SaveButtonClicked(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                foreach (var req in _requirements)
                {
                    // Trimming means text like " mask " is stored as "mask", and after rebinding
                    // the box matches the stored value.
                    req.PpeInstructions = _controlsByType[req.PpeLevel].Item3.Text.Trim();                    
                }
                _requirements.ApplyEdit();

                // Save returns the persisted list, which replaces the field so later comparisons
                // use it.
                _requirements = _requirements.Save();

                // Cached PpeRequirements entries are dropped after the save.
                DataCache.ClearType<PpeRequirements>();

                BindRequirements();
            });
        }

        /// <summary>
        /// The designer wires all four instruction boxes to this one handler.
        /// </summary>
        private void edtStandardInstruction_TextChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }
    }
}
