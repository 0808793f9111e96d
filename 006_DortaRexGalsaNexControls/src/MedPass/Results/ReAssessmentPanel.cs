/*
 * Hosts the reason notes box for a re-assessment result and marks its label when the reason is
 * missing. The constructor builds the designer controls, sets up layout and the spell checker, and
 * then shows the panel. Setting AdminResult binds the box's Text to the result's Notes.
 * RegisterTheControls gives a caller the box and an action that puts the label into Warning, and
 * ResetControls puts it back to Normal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    /// <summary>
    /// This control adds input for the notes field
    /// </summary>
    public partial class ReAssessmentPanel : FlexibleColumnLayout, IPanelExtention
    {

        #region - Fields -

        /// <summary>
        /// Holds the result only when it is a ReAssessmentResult. Any other type leaves this null,
        /// and the notes box stays unbound.
        /// </summary>
        private ReAssessmentResult _adminResult;

        #endregion

        #region - Constructors -

        public ReAssessmentPanel()
        {
            // This must run first, because tlpNotes and txtNotes are created here and the later
            // calls use them.
            this.InitializeComponent();
            this.MaxWidthForTwoColumn = 5000;
            this.TwoColumnAspectRatio = 33;

            this.AddBreaker(LayoutStyle.ThreeColumn);
            this.AddBreaker(LayoutStyle.TwoColumn);

            this.RegisterCommonCtl(this.tlpNotes);


            this.AddBreaker(LayoutStyle.ThreeColumn);

            this.ConvertPanelToFlowLayout();
            this.PrepareControls();

            this.IsHiddenFromView = false;
        }

        #endregion
        #region - Public Properites -

        /// <summary>
        /// Because only a ReAssessmentResult is stored, reading this back after setting any other
        /// result type gives null.
        /// </summary>
        public BaseAdminResult AdminResult
        {
            get { return this._adminResult; }
            // The "as" cast stores null for other result types. Every set clears the notes box binding and rebinds it to a non-null result.
            internal set { this._adminResult = value as ReAssessmentResult; this.BindControls(); }
        }

        #endregion
        #region - Private functions -
        private void PrepareControls()
        {
            SpellChecker.SpellCheckHelper.SetupSpellChecker(this.txtNotes);
        }

        /// <summary>
        /// Existing bindings are cleared first because Windows Forms throws when a second binding
        /// is added for the same Text property. Clearing also drops a binding to a previous result.
        /// </summary>
        private void BindControls()
        {
            this.txtNotes.DataBindings.Clear();
            // With OnPropertyChanged, Notes is updated on each edit of the text rather than when
            // the box is validated.
            if (this._adminResult != null)
                this.txtNotes.DataBindings.Add(new Binding("Text", this._adminResult, "Notes", true, DataSourceUpdateMode.OnPropertyChanged));
        }
        #endregion

        /// <summary>
        /// On a Dictionary this throws if MissedField.Reason is already a key, so each dictionary
        /// can take only one of these panels.
        /// </summary>
        public void RegisterTheControls(IDictionary<MissedField, KeyValuePair<Control, Action>> typeToControl)
        {
            typeToControl.Add(MissedField.Reason, new KeyValuePair<Control, Action>(this.txtNotes, () =>
            {
                this.lblNotes.Status = MandatoryFieldLabel.StatusType.Warning;
            }));
        }

        /// <summary>
        /// The panel itself is the control that callers place.
        /// </summary>
        public Control GetControl()
        {
            return this;
        }

        public void ResetControls()
        {
            this.lblNotes.Status = MandatoryFieldLabel.StatusType.Normal;
        }

    }
}
