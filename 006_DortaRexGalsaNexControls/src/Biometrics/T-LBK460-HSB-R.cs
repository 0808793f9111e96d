/*
 * Defines two pad device classes on top of BaseTopazDevice. T_LBK460_HSB_R adds nothing to the
 * base. T_S460_HSB_R runs a signature-only tablet through the display's sigPlusNET1 control. Its
 * initialization probes the tablet, switches it on if it is off, clears both signature windows and
 * resets. Each read of SignatureData or SignatureImage first applies compression and AutoKey setup
 * using SignaturePurposeCode, so the purpose code must be set before either is read.
 * StartSignature and btnRestart_Click rearrange the shared display's buttons for capture.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DortaRex.GalsaNex.Objects.Business.Security;


namespace DortaRex.GalsaNex.Controls.Biometrics
{
    /// <summary>
    /// Keeps all of BaseTopazDevice's behaviour unchanged.
    /// </summary>
    public class T_LBK460_HSB_R : BaseTopazDevice
    {
        #region constructor

        public T_LBK460_HSB_R()
        {
        }

        #endregion constructor
    }

    public class T_S460_HSB_R : BaseTopazDevice 
    {
        #region override methods

        public override void InitializeDeviceThread()
        {
            // The finally block always clears this flag, even when a tablet call throws. A loop
            // that polls while the device is initializing therefore never waits on a stale flag.
            _isInitializing = true;

            try
            {
                // These flags are set before the probe, so they hold even when no tablet is found.
                SupportsQuestions = false;
                SupportsLcd = false;

                // When the connect query returns false, the rest of the setup is skipped and
                // nothing is cleared.
                _isDeviceInitialized = _display.sigPlusNET1.TabletConnectQuery();
                if (_isDeviceInitialized)       // found SigPlus tablet attached and on
                {
                    if (_display.sigPlusNET1.GetTabletState() == 0)               // tablet is off
                        _display.sigPlusNET1.SetTabletState(1);             // 1 == on
                    _display.sigPlusNET1.ClearSigWindow(0);             // clear sigs
                    _display.sigPlusNET1.ClearSigWindow(1);
                    Reset(1);
                }
            }
            finally
            {
                _isInitializing = false;
            }
        }
        

        /// <summary>
        /// Every read repeats the setup and sets the AutoKey data inside its start/finish pair,
        /// then caches the string in _signatureValue. A reader that uses a different purpose code
        /// gets different encrypted data.
        /// </summary>
        public override string SignatureData
        {
            // encrypt using AutoKeyData signature encryption     
            get
            {
                int format = 1;
               
                _display.sigPlusNET1.SetSigCompressionMode(format);
                _display.sigPlusNET1.AutoKeyStart();
                _display.sigPlusNET1.SetAutoKeyData(this.SignaturePurposeCode);
                _display.sigPlusNET1.AutoKeyFinish();
                _display.sigPlusNET1.SetEncryptionMode(2);
                _signatureValue = _display.sigPlusNET1.GetSigString();
                return _signatureValue;
            }                          
        } // end SignatureData

        /// <summary>
        /// Uses the same AutoKey setup as SignatureData, then renders the image at 500 by 100. Any
        /// exception is traced and null is returned. The dialog treats a null image as no image and
        /// leaves the image bytes empty.
        /// </summary>
        public override Image SignatureImage
        {
            get
            {
                try
                {
                    int format = 1;

                    _display.sigPlusNET1.SetSigCompressionMode(format);
                    _display.sigPlusNET1.AutoKeyStart();
                    _display.sigPlusNET1.SetAutoKeyData(this.SignaturePurposeCode);
                    _display.sigPlusNET1.AutoKeyFinish();
                    _display.sigPlusNET1.SetEncryptionMode(2);
                    _display.sigPlusNET1.SetImageXSize(500);
                    _display.sigPlusNET1.SetImageYSize(100);
                    _signatureImage = _display.sigPlusNET1.GetSigImage();                    
                    return _signatureImage;
                }
                catch(Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                    return null;
                }
            }
        } // end SignatureImage


        /// <summary>
        /// Clears only the tablet and leaves the display layout unchanged.
        /// </summary>
        public override void Reset(int captureMode = 1)
        {
            _display.sigPlusNET1.ClearTablet();
        }

        /// <summary>
        /// This method will start the signature tracking process.  That may mean enabling additional buttons or 
        /// triggering the device to start waiting for a signature.
        /// </summary>
        public override void StartSignature()
        {
            // UserClickedAccept becomes true as soon as capture starts. Showing Accept also moves
            // Skip to the left.
            UserClickedAccept = true;
            _display.SetSaveButtonVisible(true);
            _display.btnClear.Visible = false;
            _display.sigPlusNET1.BackgroundImage = null;
            _display.sigPlusNET1.Visible = true;
            // Window 1 is cleared before the tablet, so no earlier image remains when signing
            // resumes.
            _display.sigPlusNET1.ClearSigWindow(1);		   // clear the image just in case it's still there.
            _display.sigPlusNET1.ClearTablet();			  // To get a fresh screen
            SetInfoLabel("Collect signature then press your Accept button to finish", Color.Blue, true);
        }

        // restart the signing process if the operator thinks they made a mistake
        public override void btnRestart_Click(object sender, EventArgs e)
        {
            // A restart clears the tablet and then repeats StartSignature. It ends in the same
            // state as a fresh start.
            SetInfoLabel("Restarting", Color.Green, true);
            Reset(1);
            StartSignature();

        }

        #endregion override methods
    }
}
