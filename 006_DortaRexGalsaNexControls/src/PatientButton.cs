/*
 * Shows one resident as a clickable card: name, nickname, room, photo and badges for PPE, code
 * status, out-of-facility, review flags and pre-selection. Assigning PatientInfo fills the labels,
 * picks badge images, sets tooltips and lays out the room label. OnPaintBackground then draws the
 * photo itself into a rounded clip and places the flag, the out-of-facility badge and the pin
 * around it. Clicks on the control or on its children are funnelled into this class's own Click
 * event. The constructor must run InitializeComponent before it captures the default font and
 * wires the click handlers.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls
{
    public class PatientButton : Base
    {
        /// <summary>
        /// Declares its own Click event in place of the inherited one. The constructor routes
        /// base.Click and child clicks into it through AnyControl_Click.
        /// </summary>
        public event EventHandler Click;

        protected PatientInfo _patientInfo = null;

        /// <summary>
        /// The designer font of lblFullName, captured once, is used as the starting font for every
        /// later call to AutosizeFontsForControls.
        /// </summary>
        private Font _defaultFont;

        public PatientButton()
        {
            this.InitializeComponent();
            _defaultFont = this.lblFullName.Font;
            // Wires direct children and their children, so picAlertIcon inside pnlPicture is
            // covered; controls nested deeper than that are not wired.
            foreach (Control c in Controls)
            {
                c.Click += this.AnyControl_Click;
                foreach (var cc in c.Controls)
                {
                    ((Control)cc).Click += this.AnyControl_Click;
                }
            }
            base.Click += this.AnyControl_Click;
            this.Cursor = Cursors.Hand;

        }
        /// <summary>
        /// this() runs first so the labels and picture boxes exist before the PatientInfo setter
        /// fills them.
        /// </summary>
        public PatientButton(PatientInfo patientInfo)
            : this()
        {
            this.PatientInfo = patientInfo;
        }

        private void AnyControl_Click(object sender, EventArgs e)
        {
            OnClick();
        }

        public override System.Drawing.Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            // Once a non-null image is in place, later assignments are ignored.
            // InitializeComponent assigns one during construction.
            set
            {
                if (base.BackgroundImage == null)
                {
                    base.BackgroundImage = value;
                }
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // Propagates to the two name labels only; lblRoom keeps its own colour.
                base.ForeColor = value;
                this.lblFullName.ForeColor = value;
                this.lblNickName.ForeColor = value;
            }
        }

        protected string AlertTooltip
        {
            // Reads and writes ttAlert's text on pnlPicture, while the PatientInfo setter puts the
            // review notes on lblToolTip.
            get { return this.ttAlert.GetToolTip(this.pnlPicture); }
            set { ttAlert.SetToolTip(this.pnlPicture, value); }
        }

        public PatientInfo PatientInfo
        {
            get
            {
                return _patientInfo;
            }
            set
            {
                // Assigning null is ignored, so the previous resident stays displayed.
                if (value != null)
                {
                    _patientInfo = value;


                    // OnPaintBackground draws whichever image ends up here, the placeholder or the
                    // resident's photo.
                    if (_patientInfo.Picture == null)
                    {
                        pnlPicture.BackgroundImage = Properties.Resources.nophoto2;
                    }
                    else
                    {
                        pnlPicture.BackgroundImage = _patientInfo.Picture;
                    }
                    lblFullName.Text = _patientInfo.FirstName + " " + _patientInfo.LastName;
                    lblNickName.Text = _patientInfo.NickName;

                    lblRoom.Text = _patientInfo.RoomNumber;


                    bool showingPPE = false;
                    // The PPE icon appears only when the facility requires PPE and the resident's
                    // level is not NotSpecific. A null facility counts as not required.
                    if ((EnvironmentInfo.CurrentFacility?.IsPPERequired ?? false) && _patientInfo.PPERequired != PPERequired.NotSpecific)
                    {
                        showingPPE = true;
                        // Maps the PPE level to a green, yellow, orange or red mask icon.
                        switch (_patientInfo.PPERequired)
                        {
                            case PPERequired.Standard:
                                {
                                    picPPE.Image = Properties.Resources.fa_head_side_mask_green;
                                }
                                break;
                            case PPERequired.Contact:
                                {
                                    picPPE.Image = Properties.Resources.fa_head_side_mask_yellow;
                                }
                                break;
                            case PPERequired.Droplet:
                                {
                                    picPPE.Image = Properties.Resources.fa_head_side_mask_orange;
                                }
                                break;
                            case PPERequired.Airborne:
                                {
                                    picPPE.Image = Properties.Resources.fa_head_side_mask_red;
                                }
                                break;
                        }
                    }
                    picPPE.Visible = showingPPE;
                    if (showingPPE)
                    {
                        string ppeInstructions = "";
                        try
                        {
                            // If there is no facility, Guid.Empty is used. FirstOrDefault yields
                            // null when no level matches, and any lookup failure is swallowed, so
                            // the tooltip is empty or unset rather than the setter failing.
                            ppeInstructions = DataCache.GetPpeRequirements(EnvironmentInfo.CurrentFacility?.OrganizationGUID ?? Guid.Empty)
                                .Where(x => x.PpeLevel == _patientInfo.PPERequired)
                                .Select(x => x.PpeInstructions)
                                .FirstOrDefault();
                        }
                        catch (Exception)
                        {
                        }
                        ttInfo.SetToolTip(picPPE, ppeInstructions);
                    }
                    //Resize Room number to be just as small as it needs
                    int originalRight = lblRoom.Right;
                    // Resets the room label to a fixed 40 pixels before fitting fonts, so the
                    // measured size does not depend on the previous resident's width.
                    this.lblRoom.Width = 40;
                    // The returned array follows the order of the controls passed in, so
                    // arrSizes[2] belongs to lblRoom.
                    var arrSizes = AutosizeFontsForControls(new Control[] { lblFullName , lblNickName , lblRoom}, this._defaultFont, 7, 1.0f);
                    // For example, a returned size of 35 with the 21-pixel PPE icon showing gives
                    // 35 + 30 - 21 = 44; without the icon it gives 65.
                    lblRoom.Width = arrSizes[2] + 30 - (showingPPE ?  this.picPPE.Width : 0);
                    // Keeps the right edge fixed while the width changes. With originalRight 165
                    // and width 44, Left becomes 121.
                    lblRoom.Left = originalRight - lblRoom.Width;
                    // The nickname stretches up to the room label, and the PPE icon sits just left
                    // of it. The nickname font is then fitted again to its new width.
                    lblNickName.Width = lblRoom.Left - lblNickName.Left;
                    picPPE.Left = lblRoom.Left - picPPE.Width;
                    AutosizeFontsForControls(new Control[] { lblNickName }, this._defaultFont, 7, 1.0f);
                    if (!String.IsNullOrEmpty(_patientInfo.ReviewNotes))
                    {
                        picAlertIcon.Visible = true;
                        // The review notes go on lblToolTip, which OnPaintBackground moves over
                        // the review flag.
                        ttAlert.SetToolTip(lblToolTip, _patientInfo.ReviewNotes);
                    }
                    else
                    {
                        picAlertIcon.Visible = false;
                        ttAlert.SetToolTip(lblToolTip, "");
                    }

                   
                    if (_patientInfo.IsPreSelected)
                    {                       
                        // The tooltip sits on the upper-left label, the area where
                        // OnPaintBackground draws the pre-selection pin.
                        ttInfo.SetToolTip(lblTooltipUpperLeft, "Items Pre-selected by " + _patientInfo.PreSelectUser);
                    }
                    else
                    {
                        ttInfo.SetToolTip(lblTooltipUpperLeft, "");
                    }

                    // Code statuses not listed here hide the badge. DNRCC_ARREST uses a larger 44x19
                    // badge.
                    bool showingDNR = true;
                    switch (_patientInfo.CodeStatus)
                    {
                        case CodeStatus.DoNotResuscitate:
                            picDNR.Image = DortaRex.GalsaNex.Controls.Properties.Resources.dnr;
                            picDNR.Size = new Size(39, 17);

                            break;
                        case CodeStatus.DNRCC:
                            picDNR.Image = DortaRex.GalsaNex.Controls.Properties.Resources.dnrcc;
                            picDNR.Size = new Size(39, 17);

                            break;
                        case CodeStatus.DNRCC_ARREST:
                            picDNR.Image = DortaRex.GalsaNex.Controls.Properties.Resources.dnrcc_arrest;
                            picDNR.Size = new Size(44, 19);

                            break;
                        case CodeStatus.AND_UK:
                            picDNR.Image = DortaRex.GalsaNex.Controls.Properties.Resources.and_uk;
                            picDNR.Size = new Size(39, 17);
                            break;
                        case CodeStatus.DNACPR_UK:
                            picDNR.Image = DortaRex.GalsaNex.Controls.Properties.Resources.dnacpr_uk;
                            picDNR.Size = new Size(39, 17);
                            break;
                        case CodeStatus.DNAR_UK:
                            picDNR.Image = DortaRex.GalsaNex.Controls.Properties.Resources.dnar_uk;
                            picDNR.Size = new Size(39, 17);
                            break;

                        default:
                            showingDNR = false;
                            break;
                    }

                    picDNR.Visible = showingDNR;

                    // Only visibility is set here; OnPaintBackground positions this badge relative
                    // to the photo and the flag.
                    picOOF.Visible = _patientInfo.IsOutOfFacility;
                }
            }
        }

        protected virtual void OnClick()
        {
            // The null check covers the case where nothing has subscribed.
            if (Click != null)
                this.Click(this, new EventArgs());
        }
        private void patientRadButton_Click(object sender, EventArgs e)
        {
            OnClick();
        }

        private void PatientButton_Load(object sender, EventArgs e)
        {
            OnLoad();
        }

        /// <summary>
        /// An empty hook that the Load handler calls, for subclasses to override.
        /// </summary>
        protected virtual void OnLoad()
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // The panel is hidden so its own zoomed background does not paint over the custom
                // rounded photo; the catch block shows it again.
                this.pnlPicture.Visible = false;

                e.Graphics.FillRectangle(Brushes.White, e.ClipRectangle);

                // Stretches the card image to the full control size. A failure here sends painting
                // to the fallback path.
                e.Graphics.DrawImage(this.BackgroundImage, 0, 0, this.Width, this.Height);

                //Draw photo
                if (this.pnlPicture.BackgroundImage != null)
                {


                    // Height-to-width ratio, used to fit the photo inside the panel. For a 300x400
                    // photo (ratio 1.333) in the 157x127 panel (ratio 0.809), the photo is taller,
                    // so r becomes 95x127 and is centred at left 8 + 31 = 39.
                    float ratio = (float)this.pnlPicture.BackgroundImage.Height / this.pnlPicture.BackgroundImage.Width;
                    Rectangle r;
                    if (ratio > (float)this.pnlPicture.Height / this.pnlPicture.Width)
                    {
                        r = new Rectangle(0, 0, (int)(this.pnlPicture.Height / ratio), this.pnlPicture.Height);
                    }
                    else
                    {
                        r = new Rectangle(0, 0, this.pnlPicture.Width, (int)(this.pnlPicture.Width * ratio));
                    }
                    r.Location = new Point(pnlPicture.Left + (this.pnlPicture.Width - r.Width) / 2, this.pnlPicture.Top + (this.pnlPicture.Height - r.Height) / 2);

                    // Builds a rounded rectangle with 16-pixel corner arcs around r; the left and
                    // top arcs start 1 pixel outside r.
                    GraphicsPath gp = new GraphicsPath();
                    int radi = 16;
                    gp.AddArc(r.Left - 1, r.Top - 1, radi, radi, 180, 90);
                    gp.AddLine(r.Left + radi, r.Top, r.Right - radi, r.Top);
                    gp.AddArc(r.Right - radi, r.Top - 1, radi, radi, 270, 90);
                    gp.AddLine(r.Right, r.Top + radi, r.Right, r.Bottom - radi);
                    gp.AddArc(r.Right - radi, r.Bottom - radi, radi, radi, 0, 90);
                    gp.AddLine(r.Right - radi, r.Bottom, r.Left + radi, r.Bottom);
                    gp.AddArc(r.Left - 1, r.Bottom - radi, radi, radi, 90, 90);
                    gp.CloseFigure();
                    e.Graphics.SetClip(gp);
                    gp.Dispose();


                    e.Graphics.DrawImage(this.pnlPicture.BackgroundImage, r);
                    // The out-of-facility badge overhangs the photo's right edge by 9 pixels.
                    picOOF.Left = r.Right - picOOF.Width + 9;
                    if (_patientInfo != null)
                    {
                        // A review flag is shown when either the resident or their orders need
                        // review: the red Flag for the resident, the GreenFlag for orders only.
                        if (_patientInfo.HasOrdersNeedsReview || _patientInfo.NeedsReview)
                        {
                            Image flag = (_patientInfo.NeedsReview) ? DortaRex.GalsaNex.Controls.Properties.Resources.Flag : DortaRex.GalsaNex.Controls.Properties.Resources.GreenFlag;

                            Image flagBackground = DortaRex.GalsaNex.Controls.Properties.Resources.flag_background;

                            // The flag background is placed at the photo's top-right corner, and
                            // the flag is centred inside it.
                            Rectangle imgFlagBackgroundRec = new Rectangle(r.Right - flagBackground.Width, r.Top, flagBackground.Width, flagBackground.Height);
                            e.Graphics.DrawImage(flagBackground, imgFlagBackgroundRec);

                            Rectangle imgFlagRec = new Rectangle(imgFlagBackgroundRec.Left + (imgFlagBackgroundRec.Width - flag.Width) / 2, imgFlagBackgroundRec.Top + (imgFlagBackgroundRec.Height - flag.Height) / 2,
                                flag.Width, flag.Height);
                            e.Graphics.DrawImage(flag, imgFlagRec);
                            flag.Dispose();
                            flagBackground.Dispose();

                            // Moves the invisible tooltip label over the flag so hovering the flag
                            // shows the review notes.
                            lblToolTip.Location = imgFlagBackgroundRec.Location;
                            lblToolTip.Size = imgFlagBackgroundRec.Size;
                            lblToolTip.Visible = true;
                            // Puts the out-of-facility badge 4 pixels below the flag, or 4 pixels
                            // below the photo top when there is no flag.
                            picOOF.Top = imgFlagRec.Bottom + 4;
                        }
                        else
                        {
                            lblToolTip.Visible = false;
                            picOOF.Top = r.Top + 4;
                        }
                    }


                    // Clipping is cleared so the pin can extend past the rounded photo, 8 pixels
                    // left and 10 pixels above it.
                    e.Graphics.ResetClip();

                    //If Patient is pre-selected, draw pin over the picture 
                    if ((_patientInfo != null) && _patientInfo.IsPreSelected)
                    {
                        Point p = new Point(r.Location.X - 8, r.Location.Y - 10);
                        Rectangle imgPinRec = new Rectangle(r.Location.X - 8, r.Location.Y - 10, 20, 22);
                        // The pin is coloured when the pre-selection is available to the current
                        // user, and grey otherwise.
                        if (_patientInfo.IsPreSelectionAvailToCurrentUser)
                        {                  
                            using (Image pin = DortaRex.GalsaNex.Controls.Properties.Resources.pin_icon2) e.Graphics.DrawImage(pin, imgPinRec);
                        }
                        else
                        {                     
                            using (Image pin = DortaRex.GalsaNex.Controls.Properties.Resources.pin_icon_gray) e.Graphics.DrawImage(pin, imgPinRec);
                        }
                    }
                }
            }
            catch (Exception)
            {
                //if error just draw the original (unchained) picture

                this.pnlPicture.Visible = true;
                // Falls back to the default background painting, with the real picture panel
                // visible again.
                base.OnPaintBackground(e);
            }
        }

        #region components
        /// <summary>
        /// Owns the two tooltips created in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblRoom;
        private System.Windows.Forms.Label lblFullName;
        private System.Windows.Forms.Label lblNickName;
        private System.Windows.Forms.PictureBox picAlertIcon;
        private System.Windows.Forms.ToolTip ttAlert;
        protected System.Windows.Forms.Panel pnlPicture;
        private System.Windows.Forms.Label lblToolTip;
        private Label lblTooltipUpperLeft;
        private ToolTip ttInfo;
        private PictureBox picDNR;
        private PictureBox picOOF;
        private PictureBox picPPE;

        /// <summary>
        /// Designer layout for the 173x191 card. ttAlert starts inactive, and both tooltip labels
        /// share ToolTip_MouseEnter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblRoom = new System.Windows.Forms.Label();
            this.lblFullName = new System.Windows.Forms.Label();
            this.lblNickName = new System.Windows.Forms.Label();
            this.picAlertIcon = new System.Windows.Forms.PictureBox();
            this.ttAlert = new System.Windows.Forms.ToolTip(this.components);
            this.pnlPicture = new System.Windows.Forms.Panel();
            this.picOOF = new System.Windows.Forms.PictureBox();
            this.picDNR = new System.Windows.Forms.PictureBox();
            this.lblTooltipUpperLeft = new System.Windows.Forms.Label();
            this.lblToolTip = new System.Windows.Forms.Label();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.picPPE = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picAlertIcon)).BeginInit();
            this.pnlPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOOF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDNR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPPE)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRoom
            // 
            this.lblRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRoom.BackColor = System.Drawing.Color.Transparent;
            this.lblRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblRoom.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblRoom.Location = new System.Drawing.Point(115, 9);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(50, 20);
            this.lblRoom.TabIndex = 0;
            this.lblRoom.Text = "101";
            this.lblRoom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFullName
            // 
            this.lblFullName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFullName.AutoEllipsis = true;
            this.lblFullName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblFullName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblFullName.Location = new System.Drawing.Point(3, 30);
            this.lblFullName.Name = "lblFullName";
            this.lblFullName.Size = new System.Drawing.Size(167, 20);
            this.lblFullName.TabIndex = 0;
            this.lblFullName.Text = "lblFullName";
            this.lblFullName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNickName
            // 
            this.lblNickName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNickName.AutoEllipsis = true;
            this.lblNickName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblNickName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblNickName.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblNickName.Location = new System.Drawing.Point(4, 8);
            this.lblNickName.Name = "lblNickName";
            this.lblNickName.Size = new System.Drawing.Size(115, 20);
            this.lblNickName.TabIndex = 0;
            this.lblNickName.Text = "lblNickName";
            this.lblNickName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picAlertIcon
            // 
            this.picAlertIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picAlertIcon.BackColor = System.Drawing.Color.Transparent;
            this.picAlertIcon.Location = new System.Drawing.Point(133, 105);
            this.picAlertIcon.Name = "picAlertIcon";
            this.picAlertIcon.Size = new System.Drawing.Size(27, 24);
            this.picAlertIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picAlertIcon.TabIndex = 4;
            this.picAlertIcon.TabStop = false;
            this.picAlertIcon.Visible = false;
            this.picAlertIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picAlertIcon_MouseMove);
            // 
            // ttAlert
            // 
            this.ttAlert.Active = false;
            this.ttAlert.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.ttAlert.ToolTipTitle = "This Resident has some data that Needs Review:";
            // 
            // pnlPicture
            // 
            this.pnlPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlPicture.Controls.Add(this.picAlertIcon);
            this.pnlPicture.Location = new System.Drawing.Point(8, 56);
            this.pnlPicture.Name = "pnlPicture";
            this.pnlPicture.Size = new System.Drawing.Size(157, 127);
            this.pnlPicture.TabIndex = 0;
            // 
            // picOOF
            // 
            this.picOOF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picOOF.BackColor = System.Drawing.Color.Transparent;
            this.picOOF.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.oof;
            this.picOOF.Location = new System.Drawing.Point(109, 77);
            this.picOOF.Margin = new System.Windows.Forms.Padding(0);
            this.picOOF.Name = "picOOF";
            this.picOOF.Size = new System.Drawing.Size(47, 13);
            this.picOOF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picOOF.TabIndex = 10;
            this.picOOF.TabStop = false;
            // 
            // picDNR
            // 
            this.picDNR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picDNR.BackColor = System.Drawing.Color.Transparent;
            this.picDNR.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.dnr;
            this.picDNR.Location = new System.Drawing.Point(13, 166);
            this.picDNR.Name = "picDNR";
            this.picDNR.Size = new System.Drawing.Size(39, 17);
            this.picDNR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picDNR.TabIndex = 5;
            this.picDNR.TabStop = false;
            // 
            // lblTooltipUpperLeft
            // 
            this.lblTooltipUpperLeft.Location = new System.Drawing.Point(5, 46);
            this.lblTooltipUpperLeft.Name = "lblTooltipUpperLeft";
            this.lblTooltipUpperLeft.Size = new System.Drawing.Size(24, 30);
            this.lblTooltipUpperLeft.TabIndex = 9;
            this.lblTooltipUpperLeft.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            // 
            // lblToolTip
            // 
            this.lblToolTip.Location = new System.Drawing.Point(140, 47);
            this.lblToolTip.Name = "lblToolTip";
            this.lblToolTip.Size = new System.Drawing.Size(24, 30);
            this.lblToolTip.TabIndex = 7;
            this.lblToolTip.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            // 
            // ttInfo
            // 
            this.ttInfo.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // picPPE
            // 
            this.picPPE.Location = new System.Drawing.Point(100, 8);
            this.picPPE.Name = "picPPE";
            this.picPPE.Size = new System.Drawing.Size(21, 21);
            this.picPPE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPPE.TabIndex = 12;
            this.picPPE.TabStop = false;
            // 
            // PatientButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.PatientButton7;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Controls.Add(this.picPPE);
            this.Controls.Add(this.lblTooltipUpperLeft);
            this.Controls.Add(this.lblToolTip);
            this.Controls.Add(this.lblRoom);
            this.Controls.Add(this.picOOF);
            this.Controls.Add(this.picDNR);
            this.Controls.Add(this.pnlPicture);
            this.Controls.Add(this.lblFullName);
            this.Controls.Add(this.lblNickName);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "PatientButton";
            this.Size = new System.Drawing.Size(173, 191);
            this.Load += new System.EventHandler(this.PatientButton_Load);
            this.Resize += new System.EventHandler(this.PatientButton_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picAlertIcon)).EndInit();
            this.pnlPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picOOF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDNR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPPE)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void PatientButton_Resize(object sender, EventArgs e)
        {
            if (_patientInfo != null)
            {
                // Runs only after a resident has been assigned, and passes 6 where the PatientInfo
                // setter passes 7.
                AutosizeFontsForControls(new Control[] { lblFullName, lblNickName, lblRoom }, this._defaultFont, 6, 1.0f);
            }
        }

        private void picAlertIcon_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void ToolTip_MouseEnter(object sender, EventArgs e)
        {
            // Always passes ttAlert, whichever of the two labels raised the event.
            BaseControls.Base.FixToolTip(ttAlert);
        }

        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
