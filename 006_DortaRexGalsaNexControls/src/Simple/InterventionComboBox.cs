/*
 * Lets the user pick an intervention from a cached list or type a custom one, using two combo
 * boxes stacked in one control: cboList is a fixed drop-down list and cboEntry an editable box,
 * with one of them shown at a time. FillList loads both boxes. SelectedIntervention and
 * cbo_SelectedIndexChanged switch which box is shown, and _selItem holds a typed custom entry that
 * takes precedence over cboList's selection. The lists load at construction, or on first becoming
 * visible when the control is built for a behavior.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DataInfo = DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;

namespace DortaRex.GalsaNex.Controls.Simple {
    public class InterventionComboBox : UserControl {
        /// <summary>
        /// Custom intervention typed into cboEntry or set through SelectedIntervention; while
        /// non-null it is reported instead of cboList's selection, and a pick in cboList clears it.
        /// </summary>
        private DataInfo _selItem;
        private bool _promptForMed;
        /// <summary>
        /// One shared instance: it sits at cboList index 0 when manual entry is allowed, and its
        /// Text is overwritten with whatever is typed in cboEntry.
        /// </summary>
        private DataInfo _manualItem = new DataInfo("-- Custom Intervention --");
        /// <summary>
        /// Added last to cboList by every fill, and returned by SelectedIntervention when nothing
        /// else is selected.
        /// </summary>
        private DataInfo _emptyItem = new DataInfo("<None>");
        private Behavior _loadedBehavior;
        /// <summary>
        /// Set by FillList so that OnVisibleChanged loads the lists only once.
        /// </summary>
        private bool _loaded;
        private System.ComponentModel.IContainer components;
        private ComboBox cboEntry;
        private ComboBox cboList;

        public event EventHandler SelectedIndexChanged;

        public InterventionComboBox() {
            Init();
            // At design time nothing is loaded from the data cache.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
                Reset();
            }
        }

        /// <summary>
        /// Loading is put off until the control is first shown; OnVisibleChanged then loads this
        /// behavior's interventions, which also offer the custom entry.
        /// </summary>
        public InterventionComboBox(Behavior treatment) {
            Init();
            _loadedBehavior = treatment;
        }

        protected override void OnVisibleChanged(System.EventArgs e) {
            if (!_loaded && !BaseControls.Base.InDesignMode(this) && this.Visible) {
                if (_loadedBehavior != null) {
                    Reset(BehaviorInterventionList.Get(_loadedBehavior.GUID));
                }
                else {
                    Reset();
                }
            }
            base.OnVisibleChanged(e);
        }

        public void Reset() {
            InterventionList items = GetList();
            fillInnerItemsList(items);
        }
        public void Reset(BehaviorInterventionList list) {
            if (list == null) {
                throw new ArgumentNullException("list");
            }
            fillInnerItemsList(list);
        }

        private void fillInnerItemsList(BehaviorInterventionList list) {
            this.FillList(list, true);
        }
        /// <summary>
        /// The facility-wide list gets no custom item, and cboEntry is raised above cboList, which
        /// FillList had just brought to the front, so typing is shown first.
        /// </summary>
        private void fillInnerItemsList(InterventionList list) {
            this.FillList(list, false);
            cboEntry.BringToFront();
        }
        /// <summary>
        /// Both boxes get the same DataInfo objects in the same order; only cboList gets the custom
        /// item first and the empty item last. Example: items a, b, c with manual entry give
        /// cboList [custom, a, b, c, &lt;None&gt;] and cboEntry [a, b, c]. A null list leaves
        /// cboList with just those extra items.
        /// </summary>
        private void FillList<T>(IEnumerable<T> items, bool allowManual) {
            cboList.Items.Clear();
            cboEntry.Items.Clear();
            if (allowManual) {
                cboList.Items.Add(_manualItem);
            }
            if (items != null) {
                foreach (T item in items) {
                    DataInfo info = ConvertInfo(item);
                    cboList.Items.Add(info);
                    cboEntry.Items.Add(info);
                }
            }
            cboList.Items.Add(_emptyItem);
            cboList.BringToFront();
            _loaded = true;
        }
        /// <summary>
        /// Anything that is not an InterventionInfo is cast to BehaviorInterventionInfo, so any
        /// other item type throws InvalidCastException.
        /// </summary>
        private DataInfo ConvertInfo(object item) {
            if (item is InterventionInfo) {
                return new DataInfo((InterventionInfo)item);
            }
            else {
                return new DataInfo((BehaviorInterventionInfo)item);
            }
        }

        private void Init() {
            this.InitializeComponent();

            this.cboList.ValueMember = this.cboEntry.ValueMember = "InterventionGUID";
            this.cboList.DisplayMember = this.cboEntry.DisplayMember = "DisplayText";

            // cboEntry is moved onto cboList's spot and sized to the whole control, so the two
            // overlap and BringToFront and Visible decide which one the user sees.
            this.cboEntry.Location = new System.Drawing.Point(0, 0);
            this.cboEntry.Size = this.Size;
            this.cboEntry.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cboEntry.Text = string.Empty;
            this.cboEntry.TextChanged += new System.EventHandler(CboEntry_TextChanged);
        }

        /// <summary>
        /// Only free text counts: while cboEntry is shown and no list item is selected, each text
        /// change becomes the custom item and raises SelectedIndexChanged.
        /// </summary>
        private void CboEntry_TextChanged(object sender, System.EventArgs e) {
            if (cboEntry.Visible && cboEntry.SelectedItem == null) {
                _manualItem.Text = cboEntry.Text;
                _selItem = _manualItem;
                if (this.SelectedIndexChanged != null) {
                    this.SelectedIndexChanged(this, new System.EventArgs());
                }
            }
        }

        private static InterventionList GetList() {
            return DataCache.GetInterventionList(EnvironmentInfo.CurrentFacility, false); // false: this needs to be all the interventions not based on resident's behavior[s]
        }

        #region Properties
        public bool PromptForMed {
            get {
                return _promptForMed;
            }
            set {
                _promptForMed = value;
            }
        }

        [Bindable(true)]
        public DataInfo SelectedIntervention {
            get {
                // The typed custom item wins, then cboList's selection, then the empty item, so
                // the getter never returns null.
                return _selItem ?? (DataInfo)cboList.SelectedItem ?? _emptyItem;
            }
            set {
                // A value whose GUID is in cboList, or one with empty Text, selects in list mode;
                // an empty-Text value that is not found gives index -1 and clears the selection.
                // Anything else, null included, switches to cboEntry.
                int index = GetItemInList(cboList, value);
                if (index >=0 || value != null && value.Text == string.Empty) {
                    _selItem = null;
                    cboList.SelectedIndex = index;
                    cboList.BringToFront();

                    cboEntry.Visible = false;
                    cboList.Visible = true;
                }
                else {
                    cboEntry.SelectedItem = value;
                    cboEntry.Text = (value != null ? value.Text : null) ?? string.Empty;
                    // Assigned after the text is set, because setting it while cboEntry is shown
                    // lets CboEntry_TextChanged store _manualItem here.
                    _selItem = value;
                    cboEntry.Visible = true;
                    cboList.Visible = false;
                }
            }
        }

        /// <summary>
        /// Matches on InterventionGUID only and returns the first match; items without a GUID, such
        /// as the custom and empty items, never match.
        /// </summary>
        private int GetItemInList(ComboBox box, DataInfo data) {
            if (data != null) {
                for (int i = 0; i < box.Items.Count; i++) {
                    DataInfo item = (DataInfo)this.cboList.Items[i];
                    if (item.InterventionGUID != null && data.InterventionGUID != null) {
                        if (((Guid)item.InterventionGUID).Equals((Guid)data.InterventionGUID)) {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        #endregion

        private void InterventionComboBox_Resize(object sender, System.EventArgs e) {
            // The control's height is held to one combo row whenever it is resized, its least height too: Mono's
            // table layout shrinks it to its cell after each resize, and the two resized it without end.
            this.MinimumSize = new System.Drawing.Size(0, this.cboList.Height);
            this.Height = this.cboList.Height;
        }

        /// <summary>
        /// Shared by both boxes: picking the custom item switches to typing, a pick in cboEntry is
        /// copied into cboList, and a pick in cboList may ask for a medication.
        /// </summary>
        private void cbo_SelectedIndexChanged(object sender, System.EventArgs e) {
            ComboBox cbo = (ComboBox)sender;
            if (cbo.SelectedItem == this._manualItem) {
                this.cboList.Visible = false;
                this.cboEntry.Visible = true;
                this.cboEntry.Text = string.Empty;
                this.cboEntry.Focus();
            }
            else if (cbo == this.cboEntry) {
                if (!this.cboList.Visible) {
                    this.cboList.Visible = true;
                    this.cboEntry.Visible = false;
                }

                // The offset skips the custom entry that FillList puts at cboList index 0 when manual
                // entry is allowed.
                _selItem = null;
                this.cboList.SelectedIndex = this.cboEntry.SelectedIndex + (this.cboList.Items.Contains(this._manualItem) ? 1 : 0);
                // No event is raised here: setting cboList.SelectedIndex above re-enters this
                // handler with cboList as sender, which raises it.
                return;
            }
            else if (cbo == this.cboList) {
                _selItem = null;
                if (this.cboList.SelectedItem is DataInfo) {
                    DataInfo info = (DataInfo)this.cboList.SelectedItem;
                    // Asks only when PromptForMed is on and the picked item wants a prompt; a
                    // cancelled dialog leaves MedicationName unchanged.
                    if (this.PromptForMed && info.Prompt) {
                        string meds = null;
                        if (GetInputDialog.ShowMessageBox("Enter Medication Given", "Enter the Medication Given for this behavior.:", this.ParentForm, ref meds) == DialogResult.OK) {
                            info.MedicationName = meds;
                        }
                    }
                }
            }

            if (SelectedIndexChanged != null) {
                SelectedIndexChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cboEntry = new System.Windows.Forms.ComboBox();
            this.cboList = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();

            this.cboEntry.FormattingEnabled = true;
            this.cboEntry.Location = new System.Drawing.Point(0, 27);
            this.cboEntry.Name = "cboEntry";
            this.cboEntry.Size = new System.Drawing.Size(968, 21);
            this.cboEntry.MaxLength = 100;
            this.cboEntry.TabIndex = 0;
            this.cboEntry.SelectedIndexChanged += new EventHandler(this.cbo_SelectedIndexChanged);

            this.cboList.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboList.FormattingEnabled = true;
            this.cboList.Location = new System.Drawing.Point(0, 0);
            this.cboList.Name = "cboList";
            this.cboList.Size = new System.Drawing.Size(968, 21);
            this.cboList.TabIndex = 0;
            this.cboList.SelectedIndexChanged += new EventHandler(this.cbo_SelectedIndexChanged);

            this.Controls.Add(this.cboList);
            this.Controls.Add(this.cboEntry);
            this.Name = "InterventionComboBox";
            this.Size = new System.Drawing.Size(968, 58);
            this.Resize += new EventHandler(this.InterventionComboBox_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
