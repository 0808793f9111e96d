/*
 * Pairs a checkbox with a responsible-party picker and shows the picker only while the box is
 * checked. Values coming from bindings flow through the setters into the checkbox and picker. User
 * changes to either go back to the data source through UpdateBindedModel. While that write runs,
 * _modelUpdating makes the bound setters ignore values pushed back to them. _checkboxUpdating
 * stops RefreshView's own check from re-entering the checkbox handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Simple.ResponsibleParty;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class GivenByControl : UserControl {
        /// <summary>
        /// Set while RefreshView changes the checkbox, so OnCheckboxStateChanged ignores that
        /// change.
        /// </summary>
        private bool _checkboxUpdating;
        /// <summary>
        /// Set while UpdateBindedModel writes to the data source; every bound setter returns early
        /// during that window.
        /// </summary>
        private bool _modelUpdating;
        private bool _selfAdminister;
        private IContainer components;
        private ResponsiblePartyControl ctlResponsibleParty;
        private CheckBox chkGivenBy;
        private Panel pnlContent;
        /// <summary>
        /// Raised only from UpdateBindedModel after a checkbox change, with the checkbox as sender.
        /// </summary>
        public event EventHandler CheckedChanged;

        public GivenByControl() {
            InitializeComponent();
        }

        [Bindable(true)]
        public bool IsSelfAdminister {
            get => _selfAdminister;
            set {
                if ( _modelUpdating) return;
                _selfAdminister = value;
                // Passing true moves the checkbox to the new value, and picker visibility follows
                // it.
                RefreshView(true);
            }
        }

        [Bindable(true)]
        public ResponsiblePartyType? ResponsibleParty {
            get => ctlResponsibleParty.Type;
            set {
                if ( _modelUpdating) return;
                // This depends on IsSelfAdminister, so bind that property before this one. A
                // self-administered record with no party or SelfOrHH is marked as an old
                // record.
                ctlResponsibleParty.IsOldRecord = IsSelfAdminister && (value == null || value == ResponsiblePartyType.SelfOrHH );
                ctlResponsibleParty.Type = value;
            }
        }

        [Bindable(true)]
        public string Description {
            get => ctlResponsibleParty.Description;
            set {
                if (_modelUpdating) return;
                ctlResponsibleParty.Description = value;
            }
        }

        /// <summary>
        /// Read-only; it reports the picker's Text, not this control's own.
        /// </summary>
        public string Text { get => ctlResponsibleParty.Text; }

        public string CheckboxText {
            get => chkGivenBy.Text;
            set => chkGivenBy.Text = value;
        }

        public string EmptyListText {
            get => ctlResponsibleParty.EmptyListText;
            set => ctlResponsibleParty.EmptyListText = value;
        }

        /// <summary>
        /// With setCheckBox true and _selfAdminister true, this checks the box and shows the
        /// picker. With false, only the picker's visibility is resynced to the current box.
        /// </summary>
        private void RefreshView( bool setCheckBox ) {
            try {
                _checkboxUpdating = true;
                if ( setCheckBox && !_modelUpdating)
                    chkGivenBy.Checked = _selfAdminister;
                ctlResponsibleParty.Visible = chkGivenBy.Checked;
            }
            finally {
                _checkboxUpdating = false;
            }
        }

        private void OnCheckboxStateChanged(object sender, EventArgs e) {
            if (_checkboxUpdating) return;

            _selfAdminister = chkGivenBy.Checked;
            // Unchecking clears the party, its description and the old-record flag before writing
            // the model, so nothing stale is stored.
            if ( !_selfAdminister ) {
                ctlResponsibleParty.IsOldRecord = false;
                ctlResponsibleParty.Type = null;
                ctlResponsibleParty.Description = null;
                UpdateBindedModel( true );
            }
            else {
                // Checking defaults the party to Self when none is set, writes the model, and
                // then opens the picker.
                ctlResponsibleParty.Type = ctlResponsibleParty.Type ?? ResponsiblePartyType.Self;
                UpdateBindedModel(true);
                ctlResponsibleParty.ShowPopup();
            }

            // False here because the checkbox already holds the user's choice; only the picker's
            // visibility needs updating.
            RefreshView( false );
        }

        private void OnResponsiblePartyChanged(object sender, EventArgs e) {
            // Picker edits are written without raising CheckedChanged.
            UpdateBindedModel();
        }

        private void UpdateBindedModel( bool checkBoxChanged = false ) {
            try {
                _modelUpdating = true;
                // Update mode Never stops the bindings from pushing data-source values back into
                // the control while it writes its own.
                foreach ( Binding binding in DataBindings )
                    binding.ControlUpdateMode = ControlUpdateMode.Never;
                // Raising Validating makes the bindings write the control's values to the data
                // source; Mono's bindings write there only those updated on validation (the party and
                // its name, updated on property change, were never stored), so each is written too.
                OnValidating( new CancelEventArgs());
                foreach ( Binding binding in DataBindings )
                    binding.WriteValue();
                // Raised while _modelUpdating is still set, so handlers that change the model do
                // not feed back into this control.
                if (checkBoxChanged)
                    CheckedChanged?.Invoke(chkGivenBy, new EventArgs());
                foreach ( Binding binding in DataBindings )
                    binding.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
            }
            finally {
                _modelUpdating = false;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            chkGivenBy = new CheckBox();
            pnlContent = new Panel();
            ctlResponsibleParty = new ResponsiblePartyControl();
            pnlContent.SuspendLayout();
            SuspendLayout();
            // 
            // chkGivenBy
            // 
            chkGivenBy.AutoSize = true;
            chkGivenBy.Dock = DockStyle.Left;
            chkGivenBy.Location = new Point(0, 3);
            chkGivenBy.Name = "chkGivenBy";
            chkGivenBy.Size = new Size(110, 17);
            chkGivenBy.TabIndex = 0;
            chkGivenBy.Text = "Given by:";
            chkGivenBy.UseVisualStyleBackColor = true;
            chkGivenBy.CheckedChanged += OnCheckboxStateChanged;
            // 
            // ctlResponsibleParty
            // 
            ctlResponsibleParty.Dock = DockStyle.Fill;
            ctlResponsibleParty.Name = "ctlResponsibleParty";
            ctlResponsibleParty.Size = new Size(195, 20);
            ctlResponsibleParty.TabIndex = 1;
            ctlResponsibleParty.ResponsiblePartyChanged += OnResponsiblePartyChanged;
            ctlResponsibleParty.EmptyListText = "(none)";
            // 
            // pnlContent
            // 
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(ctlResponsibleParty);
            pnlContent.Controls.Add(chkGivenBy);
            // 
            // GivenByControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlContent);
            Name = "GivenByControl";
            Size = new Size(310, 22);
            pnlContent.ResumeLayout(false);
            pnlContent.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
