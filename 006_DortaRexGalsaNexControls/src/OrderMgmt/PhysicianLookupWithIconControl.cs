/*
 * Combines a physician lookup box and an icon into one control that exposes the chosen physician
 * as a bindable identity and raises PhysicianChanged on user edits. Picking a known entry stores
 * its info and shows the name, phone and fax in the icon's tooltip. Typing an unknown name clears
 * the id and offers to open the physician dialog. The dialog, opened from that prompt or the icon,
 * starts from either the typed text or the stored info, and edited details are pushed back by
 * setting the box's ItemId.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Controls = DortaRex.GalsaNex.Controls;
using Objects = DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public partial class PhysicianLookupWithIconControl : UserControl
    {
        /// <summary>
        /// True while the physician is only a typed name without an id; it decides whether the
        /// dialog opens on the text or on _info.
        /// </summary>
        private bool _isNew = true;
        /// <summary>
        /// Info of the last selected physician; null until a selection has happened.
        /// </summary>
        private Objects.Commands.GetPhysicianInfoCommand.PhysicianInfo _info;
        /// <summary>
        /// The getter returns this one instance, and the setter and handlers change it in place.
        /// </summary>
        private Objects.Business.PhysicianIdentity _physician = new Objects.Business.PhysicianIdentity();
        /// <summary>
        /// True only inside the Physician setter, so CtlPhysician_ItemSelected raises no
        /// PhysicianChanged for assignments made from code.
        /// </summary>
        private bool _setting;

        public PhysicianLookupWithIconControl()
        {
            this.InitializeComponent();
            ctlPhysician.ItemSelected += CtlPhysician_ItemSelected;
            ctlPhysician.NewItemEntered += CtlPhysician_NewItemEntered;
            toolTip.SetToolTip(picUser, DortaRex.GalsaNex.Controls.Localization.Glossary.ApplyGlossary("Click to add $(Physician) information..."));
        }

        public event EventHandler PhysicianChanged;

        /// <summary>
        /// If the dialog is confirmed with OK, this handler returns without raising the event. A
        /// blank name, a declined prompt or a cancelled dialog raises PhysicianChanged with the
        /// name-only physician.
        /// </summary>
        private void CtlPhysician_NewItemEntered(object sender, string name)
        {
            _isNew = true;
            SetupOnlyName(name);
            if (!string.IsNullOrWhiteSpace(name))
            {
                if (Forms.MessageBoxYesNo.ShowMessageBox("Confirmation", "$(Physician) information not found. Add it now?", this.ParentForm) == DialogResult.Yes)
                {
                    if (ShowPhysicianDlg() == DialogResult.OK) { return; }
                }
            }
            if (this.PhysicianChanged != null) { this.PhysicianChanged(this, new EventArgs()); }
        }

        /// <summary>
        /// _info is left as it was, so ShowPhysicianDlg may compare the dialog result against an
        /// earlier selection.
        /// </summary>
        private void SetupOnlyName(string name)
        {
            _isNew = true;
            Physician.Id = null;
            Physician.Name = name;
            ctlPhysician.Text = name;
            toolTip.SetToolTip(picUser, DortaRex.GalsaNex.Controls.Localization.Glossary.ApplyGlossary("Click to add $(Physician) information..."));
        }

        private void CtlPhysician_ItemSelected(object sender, Objects.Commands.GetPhysicianInfoCommand.PhysicianInfo info)
        {
            _isNew = false;
            _info = info;
            var name = info.FullName;
            // A non-blank phone or fax gets its own tooltip line after a comma, and a blank one is
            // left out.
            var phone = string.IsNullOrWhiteSpace(info.PhoneNumber) ? "" : ",\n" + info.PhoneNumber;
            var fax = string.IsNullOrWhiteSpace(info.FaxNumber) ? "" : ",\n" + info.FaxNumber;
            toolTip.SetToolTip(picUser, $"{name}{phone}{fax}");
            Physician.Id = info.Id;
            Physician.Name = info.FullName;
            if (!_setting && this.PhysicianChanged != null) { this.PhysicianChanged(this, new EventArgs()); }
        }

        [Bindable(true)]
        public Objects.Business.PhysicianIdentity Physician
        {
            get
            {
                return _physician;
            }
            set
            {
                // The passed instance is never kept. Null or id-less values overwrite the name on
                // the existing _physician, and a value with an Id is resolved through
                // ctlPhysician.ItemId. No change is raised while the value is set: Mono's binding takes it for the user's and
                // writes the name shown (the physician on file's "Last, First") back over the order's own text (.NET's ignores
                // its own push).
                _setting = true;
                if (value == null)
                {
                    SetupOnlyName("");
                }
                else if (value.Id == null)
                {
                    SetupOnlyName(value.Name);
                }
                else
                {
                    ctlPhysician.ItemId = value.Id;
                }
                _setting = false;
            }
        }

        private void picUser_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers the modal dialog. The finally block restores it even if
                // the dialog throws.
                this.Cursor = Cursors.WaitCursor;
                ShowPhysicianDlg();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private DialogResult ShowPhysicianDlg()
        {
            using (var dlg = new Controls.Forms.PhysicianDialog())
            {
                var dlgResult = _isNew ? dlg.ShowDlg(this.ParentForm, ctlPhysician.Text) : dlg.ShowDlg(this.ParentForm, _info);
                if (dlgResult == DialogResult.OK)
                {
                    // If no info exists or any shown field differs, the suggestions are reset and
                    // the box is pointed at the dialog's id. Otherwise only _info is replaced, and
                    // the box is left untouched.
                    if (_info == null || _info.FirstName != dlg.Info.FirstName || _info.LastName != dlg.Info.LastName || _info.PhoneNumber != dlg.Info.PhoneNumber || _info.FaxNumber != dlg.Info.FaxNumber)
                    {
                        ctlPhysician.ResetSuggestions();
                        ctlPhysician.ItemId = dlg.Info.Id;
                    }
                    else
                    {
                        _info = dlg.Info;
                    }
                }
                return dlgResult;
            }
        }

        private void picUser_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            (sender as Control).BackColor = this.BackColor;
        }

        private void picUser_MouseEnter(object sender, EventArgs e)
        {
            // A disabled icon gets no hand cursor or highlight. MouseLeave still resets both
            // either way.
            if ((sender as Control).Enabled == false) { return; }
            this.Cursor = Cursors.Hand;
            (sender as Control).BackColor = SystemColors.ButtonHighlight;
        }
    }
}
