/*
 * Makes a Label act as a button whose look is one cached, transparent-backed bitmap per view
 * state, set as the background image, while Label's own painting draws the text on top. Each
 * bitmap may hold a rounded fill in ButtonColor with a white wash on hover, a dark wash when
 * pressed and an optional dark shade at rest, then a translucent border in the fore colour and an
 * optional bubble. Mouse enter and leave on the button, and mouse events on the parent, keep a
 * hover flag and pick the state. Colour, font, text, size and property changes empty the cache, so
 * the next paint or switch rebuilds it.
 */
using DortaRex.GalsaNex.Controls.Util;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple {
  public class TransparentButton : Label {
    public TransparentButton() {
      this.InitializeComponent();
      ControlsCommon.SetDoubleBuffered(this);
      this.AutoSize = false;
      this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    }

    private enum ButtonViewState { Default, Hover, MouseDown };

    private int _borderWidth = 2;
    private Color _buttonColor = Color.Transparent;
    private bool _shadeBackground = true;
    /// <summary>
    /// Set on enter, cleared on leave and on parent mouse moves; CurrentState reads it instead of
    /// the pointer position.
    /// </summary>
    private bool _mouseCurrentlyOver = false;
    private string _bubbleText;
    private Control _subscribedParent;
    private System.Collections.Generic.Dictionary<ButtonViewState, Image> _cachedImages = new System.Collections.Generic.Dictionary<ButtonViewState, Image>();

    protected override void OnForeColorChanged(EventArgs e) {
      base.OnForeColorChanged(e);
      // Dropping the cached bitmaps here and in the next two overrides makes them follow the new
      // fore colour, font or text.
      this.ResetImages();
    }
    protected override void OnFontChanged(EventArgs e) {
      base.OnFontChanged(e);
      this.ResetImages();
    }
    protected override void OnTextChanged(EventArgs e) {
      base.OnTextChanged(e);
      this.ResetImages();
    }

    protected override void OnParentChanged(EventArgs e) {
      // Unhooks the old parent before hooking the new one, so moving the button leaves no handlers
      // on the control it left; a null parent only unhooks.
      if (_subscribedParent != null) {
        _subscribedParent.MouseEnter -= new EventHandler(this.Parent_MouseEnter);
        _subscribedParent.MouseMove -= new MouseEventHandler(this.Parent_MouseMove);
      }
      _subscribedParent = this.Parent;
      if (this.Parent != null) {
        this.Parent.MouseEnter += new EventHandler(this.Parent_MouseEnter);
        this.Parent.MouseMove += new MouseEventHandler(this.Parent_MouseMove);
        this.BackgroundImage = GetOrCreateImage(ButtonViewState.Default);
      }
      base.OnParentChanged(e);
    }
    private void Parent_MouseMove(object sender, MouseEventArgs e) {
      // The parent sees mouse moves only where no child covers it, which means the pointer is off
      // this button.
      _mouseCurrentlyOver = false;
      this.SwitchTo(ButtonViewState.Default);
    }
    private void Parent_MouseEnter(object sender, EventArgs e) {
      this.SwitchTo(ButtonViewState.Hover);
    }
    private void HomeScreenButton_MouseDown(object sender, MouseEventArgs e) {
      this.SwitchTo(ButtonViewState.MouseDown);
    }
    protected override void OnMouseUp(MouseEventArgs e) {
      base.OnMouseUp(e);
      // e.Location is in client coordinates, so a release inside returns to hover and a release
      // outside returns to default.
      this.SwitchTo(this.ClientRectangle.Contains(e.Location) ? ButtonViewState.Hover : ButtonViewState.Default);
    }
    private void HomeScreenButton_MouseEnter(object sender, EventArgs e) {
      _mouseCurrentlyOver = true;
      this.SwitchTo(ButtonViewState.Hover);
    }
    private void HomeScreenButton_MouseLeave(object sender, EventArgs e) {
      _mouseCurrentlyOver = false;
      this.SwitchTo(ButtonViewState.Default);
    }

    [System.ComponentModel.Browsable(true)]
    public int BorderWidth {
      get { return _borderWidth; }
      set { this._borderWidth = value; ResetImages(); }
    }
    [System.ComponentModel.Browsable(true)]
    public Color ButtonColor {
      get { return _buttonColor; }
      set { this._buttonColor = value; this.ResetImages(); }
    }
    [System.ComponentModel.Browsable(true)]
    public string BubbleText {
      get { return _bubbleText; }
      set { this.SetProperty(ref _bubbleText, value); }
    }
    private void SetProperty<T>(ref T propVal, T newValue) where T : class {
      if (propVal != newValue) {
        propVal = newValue;
        ResetImages();
      }
    }
    /// <summary>
    /// Hidden from the designer because the control sets this property itself; a value assigned
    /// from outside is replaced at the next state switch or reset.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public override Image BackgroundImage {
      get { return base.BackgroundImage; }
      set { base.BackgroundImage = value; }
    }
    [System.ComponentModel.Browsable(true)]
    public bool ShadeBackground {
      get { return _shadeBackground; }
      set { _shadeBackground = value; ResetImages(); }
    }

    private void ResetImages() {
      // Cleared before the bitmaps are disposed, so the label never holds a disposed image.
      base.BackgroundImage = null;
      foreach (Image image in _cachedImages.Values) {
        image.Dispose();
      }
      _cachedImages.Clear();
      this.Invalidate();
    }

    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
      this.ResetImages();
    }

    private void SwitchTo(ButtonViewState viewState) {
      base.BackgroundImage = GetOrCreateImage(viewState);
    }

    protected override void OnPaint(PaintEventArgs e) {
      if (_cachedImages.Count == 0 || this.BackgroundImage == null) {
        // Rebuilds only after a reset, using the hover flag to choose the state.
        this.BackgroundImage = GetOrCreateImage(this.CurrentState);
      }
      // Label's own painting draws the background image and then Text over it.
      base.OnPaint(e);
    }

    private ButtonViewState CurrentState {
      get {
        if (_mouseCurrentlyOver) {
          return ButtonViewState.Hover;
        }
        return ButtonViewState.Default;
      }
    }

    private Image GetOrCreateImage(ButtonViewState viewState) {
      // Each state gets one bitmap, built on first request and reused until ResetImages; the lock
      // covers the check and the add together.
      lock (_cachedImages) {
        if (!_cachedImages.ContainsKey(viewState)) {
          _cachedImages.Add(viewState, GenerateImage(viewState));
        }
        return _cachedImages[viewState];
      }
    }

    private Image GenerateImage(ButtonViewState viewState) {
      Rectangle rectBound = this.Bounds;
      Rectangle rectText = new Rectangle(40, rectBound.Height / 2 - 10, rectBound.Width - 45, 20);
      int borderWidthToUse = (viewState == ButtonViewState.Default ? _borderWidth : _borderWidth + 2);
      Rectangle rectBorder = new Rectangle(borderWidthToUse / 2, borderWidthToUse / 2, this.Width - borderWidthToUse, this.Height - borderWidthToUse);

      Bitmap returnVal = new Bitmap(rectBound.Width, rectBound.Height);
      using (Graphics graph = Graphics.FromImage(returnVal)) {
        graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        // Clearing to transparent lets the parent show through wherever no fill is drawn.
        graph.Clear(Color.Transparent);
        graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
        ExtendedGraphics extendGraph = new ExtendedGraphics(graph);

        // Color equality also compares the known-colour identity, so only Color.Transparent itself
        // skips the fill, not other zero-alpha colours. A disabled button gets no fill and keeps
        // only its border and bubble.
        if (_buttonColor != Color.Transparent && this.Enabled) {
          using (SolidBrush brush = new SolidBrush(this._buttonColor)) {
            extendGraph.FillRoundRectangle(brush, 0, 0, this.Width - 1, this.Height - 1, 4);
          }
          // The overlays are drawn with the same call as the base fill: white at alpha 70 for
          // hover, black at alpha 90 for pressed, and black at alpha 50 at rest when
          // ShadeBackground is on.
          if (viewState == ButtonViewState.Hover) {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(70, Color.White))) {
              extendGraph.FillRoundRectangle(brush, 0, 0, this.Width - 1, this.Height - 1, 4);
            }
          }
          if (viewState == ButtonViewState.MouseDown) {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(90, Color.Black))) {
              extendGraph.FillRoundRectangle(brush, 0, 0, this.Width - 1, this.Height - 1, 4);
            }
          }
          if (viewState == ButtonViewState.Default && _shadeBackground) {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(50, Color.Black))) {
              extendGraph.FillRoundRectangle(brush, 0, 0, this.Width - 1, this.Height - 1, 4);
            }
          }
        }

        if (this.BorderWidth > 0) {
          // The border is the fore colour at alpha 80, so it stays lighter than the text, and it
          // uses the set width in every state.
          using (Pen bgPen = new Pen(Color.FromArgb(80, ForeColor), _borderWidth)) {
            if (_borderWidth == 1) {
              extendGraph.DrawRoundRectangle(bgPen, 0, 0, this.Width - 1, this.Height - 1, 4);
            } else {
              // Wider pens start 1 pixel in and shrink by the width: width 2 at 247 by 172 gives
              // (1, 1, 245, 170).
              extendGraph.DrawRoundRectangle(bgPen, 1, 1, this.Width - _borderWidth, this.Height - _borderWidth, 4);
            }

          }
        }

        SizeF sizeText = graph.MeasureString(this.Text, this.Font);
        Rectangle textRect = new Rectangle((this.Width - (int)sizeText.Width) / 2, (this.Height - (int)sizeText.Height) / 2, this.Width, this.Height);
        using (SolidBrush textBrush = new SolidBrush(this.ForeColor)) {
        }
        if (!string.IsNullOrWhiteSpace(_bubbleText)) {
          // The bubble area covers the whole control, one pixel larger each way.
          ControlsCommon.DrawTextBubble(graph, _bubbleText, Color.Red, Color.White, new Rectangle(0, 0, this.Width + 1, this.Height + 1));
        }
      }
      return returnVal;
    }

    #region Designer
    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      // The cached bitmaps belong to this control and are disposed here along with the designer
      // components.
      if (disposing) {
        foreach (Image image in _cachedImages.Values) {
          image.Dispose();
        }
        _cachedImages.Clear();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.SuspendLayout();
            // 
            // TransparentButton
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "TransparentButton";
            this.Size = new System.Drawing.Size(247, 172);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HomeScreenButton_MouseDown);
            this.MouseEnter += new System.EventHandler(this.HomeScreenButton_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.HomeScreenButton_MouseLeave);
            this.ResumeLayout(false);

    }


    #endregion
    #endregion
  }
}
