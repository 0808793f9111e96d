/*
 * Shows an unhandled error to the user and logs it in the background. The public DisplayException
 * overloads all funnel into the one that returns a retry flag. That overload marshals itself onto
 * the parent form's thread when needed, starts the background log, and then picks one of three
 * outcomes: a login-expired prompt, a prompt to cancel an offline sync, or this dialog filled from
 * the ErrorInfo. Inside the dialog, the hidden details panel is opened and closed by the toggle
 * state, which Ctrl+D flips, and the form is resized around it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Utils;
using System.Diagnostics;
using Telerik.WinControls.UI;
using Form = System.Windows.Forms.Form;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class ExceptionDialog : SkinnedFormBase
    {
        /// <summary>
        /// The match is by exact runtime type, so a subclass of one of these types still gets the
        /// full error dialog instead of the simple alert box.
        /// </summary>
        private static readonly Type[] informationalErrorTypes = { typeof(Core.Offline.NotSupportedOfflineException), typeof(InformationalException), typeof(NotAuthorizedException) };

        /// <summary>
        /// One static field, reassigned on every display; each worker only reads its own ExInfo
        /// argument.
        /// </summary>
        private static BackgroundWorker _logWorkerThread;
        /// <summary>
        /// Bottom-right corner of the message label, captured after layout; ToggleDetails uses it
        /// as the collapsed size reference.
        /// </summary>
        private Point startRefPoint;

        public ExceptionDialog()
        {
            InitializeComponent();
            startRefPoint = new Point(lblMessage.Right, lblMessage.Bottom);
            // With the button hidden, the details panel can only be toggled through the Ctrl+D
            // handler, which works because KeyPreview is set.
            DetailsToggleButton.Visible = false;
        }

        internal static void DisplayException(ErrorInfo error, Form parentForm)
        {
            bool tmp;
            DisplayException(error, parentForm, System.Threading.Thread.CurrentThread, false, out tmp);
        }

        public static void DisplayException(Exception ex, Form parentForm)
        {
            DisplayException(ex, parentForm, System.Threading.Thread.CurrentThread);
        }

        public static void DisplayException(Exception ex, Form parentForm, System.Threading.Thread exThread)
        {
            DisplayException(ex, parentForm, exThread, false);
        }

        public static void DisplayException(Exception ex, Form parentForm, System.Threading.Thread exThread, bool displayConnTest)
        {
            // These types get a plain alert with only the message; they are neither logged nor
            // shown in this dialog.
            if (Array.IndexOf(informationalErrorTypes, ex.GetType()) >= 0)
            {
                MessageBoxOK.ShowMessageBox("Alert", ex.Message, parentForm, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            else
            {
                bool tmp;
                DisplayException(new ErrorInfo(ex), parentForm, exThread, displayConnTest, out tmp);
            }
        }

        public static void DisplayException(ErrorInfo ex, Form parentForm, System.Threading.Thread exThread, bool displayConnTest)
        {
            bool tmp;
            DisplayException(ex, parentForm, exThread, displayConnTest, out tmp);
        }

        public delegate void DisplayExceptionDelegate(ErrorInfo ex, Form parentForm, System.Threading.Thread exThread, bool displayConnTest);

        /// <summary>
        /// retry becomes true only when the sync-lock prompt is answered with Retry; every other
        /// path leaves it false.
        /// </summary>
        public static void DisplayException(ErrorInfo ex, Form parentForm, System.Threading.Thread exThread, bool displayConnTest, out bool retry)
        {
            retry = false;

            // Marshals through the four-argument delegate and returns at once, so on this path the
            // caller always gets retry false. Logging and display then happen when the queued call
            // runs on the form's thread.
            if (parentForm != null && parentForm.InvokeRequired)
            {
                parentForm.BeginInvoke(new DisplayExceptionDelegate(DisplayException), new object[] { ex, parentForm, exThread, displayConnTest });
                return;
            }
            else
            {
                // Failures while starting the log worker are swallowed so they never stop the
                // error from being shown.
                try
                {
                    _logWorkerThread = new BackgroundWorker();
                    _logWorkerThread.DoWork += _logWorkerThread_DoWork;
                    ExInfo threadInfo = new ExInfo();
                    
                    threadInfo.ex = ex;
                    threadInfo.exThread = exThread;

                    _logWorkerThread.RunWorkerAsync(threadInfo);
                }
                catch
                { }
            }
            // This branch handles an expired session instead of showing the error; it is skipped
            // when a connection test was requested.
            if (!displayConnTest && ex.IsSecurityException && IsUserLoggedOut())
            {
                string message = "Your login to GalsaNex has expired.  Click OK to login again or Cancel to exit the application.";
                // OK opens the login dialog, and only a successful login replaces
                // ApplicationContext.User. Cancel exits the whole application.
                if (MessageBoxOKCancel.ShowMessageBox("Login Expired", message, parentForm, System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.OK)
                {
                    AccessLoginDialog login = new AccessLoginDialog();
                    if (login.ShowDialog(parentForm) == System.Windows.Forms.DialogResult.OK)
                    {
                        ApplicationContext.User = login.LoggedInPrincipal;
                    }
                }
                else
                {
                    System.Windows.Forms.Application.Exit();
                }
            }
            else
            {
                // A lock timeout during an offline update offers the sync prompt instead of the
                // error dialog.
                if (IsSyncingException_Safe(ex))
                {
                    CancelSyncPrompt prompt = new CancelSyncPrompt();
                    retry = (prompt.ShowDialog(parentForm) == System.Windows.Forms.DialogResult.Retry);
                }
                else
                {
                    ExceptionDialog form = new ExceptionDialog();
                    form.ShowDialog(ex, parentForm, exThread, displayConnTest);
                    form.Dispose();
                }
            }
        }

        /// <summary>
        /// Wraps the check so any exception counts as not a sync error.
        /// </summary>
        private static bool IsSyncingException_Safe(ErrorInfo ex)
        {
            try
            {
                return IsSyncingException(ex);
            }
            catch
            { }
            return false;
        }

        private static bool IsSyncingException(ErrorInfo ex)
        {
            try
            {
                if (OfflineMonitor.OfflineEnabled && OfflineMonitor.CurrentMonitor.CurrentlyUpdating)
                {
                    // Walks the whole InnerError chain starting with the outer error itself; the
                    // first lock timeout found is enough.
                    for (ErrorInfo e = ex; e != null; e = e.InnerError)
                    {
                        if (e.IsSqlCeLockTimeoutException)
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            { }
            return false;
        }

        private static bool IsUserLoggedOut()
        {
            return ApplicationContext.User == null || ApplicationContext.User.Identity == null || !ApplicationContext.User.Identity.IsAuthenticated;
        }

        /// <summary>
        /// Fills the controls, plays the system error sound, and shows the dialog modally.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(ErrorInfo ex, Form parentForm, System.Threading.Thread exThread, bool displayConnectionTest)
        {
            DisplayExceptionInfo(ex, exThread, displayConnectionTest);
            System.Media.SystemSounds.Hand.Play();

            // The parent can't own the dialog when it is missing, disposed, or on another thread,
            // so the dialog is shown ownerless and TopMost to stay visible.
            if (parentForm == null || parentForm.InvokeRequired || parentForm.IsDisposed)
            {
                this.TopMost = true;
                return base.ShowDialog();
            }
            else
            {
                return base.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Runs on a pool thread. A logging failure is only written to Trace, because there is no
        /// UI to report it to.
        /// </summary>
        private static void _logWorkerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ExInfo info = (ExInfo)e.Argument;
                ExceptionLoggingCommand.LogException(info.ex, info.exThread, true);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Unable to Log Exception. Error: " + ex.ToString());
            }
        } 

        /// <summary>
        /// Carries the error and its originating thread into the worker through RunWorkerAsync's
        /// single argument.
        /// </summary>
        private class ExInfo
        {
            public ErrorInfo ex;
            public System.Threading.Thread exThread;
        }

        /// <summary>
        /// Any exception here is swallowed, so the dialog still opens with whatever fields were
        /// filled before the failure.
        /// </summary>
        private void DisplayExceptionInfo(ErrorInfo ex, System.Threading.Thread exThread, bool displayConnectionTest)
        {
            try
            {
                lblErrorId.Text = ExceptionLoggingCommand.GetExceptionId(ex, true, false);
                lblMessage.Text = ExceptionLoggingCommand.GetExceptionTitle(ex, true);
                txtErrorDetails.Text = ExceptionLoggingCommand.GetExceptionDetails(ex, exThread);
                // The network test button appears for web errors, or whenever the caller asked for
                // it.
                this.btnTestConnection.Visible = ex.IsWebException || displayConnectionTest;

                // Wrapper exceptions hide the real cause, so a recognised inner cause can replace
                // the title text.
                if (ex.IsCoreDataPortalException || ex.IsTargetInvocationException)
                {
                    if (ex.InnerError != null)
                    {
                        string alternateMessage = GetAlternateErrorMessage(ex);

                        if (!string.IsNullOrEmpty(alternateMessage))
                        {
                            lblMessage.Text = alternateMessage;
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Returns the deadlock text if an error nested beneath the first inner error mentions
        /// "deadlocked". Otherwise, or if the walk throws, it returns null.
        /// </summary>
        private string GetAlternateErrorMessage(ErrorInfo ex)
        {
            try
            {
                ErrorInfo innerEx = ex.InnerError;

                // Moves one level deeper before testing each message, and stops at the innermost
                // error.
                while (innerEx.InnerError != null)
                {
                    innerEx = innerEx.InnerError;

                    if (innerEx.Message.Contains("deadlocked"))
                    {
                        return "Deadlock Error.  Please Retry.";
                    }
                }
            }
            catch
            { }

            return null;
        }

        private void DetailsToggleButton_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            ToggleDetails();
        }

        private void ToggleDetails()
        {
            // Expanded, the reference is the details panel's bottom-right corner, (6+575, 135+247)
            // = (581, 382) from the designer; collapsed, it is the saved message-label corner.
            Point refPoint = DetailsToggleButton.IsChecked ? new Point(pnlDetails.Right, pnlDetails.Bottom) : startRefPoint;
            // Adds the margin between the OK button's right edge and the form's right edge, and
            // the distance from the button's top down to the form's bottom plus 10. The
            // bottom-anchored buttons then sit just past the reference point.
            Size newContentSize = new Size(refPoint.X + (this.Width - this.btnOK.Right), refPoint.Y + (this.Height - this.btnOK.Top) + 10);

            if (DetailsToggleButton.IsChecked)
            {
                DetailsToggleButton.Text = "Hide Details";
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                Size = newContentSize;
                // The panel is anchored on all sides only after the resize, so from then on it
                // stretches when the user resizes the now-sizable form.
                pnlDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                pnlDetails.Visible = true;
            }
            else
            {
                DetailsToggleButton.Text = "Show Details";
                pnlDetails.Visible = false;
                // The anchor drops back to top-left before the form shrinks, so the hidden panel
                // keeps its designer size for the next expand.
                pnlDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                Size = newContentSize;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Clipboard.SetText(txtErrorDetails.Text);
        }

        private void DetailsToggleButton_Click(object sender, EventArgs e)
        {
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            ConnectionCheck check = new ConnectionCheck();
            check.Owner = this;
            check.ShowAndStartTest();
        }

        /// <summary>
        /// Ctrl+D flips IsChecked, which raises ToggleStateChanged and so runs ToggleDetails.
        /// </summary>
        private void ExceptionDialog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.D)
            {
                DetailsToggleButton.IsChecked = !DetailsToggleButton.IsChecked;
            }
        }
    }
}
