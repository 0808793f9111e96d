using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Controls.Biometrics
{
    /// <summary>
    /// This dialog creates the appropriate biometric or signature capturing device as requested in the SignaturePad
    /// config object passed in.  It attempts to connect to the device waiting up to 3 seconds for it's initialization
    /// and throws an exception if it can't make contact.
    /// </summary>
    public class SignaturePadDialog : SkinnedFormBase
    {
        // track the question list, this is populated after the dialog is shown as part of the finger print enrollment
        // routine so that the device can present questions to the administrator if desired.
        private List<string> _listItems = new List<string>();

        /// <summary>
        /// Null until SignaturePad is set with a supported model. Editor exposes this field.
        /// </summary>
        private ISignaturePad _signaturePadControl;
        private SignaturePadConfig _signaturePad;
        
        // Purpose codes are used as part of the AutoKey encryption algorithm when encrypting the signature blob.  This text
        // must match what the deserialization side of the equation uses.  If you change the code here you must add it's default
        // to the deserialization method.
        private string _signaturePurposeCode = "GALSANEX";
        private readonly bool _synchronousInitialization;
        private System.ComponentModel.IContainer components;

        public SignaturePadConfig SignaturePad
        {
            get { return _signaturePad; }
            set
            {
                // Suppose that the workstation has registered a biometric device.
                // When we use this dialog to sign what is delivered,
                // it needs to be the device we have registered.
                var registered_device_model = SignaturePadConfigList.RegisteredDeviceModel;
                // The workstation's registered model overrides the requested one. This writes into
                // the config object the caller passed in.
                if (!String.IsNullOrEmpty(registered_device_model))
                {
                    if (value.DeviceModel != registered_device_model)
                    {
                        value.DeviceModel = registered_device_model;
                    }
                }
                BiometricToCollect tobe;
                // The parse ignores case. A null or unknown TypeOfBiometric falls back to
                // FingerPrintAndSignature.
                if (!Enum.TryParse(value.TypeOfBiometric, true, out tobe))
                {
                    tobe = BiometricToCollect.SignatureAndFingprint;
                }

                // if we are switching device models, we need to forget about our device editor
                if (Editor != null && _signaturePad.DeviceModel != value.DeviceModel)
                {
                    // This runs when the model differs from the current config; another usage of the
                    // same model keeps the device and its state. Checking Editor first keeps
                    // _signaturePad from being read before its first assignment. The old display is
                    // detached before the device is disposed.
                    contentPanel.Controls.Remove(Editor.Display);
                    ((IDisposable)Editor).Dispose();
                    _signaturePadControl = null;
                }

                // Controller does not exist yet.
                if (Editor == null)
                {
                    // make sure we have the appropriate device created for use.
                    switch (value.DeviceModel)
                    {
                        // support Topaz Systems signature pads.
                        case "T-S460-HSB-R":
                            _signaturePadControl = new T_S460_HSB_R();
                            break;

                        // Topaz systems fingerprint and signature pad
                        case "T-LBK460-HSB-R":
                        case "T-LBK462-HSB-R":
                            _signaturePadControl = new T_LBK460_HSB_R();
                            break;

                        // Topaz systems fingerprint only pad
                        case "TF-LBK464-HSB-R":
                            _signaturePadControl = new TF_LBK464_HSB_R();
                            break;

                        // Prefix fallbacks are tried in this order: "T-S", then "T-LBK46", then
                        // "TF-LBK46". A null DeviceModel reaches this branch and throws a
                        // NullReferenceException from StartsWith.
                        default:
                            // Support future versions of Topaz Systems
                            if (value.DeviceModel.StartsWith("T-S"))
                            {
                                _signaturePadControl = new T_S460_HSB_R();
                                break;
                            }

                            // Support Future versions of Topaz Biometrics from Topaz Systems
                            if (value.DeviceModel.StartsWith("T-LBK46"))
                            {
                                _signaturePadControl = new T_LBK460_HSB_R();
                            }
                            // Support future versions of Topaz Finger print Systems
                            else if (value.DeviceModel.StartsWith("TF-LBK46"))
                            {
                                _signaturePadControl = new TF_LBK464_HSB_R();
                            }
                            else
                            {
                                // When this throws, Editor stays null and the previous config is
                                // kept.
                                throw new Exception("Unsupported Signature capture device requested.");
                            }
                            break;
                    }

                    //  move (not copy) the control to the panel in the UI form so users see it.
                    //  Initialize the device and wait for complete as this is the first time it's happening.
                    if (Editor != null)
                    {
                        contentPanel.Controls.Add(Editor.Display);
                        // The flag comes from the constructor's initNow argument, which is stored
                        // before SignaturePad is first set.
                        Editor.InitializeDevice(_synchronousInitialization);
                    }
                }

                // Controller already exists.
                if (Editor != null)
                {
                    // These values are pushed on every assignment, not only when a device is
                    // created, so a reused device picks up the new purpose code, items and
                    // biometric type.
                    Editor.SignaturePurposeCode = this.SignaturePurposeCode;

                    Editor.ListItems = ListItems;

                    Editor.TypeOfBiometric = tobe;
                    
                }                
                //  the same question may be asked across multiple transactions when dealing with
                //  handheld devices used for passdown or discrepancy, we need to load the default again.
                if (Question == null || String.IsNullOrEmpty(Question.Question))
                {
                    if (!String.IsNullOrEmpty(value.DefaultQuestion) && value.EnableQuestions)
                    {
                        Question = new BiometricQuestion(value.DefaultQuestion);
                    }
                }
                // This is assigned last so the device-switch check above compares against the
                // previous config.
                _signaturePad = value;
            } // end set SignaturePad
            
        } // end SignaturePad

        /// <summary>
        /// This and the other Editor pass-throughs require a device to exist. They throw if none
        /// was created.
        /// </summary>
        public bool SignatureAccepted
        {
            get { return Editor.SignatureAccepted; }
            set { Editor.SignatureAccepted = value; }
        }

        public bool IsFingerprintAccepted
        {
            // For devices without fingerprint support this reads false, and assignments are
            // ignored.
            get { return (Editor != null && Editor is IFingerPrint && ((IFingerPrint) Editor).IsFingerprintValidated); }
            set
            {
                if (Editor != null && Editor is IFingerPrint)
                {
                    ((IFingerPrint) Editor).IsFingerprintValidated = value;
                }
            }
        }

        public bool IsFingerprintJustEnrolled
        {
            get { return (_signaturePadControl != null && _signaturePadControl is IFingerPrint && ((IFingerPrint)_signaturePadControl).IsFingerprintJustEnrolled); }
            set
            {
                if (Editor != null && Editor is IFingerPrint)
                {
                    ((IFingerPrint)Editor).IsFingerprintJustEnrolled = value;
                }
            }
        }

        public bool OperatorCancelledWithContinue
        {
            get { return Editor.OperatorCancelledWithContinue; }
            set { Editor.OperatorCancelledWithContinue = value; }
        }

        public bool UserClickedAccept
        {
            get { return Editor.UserClickedAccept; }
            set { Editor.UserClickedAccept = value; }
        }

        /// <summary>
        /// This code identifies what type of transaction is being signed or enrolled and can be used to distinguish
        /// between the same person signing multiple transactions at once.
        /// </summary>
        public string SignaturePurposeCode
        {
            // A null purpose code always becomes "GALSANEX", here and in the setter.
            get { return _signaturePurposeCode ?? "GALSANEX"; }
            set
            {
                _signaturePurposeCode = value ?? "GALSANEX";
                if (Editor != null)
                {
                    Editor.SignaturePurposeCode = value ?? "GALSANEX";
                }
            }
        }

        public string SignatureString { get { return Editor.SignatureData; }}
        public Image SignatureImage { get { return Editor.SignatureImage; } }

        public BiometricQuestion Question
        {
            get { return Editor.Question; }
            set { Editor.Question = value; }
        }

        public ISignaturePad Editor
        {
            get { return _signaturePadControl; }
        }

        public List<string> ListItems
        {
            get { return _listItems; }
            set
            {                
                _listItems = value;
                if (Editor != null)
                {
                    Editor.ListItems = value;
                }
            }
        }

        #region public methods

        /// <summary>
        /// This method accepts the reference information for the transaction being signed, then 
        /// collects the signature, encrypts it and returns an BiometricResult object containing the native
        /// signature information and the currently selected image.  
        /// </summary>
        /// <param name="refType"></param>
        /// <param name="refObject"></param>
        /// <param name="refItemObjectType"></param>
        /// <param name="refItemObjects"></param>
        public BiometricResult GetSignaturePadResult(string refType, Guid refObject, string refItemObjectType, Guid[] refItemObjects = null)
        {
            // The image bytes stay null unless the signature was accepted and the device returns
            // an image. SignatureData is included either way.
            byte[] imageData = null;
            BiometricResult result;
            // if the signature accepted property is not valid, we'll return the image as-is, which may be nothing, or may
            // be a fingerprint.
            //  if the status is accepted, grab only the signature without a fingerprint.

            //  the fingerprint device may capture a signature but we haven't validated the fingerprint yet and the user
            //  waiting at the screen hasn't clicked accept.
            if (SignatureAccepted  && SignatureImage != null)
            {
              using (var ms = new MemoryStream())
              {
                // Stored as JPEG bytes. Each SignatureImage read goes back to Editor.
                SignatureImage.Save(ms, ImageFormat.Jpeg);
                imageData = ms.ToArray();
              }

            }

            var singaturePadId = SignaturePad.SigPadUsageId;
            // The organization and user come from the current session. CreatedDateTime is local
            // time.
            result = new BiometricResult
            {
                SigPadUsageId = singaturePadId,
                SignatureData = SignatureString,
                SignatureImage = imageData,
                ReferenceType = refType,
                ReferenceId = refObject,
                OrganizationId = EnvironmentInfo.CurrentOrganization.OrganizationId,
                CreatedByUserId = UserIdentity.LoggedInUser.ContactGUID,
                TabletModel = Editor.TabletModel,
                TabletSerial = Editor.TabletSerial,
                CreatedDateTime = DateTime.Now,
                ReferenceItemType = refItemObjectType,
                SignatureAccepted = Editor.SignatureAccepted,
                OperatorCancelledWithContinue = Editor.OperatorCancelledWithContinue,
                UserClickedAccept = Editor.UserClickedAccept
            };

            // Fingerprint fields are filled only for IFingerPrint devices. Otherwise they keep
            // their defaults.
            var fingerprint = Editor as IFingerPrint;
            if (fingerprint != null)
            {
                var fpEditor = fingerprint as IFingerPrint;
                result.FingerprintValidated = fpEditor.IsFingerprintValidated;
                result.FingerprintEnrolled = fpEditor.IsFingerprintJustEnrolled;
            }

            // When refItemObjects is null, RefItemObjectsArray keeps its default.
            if (refItemObjects != null)
                result.RefItemObjectsArray = refItemObjects;

            return result;
        }

        /// <summary>
        /// Clears the status flags only. Nothing on the pad itself is cleared, and a device must
        /// exist.
        /// </summary>
        public void Reset()
        {
            this.SignatureAccepted = false;
            this.IsFingerprintAccepted = false;
            this.IsFingerprintJustEnrolled = false;
            this.OperatorCancelledWithContinue = false;
            this.UserClickedAccept = false;
        }

        /// <summary>
        /// This method allows the image area to be resized for the purpose of including or
        /// or excluding the actual fingerprint image from the display.  this means the form will be resized
        /// after signature capture to include the actual finger image and verification will occur from there
        /// instead of using the green/red shading.  The user may then choose to accept the verification and
        /// continue or click the capture button again in an effort to acquire a better fingerprint image.
        /// </summary>
        /// <param name="visible"></param>
        public void ShowFingerprint(bool visible = true)
        {
            //  the size of the control does not lend itself to showing the fingerprint image - minnows have small screens too.
            this.Size = visible
                ? new Size(this._extendedSizeX, this._defaultSizeY)
                : new Size(this._defaultSizeX, this._defaultSizeY);
        }
        #endregion public methods

        /// <summary>
        /// Each dialog size is the control size plus 12 wide and 56 tall. For example, 504 + 12 =
        /// 516, 623 + 12 = 635 and 205 + 56 = 261.
        /// </summary>
        private readonly int _defaultSizeX = 516;
        private readonly int _extendedSizeX = 635;
        private readonly int _defaultSizeY = 261;

        #region constructors

        public SignaturePadDialog(SignaturePadConfig signaturePad, string signaturePurposeCode = "GALSANEX", bool initNow = false)
        {
            this.InitializeComponent();

            this.TitleBar.Text = "Verify Identity";

            // pass a value to use the default purpose code
            this.SignaturePurposeCode = signaturePurposeCode;            
            // Must come before SignaturePad is assigned, because that setter reads it when it
            // creates and initializes the device.
            _synchronousInitialization = initNow;
            this.SignaturePad = signaturePad;
        }

        #endregion constructors

        #region form handlers

        private void SignaturePadDialog_Load(object sender, EventArgs e)
        {
            // Shown early so the form is visible during the blocking wait below.
            Show();
            //  this might take a moment, especially if looping for a device to come online
            //  via the backgroundWorker thread.
            int max_tries = 0;
            if (Editor != null)
            {
                if (!Editor.IsDeviceConnected)
                {
                    //  our workstation does not have a signature pad connected and on at this time.
                    throw new Exception("Could not detect or connect to the Biometric / Signature Device.");
                }
                if (!Editor.IsDeviceInitialized && !Editor.IsInitializing)
                {
                    Editor.InitializeDevice(true);
                }

                // At most 30 polls x 100 ms, about 3 seconds, on the UI thread. The dialog carries
                // on even if the device is still initializing.
                while (Editor.IsInitializing && max_tries++ < 30)
                {
                    Thread.Sleep(100);
                }

                // place our form in the content pane in case we called InitializeDevice asynchronously
                if (contentPanel.Controls.Count == 0 && Editor.Display != null)
                {
                    contentPanel.Controls.Add(Editor.Display);
                }

                Editor.BackLight(true);
                Editor.SetInfoLabel("", Color.Black, false);
                this.Cursor = Cursors.Default;
                // Lets the form paint before the device is engaged.
                Application.DoEvents();
                Editor.Engage(null);
            } // end if
        }

        private void SignaturePadDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // clean up before closing.
            if (Editor != null)
            {
                Editor.Reset(1);
                Editor.BackLight(false);
                Editor.ResetDisplay();
                // The display is detached so it is not disposed along with this form.
                contentPanel.Controls.Remove(Editor.Display);
            }
        }

        #endregion form handlers

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(504, 205);
            // 
            // SignaturePadDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "SignaturePad";
            this.ClientSize = new System.Drawing.Size(this._defaultSizeX, this._defaultSizeY);
            this.Name = "SignaturePadDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SignaturePad";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SignaturePadDialog_FormClosing);
            this.Load += new System.EventHandler(this.SignaturePadDialog_Load);
            this.ResumeLayout(false);
        }

        #endregion dispose
    }
}
