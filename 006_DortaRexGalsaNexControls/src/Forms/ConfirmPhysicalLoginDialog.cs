/*
 * Confirms a user's identity by a scanned ID: the dialog subscribes to a scan event receiver,
 * masks the scanned text on screen, and checks it against the expected physical ID. CheckID is the
 * entry point: it builds the dialog, optionally adds a subtitle and a target user, turns off
 * pick-list scanning while the dialog is modal, and returns whether a scan was accepted. A scan
 * arrives either through ItemScannedFirst or, when OK is pressed, from the receiver's scan buffer.
 * Both routes end in CheckScan, which either shows the invalid-credentials label or closes the
 * dialog with OK.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class ConfirmPhysicalLoginDialog : BaseForms.SkinnedFormBase
    {
        #region Declarations

        private readonly IItemScannedEventReceiver _eventReciever;

        /// <summary>
        /// When set, the scan is checked against this user only, and the shortcut through the
        /// logged-in user's PhysicalId is skipped.
        /// </summary>
        private Guid? _userId;
        private string _scannedString;
        /// <summary>
        /// Set only when CheckScan accepts a scan; CheckID returns it after the dialog closes.
        /// </summary>
        private bool _success;

        #endregion

        #region Constructors

        public ConfirmPhysicalLoginDialog(IItemScannedEventReceiver reciever)
        {
            InitializeComponent();

            // Initialize reciever and attach handler.
            _eventReciever = reciever;
            _eventReciever.EnableBarCodeForControl(this);
            _eventReciever.ItemScannedFirst += _eventReciever_ItemScannedFirst;
        }

        private void _eventReciever_ItemScannedFirst(object sender, ScannedItemEventArgs args, ref bool handled)
        {
            if(InvokeRequired)
            {
                // A scan raised off the UI thread is posted back to it. The posted copy of handled
                // can't flow back to the caller, so handled is set true here right away.
                BeginInvoke(new ItemScannedFirstEventHandler(_eventReciever_ItemScannedFirst), sender, args, handled);
                handled = true;
            }
            else
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    // Ignores a scan while the dialog is hidden, for example after a successful
                    // Hide, or when the receiver flags it to stop; handled then stays false.
                    if (!Visible || args == null || args.Stop)
                        return;

                    if (string.IsNullOrEmpty(args.ScannedStringRaw))
                        return;

                    _scannedString = args.ScannedStringRaw;

                    // Shows one ● per character, so a 6-character scan shows ●●●●●●: the length is
                    // visible but the ID is not.
                    lblScanId.Text = "".PadRight(_scannedString.Length, '●');

                    this.Refresh();

                    // Ten 20 ms pauses, about 200 ms in all, pump messages so the masked text is
                    // painted before the check runs.
                    for (int i = 0; i < 10; ++i)
                    {
                        Thread.Sleep(20);
                        Application.DoEvents();
                    }
                    CheckScan();
                    handled = true;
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
        #endregion

        #region Public Properties
        public static bool CheckID(Form parentForm)
        {
            return CheckID(parentForm, null, null);
        }

        public static bool CheckID(Form parentForm, string subTitle, Guid? userId)
        {
            
            var frmPhysicalLogin = new ConfirmPhysicalLoginDialog(ControlsCommon.EventReceiver);

            if (!string.IsNullOrEmpty(subTitle))
            {
                frmPhysicalLogin.Caption = frmPhysicalLogin.Caption + " (" + subTitle + ")";
            }
            
            if (userId.HasValue)
                frmPhysicalLogin._userId = userId;

            try
            {
                // Pick-list scanning is turned back on in finally even if ShowDialog throws.
                // Disposing there also detaches the scan handler.
                MedPass.PickListItemButtonList._scanEnabled = false;
                frmPhysicalLogin.ShowDialog(parentForm);

                return frmPhysicalLogin._success;
            }
            finally
            {
                MedPass.PickListItemButtonList._scanEnabled = true;
                frmPhysicalLogin.Dispose();
            }
        }

        public new bool ShowInTaskbar
        {
            get { return base.ShowInTaskbar; }
            set { base.ShowInTaskbar = value; }
        }
        #endregion

        #region Event Handling
        private void OnOKButtonClick(Object sender, EventArgs e)
        {
            // Takes the buffer whenever it holds text; the stored scan is used only when the
            // buffer is blank. If both are blank, CheckScan reports an invalid scan.
            if (String.IsNullOrWhiteSpace(_scannedString) || !String.IsNullOrWhiteSpace(_eventReciever.ScanBuffer))
            {
                _scannedString = _eventReciever.ScanBuffer;
            }
            CheckScan();
        }

        private void CheckScan()
        {
            if (String.IsNullOrEmpty(_scannedString) || !CheckCredentials(_scannedString))
            {
                DisplayInvalidScan();
            }
            else
            {
                DialogResult = DialogResult.OK;
                _success = true;
                // Detaching before Hide and Close keeps later scans from reaching an already
                // accepted dialog.
                _eventReciever.ItemScannedFirst -= _eventReciever_ItemScannedFirst;
                Hide();
                Close();
            }
        }
        private void DisplayInvalidScan()
        {
            System.Media.SystemSounds.Hand.Play();
            lblInvalidCredentials.Visible = true;
        }

        private bool CheckCredentials(string scanId)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                var scannedValue = PrepareScannedValue(scanId);

                // With no explicit user, a case-insensitive match on the logged-in user's
                // PhysicalId passes locally. Any other case goes to CheckPhysicalID for the given
                // user or the logged-in user's ContactGUID.
                if (UserIdentity.LoggedInUser != null && !_userId.HasValue &&
                    UserIdentity.LoggedInUser.PhysicalId != null &&
                    UserIdentity.LoggedInUser.PhysicalId.Equals(scannedValue,
                                                                StringComparison.CurrentCultureIgnoreCase))
                    return true;

                return UserPrincipal.CheckPhysicalID(_userId ?? UserIdentity.LoggedInUser.ContactGUID,
                                                 PrepareScannedValue(scanId));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private static string PrepareScannedValue(string source)
        {
            // Trims whitespace, then any outer '~' and '|' characters: " ~|AB12|~ " becomes
            // "AB12".
            return source.Trim().Trim(new char[] { '~', '|' });
        }

        protected override bool ProcessDialogChar(char charCode)
        {
            // Forwards each typed character to the receiver so that its scan buffer fills, which
            // OnOKButtonClick reads later.
            if (_eventReciever != null)
                _eventReciever.HandleKeyPress(charCode, false);

            return base.ProcessDialogChar(charCode);
        }
        #endregion

    }
}
