using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    /// <summary>
    /// Signature pad device; IDisposable so the device connection is released when done.
    /// </summary>
    public interface ISignaturePad : IDisposable
    {
        List<string> ListItems { get; set; }
        BiometricToCollect TypeOfBiometric { get; set; }
        UserControl Display { get; }
        SignaturePadMode Mode { get; set; }
        BiometricQuestion Question { get; set; }
        string SignaturePurposeCode { get; set; }
        /// <summary>
        /// LCD size in pixels, used with LcdStringWidth and LcdStringHeight to fit text.
        /// </summary>
        int LcdWidth { get; }
        int LcdHeight { get; }
        int BottomButtonRowHeight { get; }
        /// <summary>
        /// Most text rows the list mode can show on one LCD page.
        /// </summary>
        int MaxLcdRows { get; }
        bool IsDeviceConnected { get; }
        bool SigComponentVisible { get; set; }
        Label InfoLabel { get; }


        /// <summary>
        /// Check IsDeviceInitialized and IsInitializing before use, since InitializeDevice may run
        /// asynchronously.
        /// </summary>
        bool IsDeviceInitialized { get; }
        bool IsInitializing { get; }
        string TabletModel { get; }
        string TabletSerial { get; }

        Image SignatureImage { get; }
        string SignatureData { get; }
        bool SignatureAccepted { get; set; }
        bool UserClickedAccept { get; set; }

        /// <summary>
        /// Set before StartBiometricRead, which reads it at start.
        /// </summary>
        bool OperatorCancelledWithContinue { get; set; }

        bool FingerprintSupportedDevice { get; }


        event EventHandler RestartClicked;
        event EventHandler ClearClicked;
        event EventHandler SaveClicked;
        event CancelEventHandler CancelClicked;
        event HotSpotClickEvent HotSpotClicked;

        /// <summary>
        /// Value is optional and defaults to null.
        /// </summary>
        void Engage(object value = null);
        void BackLight(bool turnOn);
        int LcdStringWidth(string value);
        int LcdStringHeight(string value);
        void SetInfoLabel(string text, Color foreColor, bool visible = true);

        void ClearPadScreen();
        /// <summary>
        /// Start the biometric reading after OperatorCancelledWithContinue has been set if applicable.
        /// </summary>
        void StartBiometricRead();
        void DisplayQuestion();
        /// <summary>
        /// Perform whatever setup tasks (and possibly firmware update) are required for the device
        /// </summary>
        void InitializeDevice(bool synchronous = false);
        /// <summary>
        /// clears the pad after each operation per the documentation.
        /// </summary>
        void ResetDisplay();
        /// <summary>
        /// Reset display first before performing the restart in case there was pending signature data
        /// </summary>
        void Reset(int captureMode = 1);
        /// <summary>
        /// Add the hotspot to the device and a dictonary for quick lookup upon clicking.
        /// </summary>
        /// <param name="hs"></param>
        void AddHotSpot(HotSpot hs);
        /// <summary>
        /// Overload taking only a name, as opposed to a full HotSpot.
        /// </summary>
        void AddHotSpot(string name);
        void ClearHotSpots();
        /// <summary>
        /// Looks up a hot spot added earlier by name.
        /// </summary>
        HotSpot GetHotSpot(string name);

        /// <summary>
        /// Set the signature capture area from the reference area provided to an x y coordinate reference only.
        /// </summary>
        /// <param name="area">Contains the upper left coordinate and the bottom right coordinate</param>
        void SetInkArea(Rectangle area);
        /// <summary>
        /// SigPlusNET.InkingModeON
        /// </summary>
        void SetInkMode(int inkMode);
        void LcdRefresh();
        /// <summary>
        /// Refreshes just the given area instead of the whole LCD.
        /// </summary>
        void LcdRefresh(Rectangle area);
        void WriteListPage(string text, Font font = null);
        void WriteText(string text, Font font = null);
        /// <summary>
        /// Restart is tied to the RestartClicked event.
        /// </summary>
        void Restart();
        void ClearDataItems();

    }
}
