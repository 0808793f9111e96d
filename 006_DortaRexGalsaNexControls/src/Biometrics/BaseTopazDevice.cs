/*
 * Drives a signature tablet with a small LCD through the sigPlusNET1 component on a TopazDisplay
 * control, in three modes: question, list and signature. InitializeDeviceThread has to run first.
 * It reads the LCD size into _lcdX and _lcdY, which every refresh, wrap and window call uses, and
 * it fills the _hotSpots table that AddHotSpot, GetHotSpot and ClickedHotSpot search. Setting Mode
 * (SetModeTo) redraws both the pad and the on-screen label: questions are word-wrapped with
 * Yes/No/List touch areas, AssignListItems packs list items into pages, and signature mode opens
 * an ink strip with Clear and OK. sigPlusNET1_PenUp routes each pen lift to the touched hot spot,
 * and the hot spot's own handler, a HotSpotClicked subscriber or the mode's built-in action
 * responds in that order; OK ends with a signature string and image. The on-screen buttons raise
 * the matching events or close the parent form with a dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using Telerik.WinControls;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DPUruNet;

namespace DortaRex.GalsaNex.Controls.Biometrics
{
    /// <summary>
    /// Holds one TopazDisplay for its whole life and keeps the tablet's LCD, touch areas and the
    /// on-screen controls in step; members stay usable only until Dispose sets _display to null.
    /// </summary>
    public class BaseTopazDevice : ISignaturePad, IDisposable
    {
        #region required implementation

        /// <summary>
        /// RestartClicked is raised after btnRestart_Click has reset the pad and re-entered a mode,
        /// so subscribers see the pad already redrawn.
        /// </summary>
        public virtual event EventHandler RestartClicked;
        public virtual event EventHandler ClearClicked;
        /// <summary>
        /// SaveClicked replaces the default close: when it has subscribers, btnSave_Click raises it
        /// and does not set the parent form's DialogResult.
        /// </summary>
        public virtual event EventHandler SaveClicked;
        /// <summary>
        /// CancelClicked is handed a fresh CancelEventArgs, and the parent form is closed with
        /// Cancel only when a subscriber sets Cancel to true.
        /// </summary>
        public virtual event CancelEventHandler CancelClicked;
        /// <summary>
        /// HotSpotClicked is raised only for hot spots whose own PerformClick returned false;
        /// setting Handled stops the built-in mode handling in sigPlusNET1_PenUp.
        /// </summary>
        public virtual event HotSpotClickEvent HotSpotClicked;

        #endregion required implementation

        #region constants

        /// <summary>
        /// Skip-button captions: question and list modes show SKIPALL, signature mode shows
        /// SKIPSIGNATURE.
        /// </summary>
        private const string SKIPSIGNATURE = "Skip Signature";
        private const string SKIPALL = "Skip Authorization";

        #endregion constants

        #region private

        /// <summary>
        /// LCD graphics sent to the tablet once during InitializeDeviceThread, at fixed positions
        /// alongside the Clear and OK touch areas.
        /// </summary>
        private readonly Bitmap _signatureLineGraphic = Resources.Sign;
        private readonly Bitmap _clear = Resources.CLEAR;
        private readonly Bitmap _ok = Resources.OK;
        /// <summary>
        /// Hot spot table filled by InitializeDeviceThread only when a tablet answers; until then
        /// every name lookup returns null and AddHotSpot ignores it.
        /// </summary>
        private readonly List<HotSpot> _hotSpots = new List<HotSpot>();

        /// <summary>
        /// Model and serial caches, filled at initialization or lazily by TabletModel and
        /// TabletSerial when still empty.
        /// </summary>
        private string _tabletModelNumber = string.Empty;
        private string _tabletSerialNumber = string.Empty;

        /// <summary>
        /// Each entry is one LCD page: several newline-terminated lines already cut to the LCD
        /// width by AssignListItems.
        /// </summary>
        private readonly List<string> _listItems = new List<string>();
        private readonly Font _defaultFont = new Font(@"Arial", 8);
        private readonly Font _listFont = new Font(@"Arial", 6.5f);
        private readonly Font _guiQuestionListFont = new Font(@"Arial Narrow", 14f);
        protected readonly Font GuiQuestionFont = new Font(@"Arial Narrow", 20.5f);

        /// <summary>
        /// LCD width and height in pixels, unpacked from LCDGetLCDSize; both stay 0 until a tablet
        /// has been initialized.
        /// </summary>
        private int _lcdX;
        private int _lcdY;
        private uint _lcdSize;
        /// <summary>
        /// Zero-based index into _listItems; Back and Next change it, and DisplayListPage adds
        /// those hot spots only while the page next to it exists.
        /// </summary>
        private int _listCurrentPage;

        #endregion private

        /// <summary>
        /// Returns the configuration of the hosting SignaturePadDialog, or null when the display
        /// has no parent form or is hosted in some other form.
        /// </summary>
        internal SignaturePadConfig SignaturePad
        {
            get
            {
                if (Display != null)
                {
                    var dialog = Display.ParentForm as SignaturePadDialog;
                    if (dialog != null)
                    {
                        return dialog.SignaturePad;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The setter does not keep the given list: AssignListItems repaginates it into _listItems
        /// and adds or removes the "List" question button.
        /// </summary>
        public virtual List<string> ListItems
        {
            get => _listItems;
            set => AssignListItems(value);
        }

        public bool UserClickedAccept { get; set; }
        public bool OperatorCancelledWithContinue { get; set; }

        public BiometricToCollect TypeOfBiometric { get; set; }
        public UserControl Display => _display;
        /// <summary>
        /// Every set calls SetModeTo, even with the current mode, so assigning Mode is also how the
        /// pad gets redrawn.
        /// </summary>
        public virtual SignaturePadMode Mode
        {
            get => SignaturePadMode;
            set => SetModeTo(value);
        }

        internal SignaturePadMode SignaturePadMode;

        /// <summary>
        /// Stores the mode before drawing so that MaxLcdRows, LcdStringWidth and LcdStringHeight
        /// measure with the new mode's font. Fingerprint area, save button and clear button are
        /// hidden first, and each mode then shows only what it needs.
        /// </summary>
        public void SetModeTo(SignaturePadMode mode)
        {
            SignaturePadMode = mode;
            _display.lblQuestion.Font = GuiQuestionFont;
            _display.ShowFingerprintArea(false);
            _display.SetSaveButtonVisible(false);
            _display.btnClear.Visible = false;
            switch (mode)
            {
                case SignaturePadMode.Question:
                    {
                        _display.lblQuestion.Visible = true;
                        _display.lblQuestion.WordWrap = true;
                        _display.lblQuestion.Font = GuiQuestionFont;
                        _display.btnSkipBiometric.Text = SKIPALL;
                        _display.Refresh();
                        // The Contains checks keep Buttons free of duplicates when question mode
                        // is entered repeatedly; "List" is offered only while there is at least
                        // one list page.
                        if (!Question.Buttons.Contains("Yes"))
                        {
                            Question.Buttons.Add("Yes");
                        }
                        if (!Question.Buttons.Contains("No"))
                        {
                            Question.Buttons.Add("No");
                        }
                        if (ListItems.Count > 0 && !Question.Buttons.Contains("List"))
                        {
                            Question.Buttons.Add("List");
                        }
                        // DisplayQuestion returns without drawing when the device lacks LCD or
                        // question support, so only the on-screen label changes then.
                        DisplayQuestion();
                    }
                    break;

                case SignaturePadMode.List:
                    _display.lblQuestion.Font = _guiQuestionListFont;
                    _display.lblQuestion.WordWrap = false;
                    _display.btnSkipBiometric.Text = SKIPALL;
                    _display.Refresh();
                    // Shows the page at _listCurrentPage, which AssignListItems resets to the
                    // first page.
                    DisplayListPage();
                    break;

                case SignaturePadMode.Signature:
                    _display.lblQuestion.Visible = false;
                    _display.btnClear.Visible = true;
                    _display.btnSkipBiometric.Text = SKIPSIGNATURE;
                    // Signature mode leaves the question label hidden and starts capture at once,
                    // with the clear button shown.
                    StartSignature();
                    break;
            }
        }
        public BiometricQuestion Question { get; set; }

        /// <summary>
        /// When either flag is false, LCD drawing, question pages and tablet hot spots are skipped;
        /// signature capture still runs.
        /// </summary>
        internal bool SupportsQuestions = true;
        internal bool SupportsLcd = true;
        
        public System.Windows.Forms.Label InfoLabel => _display.lblSignatureAccepted;

        public string SignaturePurposeCode { get; set; }

        /// <summary>
        /// Once initialization succeeded this returns true without asking the tablet again; before
        /// that, each read queries the tablet.
        /// </summary>
        public virtual bool IsDeviceConnected => _isDeviceInitialized ? _isDeviceInitialized : _display.sigPlusNET1.TabletConnectQuery();
        public bool IsDeviceInitialized => _isDeviceInitialized;
        public bool IsInitializing => _isInitializing;
        /// <summary>
        /// Height reserved for the bottom button row: the height of "WWW" in the list font in list
        /// mode, otherwise in the default font.
        /// </summary>
        public int BottomButtonRowHeight => Mode == SignaturePadMode.List ? _display.sigPlusNET1.LCDStringHeight(_listFont, @"WWW") : _display.sigPlusNET1.LCDStringHeight(_defaultFont, @"WWW");
        /// <summary>
        /// Lines of text that fit above the button row. For example, with _lcdY 64, a button row of
        /// 10 and a line height of 10, (64 - 10) / 10 gives 5 rows.
        /// </summary>
        public int MaxLcdRows => Mode == SignaturePadMode.List ? (_lcdY - BottomButtonRowHeight) / _display.sigPlusNET1.LCDStringHeight(_listFont, @"W") : (_lcdY - BottomButtonRowHeight) / _display.sigPlusNET1.LCDStringHeight(_defaultFont, @"W");
        public int LcdWidth => _lcdX;
        public int LcdHeight => _lcdY;

        public bool SigComponentVisible
        {
            get => _display.sigPlusNET1.Visible;
            set => _display.sigPlusNET1.Visible = value;
        }

        /// <summary>
        /// When the cache is empty, the conditional both reads the tablet and stores the result, so
        /// later reads return the cached string.
        /// </summary>
        public string TabletModel => string.IsNullOrEmpty(_tabletModelNumber) ? _tabletModelNumber = _display.sigPlusNET1.TabletModelNumber().ToString() : _tabletModelNumber;
        public string TabletSerial => string.IsNullOrEmpty(_tabletSerialNumber) ? _tabletSerialNumber = _display.sigPlusNET1.TabletSerialNumber().ToString() : _tabletSerialNumber;

        internal TopazDisplay _display;
        /// <summary>
        /// Volatile because InitializeDeviceThread sets it on a background thread while other
        /// threads poll IsInitializing.
        /// </summary>
        internal volatile bool _isInitializing;
        internal bool _isDeviceInitialized;
        
        internal System.Drawing.Image _signatureImage;
        internal string _signatureValue;

        /// <summary>
        /// The private setter is used only by ClearDataItems; the OK hot spot writes
        /// _signatureImage and _signatureValue directly.
        /// </summary>
        public virtual System.Drawing.Image SignatureImage
        {
            get => _signatureImage;
            private set => _signatureImage = value;
        }

        public virtual string SignatureData
        {
            get => _signatureValue;
            private set => _signatureValue = value;
        }

        public bool SignatureAccepted { get; set; }

        /// <summary>
        /// Needs model number 11 and at least one fingerprint reader; the model test comes first,
        /// so readers are enumerated only for that model.
        /// </summary>
        public virtual bool FingerprintSupportedDevice
        {
            get
            {
                if (_display.sigPlusNET1.TabletModelNumber() != 11) return false;
                var readers = ReaderCollection.GetReaders();
                return readers != null && readers.Count > 0;
            }
        }
        
        /// <summary>
        /// Wires the display's buttons and the tablet's pen-up event, but does not touch the
        /// tablet; InitializeDevice must run before LCD sizes and hot spots exist.
        /// </summary>
        public BaseTopazDevice()
        {
            SignatureAccepted = false;
            UserClickedAccept = false;
            TypeOfBiometric = BiometricToCollect.Signature;
            _display = new TopazDisplay();
            _display.btnRestart.Click += btnRestart_Click;
            _display.btnClear.Click += btnClear_Click;
            _display.btnSave.Click += btnSave_Click;
            _display.btnCancel.Click += btnCancel_Click;
            _display.sigPlusNET1.PenUp += sigPlusNET1_PenUp;
            Question = new BiometricQuestion();
        }

        /// <summary>
        /// The display is disposed only when it is not already disposing, then dropped; the fonts
        /// are disposed too, so the instance must not be used afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            if (_display != null && !_display.Disposing)
            {
                _display.Dispose();
            }
            _display = null;
            _defaultFont.Dispose();
            _listFont.Dispose();
            _guiQuestionListFont.Dispose();
            GuiQuestionFont.Dispose();
        }

        /// <summary>
        /// Registers the touch area with the tablet keypad under the hot spot's key code, adds its
        /// label to the on-screen panel, and writes its text on the LCD 3 px right and 5 px below
        /// its corner. Null is ignored, so a failed name lookup adds nothing.
        /// </summary>
        public void AddHotSpot(HotSpot hs)
        {
            if (hs == null || !SupportsLcd)
            {
                return;
            }
            // Coordinates and sizes are cast unchecked to short, as the keypad call expects.
            _display.sigPlusNET1.KeyPadAddHotSpot((short)hs.KeyCode, 1, (short)hs.XPos, (short)hs.YPos, (short)hs.XSize, (short)hs.YSize);
            hs.Visible = true;
            _display.pnlQuestions.SuspendLayout();
            _display.pnlQuestions.Controls.Add(hs.HotSpotLabel);
            _display.pnlQuestions.ResumeLayout(false);
            _display.pnlQuestions.PerformLayout();
            _display.sigPlusNET1.LCDWriteString(0, 2, hs.XPos + 3, hs.YPos + 5, _defaultFont, hs.Text);
        }

        /// <summary>
        /// Matches names exactly and case-sensitively, unlike GetHotSpot, which ignores case; an
        /// unknown name adds nothing.
        /// </summary>
        public void AddHotSpot(string name)
        {
            AddHotSpot(_hotSpots.FirstOrDefault(h => h.Name.Equals(name)));
        }

        /// <summary>
        /// Empties the tablet's keypad list, then hides and removes the on-screen labels of the hot
        /// spots that were shown.
        /// </summary>
        public void ClearHotSpots()
        {
            if (!SupportsLcd)
            {
                return;
            }

            _display.sigPlusNET1.KeyPadClearHotSpotList();
            foreach (var hotSpot in _hotSpots.Where(h => h.Visible))
            {
                hotSpot.Visible = false;
                _display.pnlQuestions.Controls.Remove(hotSpot.HotSpotLabel);
            }
        }

        /// <summary>
        /// By default the tablet is queried on a background thread so the caller does not block;
        /// callers can poll IsInitializing and IsDeviceInitialized for the outcome.
        /// </summary>
        public void InitializeDevice(bool synchronous = false)
        {
            if (!synchronous)
            {
                var thread = new Thread(InitializeDeviceThread) { IsBackground = true };
                thread.Start();
            }
            else
            {
                InitializeDeviceThread();
            }
        }

        public void ResetDisplay()
        {
            if (Display != null)
            {
                _display.Reset();
            }
        }

        /// <summary>
        /// Returns the pad to a blank state: no hot spots, no fingerprint image, cleared ink, full
        /// LCD refresh, and LCD and signature windows covering the whole screen. Any exception from
        /// the tablet is written to the trace and swallowed, so callers continue even when the
        /// device fails.
        /// </summary>
        public virtual void Reset(int captureMode = 1)
        {
            try
            {
                ClearHotSpots();
                _display.SetFingerprintImage(null);
                _display.sigPlusNET1.ClearTablet();
                _display.sigPlusNET1.LCDRefresh(0, 0, 0, _lcdX, _lcdY);
                _display.sigPlusNET1.LCDSetWindow(0, 0, _lcdX, _lcdY);
                _display.sigPlusNET1.SetSigWindow(1, 0, 0, (short)_lcdX, (short)_lcdY);
                _display.sigPlusNET1.SetLCDCaptureMode(captureMode);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex?.ToString() ?? "");
            }
        }

        /// <summary>
        /// Draws the question text and its buttons, then shrinks the LCD and signature windows to
        /// one pixel at the origin with capture mode 2, the same setup DisplayListPage uses while
        /// it waits for taps.
        /// </summary>
        public virtual void DisplayQuestion()
        {
            if (!SupportsLcd || !SupportsQuestions)
            {
                return;
            }

            Reset();
            WriteText(Question.Question);
            // Buttons are looked up ignoring case, and names with no matching hot spot are
            // skipped.
            foreach (var hs in Question.Buttons.Select(GetHotSpot).Where(hs => hs != null))
            {
                AddHotSpot(hs);
            }

            _display.sigPlusNET1.ClearTablet();
            _display.sigPlusNET1.LCDSetWindow(0, 0, 1, 1);
            _display.sigPlusNET1.SetSigWindow(1, 0, 0, 1, 1);
            _display.sigPlusNET1.SetLCDCaptureMode(2);
        }

        /// <summary>
        /// Writes one list page line by line without word wrapping. Each line is shortened a
        /// character at a time until it fits _lcdX and is mirrored into the on-screen label.
        /// Nothing happens when no tablet is connected.
        /// </summary>
        public void WriteListPage(string text, Font font = null)
        {
            if (!IsDeviceConnected)
            {
                return;
            }
            _display.sigPlusNET1.Visible = false;
            _display.sigPlusNET1.ClearTablet();
            _display.sigPlusNET1.LCDRefresh(0, 0, 0, _lcdX, _lcdY);
            var drawFont = font ?? _listFont;
            var currentY = 1;
            // Splitting on each character of NewLine with empty entries removed means a CRLF pair
            // or blank lines produce no empty rows.
            var newLines = text.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            _display.lblQuestion.Text = string.Empty;
            foreach (var workingText in newLines)
            {
                var line = workingText;
                while (_display.sigPlusNET1.LCDStringWidth(drawFont, line) > _lcdX)
                {
                    line = line.Substring(0, line.Length - 1);
                }
                var height = _display.sigPlusNET1.LCDStringHeight(drawFont, line);
                _display.sigPlusNET1.LCDWriteString(0, 2, 0, currentY, drawFont, line);
                currentY += height;
                _display.lblQuestion.Text += line + Environment.NewLine;
            }
        }

        /// <summary>
        /// Word-wraps text onto the LCD, moving to the UI thread first when needed. The LCD is
        /// cleared even when the text is empty or no tablet is connected, so such calls leave a
        /// blank pad.
        /// </summary>
        public void WriteText(string text, Font font = null)
        {
            if (_display.InvokeRequired)
            {
                _display.Invoke((MethodInvoker)delegate { WriteText(text, font); });
                return;
            }
            _display.lblQuestion.Visible = true;
            _display.sigPlusNET1.Visible = false;
            _display.sigPlusNET1.ClearTablet();
            _display.sigPlusNET1.LCDRefresh(0, 0, 0, _lcdX, _lcdY);
            if (!IsDeviceConnected || string.IsNullOrEmpty(text))
            {
                return;
            }
            var drawFont = font ?? _defaultFont;
            var words = text.Split(' ');
            var validLine = "";
            var unValidLine = "";
            int i;
            var currentY = 0;
            // Words are added to unValidLine while its width stays under _lcdX; validLine keeps
            // the longest prefix that fit, trailing space included when that fits too. For
            // example, at width 100 with words 40 px wide and a 5 px space, "aa bb " fits at 90,
            // "aa bb cc" reaches 125, so "aa bb " is written and "cc" starts the next row.
            for (i = 0; i < words.Length; i++)
            {
                unValidLine += words[i];
                if (_display.sigPlusNET1.LCDStringWidth(drawFont, unValidLine) < _lcdX)
                {
                    validLine = unValidLine;
                    unValidLine += @" ";
                    if (_display.sigPlusNET1.LCDStringWidth(drawFont, unValidLine) < _lcdX)
                    {
                        validLine = unValidLine;
                    }
                }
                else
                {
                    // The row advance is the height of the line that overflowed.
                    var yIncrease = _display.sigPlusNET1.LCDStringHeight(drawFont, unValidLine);
                    // A word that does not fit even on an empty row is written alone and not retried.
                    var retry = validLine != "";
                    _display.sigPlusNET1.LCDWriteString(0, 2, 0, currentY, drawFont, retry ? validLine : unValidLine);
                    unValidLine = "";
                    validLine = "";
                    currentY += yIncrease;
                    if (retry)
                    {
                        // Stepping back one word makes the loop's increment retry the overflowing
                        // word on the new, empty row.
                        i--; //back up one word 
                    }
                }
            }
            // Words still pending after the loop are written on the last row.
            if (validLine != "")
            {
                _display.sigPlusNET1.LCDWriteString(0, 2, 0, currentY, drawFont, validLine);
            }
            // The on-screen label gets the whole unwrapped text, not the LCD line breaks.
            _display.lblQuestion.Text = text;
        }

        /// <summary>
        /// Measured in the list font in list mode and in the default font otherwise, matching how
        /// MaxLcdRows counts rows.
        /// </summary>
        public int LcdStringWidth(string value) => Mode == SignaturePadMode.List ? _display.sigPlusNET1.LCDStringWidth(_listFont, value) : _display.sigPlusNET1.LCDStringWidth(_defaultFont, value);
        public int LcdStringHeight(string value) => Mode == SignaturePadMode.List ? _display.sigPlusNET1.LCDStringHeight(_listFont, value) : _display.sigPlusNET1.LCDStringHeight(_defaultFont, value);

        /// <summary>
        /// Applies the same rectangle to the LCD window and the signature window; Convert.ToInt16
        /// throws OverflowException for values outside the short range.
        /// </summary>
        public void SetInkArea(Rectangle area)
        {
            _display.sigPlusNET1.LCDSetWindow(area.X, area.Y, area.Width, area.Height);
            _display.sigPlusNET1.SetSigWindow(1, Convert.ToInt16(area.X), Convert.ToInt16(area.Y), Convert.ToInt16(area.Width), Convert.ToInt16(area.Height));
        }

        public void SetInkMode(int inkMode)
        {
            _display.sigPlusNET1.SetLCDCaptureMode(inkMode);
        }

        public virtual void LcdRefresh()
        {
            if (SupportsLcd)
            {
                _display.sigPlusNET1.LCDRefresh(0, 0, 0, _lcdX, _lcdY);
            }
        }

        public virtual void LcdRefresh(Rectangle area)
        {
            if (SupportsLcd)
            {
                _display.sigPlusNET1.LCDRefresh(0, area.X, area.Y, area.Width, area.Height);
            }
        }

        /// <summary>
        /// Sends a one-byte LCD command, 0x02 to turn the backlight on and 0x03 to turn it off,
        /// after setting tablet state 1; the response bytes are not read.
        /// </summary>
        public virtual void BackLight(bool turnOn)
        {
            if (!SupportsLcd)
            { return; }

            var packet = new Byte[1];
            if (turnOn)
            {
                // backlight on
                packet[0] = 0x02;
            }
            else
            {
                // backlight off
                packet[0] = 0x03;
            }
            _display.sigPlusNET1.SetTabletState(1);
            var response = new Byte[20];
            _display.sigPlusNET1.LCDSendCmdData(packet, 1, response, 10);
        }


        #region private methods

        /// <summary>
        /// Resets captured data and flags between captures; "List" is removed from the question
        /// buttons because the list pages are emptied too.
        /// </summary>
        public virtual void ClearDataItems()
        {
            SignatureData = null;
            SignatureImage = null;
            ListItems.Clear();
            Question?.Buttons.Remove("List");
            SignatureAccepted = false;
            UserClickedAccept = false;
            OperatorCancelledWithContinue = false;
        }

        /// <summary>
        /// Packs lines into pages of MaxLcdRows lines, each line cut to the LCD width first. For
        /// example, 12 lines with 5 rows per page give pages of 5, 5 and 2. Widths and rows are
        /// measured with the current mode's font, and the page index goes back to the first page.
        /// </summary>
        private void AssignListItems(List<string> listItems)
        {
            _listItems.Clear();
            var currentRow = 1;
            var workingText = string.Empty;
            var maxRows = MaxLcdRows;
            foreach (var workingLine in listItems)
            {
                var line = workingLine;
                while (LcdStringWidth(line) > LcdWidth)
                {
                    line = line.Substring(0, line.Length - 1);
                }
                workingText += line + Environment.NewLine;
                currentRow++;
                if (currentRow > maxRows)
                {
                    _listItems.Add(workingText);
                    workingText = string.Empty;
                    currentRow = 1;
                }
            }
            if (!string.IsNullOrEmpty(workingText))
            {
                _listItems.Add(workingText);
            }
            _listCurrentPage = 0;
            // Keeps the "List" question button in step with whether any page exists.
            if (_listItems.Count > 0 && Question != null && !Question.Buttons.Contains("List"))
            {
                Question.Buttons.Add("List");
            }
            else if (_listItems.Count == 0)
            {
                Question?.Buttons.Remove("List");
            }
        }

        /// <summary>
        /// Refreshes the whole LCD with refresh mode 2 and puts the signing background image behind
        /// the on-screen signature component.
        /// </summary>
        private void DisplayBackgrounImage()
        {
            _display.sigPlusNET1.LCDRefresh(2, 0, 0, _lcdX, _lcdY);
            _display.sigPlusNET1.BackgroundImage = Resources.SignGUI;
        }

        /// <summary>
        /// Returns the first hot spot, in _hotSpots order, whose key code the tablet keypad reports
        /// as touched, or null when none is.
        /// </summary>
        protected HotSpot ClickedHotSpot()
        {
            return _hotSpots.FirstOrDefault(hs => _display.sigPlusNET1.KeyPadQueryHotSpot(hs.KeyCode) > 0);
        }

        /// <summary>
        /// Asks whether a tablet is connected. When none is, sizes stay 0 and no hot spots are
        /// built. LCDGetLCDSize packs the width in the low 16 bits and the height in the high 16
        /// bits; the fallback 0x004000F0 unpacks to 240 by 64.
        /// </summary>
        public virtual void InitializeDeviceThread()
        {
            _isInitializing = true;
            try
            {
                _isDeviceInitialized = _display.sigPlusNET1.TabletConnectQuery();

                if (_isDeviceInitialized)
                {
                    _display.sigPlusNET1.SetTabletState(1);
                    _lcdSize = _display.sigPlusNET1.LCDGetLCDSize();
                    if (_lcdSize == 0)
                    {
                        _lcdSize = 0x004000F0;
                    }
                    _lcdX = (int)(_lcdSize & 0x0ffff);
                    _lcdY = (int)((_lcdSize >> 16) & 0x0ffff);
                    _tabletModelNumber = _display.sigPlusNET1.TabletModelNumber().ToString();
                    _tabletSerialNumber = _display.sigPlusNET1.TabletSerialNumber().ToString();
                    _display.sigPlusNET1.ClearSigWindow(0);
                    _display.sigPlusNET1.ClearSigWindow(1);
                    _display.sigPlusNET1.LCDRefresh(0, 0, 0, _lcdX, _lcdY);
                    _display.sigPlusNET1.SetTranslateBitmapEnable(false);
                    _display.sigPlusNET1.LCDSendGraphic(1, 2, 0, 20, _signatureLineGraphic);
                    _display.sigPlusNET1.LCDSendGraphic(1, 2, 15, 4, _clear);
                    _display.sigPlusNET1.LCDSendGraphic(1, 2, 207, 4, _ok);
                    // Touch area height is the "WWW" height plus 2. The bottom row sits that
                    // height plus 5 px above the LCD bottom: with _lcdY 64 and a 12 px text
                    // height, halfY is 14 and bottomRow is 45.
                    var halfY = _display.sigPlusNET1.LCDStringHeight(_defaultFont, @"WWW") + 2;
                    var bottomRow = _lcdY - halfY - 5;
                    int leftX = 12, rightX = _lcdX - 45;
                    var centerX = _lcdX / 2;
                    // Yes and Back share the left slot, No and Next the right slot, and List and
                    // Exit are centred on the same bottom row; only the ones added to the keypad
                    // are active at a time.
                    _hotSpots.Add(new HotSpot(PredefinedHotSpots.Yes, leftX, bottomRow, DefStrWidth(PredefinedHotSpots.Yes), halfY));
                    _hotSpots.Add(new HotSpot(PredefinedHotSpots.No, rightX, bottomRow, DefStrWidth(PredefinedHotSpots.No), halfY));
                    _hotSpots.Add(new HotSpot(PredefinedHotSpots.Clear, 10, 5, 53, halfY));
                    _hotSpots.Add(new HotSpot(PredefinedHotSpots.OK, 197, 5, 19, halfY));
                    _hotSpots.Add(new HotSpot(PredefinedHotSpots.Back, leftX, bottomRow, DefStrWidth(PredefinedHotSpots.Back), halfY));
                    _hotSpots.Add(new HotSpot(PredefinedHotSpots.Next, rightX, bottomRow, DefStrWidth(PredefinedHotSpots.Next), halfY));
                    _hotSpots.Add(new HotSpot(PredefinedHotSpots.List, centerX - (DefStrWidth(PredefinedHotSpots.List) / 2), bottomRow, 30, halfY));
                    _hotSpots.Add(new HotSpot(PredefinedHotSpots.Exit, centerX - (DefStrWidth(PredefinedHotSpots.Exit) / 2), bottomRow, 30, halfY));
                    // Reset leaves the freshly initialized pad blank with full-screen windows.
                    Reset();
                }
            }
            finally
            {
                // Runs even when a tablet call throws, so IsInitializing never stays true after a
                // failed attempt.
                _isInitializing = false;
            }
        }

        /// <summary>
        /// The enum's integer value indexes PredefinedNames, so the enum order and that array must
        /// stay aligned.
        /// </summary>
        private int DefStrWidth(PredefinedHotSpots hotspot)
        {
            var defName = HotSpot.PredefinedNames[(int)hotspot];
            return _display.sigPlusNET1.LCDStringWidth(_defaultFont, defName);
        }

        /// <summary>
        /// Shows the current list page with Exit always present, Back only after the first page and
        /// Next only before the last. For example, with 3 pages, page 0 gets Exit and Next, page 1
        /// all three, and page 2 Exit and Back.
        /// </summary>
        protected void DisplayListPage()
        {
            if (!SupportsLcd || !SupportsQuestions)
            {
                return;
            }

            Reset(2);
            WriteListPage(_listItems[_listCurrentPage]);

            AddHotSpot("Exit");
            if (_listCurrentPage > 0)
            {
                AddHotSpot("Back");
            }
            if (_listItems.Count - 1 > _listCurrentPage)
            {
                AddHotSpot("Next");
            }

            SetInkArea(new Rectangle(0, 0, 1, 1));
            SetInkMode(2);
        }

        #endregion private methods

        /// <summary>
        /// When called off the UI thread, re-invokes itself on the display's thread through
        /// SetInfoLabelDelegate.
        /// </summary>
        public virtual void SetInfoLabel(string text, System.Drawing.Color foreColor, bool visible = true)
        {
            if (_display.lblSignatureAccepted.InvokeRequired)
            {
                SetInfoLabelDelegate d = SetInfoLabel;
                _display.Invoke(d, text, foreColor, visible);
            }
            else
            {
                _display.lblSignatureAccepted.Text = text;
                _display.lblSignatureAccepted.ForeColor = foreColor;
                _display.lblSignatureAccepted.Visible = visible;
            }
        }

        private delegate void SetInfoLabelDelegate(string text, System.Drawing.Color color, bool visible);

        /// <summary>
        /// Goes to question mode only when LCD and question support are on and the question has
        /// text; otherwise it goes straight to signature capture.
        /// </summary>
        public virtual void Engage(object value = null)
        {
            if (SupportsLcd && SupportsQuestions && Question != null && !string.IsNullOrEmpty(Question.Question))
            {
                Mode = SignaturePadMode.Question;
            }
            else
            {
                Mode = SignaturePadMode.Signature;
            }
        }

        /// <summary>
        /// Already in signature mode, capture restarts; otherwise the mode change calls
        /// StartSignature itself.
        /// </summary>
        public virtual void StartBiometricRead()
        {
            if (Mode == SignaturePadMode.Signature) StartSignature();
            else Mode = SignaturePadMode.Signature;
        }

        /// <summary>
        /// Makes the on-screen pad visible, clears old ink, and activates only the Clear and OK
        /// touch areas. On LCD devices the ink strip starts 22 px down and is 40 px high, under the
        /// graphics drawn at initialization.
        /// </summary>
        public virtual void StartSignature()
        {
            _display.sigPlusNET1.Visible = true;
            _display.sigPlusNET1.ClearSigWindow(1);
            _display.sigPlusNET1.ClearTablet();

            ClearHotSpots();
            AddHotSpot("Clear");
            AddHotSpot("OK");
            if (SupportsLcd)
            {
                _display.sigPlusNET1.LCDSetWindow(2, 22, 236, 40);
                _display.sigPlusNET1.SetSigWindow(1, 0, 22, 240, 40);
                _display.sigPlusNET1.SetLCDCaptureMode(2);
                DisplayBackgrounImage();
            }
            SetInfoLabel("Collect signature. Have them press OK.", Color.Blue, true);
        }

        /// <summary>
        /// Blanks the tablet and the on-screen text; the LCD refresh and background removal happen
        /// only on LCD devices.
        /// </summary>
        public virtual void ClearPadScreen()
        {
            _display.sigPlusNET1.ClearTablet();
            if (SupportsLcd)
            {
                _display.sigPlusNET1.LCDRefresh(0, 0, 0, _lcdX, _lcdY);
                _display.sigPlusNET1.BackgroundImage = null;
            }
            _display.lblQuestion.Text = string.Empty;
        }

        /// <summary>
        /// Goes through the button's click, so btnRestart_Click and RestartClicked run exactly as
        /// for a user click.
        /// </summary>
        public virtual void Restart()
        {
            _display.btnRestart.PerformClick();
        }

        /// <summary>
        /// Case-insensitive lookup; returns null when no hot spot has that name, including before
        /// initialization.
        /// </summary>
        public HotSpot GetHotSpot(string name)
        {
            return _hotSpots.FirstOrDefault(h => h.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        #region standard button click events

        /// <summary>
        /// Returns to question mode whenever a Question object exists, unlike Engage, which also
        /// requires question text.
        /// </summary>
        public virtual void btnRestart_Click(object sender, EventArgs e)
        {
            UserClickedAccept = false;
            SetInfoLabel("Restarting", System.Drawing.Color.Green, true);
            _display.sigPlusNET1.Visible = false;
            Reset();
            Mode = Question == null ? SignaturePadMode.Signature : SignaturePadMode.Question;
            RestartClicked?.Invoke(sender, e);
        }

        /// <summary>
        /// Clears the ink and part of the LCD, redraws the signing background, and hides the save
        /// button so a cleared signature cannot be saved.
        /// </summary>
        public virtual void btnClear_Click(object sender, EventArgs e)
        {
            SetInfoLabel("", System.Drawing.Color.Black, false);
            _display.SetSaveButtonVisible(false);
            _display.sigPlusNET1.ClearSigWindow(1);
            _display.sigPlusNET1.LCDRefresh(1, 200, 45, 25, 15);
            _display.sigPlusNET1.ClearTablet();
            DisplayBackgrounImage();
            ClearClicked?.Invoke(sender, e);
        }

        /// <summary>
        /// SignatureAccepted is set before any subscriber runs, so handlers of SaveClicked already
        /// see it as true.
        /// </summary>
        public virtual void btnSave_Click(object sender, EventArgs e)
        {
            SignatureAccepted = true;
            if (SaveClicked != null)
            {
                SaveClicked(sender, e);
                return;                
            }
            if (Display.ParentForm != null)
            {
                Display.ParentForm.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// With a subscriber, the form closes as Cancel only when the handler sets Cancel. Without
        /// one, the operator is asked: Yes closes with OK and sets OperatorCancelledWithContinue,
        /// No closes with Cancel, and Cancel leaves the form open.
        /// </summary>
        public virtual void btnCancel_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
            {
                var eventArgs = new CancelEventArgs(); 
                CancelClicked(sender, eventArgs);
                if (!eventArgs.Cancel) return;
                if (Display.ParentForm != null)
                {
                    Display.ParentForm.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                if (Display.ParentForm != null)
                {
                    var result = MessageBoxYesNoCancel.ShowMessageBox("Abort",
                        "Do you wish to continue the transaction without a Signature ?", Display.ParentForm);

                    if (result != DialogResult.Cancel)
                    {
                        OperatorCancelledWithContinue = result == DialogResult.Yes;
                        Display.ParentForm.DialogResult = OperatorCancelledWithContinue ? DialogResult.OK : DialogResult.Cancel;
                    } 
                }
            }
        }

        /// <summary>
        /// Handles a pen lift only when it lands on an active hot spot. The hot spot's own
        /// PerformClick gets it first, then HotSpotClicked subscribers, then the built-in handling
        /// for the current mode; the first handler that reports handling it stops the rest.
        /// </summary>
        public virtual void sigPlusNET1_PenUp(object sender, EventArgs e)
        {
            #region click on hotspot

            var hotSpot = ClickedHotSpot();
            if (hotSpot == null)
            {
                return;
            }

            // No and Exit are announced in blue, all other hot spots in green.
            SetInfoLabel("User pressed " + hotSpot.Text, hotSpot.HotspotType == PredefinedHotSpots.No || hotSpot.HotspotType == PredefinedHotSpots.Exit ? Color.Blue : Color.Green, true);
            if (hotSpot.PerformClick(this))
            {
                return; 
            }
            if (HotSpotClicked != null)
            {
                var args = new HotSpotClickedArgs(hotSpot);
                HotSpotClicked(this, args);
                if (args.Handled) return;
            }
            // In question mode, Yes marks acceptance and starts signature capture, No shows a
            // declined message, and List opens the list pages.
            if (Mode == SignaturePadMode.Question)
            {
                switch (hotSpot.HotspotType)
                {
                    case PredefinedHotSpots.Yes:
                        UserClickedAccept = true;
                        StartBiometricRead();
                        return;
                    case PredefinedHotSpots.No:
                        Reset();
                        WriteText("Declined to continue");
                        SetInfoLabel("User has Declined", Color.Red, true);
                        return;
                    case PredefinedHotSpots.List:
                        SetModeTo(SignaturePadMode.List);
                        return;
                }
            }

            // In list mode, Back and Next move one page and redraw; Exit returns to question mode,
            // which does not match the signature check below.
            if (SignaturePadMode == SignaturePadMode.List)
            {
                switch (hotSpot.HotspotType)
                {
                    case PredefinedHotSpots.Back:
                        _listCurrentPage--;
                        DisplayListPage();
                        break;
                    case PredefinedHotSpots.Next:
                        _listCurrentPage++;
                        DisplayListPage();
                        break;
                    case PredefinedHotSpots.Exit:
                        SetInfoLabel("Returned to Question", Color.Blue, true);
                        Mode = SignaturePadMode.Question;
                        break;
                }
            }
            #endregion click on hotspot

            if (SignaturePadMode == SignaturePadMode.Signature)
            {
                // Clear wipes the ink and a strip of the LCD, then redraws the background so the
                // signer can start over.
                if (hotSpot.HotspotType == PredefinedHotSpots.Clear)
                {
                    _display.sigPlusNET1.ClearSigWindow(1);
                    _display.sigPlusNET1.LCDRefresh(1, 10, 0, 53, 17);
                    DisplayBackgrounImage();
                    _display.sigPlusNET1.ClearTablet();
                    SetInfoLabel("User clicked the Clear button", Color.Red, true);
                }
                else if (hotSpot.HotspotType == PredefinedHotSpots.OK)
                {
                    // The key data from SignaturePurposeCode and encryption mode 2 are set before
                    // GetSigString reads the signature. A capture with no tablet points is
                    // rejected and the pad is redrawn for another try.
                    _display.sigPlusNET1.ClearSigWindow(1);
                    _display.sigPlusNET1.SetSigCompressionMode(1);
                    _display.sigPlusNET1.AutoKeyStart();
                    _display.sigPlusNET1.SetAutoKeyData(SignaturePurposeCode);
                    _display.sigPlusNET1.AutoKeyFinish();
                    _display.sigPlusNET1.SetEncryptionMode(2);
                    _display.sigPlusNET1.LCDRefresh(1, 210, 3, 14, 14);
                    if (_display.sigPlusNET1.NumberOfTabletPoints() > 0)
                    {
                        _signatureValue = _display.sigPlusNET1.GetSigString();
                        // The image is rendered at 500 by 100 pixels; the save button then appears
                        // so the operator can finish.
                        _display.sigPlusNET1.SetImageXSize(500);
                        _display.sigPlusNET1.SetImageYSize(100);
                        _signatureImage = _display.sigPlusNET1.GetSigImage();
                        _display.sigPlusNET1.LCDRefresh(0, 0, 0, _lcdX, _lcdY);
                        using (var font = new Font(@"Arial", 9))
                        {
                            _display.sigPlusNET1.LCDWriteString(0, 2, 35, 25, font, @"Signature capture complete.");
                        }
                        SetInfoLabel($"Signature Accepted - Press {_display.btnSave.Text} to finish", Color.Green);
                        _display.SetSaveButtonVisible(true);
                        _display.btnRestart.Enabled = true;
                    }
                    else
                    {
                        SetInfoLabel("Signature not acceptable", Color.Red);
                        ClearPadScreen();
                        _display.sigPlusNET1.ClearTablet();
                        DisplayBackgrounImage();
                        _display.sigPlusNET1.SetLCDCaptureMode(2);
                    }
                }
                // Runs after every hot spot handled in signature mode, not only after Clear or OK.
                _display.sigPlusNET1.ClearSigWindow(1);
            }
        }

        #endregion standard button click events
    }
}
