/*
 * Loads the user by contact GUID, fills the question list from PasswordResetQuestionList with the
 * user's current question preselected and the e-mail box prefilled, then waits for one of two
 * buttons. Save checks the inputs, writes them to the loaded User, checks its rules and saves,
 * closing the dialog with OK only on success. Remind Me Later stores a date preference and closes
 * with Cancel.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Forms
{
    /// <summary>
    /// Asked at sign-in of a user who lacks what a self-service password reset needs: the security
    /// question and its answer, and the e-mail address the reset is sent to. Save stores them on
    /// the user; Remind Me Later puts the question off for a week.
    /// </summary>
    public class SecurityContactPreferences : SkinnedFormBase
    {
        private const int RemindLaterDays = 7;
        /// <summary>
        /// The one User object this dialog edits and saves; values written by a failed Save stay on
        /// it until the next attempt.
        /// </summary>
        private readonly User _user;
        private readonly ComboBox cbQuestion;
        private readonly TextBox tbAnswer;
        private readonly TextBox tbEmail;

        public SecurityContactPreferences(Guid contactGuid)
        {
            _user = User.Get(contactGuid);

            Caption = "Password Reset Information";
            ClientSize = new Size(460, 280);
            var lblInfo = new Label
            {
                Text = "So that you can reset a forgotten password yourself, choose a security question, give its answer and your e-mail address.",
                Location = new Point(12, 10),
                Size = new Size(436, 36)
            };
            // DropDownList lets only listed questions be chosen; the user cannot type one.
            cbQuestion = new ComboBox { Location = new Point(110, 54), Size = new Size(338, 22), DropDownStyle = ComboBoxStyle.DropDownList };
            tbAnswer = new TextBox { Location = new Point(110, 86), Size = new Size(338, 22) };
            tbEmail = new TextBox { Location = new Point(110, 118), Size = new Size(338, 22), Text = _user.EMailAddress };
            var btnSave = new Button { Text = "Save", Location = new Point(162, 180), Size = new Size(90, 30) };
            // This button's DialogResult closes a modal dialog with Cancel after its Click handler
            // has stored the reminder date; Save has no DialogResult, so the dialog stays open
            // until OnSaveClick sets OK.
            var btnLater = new Button { Text = "Remind Me Later", Location = new Point(258, 180), Size = new Size(110, 30), DialogResult = DialogResult.Cancel };
            btnSave.Click += OnSaveClick;
            // The value is the date seven days after today written as yyyy-MM-dd, with no time
            // part.
            btnLater.Click += (s, e) => UpdateUserPreferenceCommand.SetUserPreference(UserPreferenceHelper.IGNORE_RESET_DATE,
                DateTime.Today.AddDays(RemindLaterDays).ToString("yyyy-MM-dd"));
            contentPanel.Controls.AddRange(new Control[]
            {
                lblInfo,
                new Label { Text = "Question:", Location = new Point(12, 57), AutoSize = true }, cbQuestion,
                new Label { Text = "Answer:", Location = new Point(12, 89), AutoSize = true }, tbAnswer,
                new Label { Text = "E-mail:", Location = new Point(12, 121), AutoSize = true }, tbEmail,
                btnSave, btnLater
            });
            AcceptButton = btnSave;
            // As CancelButton, Esc clicks Remind Me Later, so dismissing with Esc also postpones
            // the prompt; Enter runs Save through AcceptButton.
            CancelButton = btnLater;

            foreach (var question in PasswordResetQuestionList.Get())
            {
                cbQuestion.Items.Add(question);
                // When no listed question's GUID matches the user's stored id, nothing is selected
                // and Save refuses until one is chosen.
                if (question.GUID == _user.PasswordResetQuestionId)
                    cbQuestion.SelectedItem = question;
            }
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            var question = cbQuestion.SelectedItem as PasswordResetQuestionInfo;
            // Answer and e-mail are judged after trimming, so whitespace alone counts as empty; a
            // question whose GUID is Guid.Empty counts as no choice.
            if (question == null || question.GUID == Guid.Empty || tbAnswer.Text.Trim().Length == 0 || tbEmail.Text.Trim().Length == 0)
            {
                MessageBoxOK.ShowMessageBox("Password Reset Information", "Choose a question and fill in its answer and your e-mail address.", this, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                // The trimmed values go onto the User before IsValid is read, so its rule check
                // sees the new values.
                _user.PasswordResetQuestionId = question.GUID;
                _user.PasswordResetAnswer = tbAnswer.Text.Trim();
                _user.EMailAddress = tbEmail.Text.Trim();
                if (!_user.IsValid)
                {
                    // A mistyped e-mail address: the user's own rule says so, and nothing is stored
                    // (Save stores the answer before it checks the rules).
                    MessageBoxOK.ShowObjectCannotBeSaved(_user, "User", this);
                    return;
                }
                _user.Save();
                // Setting DialogResult closes the modal dialog with OK; an exception from Save
                // skips this and leaves the dialog open after the error dialog.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
