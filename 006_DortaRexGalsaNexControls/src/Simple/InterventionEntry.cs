/*
 * A drop-down entry for choosing medical interventions: it opens an InterventionsMultiSelectPopup
 * over a lazily loaded intervention list and turns the popup's result into MedInterventionInfo
 * entries shown as text. The choice is in one of three modes, held in _selectedEntries and
 * _customInterventionSelected: listed interventions, a single "None" entry with a fixed key, or
 * free text typed into a hidden text box. FillInterventionData writes the choice into a
 * TreatmentResult and LoadDataToControl reads it back. In both directions a null intervention GUID
 * marks custom text.
 */
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class InterventionEntry : MultiSelectEntry
    {
        private List<MedInterventionInfo> _selectedEntries = new List<MedInterventionInfo>();
        private InterventionInfo[] _interventions;
        private bool _customInterventionSelected;

        public InterventionEntry()
        {
            InitializeComponent();
            this.EnabledChanged += this.InterventionEntry_EnabledChanged;
        }

        private void InterventionEntry_EnabledChanged(object sender, EventArgs e)
        {
            lblTitle.BackColor = this.Enabled ? SystemColors.Window : SystemColors.Control;
        }

        private InterventionInfo[] Interventions
        {
            get
            {
                // Loaded on first use; later reads return the same array without asking DataCache
                // again.
                if (_interventions == null)
                {
                    _interventions = DataCache.GetInterventionList(ControlsCommon.ALC, true).ToArray();
                }
                return _interventions;
            }
        }

        protected override void OnPopup()
        {
            ShowPopupControl(_selectedEntries.Select(x => x.Key.ToString()).ToArray());
        }

        public void ShowPopupControl(string[] selectedEntries)
        {
            var popup = new InterventionsMultiSelectPopup()
            {
                ParentControl = this,
                Title = "Select Interventions",
                AllItems = this.Interventions,
                SelectedKeys = selectedEntries,
                Width = 250,
            };

            // Tells the popup the current mode so its toggle logic starts from it: with the None
            // flag set, ticking another item there drops None.
            if (_customInterventionSelected)
            {
                popup.CustomInterventionSelected = true;
            }
            else if (_selectedEntries.Count == 1 && _selectedEntries[0].Key == new Guid("11111111-1111-1111-1111-111111111111"))
            {
                popup.NoneWasSelected = true;
            }

            popup.ItemsSelected += popup_ItemsSelected;
            popup.Show();
        }

        void popup_ItemsSelected(MultiSelectPopup senderBase, ref bool cancel)
        {
            var sender = (InterventionsMultiSelectPopup)senderBase;
            if (sender == null) return;
            // The None check comes first, so it wins if both popup flags were set. In the custom
            // branch the list stays empty and Text is unchanged, because SelectedInterventions
            // rebuilds the entry from the text box.
            _selectedEntries.Clear();

            if (sender.NoneWasSelected)
            {
                txtCustomIntervention.Clear();
                _customInterventionSelected = false;
                this.Text = "None";
                _selectedEntries.Add(new MedInterventionInfo(new Guid("11111111-1111-1111-1111-111111111111"),
                    "None", false));
            }
            else if (!sender.CustomInterventionSelected)
            {
                foreach (var guidString in sender.SelectedKeys)
                {
                    // new Guid throws FormatException on a key that is not a GUID string. A GUID
                    // missing from Interventions still gets an entry, described as "Unknown
                    // Intervention".
                    var currentGuid = new Guid(guidString);
                    var interventionInfo = Interventions.FirstOrDefault(x => x.Guid == currentGuid);
                    var desc = interventionInfo != null ? interventionInfo.Description : "Unknown Intervention";
                    _selectedEntries.Add(new MedInterventionInfo(currentGuid, desc, false));
                }

                _customInterventionSelected = false;
                var descString = String.Join(";", _selectedEntries.Select(x => x.Description).ToArray());
                this.Text = descString;
            }
            else
            {
                _customInterventionSelected = true;
            }

            SetupViewMode();
            // Raised after every confirmation, even when the selection is unchanged.
            RaiseChangeEvent();
        }

        private void SetupViewMode()
        {
            // The text box sits in front (child index 0) at the control's top-left and gets focus
            // so typing can start at once.
            if (_customInterventionSelected)
            {
                txtCustomIntervention.Visible = true;
                txtCustomIntervention.Focus();
            }
            else
            {
                txtCustomIntervention.Visible = false;
            }
        }

        public event EventHandler SelectedInterventionsChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<MedInterventionInfo> SelectedInterventions
        {
            get
            {
                // Reading has a side effect in custom mode: the list is replaced by one custom
                // entry with Guid.Empty and the text box's current text, so callers get the typed
                // text.
                if (_customInterventionSelected)
                {
                    _selectedEntries.Clear();
                    _selectedEntries.Add(new MedInterventionInfo(Guid.Empty, txtCustomIntervention.Text, true));
                }

                return _selectedEntries;
            }
            set
            {
                // The caller's list object is stored, not copied, and the getter hands back that
                // same object. This setter does not raise SelectedInterventionsChanged.
                _selectedEntries = value;
                if (_selectedEntries == null)
                {
                    _selectedEntries = new List<MedInterventionInfo>();
                }

                // Custom mode applies only to exactly one entry flagged IsCustom; a custom entry
                // mixed with others is shown as ordinary joined text.
                _customInterventionSelected = (_selectedEntries.Count == 1 && _selectedEntries[0].IsCustom);
                var descString = String.Join(";", _selectedEntries.Select(x => x.Description).ToArray());

                if (_customInterventionSelected)
                {
                    this.txtCustomIntervention.Text = descString;
                }
                else
                {
                    this.Text = descString;
                }

                SetupViewMode();
            }
        }

        private void RaiseChangeEvent()
        {
            if (SelectedInterventionsChanged != null)
            {
                SelectedInterventionsChanged(this, new EventArgs());
            }
        }

        private void txtCustomIntervention_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtCustomIntervention_Validating(object sender, CancelEventArgs e)
        {
            // Edits to the custom text reach subscribers when the box validates, for example on
            // losing focus, not on each keystroke.
            RaiseChangeEvent();
        }

        internal void FillInterventionData(Guid treatmentGuid, TreatmentResult result)
        {
            result.ClearInterventions();

            int seqno = 1;
            // Reads through the property so the custom text is captured. For example, two listed
            // interventions get SeqNo 1 and 2, and a custom entry gets a null InterventionGUID.
            foreach (var interventionInfo in SelectedInterventions)
            {
                BehaviorTreatmentResultIntervention newIntervention = result.CreateIntervention();
                newIntervention.SeqNo = seqno++;
                newIntervention.InterventionGUID = interventionInfo.IsCustom ? (Guid?)null : interventionInfo.Key;
                newIntervention.TreatmentGUID = treatmentGuid;
                newIntervention.Description = interventionInfo.Description;
                newIntervention.IsMed = true;
                newIntervention.SideEffect = null;
                newIntervention.SideEffectGUID = null;

                result.AddInterventionResult(newIntervention);
            }
        }

        internal void LoadDataToControl(TreatmentResult result)
        {
            // Inverse of FillInterventionData: a null InterventionGUID becomes a custom entry
            // keyed Guid.Empty, which the setter shows in the text box if it is the only row.
            var medInterventionInfoList = result.InterventionsResultList.Select(x =>
                new MedInterventionInfo(x.InterventionGUID ?? Guid.Empty, x.Description, x.InterventionGUID == null));
            SelectedInterventions = medInterventionInfoList.ToList();
        }

        internal bool InterventionsWereSelected()
        {
            if (_customInterventionSelected)
            {
                // Whitespace-only custom text counts as no selection. Outside custom mode the None
                // entry counts as a selection, since it occupies the list.
                return !String.IsNullOrWhiteSpace(txtCustomIntervention.Text);
            }

            return _selectedEntries.Count > 0;
        }
    }
}
