/*
 * Drives a signature pad that also has a fingerprint reader. It switches the pad's display between
 * signature, question, enrollment and verification screens, and runs fingerprint capture through
 * the DPUruNet SDK. Enrollment gathers captured samples into one enrollment template, which is
 * kept as XML in FingerPrint. Verification compares one new capture against the template
 * deserialized from that XML. Captures finish on reader callbacks, which pass their result through
 * private events to handlers that move onto the display's UI thread and then close the parent form
 * or leave it open for restart or skip. A shared _reset flag records reader failures so that the
 * next reader access enumerates devices again instead of reusing the failed one.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Controls.Forms;
using DPUruNet;
namespace DortaRex.GalsaNex.Controls.Biometrics
{
    public class TF_LBK464_HSB_R : BaseTopazDevice, IFingerPrint
    {
        /// <summary>
        /// Button caption shown on the skip button in every mode except enrollment.
        /// </summary>
        private const string SKIPFINGERPRINT = "Skip Fingerprint";
        /// <summary>
        /// Caption that replaces the skip button text while in Enroll mode.
        /// </summary>
        private const string SKIPENROLL = "Skip Enroll";

        /// <summary>
        /// Carries a verification result from the capture callback to FingerprintCompleted, which
        /// the constructor subscribes.
        /// </summary>
        private delegate void FingerprintValidation(CompareResult result);
        private event FingerprintValidation OnFingerprintVerificationCompleted;

        /// <summary>
        /// Carries the enrollment result code from the capture callback to EnrollmentCompleted,
        /// which the constructor subscribes.
        /// </summary>
        private delegate void EnrollCompletedHandler(Constants.ResultCode result);
        private event EnrollCompletedHandler OnEnrollmentCompleted;

        private bool _isInFingerprintMode;
        /// <summary>
        /// Reader list from the last enumeration; it is refreshed when no reader is held or when
        /// the list is found empty.
        /// </summary>
        private ReaderCollection _readers;
        /// <summary>
        /// Reader used for all captures. It can be null, and CurrentReader resolves it lazily, so
        /// use that property rather than this field when a reader is required.
        /// </summary>
        private Reader _reader;
        /// <summary>
        /// Set by any reader, capture or conversion failure. When set, CancelCaptureAndCloseReader
        /// drops _reader so the next CurrentReader call picks a fresh device. OpenReader clears it.
        /// </summary>
        private bool _reset;
        /// <summary>
        /// Serialized enrollment template; kept in step with _fingerPrintFmd through the
        /// FingerPrint setter or by the enrollment callback setting both.
        /// </summary>
        private string _fingerPrint = string.Empty;
        /// <summary>
        /// Deserialized template that verification compares against; null when no usable template
        /// exists.
        /// </summary>
        private Fmd _fingerPrintFmd;
        /// <summary>
        /// JPEG bytes of the last enrollment sample, filled only when CaptureImageBytes is true.
        /// </summary>
        private byte[] _fingerPrintImage = new byte[] { };

        /// <summary>
        /// Enrollment samples gathered across successive capture callbacks; cleared at the start of
        /// enrollment and after each attempt to build a template.
        /// </summary>
        private readonly List<Fmd> _preenrollmentFmds = new List<Fmd>();

        public TF_LBK464_HSB_R()
        {
            // The assignments below rely on _display being set first, because the
            // IsInFingerprintMode setter writes to its clear button.
            _display = Display as TopazDisplay;
            IsAllowSignatureOverride = true;
            IsInFingerprintMode = false;
            EnrollOnStartup = false;
            FingerprintOnStartup = false;
            CaptureImageBytes = false;
            IsFingerprintValidated = false;
            IsFingerprintJustEnrolled = false;

            if (_display != null)
            {
                _display.btnSkipBiometric.Click += btnSkipBiometric_Click;
            }

            // Wire the private completion events to their UI-thread handlers before any capture
            // can raise them.
            OnEnrollmentCompleted += EnrollmentCompleted;
            OnFingerprintVerificationCompleted += FingerprintCompleted;

            // The first enumerated reader is used; if none is attached, _reader stays null until
            // CurrentReader finds one or throws.
            _readers = ReaderCollection.GetReaders();
            if (_readers != null && _readers.Count > 0)
            {
                _reader = _readers[0];
            }
        }

        public bool IsAllowSignatureOverride
        {
            get; set;
        }

        public bool IsFingerprintJustEnrolled
        {
            get; set;
        }

        public bool IsFingerprintValidated
        {
            get; set;
        }

        /// <summary>
        /// Setting this also rebuilds the template used for comparison. An empty value, or XML that
        /// fails to deserialize, leaves the template null, while the string itself is still stored
        /// as given.
        /// </summary>
        public string FingerPrint
        {
            get
            {
                return _fingerPrint;
            }
            set
            {
                _fingerPrint = value;
                try
                {
                    _fingerPrintFmd = string.IsNullOrEmpty(value) ?
                        null : Fmd.DeserializeXml(value);
                }
                catch (Exception)
                {
                    _fingerPrintFmd = null;
                }
            }
        }

        public byte[] FingerPrintImage
        {
            get { return _fingerPrintImage; }
        }

        public bool IsInFingerprintMode
        {
            get
            {
                return _isInFingerprintMode;
            }
            set
            {
                _isInFingerprintMode = value;
                // The clear button applies only to signatures, so it is hidden whenever
                // fingerprint mode is on.
                _display.btnClear.Visible = !_isInFingerprintMode;
            }
        }

        public bool EnrollOnStartup
        {
            get; set;
        }


        public bool FingerprintOnStartup
        {
            get; set;
        }

        public bool CaptureImageBytes
        {
            get; set;
        }

        /// <summary>
        /// The setter first resets the common controls (hides save and clear, shows skip with its
        /// default caption) and then applies the mode-specific settings, so every mode starts from
        /// the same baseline.
        /// </summary>
        public override SignaturePadMode Mode
        {
            get
            {
                return base.Mode;
            }
            set
            {
                // Records the requested mode before the switch; for Signature and Question the
                // base Mode setter then runs as well.
                SignaturePadMode = value;
                _display.lblQuestion.Font = GuiQuestionFont;
                _display.btnSave.Visible = false;
                _display.btnClear.Visible = false;
                _display.btnSkipBiometric.Text = SKIPFINGERPRINT;
                _display.btnSkipBiometric.Visible = true;
                switch (value)
                {
                    case SignaturePadMode.Enroll:
                        IsInFingerprintMode = true;
                        _display.lblQuestion.WordWrap = true;
                        _display.btnSkipBiometric.Text = SKIPENROLL;
                        // When a CancelEnrollment handler is attached, the skip button is hidden
                        // during enrollment.
                        _display.btnSkipBiometric.Visible = CancelEnrollment == null;
                        break;
                    case SignaturePadMode.Fingerprint:
                        IsInFingerprintMode = true;
                        _display.lblQuestion.WordWrap = true;
                        break;
                    case SignaturePadMode.Question:
                        base.Mode = value;
                        break;
                    default:
                        IsInFingerprintMode = false;
                        // Any mode not handled above falls back to a signature screen with
                        // fingerprint mode off.
                        base.Mode = SignaturePadMode.Signature;
                        break;
                }
                _display.Refresh();
            }
        }

        /// <summary>
        /// For the base device this returns the base result. In fingerprint mode with tablet model
        /// 11, it also requires at least one fingerprint reader and enumerates readers again when
        /// the held list is empty.
        /// </summary>
        public override bool IsDeviceConnected
        {
            get
            {
                bool baseConnected = base.IsDeviceConnected;
                int modelNo = _display.sigPlusNET1.TabletModelNumber();
                int firmWare = _display.sigPlusNET1.GetFirmwareRevision();
                int comm = _display.sigPlusNET1.GetServerTabletType();
                bool commOK = _display.sigPlusNET1.GetTabletComTest();
                int xsize = _display.sigPlusNET1.GetTabletLogicalXSize();
                int ysize = _display.sigPlusNET1.GetTabletLogicalYSize();
                int res = _display.sigPlusNET1.GetTabletResolution();
                string vers = _display.sigPlusNET1.GetVersionString();
                string name = _display.sigPlusNET1.ProductName;
                string product = _display.sigPlusNET1.ProductVersion;
                int tabSerial = _display.sigPlusNET1.TabletSerialNumber();

                if (IsInFingerprintMode && modelNo == 11)
                {
                    if (_readers != null && _readers.Count == 0)
                    {
                        _readers = ReaderCollection.GetReaders();

                        if (_readers != null && _readers.Count == 0)
                        {
                            Trace.WriteLine(string.Format("Biometric model# {0}", modelNo));
                            Trace.WriteLine("Biometric Firmward Version: " + _display.sigPlusNET1.GetFirmwareRevision());
                        }
                    }

                    return baseConnected && _readers != null && _readers.Count > 0;
                }

                return baseConnected;
            }
        }

        /// <summary>
        /// Starts collecting samples for a new template. When offline, it switches to signature
        /// capture and returns without touching the reader.
        /// </summary>
        public void Enroll()
        {
            if (OfflineMonitor.CurrentlyOffline)
            {
                Mode = SignaturePadMode.Signature;
                SetInfoLabel("Currently Offline, Enrollment not possible, request signature", Color.Red);
                return;
            }

            Mode = SignaturePadMode.Enroll;
            IsFingerprintValidated = false;
            _fingerPrintImage = new byte[] { };

            Reset(1);

            // The label is chosen before FingerPrint is cleared below, because clearing it also
            // nulls _fingerPrintFmd and the message would then always say no fingerprint is on
            // file.
            SetInfoLabel(_fingerPrintFmd == null ? "No fingerprint on file, Starting Enrollment Process" :
                "Starting Enrollment Process", Color.Blue);

            FingerPrint = string.Empty;

            WriteText("Hold the same finger onto the reader for 1 second, then remove. Repeat until Accepted is displayed.");

            ClearHotSpots();

            // Clear preenrollment list
            _preenrollmentFmds.Clear();

            // CurrentReader throws if no reader can be found. A non-success status triggers one
            // attempt to open the reader; if that fails, the fault is shown and GetStatus is
            // called.
            Constants.ResultCode result = CurrentReader.GetStatus();
            if (result != Constants.ResultCode.DP_SUCCESS)
            {
                if (!OpenReader())
                {
                    SetInfoLabel("Reader Communication Fault: " + result, Color.Red);
                    GetStatus();
                    return;
                }
            }

            // Each capture that follows arrives in OnEnrollmentCaptured, which keeps restarting
            // nothing itself. Further samples come from the reader's ongoing asynchronous capture.
            StartCaptureAsync(OnEnrollmentCaptured);
        }

        /// <summary>
        /// Verifies against the stored template. With no stored template, it falls through to
        /// enrollment instead.
        /// </summary>
        public void StartFingerprint()
        {

            if (string.IsNullOrEmpty(FingerPrint))
            {
                Enroll();
                return;
            }

            Mode = SignaturePadMode.Fingerprint;
            IsFingerprintValidated = false;
            // Clearing EnrollOnStartup keeps a later Engage call from starting enrollment instead
            // of verification.
            EnrollOnStartup = false;
            Reset(1);
            SetInfoLabel("Request user to present their finger to the reader.", Color.Blue);
            Question.Buttons.Clear();
            ClearHotSpots();

            WriteText("Press your finger onto the reader for 1 second, then remove.");

            Constants.ResultCode result = CurrentReader.GetStatus();
            if (result != Constants.ResultCode.DP_SUCCESS)
            {
                if (!OpenReader())
                {
                    SetInfoLabel("Reader Communication Fault: " + result, Color.Red);
                    GetStatus();
                    return;
                }
            }

            // The single capture result is compared in OnFingerprintCaptured.
            StartCaptureAsync(OnFingerprintCaptured);

        }

        public override void Dispose()
        {
            if (_reader != null)
            {
                _reader.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Starts listening
        /// </summary>
        public override void StartBiometricRead()
        {
            // Signature capture is chosen when fingerprint mode is off, when only a signature is
            // wanted, or when both are wanted and the fingerprint has already passed. Every other
            // case starts verification, or enrollment when no template is stored.
            if (!IsInFingerprintMode ||
                TypeOfBiometric == BiometricToCollect.Signature ||
                (TypeOfBiometric == BiometricToCollect.SignatureAndFingprint && IsFingerprintValidated))
            {
                Mode = SignaturePadMode.Signature;
            }
            else
            {
                StartFingerprint();
            }
        }

        /// <summary>
        /// For fingerprint types, restart reruns the fingerprint step; because Mode is set to
        /// Fingerprint first, StartBiometricRead takes the verification branch. Other types use the
        /// base restart.
        /// </summary>
        public override void btnRestart_Click(object sender, EventArgs e)
        {
            switch (TypeOfBiometric)
            {
                case BiometricToCollect.Fingerprint:
                case BiometricToCollect.SignatureAndFingprint:
                    Mode = SignaturePadMode.Fingerprint;
                    IsInFingerprintMode = true;
                    StartBiometricRead();
                    break;
                default:
                    base.btnRestart_Click(sender, e);
                    break;
            }
        }

        public override void Engage(object value = null)
        {
            // Only the three listed biometric types start anything; any other value leaves the pad
            // unchanged.
            switch (TypeOfBiometric)
            {
                case BiometricToCollect.Signature:
                    base.Engage();
                    break;
                case BiometricToCollect.Fingerprint:
                case BiometricToCollect.SignatureAndFingprint:
                    if (EnrollOnStartup)
                    {
                        // A pending question is shown first; enrollment or verification does not
                        // start until a later call.
                        if (Question != null && !string.IsNullOrEmpty(Question.Question))
                        {
                            Mode = SignaturePadMode.Question;
                            return;
                        }
                        Enroll();
                    }
                    else
                    {
                        if (Question != null && !string.IsNullOrEmpty(Question.Question))
                        {
                            Mode = SignaturePadMode.Question;
                            return;
                        }
                        StartFingerprint();
                    }
                    break;
            }
        }

        /// <summary>
        /// During enrollment or verification, when a secondary biometric override is allowed and
        /// more than a signature is wanted, skip just switches to signature capture and leaves the
        /// form open.
        /// </summary>
        public void btnSkipBiometric_Click(object sender, EventArgs e)
        {
            if (Mode == SignaturePadMode.Fingerprint ||
                Mode == SignaturePadMode.Enroll)
            {
                if (TypeOfBiometric != BiometricToCollect.Signature &&
                    SignaturePad.AllowSecondaryBiometricOverride)
                {
                    Mode = SignaturePadMode.Signature;
                    return;
                }
            }

            if (Display.ParentForm != null)
            {
                // A CancelEnrollment handler can set Cancel to close the form with Cancel before
                // any confirmation prompt.
                if (CancelEnrollment != null)
                {
                    CancelEventArgs cancel = new CancelEventArgs(false);
                    CancelEnrollment(sender, cancel);

                    if (cancel.Cancel)
                    {
                        Display.ParentForm.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }

                // The {0} placeholder is filled with the biometric that would be skipped, or with
                // both when the override is allowed.
                string message = "Do you wish to continue the transaction without a {0} ?";

                if (SignaturePad.AllowSecondaryBiometricOverride)
                {
                    message = string.Format(message, "Fingerprint or Signature");
                }
                else
                {
                    message = string.Format(message, TypeOfBiometric ==
                            BiometricToCollect.Fingerprint ? "Fingerprint" : "Signature");
                }

                DialogResult result = MessageBoxYesNo.ShowMessageBox("Skip Acknowledgement",
                    message, Display.ParentForm);
                // A Cancel answer leaves the form open. Yes closes it with OK and records that the
                // operator chose to continue; any other answer closes it with Cancel.
                if (result != DialogResult.Cancel)
                {
                    OperatorCancelledWithContinue = (result == DialogResult.Yes);
                    Display.ParentForm.DialogResult = OperatorCancelledWithContinue
                                          ? System.Windows.Forms.DialogResult.OK
                                          : System.Windows.Forms.DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// Capture is stopped before any handler runs. A CancelClicked handler decides whether the
        /// form closes by setting Cancel, which starts as false; with no handler attached, the form
        /// closes with Cancel directly.
        /// </summary>
        public override void btnCancel_Click(object sender, EventArgs e)
        {
            CancelCaptureAndCloseReader();

            if (CancelClicked != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                CancelClicked(sender, args);

                if (args.Cancel)
                {
                    if (Display.ParentForm != null)
                    {
                        Display.ParentForm.DialogResult = DialogResult.Cancel;
                    }
                }
            }
            else if (Display.ParentForm != null)
            {
                Display.ParentForm.DialogResult = DialogResult.Cancel;
            }
        }
        public override event CancelEventHandler CancelClicked;



        public event CancelEventHandler CancelEnrollment;

        /// <summary>
        /// Resets all biometric results and startup flags after the base items. Clearing
        /// FingerPrint through its property also nulls the comparison template.
        /// </summary>
        public override void ClearDataItems()
        {
            base.ClearDataItems();
            IsFingerprintJustEnrolled = false;
            IsFingerprintValidated = false;
            FingerPrint = string.Empty;
            _fingerPrintImage = new byte[] { };
            EnrollOnStartup = false;
            FingerprintOnStartup = false;
        }

        #region DPFP implementation

        /// <summary>
        /// Raised from the reader's callback thread, so it re-enters itself on the display's thread
        /// through Invoke before touching any controls.
        /// </summary>
        private void EnrollmentCompleted(Constants.ResultCode result)
        {
            if (_display.InvokeRequired)
            {
                _display.Invoke(new MethodInvoker(
                                       delegate
                                       {
                                           EnrollmentCompleted(result);
                                       }));
            }
            else
            {
                // Success needs both a success code and a non-empty serialized template other than
                // "0". Otherwise the stored string is cleared and the user is told which buttons
                // to press next.
                if (result == Constants.ResultCode.DP_SUCCESS &&
                    !string.IsNullOrEmpty(_fingerPrint) && !_fingerPrint.Equals("0"))
                {
                    WriteText("Accepted, Thank you!");
                    _display.btnSave.Enabled = true;
                    IsFingerprintValidated = true;
                    IsFingerprintJustEnrolled = true;
                    _display.ShowFingerprintArea(false);
                    // The reader is released before the form is closed with OK.
                    CancelCaptureAndCloseReader();

                    if (_display.ParentForm != null)
                    {
                        _display.ParentForm.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    _fingerPrint = string.Empty;

                    WriteText("Enrollment failed");
                    SetInfoLabel(IsAllowSignatureOverride
                                        ? string.Format("Enrollment Failed, press [{0}] or [{1}]",
                                                  _display.btnRestart.Text, _display.btnSkipBiometric.Text)
                                        : string.Format("Enrollment Failed, press [{0}]", _display.btnRestart.Text),
                                    Color.Red);
                }
            }
        }

        /// <summary>
        /// Like EnrollmentCompleted, it re-invokes itself on the UI thread when called from the
        /// reader thread.
        /// </summary>
        private void FingerprintCompleted(CompareResult result)
        {
            if (_display.InvokeRequired)
            {
                FingerprintValidation eh = FingerprintCompleted;
                _display.Invoke(eh, result);
            }
            else
            {
                // The reader is released whatever the outcome, so a retry has to go through the
                // restart button, which starts a new capture.
                CancelCaptureAndCloseReader();

                // A comparison score below the threshold counts as a match. Any other score, or a
                // failed comparison, is treated as a mismatch, and the user restarts capture with
                // the restart button.
                if (result.ResultCode == Constants.ResultCode.DP_SUCCESS && result.Score < (Constants.PROBABILITY_ONE / 100000))
                {
                    WriteText("Fingerprint Accepted, Thank you!");
                    IsFingerprintValidated = true;
                    _display.btnSave.Enabled = true;
                    SetInfoLabel("Press the Save button to continue", Color.Green, false);
                    _display.Refresh();
                    ClearPadScreen();
                    _display.ShowFingerprintArea(false);

                    // When both biometrics are required and no signature has been accepted yet, it
                    // moves on to the signature screen instead of closing the form.
                    if (TypeOfBiometric == BiometricToCollect.SignatureAndFingprint && !SignatureAccepted)
                    {
                        Mode = SignaturePadMode.Signature;
                    }
                    else if (_display.ParentForm != null)
                    {
                        _display.ParentForm.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    WriteText("Failed, fingerprint did not match");

                    SetInfoLabel(string.Format("Invalid fingerprint, Click [{0}], or [{1}] to continue", _display.btnRestart.Text,
                        _display.btnSkipBiometric.Text), Color.Red);
                }
            }
        }

        /// <summary>
        /// Returns the held reader. If none is held, it enumerates devices and takes the first one,
        /// and throws when none is attached.
        /// </summary>
        protected Reader CurrentReader
        {
            get
            {
                if (_reader == null)
                {
                    _readers = ReaderCollection.GetReaders();
                    if (_readers != null && _readers.Count > 0)
                    {
                        _reader = _readers[0];
                    }
                    else
                    {
                        throw new Exception("Fingerprint reader not detected");
                    }
                }
                return _reader;
            }
            set
            {
                _reader = value;
            }
        }

        /// <summary>
        /// Checks that the reader is usable, throwing on a failed status call or any state other
        /// than ready, busy or needing calibration. A busy reader gets one 50 ms wait, and a reader
        /// that needs calibration is calibrated; neither case is checked again before returning.
        /// </summary>
        protected void GetStatus()
        {
            Constants.ResultCode result = CurrentReader.GetStatus();

            if (result != Constants.ResultCode.DP_SUCCESS)
            {
                _reset = true;
                throw new Exception(result.ToString());
            }

            if (CurrentReader.Status.Status == Constants.ReaderStatuses.DP_STATUS_BUSY)
            {
                System.Threading.Thread.Sleep(50);
            }
            else if (CurrentReader.Status.Status == Constants.ReaderStatuses.DP_STATUS_NEED_CALIBRATION)
            {
                CurrentReader.Calibrate();
            }
            else if (CurrentReader.Status.Status != Constants.ReaderStatuses.DP_STATUS_READY)
            {
                throw new Exception("Reader Status - " + CurrentReader.Status.Status);
            }
        }

        /// <summary>
        /// Opens the reader with cooperative priority and returns false on failure, marking it for
        /// replacement. A success clears any earlier failure mark.
        /// </summary>
        protected bool OpenReader()
        {
            _reset = false;
            Constants.ResultCode result = CurrentReader.Open(Constants.CapturePriority.DP_PRIORITY_COOPERATIVE);
            if (result != Constants.ResultCode.DP_SUCCESS)
            {
                _reset = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both known handlers are detached before the new one is attached, so a restarted capture
        /// raises only one callback. Removing a handler that is not attached has no effect.
        /// </summary>
        public bool StartCaptureAsync(Reader.CaptureCallback onCaptured)
        {
            CurrentReader.On_Captured -= OnEnrollmentCaptured;
            CurrentReader.On_Captured -= OnFingerprintCaptured;
            CurrentReader.On_Captured += onCaptured;
            // Returns false, rather than throwing, if the capture cannot start.
            return CaptureFingerAsync();
        }

        /// <summary>
        /// Stops any pending capture and disposes the reader. The disposed reader stays in _reader
        /// unless a failure was marked, in which case CurrentReader enumerates devices again on
        /// next use.
        /// </summary>
        protected void CancelCaptureAndCloseReader()
        {
            if (_reader != null)
            {
                _reader.CancelCapture();

                _reader.Dispose();

                if (_reset)
                {
                    _reader = null;
                }
            }
        }

        /// <summary>
        /// Checks the status and then starts an asynchronous ANSI capture at the reader's first
        /// listed resolution. Any exception, whether from GetStatus or a rejected start, is traced
        /// and reported as false.
        /// </summary>
        protected bool CaptureFingerAsync()
        {
            try
            {
                GetStatus();
                Constants.ResultCode captureResult = CurrentReader.CaptureAsync(Constants.Formats.Fid.ANSI, Constants.CaptureProcessing.DP_IMG_PROC_DEFAULT, CurrentReader.Capabilities.Resolutions[0]);
                if (captureResult != Constants.ResultCode.DP_SUCCESS)
                {
                    _reset = true;
                    throw new Exception(captureResult.ToString());
                }

                // True == no exceptions
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Fingerprint Capture error: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns true only for successful data. A failed result code throws and marks the reader
        /// for replacement. Missing data with a quality other than canceled throws. A canceled
        /// capture with no data returns false, so the caller ignores it.
        /// </summary>
        protected bool CheckCaptureResult(CaptureResult captureResult)
        {
            if (captureResult.Data == null || captureResult.ResultCode != Constants.ResultCode.DP_SUCCESS)
            {
                if (captureResult.ResultCode != Constants.ResultCode.DP_SUCCESS)
                {
                    _reset = true;
                    throw new Exception(captureResult.ResultCode.ToString());
                }

                if (captureResult.Quality != Constants.CaptureQuality.DP_QUALITY_CANCELED)
                {
                    throw new Exception("Quality - " + captureResult.Quality);
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// Expands an 8-bit grayscale raw image into a 24-bit RGB bitmap by repeating each byte
        /// three times; bytes must hold width times height values.
        /// </summary>
        protected Bitmap CreateBitmap(byte[] bytes, int width, int height)
        {
            byte[] rgbBytes = new byte[3 * bytes.Length];
            // Example: raw bytes {10, 200} for a 2-by-1 image become {10,10,10,200,200,200}.
            for (int i = 0; i <= bytes.Length - 1; i++)
            {
                rgbBytes[(i * 3)] = bytes[i];
                rgbBytes[(i * 3) + 1] = bytes[i];
                rgbBytes[(i * 3) + 2] = bytes[i];
            }

            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            // Rows are copied one at a time because Stride can exceed width times 3 due to row
            // padding. In the 2-by-1 case, the 6 bytes of row 0 go to Scan0 and any padding bytes
            // are left untouched.
            for (int i = 0; i <= bmp.Height - 1; i++)
            {
                IntPtr p = new IntPtr(data.Scan0.ToInt64() + (data.Stride * i));
                Marshal.Copy(rgbBytes, i * bmp.Width * 3, p, bmp.Width * 3);
            }
            bmp.UnlockBits(data);

            return bmp;
        }

        /// <summary>
        /// Runs once for each successful enrollment capture. It shows each view, converts the
        /// capture to an ANSI template, and adds it to the sample list.
        /// </summary>
        private void OnEnrollmentCaptured(CaptureResult captureResult)
        {
            if (!CheckCaptureResult(captureResult))
            {
                SetInfoLabel("Invalid read", Color.Red);
                return;
            }

            foreach (Fid.Fiv fiv in captureResult.Data.Views)
            {
                _display.SetFingerprintImage(CreateBitmap(fiv.RawImage, fiv.Width, fiv.Height));
            }

            DataResult<Fmd> resultConversion = FeatureExtraction.CreateFmdFromFid(captureResult.Data, Constants.Formats.Fmd.ANSI);

            if (resultConversion.ResultCode != Constants.ResultCode.DP_SUCCESS)
            {
                _reset = true;
                throw new Exception(resultConversion.ResultCode.ToString());
            }

            _preenrollmentFmds.Add(resultConversion.Data);
            SetInfoLabel(string.Format("A fingerprint was captured, Count: {0} samples collected",
                          _preenrollmentFmds.Count), Color.Blue);
            WriteText(string.Format("{0} reads collected, lift your finger and place it back onto the reader.",
                                _preenrollmentFmds.Count));

            // Once four samples are held, they are combined into one enrollment template. The list
            // is cleared afterwards whether or not that succeeds, so a failed attempt starts
            // counting again from one.
            if (_preenrollmentFmds.Count >= 4)
            {
                DataResult<Fmd> resultEnrollment = DPUruNet.Enrollment.CreateEnrollmentFmd(Constants.Formats.Fmd.ANSI, _preenrollmentFmds);
                if (resultEnrollment.ResultCode == Constants.ResultCode.DP_SUCCESS)
                {
                    SetInfoLabel("Resident enrollment data successfully captured.", Color.Green);

                    _fingerPrintFmd = resultEnrollment.Data;
                    // Both the template and its XML are set directly, bypassing the FingerPrint
                    // setter, so they stay in step without another deserialize step.
                    _fingerPrint = Fmd.SerializeXml(_fingerPrintFmd);
                    IsFingerprintJustEnrolled = true;

                    if (CaptureImageBytes)
                    {
                        // Only the first view of the final sample is saved as JPEG.
                        Fid.Fiv fiv = captureResult.Data.Views[0];
                        using (Bitmap b = CreateBitmap(fiv.RawImage, fiv.Width, fiv.Height))
                        using (MemoryStream stream = new MemoryStream())
                        {
                            b.Save(stream, ImageFormat.Jpeg);
                            _fingerPrintImage = stream.ToArray();
                        }
                    }

                    if (OnEnrollmentCompleted != null)
                    {
                        OnEnrollmentCompleted(resultEnrollment.ResultCode);
                    }
                }
                else
                {
                    //raise enrollment fail event
                    SetInfoLabel("Enrollment was unsuccessful.  Please try again.", Color.Red);

                    if (OnEnrollmentCompleted != null)
                    {
                        OnEnrollmentCompleted(resultEnrollment.ResultCode);
                    }
                }
                _preenrollmentFmds.Clear();
            }
        }

        /// <summary>
        /// Converts the new capture to a template and compares view 0 of the stored template with
        /// view 0 of the new one. A canceled capture returns quietly without raising any result.
        /// </summary>
        private void OnFingerprintCaptured(CaptureResult captureResult)
        {
            if (!CheckCaptureResult(captureResult)) return;

            foreach (Fid.Fiv fiv in captureResult.Data.Views)
            {
                _display.SetFingerprintImage(CreateBitmap(fiv.RawImage, fiv.Width, fiv.Height));
            }

            DataResult<Fmd> resultConversion = FeatureExtraction.CreateFmdFromFid(captureResult.Data, Constants.Formats.Fmd.ANSI);

            if (resultConversion.ResultCode != Constants.ResultCode.DP_SUCCESS)
            {
                _reset = true;
                throw new Exception(resultConversion.ResultCode.ToString());
            }

            CompareResult result = Comparison.Compare(_fingerPrintFmd, 0,
                                        resultConversion.Data, 0);

            if (OnFingerprintVerificationCompleted != null)
            {
                OnFingerprintVerificationCompleted(result);
            }
        }
        #endregion
    }
}
