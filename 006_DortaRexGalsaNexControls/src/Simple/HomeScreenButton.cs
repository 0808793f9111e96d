/*
 * Draws a home-screen tile as one cached bitmap per view state (default, hover, pressed), set as
 * the control's background image. Each bitmap holds the icon recoloured to the status colours, a
 * centred title, a right-aligned subtext, a border and an optional bubble. Mouse handlers on the
 * tile and on its parent choose a state, and SwitchTo gets that state's bitmap from
 * GetOrCreateImage. Property, status, size and Enabled changes empty the cache through
 * ResetImages, so the next paint or state switch rebuilds it. A click opens LaunchUrl through the
 * shell, optionally as a single sign-on URL for the logged-in user; a tile without a URL raises
 * the normal Click instead.
 */
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple {
  public class HomeScreenButton : UserControl {
    public HomeScreenButton() {
      this.InitializeComponent();
      // The status field starts as OK, but these feature-list colours are used, not the OK green
      // pair, until Status is assigned.
      _baseColor = EnvironmentInfo.FeatureList.BorderColorDark;
      _highlightColor = EnvironmentInfo.FeatureList.BorderColor;
    }
    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      ControlsCommon.SetDoubleBuffered(this);
      // The parent is stored so that Dispose unsubscribes from this same control even if the tile
      // has been moved to another parent since.
      _subscribedParent = this.Parent;
      // The parent gets MouseEnter and MouseMove only while the pointer is over its own area and
      // not over a child, so these handlers put the tile back to default once the pointer is
      // beside it.
      _subscribedParent.MouseEnter += new EventHandler(this.Parent_MouseEnter);
      _subscribedParent.MouseMove += new MouseEventHandler(this.Parent_MouseMove);
      // The default bitmap is built at once, so the tile has a background before its first paint.
      this.BackgroundImage = GetOrCreateImage(ButtonViewState.Default);
      this.BackColor = Color.White;
    }
    protected override void OnClick(EventArgs e) {
      // When a URL is set, the click opens it and base.OnClick is not called, so Click subscribers
      // only run for tiles without a URL.
      if (!string.IsNullOrWhiteSpace(this.LaunchUrl)) {
        Cursor save = this.Cursor;
        try {
          this.Cursor = Cursors.WaitCursor;
          if (this.UseSSO) {
            // The launch URL, provider and the logged-in user's contact GUID are turned into a
            // single sign-on URL, and the shell opens the result.
            System.Diagnostics.Process.Start(GetWebLaunchUrlCommand.GetUrl(UserIdentity.LoggedInUser.ContactGUID, this.LaunchUrl, this.SSOProvider, null));
          } else {
            System.Diagnostics.Process.Start(this.LaunchUrl);
          }          
        } catch (Exception ex) {
          // A failure to build or open the URL is shown in a dialog owned by the parent form; the
          // finally block then restores the cursor saved before the wait cursor.
          ExceptionDialog.DisplayException(ex, this.ParentForm);
        } finally {
          this.Cursor = save;
        }
      } else {
        base.OnClick(e);
      }
    }

    private void Parent_MouseMove(object sender, MouseEventArgs e) {
      this.SwitchTo(ButtonViewState.Default);
    }
    private void Parent_MouseEnter(object sender, EventArgs e) {
      this.SwitchTo(ButtonViewState.Default);
    }
    private void HomeScreenButton_MouseDown(object sender, MouseEventArgs e) {
      this.SwitchTo(ButtonViewState.MouseDown);
    }
    protected override void OnMouseUp(MouseEventArgs e) {
      base.OnMouseUp(e);
      // Handlers run by base.OnMouseUp may dispose the tile, and building a bitmap for a disposed
      // control must be avoided.
      if (!this.IsDisposed) {
        // CurrentState reads the real pointer position, so a release inside the tile gives hover
        // and a release outside gives default.
        this.SwitchTo(this.CurrentState);
      }
    }
    private void HomeScreenButton_MouseEnter(object sender, EventArgs e) {
      this.SwitchTo(ButtonViewState.Hover);
    }
    private void HomeScreenButton_MouseLeave(object sender, EventArgs e) {
      this.SwitchTo(ButtonViewState.Default);
    }

    private static readonly Font TEXT_FONT = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
    private static readonly Font SUBTEXT_FONT = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

    private enum ButtonViewState { Default, Hover, MouseDown };

    private Image _baseImage;
    private Control _subscribedParent;
    private Color _baseColor = Color.Black;
    private Color _highlightColor = Color.Gray;
    private int _borderWidth = 1;
    private bool _mouseCurrentlyOver = false;
    private bool _isExternalModule = false;
    private string _bubbleText;
    private string _subtext;
    private string _text;
    private string _launchUrl;
    private bool _useSSO;
    private string _ssoProvider;
    private HomeScreenButtonStatus _status = HomeScreenButtonStatus.OK;
    private System.Collections.Generic.Dictionary<ButtonViewState, Image> _cachedImages = new System.Collections.Generic.Dictionary<ButtonViewState, Image>();

    [System.ComponentModel.Browsable(true)]
    public int BorderWidth {
      get { return _borderWidth; }
      // Resets the images even when the value is unchanged.
      set { this._borderWidth = value;ResetImages(); }
    }
    [System.ComponentModel.Browsable(true)]
    public string ButtonTitle {
      get { return _text; }
      set { this.SetProperty(ref _text, value); }
    }
    [System.ComponentModel.Browsable(true)]
    public string SubText {
      get { return _subtext; }
      set { this.SetProperty(ref _subtext, value); }
    }
    [System.ComponentModel.Browsable(true)]
    public Image Image {
      get { return _baseImage; }
      set { this.SetProperty(ref _baseImage, value); }
    }
    public string LaunchUrl {
      get { return _launchUrl; }
      set { _launchUrl = value; }
    }
    public bool UseSSO {
      get { return _useSSO; }
      set { _useSSO = value; }
    }
    public string SSOProvider {
      get { return _ssoProvider; }
      set { _ssoProvider = value; }
    }
    public HomeScreenButtonStatus Status {
      get { return _status; }
      set {
        // Each status sets a base colour (border, text, default icon) and a highlight colour (icon
        // on hover or press); any status outside the three listed falls back to the feature-list
        // colours.
        _status = value;
        switch (_status) {
          case HomeScreenButtonStatus.Warning:
            _baseColor = Color.FromArgb(202, 111, 34);
            _highlightColor = Color.FromArgb(248, 136, 42);
            break;
          case HomeScreenButtonStatus.Disabled:
            _baseColor = Color.DarkSlateGray;
            _highlightColor = Color.DarkSlateGray;
            // Only Disabled touches Enabled; choosing another status afterwards leaves the tile
            // disabled.
            this.Enabled = false;
            break;
          case HomeScreenButtonStatus.OK:
            _baseColor = Color.Green;
            _highlightColor = Color.LimeGreen;
            break;
          default:
            // Default color scheme for this object
            _baseColor = EnvironmentInfo.FeatureList.BorderColorDark;
            _highlightColor = EnvironmentInfo.FeatureList.BorderColor;
            break;
        }
        // Runs after OnEnabledChanged has already reset, so the new colours are used by the next
        // rebuild.
        ResetImages();
    }
    }
    [System.ComponentModel.Browsable(true)]
    public string BubbleText {
      get {return _bubbleText; }
      set { this.SetProperty(ref _bubbleText, value); }
    }
    /// <summary>
    /// Routing Text through ButtonTitle makes a Text assignment redraw the tile like a title
    /// change.
    /// </summary>
    public override string Text {
      get { return ButtonTitle; }
      set { ButtonTitle = value; }
    }

    /// <summary>
    /// With the class constraint, != compares references, so an equal but distinct string still
    /// counts as a change and rebuilds the images.
    /// </summary>
    private void SetProperty<T>(ref T propVal, T newValue) where T : class {
      if (propVal != newValue) {
        propVal = newValue;
        ResetImages();
      }
    }

    private void ResetImages() {
      // The background image is cleared before the cached bitmaps are disposed, so the control
      // never holds a disposed image; Invalidate then makes OnPaint rebuild.
      this.BackgroundImage = null;
      foreach (Image img in _cachedImages.Values) {
        img.Dispose();
      }
      _cachedImages.Clear();
      this.Invalidate();
    }

    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
      // The bitmaps are sized to the old bounds, so a new size needs new ones.
      this.ResetImages();
    }

    private void SwitchTo(ButtonViewState viewState) {
      this.BackgroundImage = GetOrCreateImage(viewState);
    }

    protected override void OnPaint(PaintEventArgs e) {
      // Rebuilds only after a reset; the bitmap itself reaches the screen as the background image,
      // not through drawing here.
      if (_cachedImages.Count == 0 || this.BackgroundImage == null) {
        this.BackgroundImage = GetOrCreateImage(this.CurrentState);
      }
    }
    private ButtonViewState CurrentState {
      get {
        // Control.MousePosition is in screen coordinates and is converted to client coordinates
        // before the hit test.
        var mousePos = this.PointToClient(Control.MousePosition);
        if (this.ClientRectangle.Contains(mousePos)) {
          return ButtonViewState.Hover;
        } else {
          return ButtonViewState.Default;
        }
      }
    }
    protected override void OnEnabledChanged(EventArgs e) {
      base.OnEnabledChanged(e);
      ResetImages();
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
      Size imageSize = new Size(40, 40);
      Rectangle rectBound = this.Bounds;
      // For the designer size of 247 by 172, the icon box is (6, 66, 40, 40): 6 pixels from the
      // left and centred vertically, because (172 - 40) / 2 = 66.
      Rectangle rectBGImage = new Rectangle(6, (int)((rectBound.Height - imageSize.Height) / 2.0), imageSize.Width, imageSize.Height);
      // A 20-pixel band around the middle; at 247 by 172 it is (40, 76, 202, 20).
      Rectangle rectText = new Rectangle(40, rectBound.Height / 2 - 10, rectBound.Width - 45, 20);
      // A 16-pixel strip along the bottom edge, starting 30 pixels in.
      Rectangle rectSubTextBounds = new Rectangle(30, this.Height - 16, rectBound.Width - 35, 16);
      // Hover and pressed states draw the border 2 pixels wider; with the default width of 1, that
      // is 3.
      int borderWidthToUse = (viewState == ButtonViewState.Default ? _borderWidth : _borderWidth + 2);
      // The pen is centred on the rectangle, so moving it in by half the width keeps the stroke
      // inside the bitmap: width 3 gives (1, 1, 244, 169) at 247 by 172.
      Rectangle rectBorder = new Rectangle(borderWidthToUse / 2, borderWidthToUse / 2, this.Width - borderWidthToUse, this.Height - borderWidthToUse);

      Bitmap returnVal = new Bitmap(rectBound.Width, rectBound.Height);
      using (Graphics graph = Graphics.FromImage(returnVal)) {
        Color effectiveBG = GetBackGroundColor(viewState);
        Color effectiveForeColor = GetForeGroundColor(viewState);
        Color effectiveImageColor = GetIconColor(viewState);

        graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        graph.Clear(effectiveBG);
        graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        if (_baseImage != null) {
          // The icon is drawn unscaled in the state's icon colour, so base and highlight colours
          // tell default apart from hover and pressed.
          graph.DrawImageUnscaled(ControlsCommon.ConvertIconToColor(_baseImage, effectiveImageColor), rectBGImage);
        }

        using (Pen bgPen = new Pen(effectiveForeColor, borderWidthToUse)) {
          graph.DrawRectangle(bgPen, rectBorder);
        }

        using (Brush textBrush = new SolidBrush(effectiveForeColor)) {
          SizeF size = graph.MeasureString(_text, TEXT_FONT);
          // This centres the measured title in its band: a 150-pixel title in the 202-pixel band
          // moves by 26 to x = 66.
          rectText.Offset((int)(rectText.Width - size.Width) / 2, 0);
          // A title wider than the band gets a negative offset (250 pixels gives 40 - 24 = 16), so
          // it is pushed right to x = 46, the icon's right edge.
          if (rectText.Left < rectBGImage.Right) {
            rectText.Location = new Point(rectBGImage.Right, rectText.Top);
          }
          graph.DrawString(_text, TEXT_FONT, textBrush, rectText);
          if (!string.IsNullOrWhiteSpace(_subtext)) {
            size = graph.MeasureString(_subtext, SUBTEXT_FONT);
            // This right-aligns the subtext: a 60-pixel subtext in the 212-wide strip moves 152 to
            // x = 182 and ends at 242, 5 pixels from the right edge at width 247.
            rectSubTextBounds.Offset(rectSubTextBounds.Width - (int)size.Width, 0);
            graph.DrawString(_subtext, SUBTEXT_FONT, textBrush, rectSubTextBounds);
          }
        }
        if(!string.IsNullOrWhiteSpace(_bubbleText)) {
          // The bubble is placed over the icon area, grown by 4 pixels in each dimension.
          ControlsCommon.DrawTextBubble(graph, _bubbleText, Color.Red, Color.White, new Rectangle(rectBGImage.Location, new Size(rectBGImage.Width+4, rectBGImage.Height+4)));
        }
      }
      return returnVal;
    }

    private Color GetBackGroundColor(ButtonViewState viewState) {
      // A disabled tile always gets a Gainsboro background, whatever the state.
      if (this.Enabled) {
        switch (viewState) {
          case ButtonViewState.MouseDown:
            // The overlay level passed with the base colour rises from 20 for default to 40 for
            // hover and 80 for pressed.
            return CalculateBGColor(80, _baseColor);
          case ButtonViewState.Hover:
            return CalculateBGColor(40, _baseColor);
          case ButtonViewState.Default:
            return CalculateBGColor(20, _baseColor);
          default:
            return CalculateBGColor(20, _baseColor);
        }
      } else {
        return Color.Gainsboro;
      }
    }
    private Color CalculateBGColor(int alpha, Color baseColor) {
      return ControlsCommon.GetOverlayColor(Color.White, baseColor, alpha);
    }
    private Color GetForeGroundColor(ButtonViewState viewState) {
      // Border and text use the base colour in every enabled state; only the icon and background
      // differ between states.
      if (!this.Enabled) {
        return Color.DimGray;
      } else {
        return _baseColor;
      }
    }
    private Color GetIconColor(ButtonViewState viewState) {
      if (this.Enabled) {
        // The highlight colour marks both hover and pressed on the icon.
        if (viewState == ButtonViewState.Default) {
          return this._baseColor;
        } else {
          return this._highlightColor;
        }
      } else return Color.DimGray;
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
      // The parent subscribed to at load, which the tile may have left already.
      if (disposing && _subscribedParent != null) {
        _subscribedParent.MouseEnter -= new EventHandler(this.Parent_MouseEnter);
        _subscribedParent.MouseMove -= new MouseEventHandler(this.Parent_MouseMove);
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
            // HomeScreenButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "HomeScreenButton";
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
