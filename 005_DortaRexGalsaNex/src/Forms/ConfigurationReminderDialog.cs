/*
 * Shows a reminder about a configuration option, with an action button and a drop-down of delays.
 * Callers set the message and button caption through SetNotification and SetCaptionForActionButton
 * before showing it. The action button closes the dialog with OK through its designer-set result.
 * Each delay item records its choice and closes with Cancel, so after a Cancel result the caller
 * reads WhenRaiseNextTime.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Utilities;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Forms
{
    /// <summary>
    /// Form used to remind the user about a configuration option
    /// </summary>
    public partial class ConfigurationReminderDialog : SkinnedFormBase
    {
        #region Constructor
        public ConfigurationReminderDialog(bool showInThreeMonthsInsteadOfNever = false)
        {
            InitializeComponent();
            // Exactly one of the "never" and "three months" items is shown; the default of false
            // shows "never" and hides "three months".
            miNeverRemindMeAgain.Visibility = showInThreeMonthsInsteadOfNever ? Telerik.WinControls.ElementVisibility.Collapsed : Telerik.WinControls.ElementVisibility.Visible;
            miRemindInThreeMonths.Visibility = showInThreeMonthsInsteadOfNever ? Telerik.WinControls.ElementVisibility.Visible : Telerik.WinControls.ElementVisibility.Collapsed;
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Keeps the enum's default value unless a delay item is clicked, for example when the
        /// dialog closes through the action button.
        /// </summary>
        private WhenRaiseNextTime _whenRaiseNextTime;
        #endregion

        #region Properties
        /// <summary>
        /// Indicates the reminder option chosen by the user
        /// </summary>
        public WhenRaiseNextTime WhenRaiseNextTime
        {
            get { return _whenRaiseNextTime; }
        }
        #endregion

        #region Methods


        public void SetNotification(string text)
        {
            lblText.Text = text;
        }

        public void SetCaptionForActionButton(string text)
        {
            btnEnable.Text = text;
        }

        #endregion

        #region Event Handlers

        private void btnRemindLater_Click(object sender, EventArgs e)
        {
            // Opens the list of delays when the button itself is clicked, not only its arrow.
            btnRemindLater.ShowDropDown();
        }

        private void miNeverRemindMeAgain_Click(object sender, EventArgs e)
        {
            // Each item handler records its choice before setting DialogResult, because setting it
            // closes the modal dialog.
            _whenRaiseNextTime = WhenRaiseNextTime.NeverRemind;
            this.DialogResult = DialogResult.Cancel;
        }

        private void miRemindOnNextWeek_Click(object sender, EventArgs e)
        {
            _whenRaiseNextTime = WhenRaiseNextTime.NextWeek;
            this.DialogResult = DialogResult.Cancel;
        }

        private void miRemindInThreeMonths_Click(object sender, EventArgs e)
        {
            _whenRaiseNextTime = WhenRaiseNextTime.InThreeMonths;
            this.DialogResult = DialogResult.Cancel;
        }

        private void miRemindInThreeDays_Click(object sender, EventArgs e)
        {
            _whenRaiseNextTime = WhenRaiseNextTime.InThreeDays;
            this.DialogResult = DialogResult.Cancel;
        }

        private void miRemindTomorrow_Click(object sender, EventArgs e)
        {
            _whenRaiseNextTime = WhenRaiseNextTime.Tomorrow;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
