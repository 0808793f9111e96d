// Stand-in for the signature pad control of the Topaz SigPlusNET library (a device, not rebuilt):
// no tablet is attached on these machines, so the control answers as a pad that is not connected,
// holds no signature points and keeps the window, mode and hot-spot settings it is given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Topaz
{
    public class SigPlusNET : Control
    {
        private readonly HashSet<int> _hotSpots = new HashSet<int>();
        private int _tabletState;
        private int _imageXSize = 1, _imageYSize = 1;

        /// <summary>Raised when the pen leaves the pad; never raised, as no pad is attached.</summary>
        public event EventHandler PenUp;

        public bool TabletConnectQuery() => false;
        public int TabletModelNumber() => 0;
        public int TabletSerialNumber() => 0;
        public int GetFirmwareRevision() => 0;
        public int GetServerTabletType() => 0;
        public bool GetTabletComTest() => false;
        public int GetTabletLogicalXSize() => 0;
        public int GetTabletLogicalYSize() => 0;
        public int GetTabletResolution() => 0;
        public string GetVersionString() => "none";
        public int GetTabletState() => _tabletState;
        public void SetTabletState(int state) => _tabletState = state;
        public uint LCDGetLCDSize() => 0;
        public int NumberOfTabletPoints() => 0;

        public void ClearTablet() { }
        public void ClearSigWindow(int window) { }
        public void SetSigWindow(int coords, short x, short y, short width, short height) { }
        public void SetLCDCaptureMode(int mode) { }
        public void SetTranslateBitmapEnable(bool enable) { }
        public void SetSigCompressionMode(int mode) { }
        public void SetEncryptionMode(int mode) { }
        public void AutoKeyStart() { }
        public void SetAutoKeyData(string data) { }
        public void AutoKeyFinish() { }
        public void SetImageXSize(int size) => _imageXSize = Math.Max(1, size);
        public void SetImageYSize(int size) => _imageYSize = Math.Max(1, size);

        /// <summary>The signature as a string: empty, as no points were taken.</summary>
        public string GetSigString() => string.Empty;

        /// <summary>A white image of the set size, as no points were taken.</summary>
        public Image GetSigImage()
        {
            var bmp = new Bitmap(_imageXSize, _imageYSize);
            using (var g = Graphics.FromImage(bmp)) g.Clear(Color.White);
            return bmp;
        }

        public void LCDRefresh(int mode, int x, int y, int width, int height) { }
        public void LCDSetWindow(int x, int y, int width, int height) { }
        public void LCDWriteString(int dest, int mode, int x, int y, Font font, string text) { }
        public void LCDSendGraphic(int dest, int mode, int x, int y, Bitmap graphic) { }
        public void LCDSendCmdData(byte[] packet, int packetSize, byte[] response, int responseSize) { }

        /// <summary>Text measured as the pad's LCD would draw it with that font.</summary>
        public int LCDStringWidth(Font font, string text) => TextRenderer.MeasureText(text ?? string.Empty, font).Width;
        public int LCDStringHeight(Font font, string text) => TextRenderer.MeasureText(text ?? string.Empty, font).Height;

        public void KeyPadAddHotSpot(short keyCode, short coords, short x, short y, short width, short height) => _hotSpots.Add(keyCode);
        public void KeyPadClearHotSpotList() => _hotSpots.Clear();
        /// <summary>How many pen points fell in the hot spot: none, as no pad is attached.</summary>
        public int KeyPadQueryHotSpot(int keyCode) => 0;
    }
}
