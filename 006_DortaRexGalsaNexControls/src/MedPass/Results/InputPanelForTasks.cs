/*
 * A result-entry panel for treatment tasks: the constructor builds the column layout around the
 * result row, and setting AdminResult binds the result drop-down's Text to that object's
 * CompletionResults, with choices taken from the cached PRN results. The IPanelExtention members
 * register the drop-down under the TaskResult missed field with an action that turns its label to
 * warning, and ResetControls returns the label to normal.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public partial class InputPanelForTasks : FlexibleColumnLayout, IPanelExtention
    {
        private TreatmentTaskResult _adminResult;

        public InputPanelForTasks()
        {
            InitializeComponent();
            RegisterCommonCtl( tlpResult );

            AddBreaker( LayoutStyle.ThreeColumn );
            AddBreaker( LayoutStyle.TwoColumn );
            AddBreaker( LayoutStyle.ThreeColumn );
            ConvertPanelToFlowLayout();

            RememberControlAvailability( tlpResult, true );
            IsHiddenFromView = false;
        }

        public TreatmentTaskResult AdminResult
        {
            get { return _adminResult; }
            set
            {
                _adminResult = value;
                BindControls();
            }
        }

        private void BindControls()
        {
            // Clearing first keeps an earlier result object from staying bound; a null result
            // leaves the drop-down unbound.
            cbResult.DataBindings.Clear();
            if( _adminResult == null ) return;

            cbResult.DisplayMember = "ResultCode";
            cbResult.FormattingEnabled = true;
            cbResult.DataSource = DataCache.GetPRNResults( ControlsCommon.ALC );
            // Setting -1 clears any selection that assigning the data source made, before the Text
            // binding is added.
            cbResult.SelectedIndex = -1;
            cbResult.DataBindings.Add( "Text", _adminResult, "CompletionResults" );
        }

        private void UpdateUI( TreatmentExceptionInfo exception )
        {
            // The result row shows for a null exception or a dummy item, and hides otherwise.
            tlpResult.Visible = exception?.IsDummyItem ?? true;
        }

        #region IPanelExtention Members

        public void RegisterTheControls( IDictionary<Enums.MissedField, KeyValuePair<Control, Action>> typeToControl )
        {
            typeToControl.Add( Enums.MissedField.TaskResult,
                               new KeyValuePair<Control, Action>( cbResult, () => lblResult.Status = MandatoryFieldLabel.StatusType.Warning ) );
        }

        public Control GetControl()
        {
            return this;
        }

        public void ResetControls()
        {
            lblResult.Status = MandatoryFieldLabel.StatusType.Normal;
        }

        #endregion
    }
}
