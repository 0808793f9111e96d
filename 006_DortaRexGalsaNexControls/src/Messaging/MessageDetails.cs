/*
 * Shows one message's sender, recipient, subject, dates and body, and offers reply, reply-all,
 * forward, print, delete and mark-as-read actions on it. Assigning the Message property fills the
 * labels and text box and decides which buttons are enabled from who the logged-in user is and
 * whether the control is offline; SetOfflineState re-applies the same rules when the offline state
 * changes. Each action works on the stored message, shows any exception in a dialog, and restores
 * the cursor afterwards. Parents learn of mark-read and delete through the two events.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business.Security;
using Telerik.WinControls;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Messaging
{
    public partial class MessageDetails : BaseControls.Base
    {
        /// <summary>
        /// The message currently shown; null means nothing is displayed, and the button rules all
        /// read from it.
        /// </summary>
        private DortaRex.GalsaNex.Objects.ReadOnly.Messaging.MessageInfo _message;

        /// <summary>
        /// Raised after the Mark as Read click, so a parent can refresh its list.
        /// </summary>
        public event EventHandler MessageMarkedRead;
        /// <summary>
        /// Raised only after Delete returns without throwing.
        /// </summary>
        public event EventHandler MessageDeleted;

        public MessageDetails()
        {
            InitializeComponent();

            // A width of 0 leaves the width unlimited, while the height is capped at four text
            // lines plus 2 pixels (a 13-pixel font gives 54). Longer recipient text is cut with an
            // ellipsis, and the full text is shown by the hover tooltip.
            lblTo.MaximumSize = new System.Drawing.Size(0, lblTo.Font.Height*4 + 2);
            lblTo.AutoEllipsis = true;
        }

        public DortaRex.GalsaNex.Objects.ReadOnly.Messaging.MessageInfo Message
        {
            set
            {
                _message = value;
                // A null message blanks every field and disables all six buttons.
                if (_message == null)
                {
                    MessageTextBox.Text = string.Empty;
                    lblSentDate.Text = lblRecDate.Text = lblFrom.Text = lblTo.Text = lblSubject.Text = string.Empty;

                    btnMarkRead.Enabled = ReplyButton.Enabled = btnReplyAll.Enabled = btnForward.Enabled = btnPrint.Enabled = btnDelete.Enabled = false;
                }
                else
                {
                    // Offered only when the message is not yet received and the logged-in user is
                    // its recipient; Visible and Enabled are set together.
                    btnMarkRead.Visible = btnMarkRead.Enabled = (!_message.IsReceived && _message.ToContactId == UserIdentity.LoggedInUser.ContactId);
                    // Loads the full body before MessageText is read on the next line.
                    _message.LoadFullMessageText();

                    MessageTextBox.Text = _message.MessageText;
                    lblSentDate.Text = _message.DateSent.ToShortDateString() + " " + _message.DateSent.ToShortTimeString();
                    lblFrom.Text = _message.SenderName + " of " + _message.SenderOrganizationName;
                    lblTo.Text = _message.RecipientName + " of " + _message.RecipientOrganizationName;
                    lblSubject.Text = _message.Subject;
                    // A received date equal to the SQL Server minimum date counts as not received,
                    // so both the value and its caption are hidden.
                    if (_message.DateReceived == System.Data.SqlTypes.SqlDateTime.MinValue.Value)
                    {
                        lblRecDate.Visible = false;
                        DateReceivedLabel.Visible = false;
                    }
                    else
                    {
                        lblRecDate.Visible = true;
                        lblRecDate.Text = _message.DateReceived.ToShortDateString() + " " + _message.DateReceived.ToShortTimeString();
                        DateReceivedLabel.Visible = true;
                    }

                    // Replying to a message you sent yourself is blocked, as is every server
                    // action while offline.
                    ReplyButton.Enabled = !_offline && _message.FromContactId != UserIdentity.LoggedInUser.ContactId;
                    // Reply All needs several recipients, at least one of them someone other than
                    // the logged-in user.
                    btnReplyAll.Enabled = !_offline && _message.MultipleRecipients && _message.RecipientList.Any(g => g != UserIdentity.LoggedInUser.ContactGUID);
                    btnDelete.Enabled = !_offline && _message.ToContactId == UserIdentity.LoggedInUser.ContactId;

                    btnForward.Enabled = btnPrint.Enabled = !_offline;
                }
            }
        }

        private void ReplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // The using block disposes the modal dialog when it closes; the reply is built
                // before the dialog opens, so a failure there is caught below.
                using (var newMessageDlg = new NewMessageDlg() { Message = _message.Reply() })
                {
                    newMessageDlg.ShowDialog(ParentForm);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor never sticks.
                Cursor = Cursors.Default;
            }
        }

        public override void SetOfflineState(bool offline)
        {
            // Folds offline and no-message into one flag, so either case disables every button
            // below. Unlike the Message setter, this changes only Enabled, never the Mark as Read
            // button's visibility.
            bool hasMessage = !offline && _message != null;
            ReplyButton.Enabled = hasMessage && _message.FromContactId != UserIdentity.LoggedInUser.ContactId;
            btnMarkRead.Enabled = hasMessage && !_message.IsReceived && _message.ToContactId == UserIdentity.LoggedInUser.ContactId;
            btnReplyAll.Enabled = hasMessage && _message.MultipleRecipients && _message.RecipientList.Any(g => g != UserIdentity.LoggedInUser.ContactGUID);
            btnDelete.Enabled = hasMessage && _message.ToContactId == UserIdentity.LoggedInUser.ContactId;
            btnForward.Enabled = btnPrint.Enabled = hasMessage;
            base.SetOfflineState(offline);
        }

        private void btnMarkRead_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (_message != null)
                {
                    _message.MarkRead();
                }
                // Disabled whether or not a message was present, and the event is still raised.
                btnMarkRead.Enabled = false;

                if (MessageMarkedRead != null)
                {
                    MessageMarkedRead(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnReplyAll_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                using (var newMessageDlg = new NewMessageDlg() { Message = _message.ReplyAll() })
                {
                    newMessageDlg.ShowDialog(ParentForm);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                using (var newMessageDlg = new NewMessageDlg() { Message = _message.Forward() })
                {
                    newMessageDlg.ShowDialog(ParentForm);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a message is shown and the user answers Yes.
            if (_message != null && MessageBoxYesNo.ShowMessageBox("Confirm Delete",
                "Are you sure you want to permanently delete this message?", ParentForm,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // If Delete throws, the event is skipped and the error is shown instead.
                    _message.Delete();
                    if (MessageDeleted != null)
                    {
                        MessageDeleted(this, new EventArgs());
                    }
                }
                catch (Exception ex)
                {
                    ExceptionDialog.DisplayException(ex, ParentForm);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Reloads the full body so the printout has the complete text.
                _message.LoadFullMessageText();
                using (var pd = new MessagePrintDocument(_message))
                using (var pdo = new PrintDialog() { UseEXDialog=true, Document = pd })
                {
                    // Printing happens only when the print dialog returns OK; the document and
                    // dialog are disposed either way.
                    if (pdo.ShowDialog(ParentForm) == DialogResult.OK)
                    {
                        pd.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void lblTo_MouseHover(object sender, EventArgs e)
        {
            // Shows the whole To text, which may be cut short by the label's height cap.
            toolTip1.ToolTipTitle = "To";
            toolTip1.Show(lblTo.Text, lblTo);
        }
    }
}
