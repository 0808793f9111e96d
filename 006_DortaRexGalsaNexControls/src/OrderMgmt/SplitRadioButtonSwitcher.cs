/*
 * Shows one toggle button per split of a split treatment and makes them act as a radio group: the
 * toggle handler keeps a single button on and raises OnSplitChanged with the GUID kept in that
 * button's Tag. UpdateState and the Treatment setter bind the buttons to the splits, creating
 * buttons beyond the four from the designer when needed, hiding the spare ones, and hiding the
 * whole control when the treatment is not split. The _inToggleProc flag lets the handler tell a
 * user's click apart from its own changes to the other buttons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;
using Telerik.WinControls.Enumerations;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.OrderMgmt {
    public partial class SplitRadioButtonSwitcher : UserControl {
        private Treatment _treatment;
        /// <summary>
        /// Split to preselect; only UpdateState sets it, so the Treatment setter reuses the last
        /// value.
        /// </summary>
        private Guid _currentSplitGuid;
        private const string DEFAULT_TEMPLATE = "Part {0}";
        /// <summary>
        /// Set while the toggle handler switches the other buttons off.
        /// </summary>
        private bool _inToggleProc = false;

        private string _tabTemplate = DEFAULT_TEMPLATE;
        /// <summary>
        /// Button n shows split n; the array grows in GetOrCreateButton.
        /// </summary>
        private RadToggleButton[] _buttons;

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no subscribers.
        /// </summary>
        public event OnSplitChangedDelegate OnSplitChanged = new OnSplitChangedDelegate(delegate(Guid a) { });

        public SplitRadioButtonSwitcher() {
            InitializeComponent();

            // The designer buttons fill the first four slots in order.
            _buttons = new RadToggleButton[] { this.btnSplit1, this.btnSplit2, this.btnSplit3, this.btnSplit4 };
            foreach (var btn in _buttons) {
                btn.ToggleStateChanged += new StateChangedEventHandler(button_ToggleStateChanged);
            }
        }

        void button_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args) {
            var btn = (RadToggleButton)sender;
            // A click that would turn off the active button is undone: the button is set back on,
            // and that raises this handler again with the state On.
            if (!_inToggleProc && btn.ToggleState == ToggleState.Off) {
                btn.ToggleState = ToggleState.On;
                return;
            }
            // The newly checked button becomes bold and every other button becomes regular and is
            // switched off; the flag makes those Off events skip both the undo above and this
            // loop.
            if (!_inToggleProc) {
                try {
                    _inToggleProc = true;
                    foreach (var radBtn in _buttons) {
                        radBtn.Font = new System.Drawing.Font(radBtn.Font, (btn == radBtn) ? FontStyle.Bold : FontStyle.Regular);
                        if (radBtn != btn) radBtn.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
                    }
                }
                finally {
                    _inToggleProc = false;
                }
            }

            // Raised only when some button is checked and its Tag holds a Guid, which a button
            // only gets once it is bound to a split.
            if (OnSplitChanged != null && SelectedButton != null && SelectedButton.Tag is Guid) OnSplitChanged((Guid)SelectedButton.Tag);
        }

        public string CaptionTemplate {
            get { return _tabTemplate; }
            set { _tabTemplate = value; }
        }

        public Treatment Treatment {
            get {
                return _treatment;
            }
            set {
                _treatment = value;
                UpdateStateInner();
            }
        }

        /// <summary>
        /// Changes the treatment and the split to preselect together, then rebinds.
        /// </summary>
        public void UpdateState(Treatment newTreatment, Guid newCurrentSplitGuid) {
            _treatment = newTreatment;
            _currentSplitGuid = newCurrentSplitGuid;
            UpdateStateInner();
        }

        private void UpdateStateInner() {
            // For a treatment that is missing or not split, the buttons are left as they are and
            // the control is hidden below.
            if (_treatment != null && _treatment.IsSplitted) {
                TreatmentSplits splits = _treatment.TreatmentSplits;
                try {
                    SuspendLayout();
                    bool defaultSelected = false;
                    for (var n = 0; n < splits.Count; n++) {
                        // An index past the existing buttons creates a new one.
                        var btn = this.GetOrCreateButton(n);
                        btn.Tag = splits[n].GUID;
                        btn.Visible = true;

                        // Moving each button to the front in split order makes the first split
                        // dock highest and the last one lowest, below the label, under Dock Top.
                        this.Controls.SetChildIndex(btn, 0);

                        if (splits[n].GUID == _currentSplitGuid) {
                            // Checking a button raises the toggle handler, which switches the
                            // others off.
                            btn.IsChecked = true;
                            defaultSelected = true;
                        }
                    }
                    for (var n = splits.Count; n < _buttons.Length; n++) {
                        _buttons[n].Visible = false;
                    }

                    // If no split matches _currentSplitGuid, the first button is selected.
                    if (!defaultSelected) _buttons[0].IsChecked = true;
                }
                finally {
                    ResumeLayout();
                }
            }
            Visible = (_treatment != null && _treatment.IsSplitted);
        }

        /// <summary>
        /// Indexes are requested in order, so a new button is only built when idx equals the
        /// current length and the array grows by exactly one. The new button copies the designer
        /// buttons' look, is captioned idx + 1 and uses the same toggle handler.
        /// </summary>
        private RadToggleButton GetOrCreateButton(int idx) {
            if (_buttons.Length > idx) return _buttons[idx];

            var newButton = new RadToggleButton();
            newButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            newButton.Dock = System.Windows.Forms.DockStyle.Top;
            newButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            newButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            newButton.IsChecked = false;
            newButton.Location = new System.Drawing.Point(2, 22);
            newButton.Size = new System.Drawing.Size(160, 24);
            newButton.Text = (idx + 1).ToString();
            newButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            newButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            newButton.ToggleState = ToggleState.Off;

            this.Controls.Add(newButton);
            newButton.ToggleStateChanged += new StateChangedEventHandler(button_ToggleStateChanged);

            var buttons = new RadToggleButton[idx + 1];
            Array.Copy(_buttons, buttons, _buttons.Length);
            buttons[idx] = newButton;
            _buttons = buttons;

            return newButton;
        }

        private RadToggleButton CreateNewTab(TreatmentSplit split, int index) {
            RadToggleButton rbPartI = new RadToggleButton();
            rbPartI.Text = string.Format(CaptionTemplate, index + 1);
            rbPartI.Tag = split.GUID;
            rbPartI.IsChecked = (index == 0);
            rbPartI.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            rbPartI.Dock = System.Windows.Forms.DockStyle.Top;
            rbPartI.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            rbPartI.Location = new System.Drawing.Point(2, 2);
            rbPartI.Size = new System.Drawing.Size(103, 40);
            rbPartI.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            rbPartI.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            rbPartI.ToggleState = (index == 0) ? ToggleState.On : ToggleState.Off;
            rbPartI.ToggleStateChanged += new StateChangedEventHandler(btn_ToggleStateChanged);
            return rbPartI;
        }

        private void btn_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args) {
            if (OnSplitChanged != null) OnSplitChanged((Guid)SelectedButton.Tag);
        }

        /// <summary>
        /// Scans the child controls in order and returns the first checked toggle button, or null
        /// when none is checked; the label is skipped by the type test.
        /// </summary>
        private RadToggleButton SelectedButton {
            get {
                foreach (var ctrl in this.Controls) {
                    if (ctrl is RadToggleButton && ((RadToggleButton)ctrl).IsChecked) {
                        return (RadToggleButton)ctrl;
                    }
                }
                return null;
            }
        }
    }
}
