using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls
{
    public delegate void ItemScannedEventHandler(object sender, ScannedItemEventArgs args);

    /// <summary>
    /// Raised before ItemScanned; a handler that sets handled keeps the scan from the others.
    /// </summary>
    public delegate void ItemScannedFirstEventHandler(object sender, ScannedItemEventArgs args, ref bool handled);

    /// <summary>
    /// The window that reads the barcode scanner (the main form): it collects the scanner's keys
    /// in ScanBuffer and raises ItemScannedFirst, then ItemScanned, for each scan.
    /// ControlsCommon.InitControls hands it to the screens.
    /// </summary>
    public interface IItemScannedEventReceiver
    {
        event ItemScannedEventHandler ItemScanned;

        event ItemScannedFirstEventHandler ItemScannedFirst;

        string ScanBuffer { get; }

        /// <summary>
        /// Lets the scanner's keys typed in the control (a dialog of its own) reach the receiver.
        /// </summary>
        void EnableBarCodeForControl(Control ctl);

        /// <summary>
        /// Hands one key to the scan buffer; true when it was taken as part of a scan.
        /// </summary>
        bool HandleKeyPress(char keyChar, bool keyUpHandled);
    }
}
