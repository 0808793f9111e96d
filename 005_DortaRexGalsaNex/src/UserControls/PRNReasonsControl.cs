/*
 * Edits an ordered list of PRN reason codes: OnLoad fetches the collection from the main form's
 * ALC and lists it by SeqNo, and the editor buttons add, save, cancel or delete the single reason
 * held in _reason. Saves, deletes and moves are written back by calling Save on the whole
 * collection, keeping the object it returns and rebinding the list. ToggleButtons runs after each
 * state change to enable the editor and move buttons from _reason, the text box and the list
 * selection.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;


namespace DortaRex.GalsaNex.UserControls
{
    public partial class PRNReasonsControl : BaseControl
    {
        /// <summary>
        /// Reason being edited or created; null means nothing is selected, which ToggleButtons
        /// treats as the idle state.
        /// </summary>
        PRNReason _reason;
        /// <summary>
        /// Stays null if no main form instance exists at load; replaced by the object Save returns
        /// after each save.
        /// </summary>
        PRNReasons _reasons;
        

        #region Constructors

        public PRNReasonsControl()
        {
            this.InitializeComponent();

            // Editing stays off until a reason is picked or New is clicked, when ToggleButtons
            // enables it.
            this.tbPRNReason.Enabled = false;
            this.tbPRNReason.Text = null;
        }

        #endregion

        #region Base Overrides

        protected override void OnLoad ( EventArgs e )
        {
            base.OnLoad( e );
            if ( Forms.MainForm.CurrentInstance != null )
            {
                _reasons = Forms.MainForm.CurrentInstance.ALC.GetPRNReasons();
                BindMethodList();
            }

            ToggleButtons();
        }

        #endregion

        #region Event Handlers

        private void OnSaveButtonClicked ( object sender, EventArgs e )
        {
            // The code is written and the edit applied before the length and IsSavable check, so
            // if either fails nothing is saved and _reason stays selected.
            _reason.ReasonCode = this.tbPRNReason.Text.Trim();
            _reasons.ApplyEdit();

            if ( tbPRNReason.Text.Length > 1 && _reasons.IsSavable )
            {
                _reasons = _reasons.Save();
                BindMethodList();

                // Clearing _reason before BindMethod empties the text box and returns the buttons
                // to the idle state.
                _reason = null;
                BindMethod();
            }
        }

        private void OnDeleteButtonClicked ( object sender, EventArgs e )
        {
            if ( _reason != null )
            {
                _reasons.Remove( _reason );
                _reasons.ApplyEdit();

                // If the collection is not savable after the removal, the user is told and nothing
                // is saved.
                if ( _reasons.IsSavable )
                {
                    _reasons = _reasons.Save();
                    BindMethodList();
                    tbPRNReason.Text = String.Empty;
                }
                else
                {
                    DortaRex.GalsaNex.Controls.Forms.MessageBoxOK.ShowObjectCannotBeSaved( "Method List", this.ParentForm );
                }

                _reason = null;
            }
            BindMethod();
        }

        private void OnCancelButtonClicked ( object sender, EventArgs e )
        {
            // A new reason exists only in the collection until saved, so cancelling removes it
            // instead of restoring old values.
            if ( _reason.IsNew )
            {
                _reasons.Remove( _reason );
            }

            _reason.CancelEdit();
            // Falls back to the list's current selection, which may be null.
            _reason = (PRNReason)lbPRNReasons.SelectedItem;
            BindMethod();
        }

        private void OnNewButtonClicked ( object sender, EventArgs e )
        {
            // Add puts a blank reason into the collection; clicking the list or Cancel before
            // saving removes it again.
            _reason = _reasons.Add();

            tbPRNReason.Text = String.Empty;
            ToggleButtons();
            tbPRNReason.Focus();
        }

        void MedDestructionMethodListListBoxClick ( object sender, EventArgs e )
        {
            // Switching to another item discards an unsaved new reason.
            if ( _reason != null && _reason.IsNew )
            {
                _reasons.Remove( _reason );
            }

            if ( lbPRNReasons.Items.Count > 0 )
            {
                _reason = (PRNReason)lbPRNReasons.SelectedItem;
                BindMethod();
            }
        }

        void MethodTextBoxTextChanged ( object sender, EventArgs e )
        {
            ToggleButtons();
        }

        #endregion

        #region Private

        private void ToggleButtons ()
        {
            if ( _reason != null )
            {
                // Save needs more than one non-space character that differs from the stored code;
                // New and Delete stay off while a new reason is pending.
                editorControl.SaveButtonEnable = tbPRNReason.Text.Trim().Length > 1 && _reason.ReasonCode != tbPRNReason.Text;
                editorControl.NewButtonEnable = !_reason.IsNew;
                editorControl.DeleteButtonEnable = !_reason.IsNew;
                editorControl.CancelButtonEnable = _reason.ReasonCode != tbPRNReason.Text;
                tbPRNReason.Enabled = true;
            }
            else
            {
                editorControl.NewButtonEnable = true;
                editorControl.DeleteButtonEnable = false;
                editorControl.CancelButtonEnable = false;
                editorControl.SaveButtonEnable = false;
                tbPRNReason.Enabled = false;
            }

            // Moving needs at least two items, a selection and a loaded collection; the first item
            // cannot go up and the last cannot go down.
            bool buttonsEnabled = lbPRNReasons.Items.Count >= 2 && lbPRNReasons.SelectedItems.Count > 0 && _reasons != null;
            btMoveUp.Enabled = buttonsEnabled;
            btMoveDown.Enabled = buttonsEnabled;

            if ( buttonsEnabled )
            {
                var i = lbPRNReasons.SelectedIndices[0];
                if ( i == 0 )
                {
                    btMoveUp.Enabled = false;
                }
                else if ( i == (lbPRNReasons.Items.Count - 1) )
                {
                    btMoveDown.Enabled = false;
                }
            }

        }

        private void BindMethod ()
        {
            tbPRNReason.Text = _reason != null ? _reason.ReasonCode : string.Empty;
            ToggleButtons();
        }

        private void BindMethodList ()
        {
            // The list is shown in SeqNo order, so a move takes effect by changing SeqNo and
            // rebinding.
            FillObjectListBox( _reasons.OrderBy( r => r.SeqNo ), lbPRNReasons );
        }

        #endregion

        private void btMoveDown_Click ( object sender, EventArgs e )
        {
            MoveSelectedItemInDirection( SelectedIndex, 1 );
        }

        /// <summary>
        /// The move buttons are only enabled while a selection exists, so index 0 is present when
        /// they are clicked.
        /// </summary>
        protected int SelectedIndex => lbPRNReasons.SelectedIndices[0];

        private void btMoveUp_Click ( object sender, EventArgs e )
        {
            MoveSelectedItemInDirection( SelectedIndex, -1 );
        }

        private void MoveSelectedItemInDirection ( int selectedIndex, int direction )
        {
            var prnItem = (PRNReason)lbPRNReasons.Items[selectedIndex + direction];
            var selectedPrnItem = (PRNReason)lbPRNReasons.Items[selectedIndex];

            // Swapping equal SeqNo values would change nothing, so items are bumped first: moving
            // index 2 down with both at 5 raises the neighbour and later items by one, giving 5
            // and 6 before the swap leaves the selected item at 6.
            if( prnItem.SeqNo == selectedPrnItem.SeqNo )
            {
                for ( int i = direction > 0 ? (selectedIndex + direction) : selectedIndex; i < lbPRNReasons.Items.Count; i++ )
                {
                    if ( lbPRNReasons.Items[i] is PRNReason reason )
                    {
                        reason.SeqNo = reason.SeqNo + 1;
                    }
                }
            }
            var tempSeq = prnItem.SeqNo;
            prnItem.SeqNo = selectedPrnItem.SeqNo;
            selectedPrnItem.SeqNo = tempSeq;
            SavePRNReasons();
            BindMethodList();
            // The moved item is reselected at its new position so repeated clicks keep moving it.
            lbPRNReasons.SelectedIndex = selectedIndex + direction;
            lbPRNReasons.Select();
            ToggleButtons();
        }

        private void SavePRNReasons ()
        {
            _reasons.ApplyEdit();
            _reasons = _reasons.Save();
            // Clearing _reason after saving leaves the editor idle.
            _reason = null;
        }

    }
}
