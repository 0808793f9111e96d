/*
 * Shows one pick-list entry as a clickable tile and lets the user pick or unpick it. Setting
 * PickListItem stores the item, works out which optional rows apply and resets the style.
 * UpdateStateAndView then works out the enabled state, applies a colour style and rebuilds the
 * tile. GenerateRtfDocument writes the instructions and status notes as RTF and picks single or
 * double height, then calls CustomizeDispayForPickListType, SetupRoutePanel and
 * CustomizeHazardLevel in that order. OnPaint builds the background picture lazily and caches it
 * until a style change or resize clears it. Clicks toggle the picked state and raise
 * ItemWasSelected, and the buttons open the history, information, reorder, plan and order-editing
 * windows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Controls.Assessments;

// ReSharper disable once CheckNamespace
namespace DortaRex.GalsaNex.Controls.MedPass
{
    public partial class PickListItemButton : Base, IControlCanBeReset
    {
        /// <summary>
        /// Height right after InitializeComponent, 145 from the designer layout; single-height
        /// tiles use it and double-height ones twice it, 290.
        /// </summary>
        private readonly int _initialHeight;

        /// <summary>
        /// Patient set through the Patient property; the PickListItem setter clears it when the
        /// item belongs to another patient, and the history and reorder handlers fall back to the
        /// item's own patient when it is null.
        /// </summary>
        PatientInfo _patient;

        /// <summary>
        /// Cached background picture built in OnPaint; null means the next paint rebuilds it.
        /// </summary>
        Image _backImage;
        /// <summary>
        /// Type icon chosen by CustomizeDispayForPickListType and handed to the background builder,
        /// so a new icon appears only once _backImage is rebuilt.
        /// </summary>
        Image _icon;
        /// <summary>
        /// Colour styles applied by SetBgImageStyle; UpdateStateAndView chooses among Normal,
        /// Disabled and PRN, and SetBgImageStyle has no case for Bowel, so that value would keep
        /// the previous colours.
        /// </summary>
        private enum PickListStyle
        {
            Normal,
            Disabled,
            PRN,
            Bowel
        }

        /// <summary>
        /// RTF colour table for enabled tiles: entry 1, used by \cf1 for the text, is black, and
        /// entry 2, used by \cf2 for the suspension warning, is red.
        /// </summary>
        private const string _colorTableBlack = "{\\colortbl ;\\red0\\green0\\blue0;\\red255\\green0\\blue0;}\r\n";
        /// <summary>
        /// The same table with entry 1 grey, used for disabled tiles so their text dims while the
        /// warning stays red.
        /// </summary>
        private const string _colorTableGrey = "{\\colortbl ;\\red128\\green128\\blue128;\\red255\\green0\\blue0;}\r\n";

        /// <summary>
        /// Set from the item by CalculateHazardVisibility; read by CustomizeHazardLevel and by the
        /// height rule in GenerateRtfDocument.
        /// </summary>
        private bool _showHazardInfoPanel;
        /// <summary>
        /// Whether the dose pill shows; false for PRN items even when the dose/route row is
        /// expected.
        /// </summary>
        private bool _showDoses;
        /// <summary>
        /// Whether the dose/route row is expected at all: medication items with the dosage feature
        /// turned on.
        /// </summary>
        private bool _showDoseRoutePanel;

        /// <summary>
        /// Ends of the stock-count pill tinted the same light cyan as pnlStockCountMiddle, built
        /// once and shared by every tile; the constructor puts them in place of the designer's
        /// untinted images.
        /// </summary>
        static Image STOCK_COUNT_RIGHT_ELLIPSE = ControlsCommon.ConvertIconToColor(Properties.Resources.right_part_of_ellipses, Color.FromArgb(224, 255, 255));
        static Image STOCK_COUNT_LEFT_ELLIPSE = ControlsCommon.ConvertIconToColor(Properties.Resources.left_part_of_ellipses, Color.FromArgb(224, 255, 255));

        ~PickListItemButton()
        {
            //Test only
            Console.Write("Finalizing PickListItemButton");
        }

        /// <summary>
        /// Enabled state of the tile, separate from Control.Enabled; MedPanelClick and
        /// MedPanel_Click ignore clicks while it is false.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                // A disabled tile shows its check mark here; UpdateStateAndView then narrows this
                // to items that are picked or administered.
                if (!_isEnabled)
                {
                    CheckPictureBox.Visible = true;
                }

                var color = _isEnabled ? Color.Black : Color.Gray;
                DosageLabel.ForeColor = color;
                TimeLabel.ForeColor = color;
                lblHazardLevel.ForeColor = color;

                // Controlled items get a red title only while enabled; otherwise the title takes
                // the current border colour, which SetBgImageStyle may change again right after.
                if (_pickListItem.IsControlled && _isEnabled)
                {
                    lblTitle.ForeColor = Color.Red;
                }
                else
                {
                    lblTitle.ForeColor = _borderColor;
                }
            }
        }

        /// <summary>
        /// The tile is enabled only when the patient is not out of the facility and the item can be
        /// picked. For example, a picked item of a patient who is away becomes disabled, keeps its
        /// check mark and loses its reorder button.
        /// </summary>
        public void UpdateStateAndView()
        {
            IsEnabled = !_patientIsOff && _canBePicked;

            var style = PickListStyle.Normal;

            if (!_isEnabled)
            {
                style = PickListStyle.Disabled;
                CheckPictureBox.Visible = _pickListItem.Picked || _pickListItem.Administered;
                btnReorder.Visible = false;
            }
            else if (_pickListItem.IsPRN)
            {
                style = PickListStyle.PRN;
            }

            SetBgImageStyle(style);
            // Disabled tiles get the grey colour table so their text dims along with the labels.
            GenerateRtfDocument(!IsEnabled);
        }

        /// <summary>
        /// Returns the tile to a neutral look for a new item; the PickListItem setter calls it
        /// last, after the visibility flags are worked out.
        /// </summary>
        public void Reset()
        {
            SetBgImageStyle(PickListStyle.Normal);
            btnHistory.Image = null;
            btnHistory.Padding = new Padding(0, 0, 0, 0);
            // Undocks the last-given panel, leaving it at its designer position.
            pnlPRNLastGiven.Dock = DockStyle.None;
        }

        /// <summary>
        /// Drops the cached background so the next paint rebuilds it from the current height and
        /// colours.
        /// </summary>
        public void ResetGraphics()
        {
            _backImage = null;
            Invalidate();
        }

        /// <summary>
        /// Kept in a private field that only the height rule in GenerateRtfDocument reads; setting
        /// it false keeps single height unless both top panels leave too little room for the text.
        /// </summary>
        public override bool AutoSize
        {
            get { return _autoSize; }
            set { _autoSize = value; }
        }

        /// <summary>
        /// True once the tile has grown to twice its initial height, for example 290 or more when
        /// the initial height is 145.
        /// </summary>
        public bool IsDoubleHeight
        {
            get { return Height >= _initialHeight * 2; }
        }

        public int DefaultHeight
        {
            get { return _initialHeight; }
        }

        /// <summary>
        /// The setter shows the reorder button for a non-stock item when reordering is allowed.
        /// When an item is set, CustomizeDispayForPickListType then recalculates that visibility
        /// from the item type and feature flags, and its result is what stays.
        /// </summary>
        public bool FacilityReOrdering
        {
            get
            {
                return _reorderSupported;
            }
            set
            {
                _reorderSupported = value;
                btnReorder.Visible = AllowReordering && _pickListItem != null && !_pickListItem.IsStockItem;
                if (_pickListItem != null) CustomizeDispayForPickListType();
            }
        }

        /// <summary>
        /// Needs both the facility-level setting and the logged-in user's Reorder right.
        /// </summary>
        private bool AllowReordering => _reorderSupported && Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.Reorder);

        public bool HistoryEnabled
        {
            get { return btnHistory.Enabled; }
            set { btnHistory.Enabled = value; }
        }

        /// <summary>
        /// Format string for the web lookup in InformationButtonClick; the URL-encoded drug
        /// description goes in as argument {0}.
        /// </summary>
        public string DrugInformationPath { get; set; }

        private bool _autoSize = true;
        private bool _reorderSupported = true;

        private Color _borderColor = Color.Black;
        private Color _buttonColor = Color.Black;
        private Color DEFAULT_BACKCOLOR = Color.FromArgb(250, 250, 250);

        private bool _isEnabled = true;

        /// <summary>
        /// Captures the designer height and title position before anything changes them;
        /// CustomizeDispayForPickListType uses the title values to move the title aside for the
        /// edit icon and back again.
        /// </summary>
        public PickListItemButton()
        {
            InitializeComponent();

            // Double buffering limits flicker when the whole background picture is painted.
            DoubleBuffered = true;

            _initialHeight = Height;
            _initialTitleLeft = lblTitle.Left;
            _initialTitleTop = lblTitle.Top;
            _initialTitleWidth = lblTitle.Width;
            picStockCountLeft.BackgroundImage = STOCK_COUNT_LEFT_ELLIPSE;
            picStockCountRight.BackgroundImage = STOCK_COUNT_RIGHT_ELLIPSE;

        }

        /// <summary>
        /// Chains to the parameterless constructor so the child controls exist before the item
        /// setter uses them.
        /// </summary>
        public PickListItemButton(PickListItem item)
            : this()
        {
            PickListItem = item;
        }


        private PickListItem _pickListItem;
        /// <summary>
        /// Copied from the item when it is set; UpdateStateAndView combines it with _patientIsOff.
        /// </summary>
        private bool _canBePicked;
        private bool _patientIsOff;
        private int _initialTitleLeft;
        private int _initialTitleTop;
        private int _initialTitleWidth;
        /// <summary>
        /// Whether the item type allows the Info button; CustomizeDispayForPickListType and
        /// SetOfflineState both combine it with the tile being online.
        /// </summary>
        private bool _isInformationBtnEnabled;

        /// <summary>
        /// Setting an item does not rebuild the text, height or buttons; only UpdateStateAndView
        /// does that.
        /// </summary>
        public PickListItem PickListItem
        {
            get { return _pickListItem; }
            set
            {
                // Keeps the cached patient only when the new item has the same patient GUID as the
                // previous one.
                if (value == null || _pickListItem == null || _pickListItem.PatientGUID != value.PatientGUID)
                    _patient = null;

                _pickListItem = value;
                _canBePicked = _pickListItem.CanBePicked;

                CalculateHazardVisibility();
                CalculateDoseRouteVisibility();

                Reset();
            }
        }

        /// <summary>
        /// Setting the patient also sets _patientIsOff, which takes effect on the next
        /// UpdateStateAndView; a null patient counts as present.
        /// </summary>
        internal PatientInfo Patient
        {
            get { return _patient; }
            set
            {
                _patient = value;
                _patientIsOff = _patient != null && _patient.IsOutOfFacility;
            }
        }

        /// <summary>
        /// Builds the instructions box as one RTF document, then sizes the tile and refreshes the
        /// other rows. The text goes in this order: tag-icon marker, instructions, suspension
        /// warning, note, equivalent, diagnosis, site, last given, 24-hour total, latest vital
        /// result, error and suspension reason, with behaviour items ending in their last count.
        /// </summary>
        private void GenerateRtfDocument(bool useGreyColorTable = false)
        {
            lblTitle.Text = _pickListItem.Description;

            //Make sure that the title fits
            this.AutosizeFontsForControls(
                new[] { lblTitle },
                new Font(lblTitle.Font.FontFamily, 10f, FontStyle.Bold),
                8.5f,
                .5f);

            instructionsRTF.Text = "";

            var colorTable = useGreyColorTable ? _colorTableGrey : _colorTableBlack;

            var rtf = new StringBuilder();
            rtf.Append("{\\rtf1\\ansi\\deff0 ");
            rtf.Append("{\\fonttbl{\\f0\\fnil\\fcharset204 Microsoft Sans Serif;}}\r\n");
            rtf.Append(colorTable);
            // \fs17 sets 8.5-point text, because RTF font sizes are in half points; the later
            // \fs15 lines are 7.5 points.
            rtf.Append("\\viewkind4\\uc1\\pard\\lang10490\\f0\\fs17 ");
            // Marker for where the tag icons go; it is replaced further down once the tags are
            // known.
            rtf.Append(@"\'01");

            //Instructions
            var val = @"\cf1 " + _pickListItem.Instructions.Replace(@"\", @"\\").Replace("\r\n", @"\par ") + @"\par ";
            // Backslashes in the instructions are doubled so RTF keeps them as text, and each CRLF
            // becomes \par, so an instruction typed on two lines shows as two paragraphs.
            rtf.Append(val);

            // Cleared first so a suspension tooltip left from an earlier item does not stay; only
            // the suspension branch below sets it again.
            ttMain.SetToolTip(instructionsRTF, "");

            //Now deal with the little icons
            Bitmap vTagImage = null;
            //Find the icons, Put them somewhere too
            var hasNewTag = false;
            // A suspension ending today or tomorrow adds a bold red line with a warning icon, plus
            // a tooltip saying when the order resumes; other suspensions get only the tag icon
            // further down.
            if (_pickListItem.IsSuspended)
            {
                if (_pickListItem.IsSuspentionEndToday || _pickListItem.IsSuspentionEndTomorrow)
                {
                    Bitmap im = Resources.fa_exclamation_triangle_16;
                    var txt = _pickListItem.IsSuspentionEndToday ? "today" : "tomorrow";

                    var vSuspenttionEndingTag = @"\cf2 Suspension ends " + txt + @"\par ";
                    // The else branch covers a null resource and writes the same bold red line
                    // without the picture.
                    if (im != null)
                    {
                        vSuspenttionEndingTag = RTF.GetRtfImage(im) + @"  \b" + vSuspenttionEndingTag;
                    }
                    else
                    {
                        vSuspenttionEndingTag = @" \b" + vSuspenttionEndingTag;
                    }

                    rtf.Append(vSuspenttionEndingTag);
                    ttMain.SetToolTip(instructionsRTF, "Resumes " + _pickListItem.WhenSuspencionWasEnded);
                }
            }
            // additional Titles to subtitles
            if (!string.IsNullOrEmpty(_pickListItem.FacilityNote))
            {
                val = @"\b\cf1\fs15 NOTE: " + _pickListItem.FacilityNote.Replace("\r\n", @"\par ") + @"\par ";
                rtf.Append(val);
            }

            if (!string.IsNullOrEmpty(_pickListItem.EquivalentName))
            {
                val = @"\b\cf1\fs15 Equiv to: " + _pickListItem.EquivalentName + @"\par ";
                rtf.Append(val);
            }

            if (!string.IsNullOrEmpty(_pickListItem.Diagnosis))
            {
                var vDiagnosis = @"\b\cf1\fs15 Diagnosis: " + _pickListItem.Diagnosis + @"\par ";
                rtf.Append(vDiagnosis);
            }

            // Either a site recorded in this pass or a last site code is enough to add the site
            // line.
            if (!string.IsNullOrEmpty(_pickListItem.LastBodyLocationCode) ||
                !string.IsNullOrEmpty(_pickListItem.BodyLocation))
            {
                //The site has been recorded for an order that was given in this menu pass
                //Display it instead of the last recorded site!
                var vLastSite = _pickListItem.Completed && !string.IsNullOrEmpty(_pickListItem.BodyLocation)
                    ? _pickListItem.BodyLocation
                    : _pickListItem.LastBodyLocationCode;
                // A completed item with a site recorded in this pass reads "Site: …"; otherwise
                // the line reads "Last Site: …". The same choice feeds the next-site lookup.
                var vLastBLocCode = _pickListItem.Completed && !string.IsNullOrEmpty(_pickListItem.BodyLocation)
                    ? "Site: " + _pickListItem.BodyLocation
                    : "Last Site: " + _pickListItem.LastBodyLocationCode;

                vLastBLocCode = @"\b\cf1\fs15 " + vLastBLocCode + @"\par ";
                // The next site follows the rotation pattern from the chosen site; if that lookup
                // throws, a message box appears and the line goes out without a next site.
                if (!string.IsNullOrEmpty(_pickListItem.SiteRotationPattern))
                    try
                    {
                        var nextSite = BodyLocationHelper.GetNextSite(_pickListItem.SiteRotationPattern, vLastSite);
                        vLastBLocCode += @"\b\cf1\fs15Next Site: " + nextSite.Code + @"\par";
                    }
                    catch (Exception)
                    {
                        MessageBoxOK.ShowMessageBox("Next site", "Couldn't parse Next Site for " + _pickListItem.Description, ParentForm);
                    }

                rtf.Append(vLastBLocCode);
            }

            //Calculate icons needed and whether to drop down the little green since last/expired/etc line
            Bitmap secondaryIcon = null;
            // One main tag is chosen by precedence: fatal error, then review needed for a pending
            // discontinue or a changed order, then discontinued, request in progress, new and
            // expiring, else none.
            if (!string.IsNullOrEmpty(_pickListItem.FatalError))
            {
                vTagImage = Resources.error_tag;
            }
            else
            {
                if (_pickListItem.ReviewNeeded && (_pickListItem.IsPendingDC || _pickListItem.ReviewType == TreatmentReview.ReviewType.Changed))
                {
                    vTagImage = _pickListItem.IsPendingDC ? Resources.dc_pending_tag : Resources.NeedsReview_tag;
                }
                else if (_pickListItem.Discontinued)
                {
                    vTagImage = Resources.discontinued_tag;
                }
                else if (_pickListItem.RequestStatus != RequestStatus.None
                    && TreatmentRequest.IsStatusInProgress(_pickListItem.RequestStatus))
                {
                    vTagImage = Resources.requested_tag;
                }
                else if (_pickListItem.StartDate > EnvironmentInfo.CurrentFacility.ShowNewFlagDateTime && _pickListItem.EndDate.Date > DateTime.Today)
                {
                    // New means the item started after the facility's new-flag time and ends after
                    // today; hasNewTag also forces the last-given line below.
                    vTagImage = Resources.new_tag;
                    hasNewTag = true;
                }
                else
                    if (_pickListItem.EndDate.Date < EnvironmentInfo.CurrentFacility.ShowExpiringFlagDateTime)
                {
                    // Reached only when the item is not new, so a new item is never also tagged as
                    // expiring.
                    vTagImage = Resources.expiring_tag;
                }
                else
                {
                    vTagImage = null;
                }
            }

            
            //PRNs are always supposed to show last given
            if ((_pickListItem.IsPRN && _pickListItem.LastGivenDateTime != null) || _pickListItem.IsNDaysSchedule)
            {
                // PRN items with a known last dose, and every-N-days items, show last given; for
                // N-days items the lookup may fall back to the latest recorded result.
                rtf.Append(GetLastGivenText(_pickListItem.IsNDaysSchedule));
            }
            else if (hasNewTag)
            {
                // New items also show it, falling back to the latest result when no last-given
                // time is set.
                rtf.Append(GetLastGivenText(true));
            }
            else if (!_pickListItem.TreatWithoutSchedule)
            {
                // Scheduled items show it only early in the interval. For example, last given
                // 08:00 and scheduled 16:00: at 12:00 the ratio is 4h / 8h = 0.5 < 0.8, so it
                // shows; at 15:00 it is 0.875 and is left out.
                if (_pickListItem.LastGivenDateTime != null)
                {
                    var lastGiven = _pickListItem.LastGivenDateTime.Value;

                    var durSinceLastGiven = DateTime.Now - lastGiven;
                    var durFreqInterval = _pickListItem.ScheduledDateTime - lastGiven;

                    // A zero interval, with the item scheduled exactly at its last-given time,
                    // would divide by zero, so that case adds nothing.
                    if (durFreqInterval.TotalMilliseconds != 0)
                    {
                        if (durSinceLastGiven.TotalMilliseconds / durFreqInterval.TotalMilliseconds < 0.8) //dif percentages
                        {
                            rtf.Append(GetLastGivenText(true));
                        }
                    }
                }
            }

            //24-hr total
            if (_pickListItem.Max24HourDosage > 0 && _pickListItem.GivenForLast24Hours > 0)
            {
                // Shown only when a 24-hour maximum is set and some amount was given. "0.#####"
                // keeps up to five decimals and no trailing zeros, so 2.5 prints "2.5" and 3
                // prints "3".
                val = @"\b\cf1\fs15 24-hr Total: " + _pickListItem.GivenForLast24Hours.ToString("0.#####")
                    + " " + _pickListItem.GiveUnits + @"\par ";
                rtf.Append(val);
            }


            if (_pickListItem.TypeOfTreatment == PickListItem.PickListTypeEnum.VitalSignTreatment)
            {
                // Vital-sign items add their latest result from the last 90 days as one line.
                var latestResult = _pickListItem.GetLatestResultFor90Days();
                if (latestResult != null)
                {
                    string dateText = string.Empty;
                    DateTime t = latestResult.AdministeredTime;
                    // A result scheduled today shows its administered time of day, for example
                    // "Today at 08:15 AM"; older ones show the administered date as dd-MMM-yy.
                    if (latestResult.ScheduledTime.Date == DateTime.Today) dateText = "Today at " + t.ToString("hh:mm tt");
                    else
                        dateText = t.ToString("dd-MMM-yy");

                    var vAppend = $@"Last ({dateText}) ";
                    // Each of the six label/value pairs is added only when both the label and the
                    // recorded value are non-blank, giving for example "Last (Today at 08:15 AM)
                    // BP: 120/80; Pulse: 72; ".
                    if (!(string.IsNullOrWhiteSpace(_pickListItem.DataToRecord) || string.IsNullOrWhiteSpace(latestResult.VitalSignResults)))
                    {
                        vAppend = $"{vAppend}{_pickListItem.DataToRecord}: {latestResult.VitalSignResults}; ";
                    }
                    if (!(string.IsNullOrWhiteSpace(_pickListItem.DataToRecord2) || string.IsNullOrWhiteSpace(latestResult.VitalSignResults2)))
                    {
                        vAppend = $"{vAppend}{_pickListItem.DataToRecord2}: {latestResult.VitalSignResults2}; ";
                    }
                    if (!(string.IsNullOrWhiteSpace(_pickListItem.DataToRecord3) || string.IsNullOrWhiteSpace(latestResult.VitalSignResults3)))
                    {
                        vAppend = $"{vAppend}{_pickListItem.DataToRecord3}: {latestResult.VitalSignResults3}; ";
                    }
                    if (!(string.IsNullOrWhiteSpace(_pickListItem.DataToRecord4) || string.IsNullOrWhiteSpace(latestResult.VitalSignResults4)))
                    {
                        vAppend = $"{vAppend}{_pickListItem.DataToRecord4}: {latestResult.VitalSignResults4}; ";
                    }
                    if (!(string.IsNullOrWhiteSpace(_pickListItem.DataToRecord5) || string.IsNullOrWhiteSpace(latestResult.VitalSignResults5)))
                    {
                        vAppend = $"{vAppend}{_pickListItem.DataToRecord5}: {latestResult.VitalSignResults5}; ";
                    }
                    if (!(string.IsNullOrWhiteSpace(_pickListItem.DataToRecord6) || string.IsNullOrWhiteSpace(latestResult.VitalSignResults6)))
                    {
                        vAppend = $@"{vAppend}{_pickListItem.DataToRecord6}: {latestResult.VitalSignResults6}; ";
                    }
                    vAppend = @"\b\cf1\fs15 " + vAppend + @"\par ";
                    rtf.Append(vAppend);
                }
            }

            //Errors
            if (!string.IsNullOrEmpty(_pickListItem.FatalError))
            {
                val = @"\b\cf1\fs15 ERROR: " + _pickListItem.FatalError + @"\par ";
                rtf.Append(val);
            }

            //Suspension reason
            if (!string.IsNullOrEmpty(_pickListItem.SuspensionReason))
            {
                val = @"\b\cf1\fs15" + @"SUSPEND REASON: " + _pickListItem.SuspensionReason + @"\par ";
                rtf.Append(val);
            }

            //Add the suspension icon
            if (_pickListItem.IsSuspended)
            {
                // A suspension becomes the main tag when no other tag was chosen; otherwise it
                // becomes a secondary icon shown before the main one. In both cases the ending
                // variant is used when the suspension ends today or tomorrow.
                if (vTagImage == null)
                {
                    vTagImage = _pickListItem.IsSuspentionEndToday || _pickListItem.IsSuspentionEndTomorrow
                            ? Resources.Susp_ending_tag : Resources.Suspend_tag;
                }
                else
                {
                    secondaryIcon = _pickListItem.IsSuspentionEndToday || _pickListItem.IsSuspentionEndTomorrow
                            ? Resources.Susp_ending_tag : Resources.Suspend_tag;
                }
            }

            // The marker becomes one picture, or the secondary and main pictures separated by a
            // space.
            if (vTagImage != null)
            {
                if (secondaryIcon == null)
                {
                    rtf.Replace(@"\'01", RTF.GetRtfImage(vTagImage));
                }
                else
                {
                    var vImgRTFs = string.Format("{0} {1}", RTF.GetRtfImage(secondaryIcon), RTF.GetRtfImage(vTagImage));
                    rtf.Replace(@"\'01", vImgRTFs);
                }
            }

            //Clear the remaining \'01's now, just for cleanup purposes
            rtf.Replace(@"\'01", " ");
            // Behaviour items end with their last count or duration, added after the marker has
            // been resolved.
            if (_pickListItem.TypeOfTreatment == PickListItem.PickListTypeEnum.BehaviorTreatment)
            {
                var vAppend = @"\b\cf1\fs15" + GetLastLabelText();
                rtf.Append(vAppend);
            }

            // Closes the outer group opened in the header.
            rtf.Append("}");
            // Mono's RichTextBox, on its handle's making, gives its whole text the box's Font and ForeColor (a change of them before
            // waits for the handle) and so undoes the RTF's colours; the handle is made before the RTF is set.
            _ = instructionsRTF.Handle;
            instructionsRTF.Rtf = rtf.ToString();
            // Measures the text at the box's current width with no height limit; this height
            // decides between single and double height.
            var preferedSize = instructionsRTF.GetPreferredSize(new Size(instructionsRTF.Width, 0));
            //Could be toss-up between auto height with single height pick list button vs.
            //double height always without any flag tag
            const int doubleHeightMinimumRawHeightWithoutDisplayButtons = 70;
            const int doubleHeightMinimumRawHeightWithDisplayButtons = 75; //Calculated heights can be off by just a few pixels. We would display blank space but that's fine. At least all text would be displayed
            // Height of the hazard and dose/route rows, 18 px each in the designer, taken off the
            // 75 px budget.
            var pnlTopRows = pnlDoseRoute.Height + pnlHazardInfo.Height;
            // && binds tighter than ||, so the second clause can force double height even when
            // _autoSize is false. With both top panels shown at 18px each, the limit is 75 - 36 =
            // 39px of text.
            // Mono anchors the bottom row to the scrolled area, as tall as the tile was: a reused double-height tile made single
            // kept its buttons there, under scroll bars; without AutoScroll they follow the height.
            AutoScroll = false;
            // For example, with 50 px of text and both panels shown, 50 > 39 forces double height;
            // with 60 px, one panel and _autoSize true, the tile stays single because 60 ≤ 70.
            if (_autoSize && preferedSize.Height > doubleHeightMinimumRawHeightWithoutDisplayButtons
                || (_showDoseRoutePanel && _showHazardInfoPanel && preferedSize.Height > doubleHeightMinimumRawHeightWithDisplayButtons - pnlTopRows)) Height = _initialHeight * 2;
            else
                Height = _initialHeight;
            AutoScroll = true;


            // Sets the header labels, icon and buttons for the item type and applies the stock,
            // self-administer and witness tints that SetupRoutePanel later copies to the dose row.
            CustomizeDispayForPickListType();


            //Wait for resizing because font depends on width
            this.AutosizeFontsForControls(
                new[]{ DosageLabel },
                new Font(DosageLabel.Font.FontFamily, 8f, FontStyle.Bold),
                7f,
                .5f);

            // A tooltip with the full dosage text is kept only when the label ended below 8
            // points. An existing tooltip, such as the responsible party's name, is preferred over
            // the label text.
            var tt = ttMain.GetToolTip(DosageLabel);
            ttMain.SetToolTip(DosageLabel, DosageLabel.Font.Size < 8 ?
                (string.IsNullOrEmpty(tt) ? DosageLabel.Text : tt) : string.Empty);

            // Must follow CustomizeDispayForPickListType, because the dose row takes its colour
            // from the tint set there.
            SetupRoutePanel();

            // Runs last so the hazard colour replaces the shared background that SetBgImageStyle
            // gave the hazard panel.
            CustomizeHazardLevel();
        }

        /// <summary>
        /// Fills the dose/route row: a grey dose pill docked left, the route filling the middle and
        /// a cyan stock pill docked right. Each part shows on its own condition, and the row is
        /// hidden when none applies.
        /// </summary>
        private void SetupRoutePanel()
        {
            // Stock shows only for inventory medication items when the facility tracks inventory
            // and shows current stock; a null facility counts as no.
            var showStock = EnvironmentInfo.CurrentFacility?.TrackInventory == true &&
                            EnvironmentInfo.CurrentFacility?.ShowCurrentStock == true &&
                            _pickListItem.IsInventoryItem && _pickListItem.TypeOfTreatment == PickListItem.PickListTypeEnum.MedicationTreatment;
            if (showStock)
            {
                // "0.#" keeps at most one decimal, so 12.4 prints "12.4" and 5 prints "5"; the
                // middle panel then takes the label's width so the pill fits the number.
                lblStockCount.Text = _pickListItem.CurrentInventory.ToString("0.#");
                pnlStockCountMiddle.Width = lblStockCount.Width;
            }
            lblStockCount.Visible = picStockCountLeft.Visible = pnlStockCountMiddle.Visible = picStockCountRight.Visible = showStock;

            // && binds tighter than ||, so in UK mode the route always shows, and elsewhere only
            // non-oral routes with text show. Oral routes therefore appear only in UK mode, and
            // they are grey.
            var showRoutine = EnvironmentInfo.FeatureList.UKOperatingMode ||
                !_pickListItem.RouteIsOral && !string.IsNullOrWhiteSpace(_pickListItem.RouteText);
            if (showRoutine)
            {
                lblRoutine.ForeColor = _pickListItem.RouteIsOral ? Color.Gray : Color.Black;

                lblRoutine.Text = _pickListItem.RouteText;
                // Right-aligned when there is no stock pill, so the route sits at the right edge
                // of the row.
                lblRoutine.TextAlign = showStock ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleRight;
            }
            lblRoutine.Visible = showRoutine;

            // Sliding-scale items show "±", a scheduled zero shows "--" and others show the
            // scheduled dose; while doses are hidden the label keeps its earlier text.
            if (_showDoses)
                lblDosage.Text = _pickListItem.IsSlidingScale ? "±" : _pickListItem.IsDoseScheduledZero ? "--" : _pickListItem.DoseScheduled;
            pnlDosageMiddle.Width = lblDosage.Width;
            lblDosage.Visible = picDosageLeft.Visible = pnlDosageMiddle.Visible = picDosageRight.Visible = _showDoses;

            // Matches the row to its parent's tint.
            pnlDoseRoute.BackColor = pnlDoseRoute.Parent.BackColor;
            pnlDoseRoute.Visible = _showDoses || showRoutine || showStock;
        }

        /// <summary>
        /// Called from the item setter; the results hold until the next item is set.
        /// </summary>
        private void CalculateDoseRouteVisibility()
        {
            _showDoseRoutePanel = EnvironmentInfo.FeatureList.ShowMedPassDosage && _pickListItem.TypeOfTreatment == PickListItem.PickListTypeEnum.MedicationTreatment;
            _showDoses = _showDoseRoutePanel && !_pickListItem.IsPRN;
        }

        /// <summary>
        /// Tints the hazard row with the level's colour and puts that level's warning on the info
        /// icon's tooltip.
        /// </summary>
        private void CustomizeHazardLevel()
        {
            pnlHazardInfo.Visible = _showHazardInfoPanel;

            if (!_showHazardInfoPanel) return;

            var hazLvl = _pickListItem.DrugHazardLevel;
            var backColor = HazardFlagInformation.HazardColor(hazLvl);
            pnlHazardInfo.BackColor = backColor;
            lblHazardLevel.Text = "Hazardous Drug--" + hazLvl.Description();
            ttMain.SetToolTip(picInformation, HazardFlagInformation.HazardWarning(hazLvl));
        }

        /// <summary>
        /// Shown only for medication items with a selected hazard level; the facility switch hides
        /// it only when a facility is present and has the feature turned off.
        /// </summary>
        private void CalculateHazardVisibility()
        {
            _showHazardInfoPanel = false;
            if (EnvironmentInfo.CurrentFacility != null &&
                !EnvironmentInfo.CurrentFacility.EnableDrugHazard) return;

            if (_pickListItem.TypeOfTreatment != PickListItem.PickListTypeEnum.MedicationTreatment) return;
            if (_pickListItem.DrugHazardLevel == HazardFlag.NotSelected) return;

            _showHazardInfoPanel = true;
        }


        /// <summary>
        /// Returns two line breaks, "LAST: " and the last count or duration, or an empty string
        /// when none is recorded. The cast requires the treatment to be a Behavior; it is called
        /// here only for behaviour items.
        /// </summary>
        private string GetLastLabelText()
        {
            var vBehaviorItem = (Behavior)_pickListItem.GetTreatment();
            var vAppend = new StringBuilder();

            vAppend.Append(Environment.NewLine);
            vAppend.Append(Environment.NewLine);
            vAppend.Append(@"LAST: ");

            if (vBehaviorItem.LastCountOrDuration != null)
            {
                vAppend.Append(vBehaviorItem.LastCountOrDuration);
                return vAppend.ToString();
            }

            return string.Empty;
        }
        /// <summary>
        /// Returns a bold "Last Given: …" RTF line. With the flag false it needs a last-given time;
        /// with it true it may fall back to the latest recorded result, except for tasks and for
        /// results that carry an exception.
        /// </summary>
        private string GetLastGivenText(bool checkMoreThanTwoDaysBack)
        {
            if (_pickListItem.LastGivenDateTime == null && !checkMoreThanTwoDaysBack)
                return string.Empty;

            DateTime lastDateAndTime;
            if (_pickListItem.LastGivenDateTime != null)
                lastDateAndTime = _pickListItem.LastGivenDateTime.Value;
            else
            {
                if (_pickListItem.IsTask) return string.Empty;

                var item = _pickListItem.GetLatestResult();
                if (item == null || !string.IsNullOrEmpty(item.Exception))
                    return string.Empty;

                lastDateAndTime = item.AdministeredTime;
            }

            // \par ends the line, and the prefix added next makes it bold 7.5-point text in colour
            // 1.
            var val = @"Last Given: " + lastDateAndTime.ToFriendlyText() + @"\par ";
            val = @"\b\cf1\fs15 " + val;
            return val;
        }

        /// <summary>
        /// Resets the header row, icon and buttons to their defaults, then applies the rules for
        /// item type, stock, self-administering, witness, review and pick state; both
        /// GenerateRtfDocument and FacilityReOrdering call it.
        /// </summary>
        private void CustomizeDispayForPickListType()
        {

            DosageLabel.Visible = false;
            DosageLabel.Text = "";
            pnlTopRowsLayout.BackColor = DEFAULT_BACKCOLOR;
            btnReorder.Visible = false;

            TimeLabel.Visible = true;
            TimeLabel.Text = _pickListItem.Time;

            // Self-administered items use the self icon whatever their type; types not listed keep
            // the previous icon.
            if (_pickListItem.SelfAdminister)
            {
                _icon = Resources.medpass_icon_self;
            }
            else
            {
                switch (_pickListItem.TypeOfTreatment)
                {
                    case PickListItem.PickListTypeEnum.ADLTreatment:
                        _icon = Resources.medpass_icon_adl;
                        break;
                    case PickListItem.PickListTypeEnum.MedicationTreatment:
                        _icon = _pickListItem.IsControlled ? Resources.medpass_icon_med_controlled
                            : Resources.medpass_icon_meds;
                        break;
                    case PickListItem.PickListTypeEnum.PhysicalTreatment:
                        _icon = Resources.medpass_icon_treatment;
                        break;
                    case PickListItem.PickListTypeEnum.Task:
                        _icon = Resources.medpass_icon_task;
                        break;
                    case PickListItem.PickListTypeEnum.VitalSignTreatment:
                        _icon = Resources.medpass_icon_vital;
                        break;
                    case PickListItem.PickListTypeEnum.BehaviorTreatment:
                        _icon = Resources.medpass_icon_behavior;
                        break;
                    case PickListItem.PickListTypeEnum.LabTreatment:
                        _icon = Resources.medpass_icon_lab;
                        break;
                }
            }

            //Text in time label section
            if (_pickListItem.IsStockItem)
            {
                // Stock items show the glossary's term for stock instead of a time, PRN items show
                // "PRN", and unscheduled items show "NO SCHEDULE".
                TimeLabel.Text = Glossary.ApplyGlossary("$(Stock)");
            }
            else if (_pickListItem.IsPRN)
            {
                TimeLabel.Text = "PRN";
            }
            else
            {
                TimeLabel.Text = _pickListItem.TreatWithoutSchedule ? "NO SCHEDULE" : _pickListItem.Time;
            }

            // All optional buttons are hidden first, then each type case turns on what it needs.
            btnReorder.Visible = false;
            btnOptions.Visible = false;
            btnPlan.Visible = false;
            picEditOrder.Visible = false;
            btnHistory.Visible = true;
            _isInformationBtnEnabled = false;
            btnInformation.Visible = true;

            var isItemStock = _pickListItem.IsStockItem;

            switch (_pickListItem.TypeOfTreatment)
            {
                case PickListItem.PickListTypeEnum.MedicationTreatment:
                    _isInformationBtnEnabled = true;
                    DosageLabel.Text += _pickListItem.ExtendedDescription;
                    DosageLabel.Visible = true;
                    // Reorder also needs the med-pass reordering feature. When shown, it is
                    // enabled unless the pharmacy prevents reorders and reordering is not enabled
                    // for this type and supplier.
                    btnReorder.Visible = AllowReordering && !isItemStock
                        && EnvironmentInfo.FeatureList.ReorderingInMedPassAndOrders;
                    //reorder button is in the same space as options and plan so need to handle it before we call Visible again on these buttons
                    if (btnReorder.Visible)
                    {
                        btnReorder.Enabled = !EnvironmentInfo.CurrentPharmacy.PreventReorders || TreatmentHelper.IsReorderEnabled(_pickListItem.TypeOfTreatment, _pickListItem.SupplierGuid);
                    }
                    break;
                case PickListItem.PickListTypeEnum.PhysicalTreatment:
                    btnReorder.Visible = AllowReordering && !isItemStock
                        && EnvironmentInfo.FeatureList.ReorderingInMedPassAndOrders;
                    //reorder button is in the same space as options and plan so need to handle it before we call Visible again on these buttons
                    if (btnReorder.Visible)
                    {
                        btnReorder.Enabled = !EnvironmentInfo.CurrentPharmacy.PreventReorders || TreatmentHelper.IsReorderEnabled(_pickListItem.TypeOfTreatment, _pickListItem.SupplierGuid);
                    }
                    break;
                case PickListItem.PickListTypeEnum.Task:
                    DosageLabel.Visible = true;
                    DosageLabel.Text = _pickListItem.ScheduledDateTime.ToString("dd-MMM");
                    break;
                case PickListItem.PickListTypeEnum.BehaviorTreatment:
                    // Behaviour items swap Info for Plan and an Options drop-down listing the
                    // interventions.
                    btnInformation.Visible = false;
                    btnPlan.Visible = true;
                    btnOptions.Visible = true;
                    FillOptionsButton();
                    break;
                case PickListItem.PickListTypeEnum.ADLTreatment:
                    btnInformation.Visible = true;
                    _isInformationBtnEnabled = true;
                    break;
                case PickListItem.PickListTypeEnum.VitalSignTreatment:
                    break;
                case PickListItem.PickListTypeEnum.LabTreatment:
                    _isInformationBtnEnabled = false;
                    btnReorder.Visible = false;
                    break;
            }
            // _offline comes from the Base class; an offline tile keeps the Info button disabled.
            btnInformation.Enabled = _isInformationBtnEnabled && !_offline;

            var val = "";

            // Stock items get PapayaWhip and self-administered items LightCyan, and a witness
            // requirement overrides both with Plum and a "Requires Witness" tooltip.
            if (_pickListItem.IsStockItem)
            {
                pnlTopRowsLayout.BackColor = Color.PapayaWhip;
            }
            else if (_pickListItem.SelfAdminister)
            {
                // Shows who is responsible, defaulting to Self; the tooltip gives the party's name
                // when known.
                DosageLabel.Text = _pickListItem.ResponsiblePartyType?.Description() ?? ResponsiblePartyType.Self.Description();
                ttMain.SetToolTip(DosageLabel,
                    !string.IsNullOrEmpty(_pickListItem.ResponsiblePartyName) ?
                        _pickListItem.ResponsiblePartyName :
                        DosageLabel.Text);
                DosageLabel.Visible = true;
                pnlTopRowsLayout.BackColor = Color.LightCyan;
            }

            if (_pickListItem.RequireSecondSignature)
            {
                pnlTopRowsLayout.BackColor = Color.Plum;
                val = "Requires Witness";
            }

            var vFacility = EnvironmentInfo.CurrentFacility;
            // The edit icon shows for orders needing review when the user may edit orders and the
            // facility allows approval in med pass. With the designer values (title left 34, top
            // 7, width 175, icon 24), the icon moves to 32,5 and the title to left 56 with width
            // 151.
            if (_pickListItem.ReviewNeeded && Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders)
                && vFacility != null && !vFacility.DisableAproveInMedPass)
            {
                picEditOrder.Visible = true;
                //Adjust the location of the drug description label so that the icon fits and the label doesn't get in the way
                picEditOrder.Left = _initialTitleLeft - 2;
                picEditOrder.Top = _initialTitleTop - 2;
                lblTitle.Left = _initialTitleLeft + picEditOrder.Width - 2;
                lblTitle.Width = _initialTitleWidth - picEditOrder.Width;
            }
            else
            {
                // Otherwise the title returns to its designer position and width, so a reused tile
                // does not keep the shifted layout.
                lblTitle.Left = _initialTitleLeft;
                lblTitle.Width = _initialTitleWidth;
            }
            ttMain.SetToolTip(pnlTopRowsLayout, val);
            // Non-PRN items that already have a result are disabled, which also shows their check
            // mark; the rest show the check mark only while picked.
            if (_pickListItem.IsPRN || !_pickListItem.TreatmentResultExists)
            {
                CheckPictureBox.Visible = _pickListItem.Picked;
            }
            else if (_pickListItem.TreatmentResultExists)
            {
                IsEnabled = false;
            }

            //show bubble
            if (_pickListItem.ExceptionsCountForLatest25Hours != 0)
            {
                // The history button's bubble shows the exception count for the last 25 hours; an
                // empty string is set when there are none.
                btnHistory.BubbleText = _pickListItem.ExceptionsCountForLatest25Hours.ToString();
                ttMain.SetToolTip(btnHistory, $"{_pickListItem.ExceptionsCountForLatest25Hours} Exceptions logged in past 24 hours.");
            }
            else
            {
                btnHistory.BubbleText = "";
                ttMain.SetToolTip(btnHistory, "");
            }
            
        }

        /// <summary>
        /// Rebuilds the Options drop-down with one menu item per intervention description; a
        /// treatment that is not a Behavior leaves the items as they were.
        /// </summary>
        private void FillOptionsButton()
        {
            if (_pickListItem.GetTreatment() is Behavior vBehaviorItem)
            {
                btnOptions.Items.Clear();
                foreach (var item in vBehaviorItem.Interventions)
                {
                    var vItem = new Telerik.WinControls.UI.RadMenuItem(item.Description);
                    btnOptions.Items.Add(vItem);
                }
            }
        }

        /// <summary>
        /// Clicks on the read-only instructions toggle the pick, like clicks anywhere else on the
        /// tile.
        /// </summary>
        private void InstructionsRTF_Click(object sender, EventArgs e)
        {
            MedPanel_Click(sender, e);
        }

#pragma warning disable HAA0101 // Array allocation for params parameter
        /// <summary>
        /// Public, so the pick display can be refreshed from outside. When the tile is enabled, the
        /// check mark follows the item's current Picked state and ItemWasSelected is raised.
        /// </summary>
        public void MedPanelClick()
        {
            if (_isEnabled)
            {
                CheckPictureBox.Visible = _pickListItem.Picked;

                ItemWasSelected?.Invoke(this, new EventArgs());
            }
        }

#pragma warning restore HAA0101 // Array allocation for params parameter

        #region handle events
        /// <summary>
        /// Opens the order edit/approve dialog when the user has at least one of the edit, review
        /// or type-specific edit rights, and raises ItemWasChangedAndRequiredUpdate if the order
        /// changed. The finally block also restores the cursor on the early return.
        /// </summary>
        private void picEditOrder_Click(object sender, EventArgs e)
        {
            try
            {
                Treatment vTreat = _pickListItem.GetTreatment();

                Cursor = Cursors.WaitCursor;
                var canEditOrders = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrders);//edit mode
                var canReviewOrders = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ReviewOrders);//approval mode
                var canEditOrderType = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(vTreat.GetEditRight());
                if (!(canEditOrders || canReviewOrders || canEditOrderType))
                    return;

                //show the dialog
                var editDialog = new TreatmentEditingDialog();
                editDialog.ShowDialog(ParentForm, vTreat, _pickListItem.GetPatient().CartGuid);
                if (editDialog.WasModified)
                {
                    ItemWasChangedAndRequiredUpdate?.Invoke(this, new EventArgs());
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// A picked item is unpicked directly; an unpicked one goes through the helper and its
        /// extra checks. MedPanelClick then shows whatever state results.
        /// </summary>
        private void MedPanel_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (_isEnabled)
                {
                    if (_pickListItem.Picked)
                    {
                        _pickListItem.UnPick();
                    }
                    else
                    {
                        PickListInteractionHelper.PickWithCheckingExtraConditions(_pickListItem, false);
                    }

                    MedPanelClick();
                }
            }
            finally
            {
                // Hand rather than Default, because the tile's designed cursor is Hand.
                Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Opens ADL information for ADL items, the drug database dialog when that feature is on,
        /// or else a web page; any exception is shown in a dialog instead of propagating.
        /// </summary>
        private void InformationButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (_pickListItem.TypeOfTreatment == PickListItem.PickListTypeEnum.ADLTreatment)
                {
                    ADLInfoDialog dialog = new ADLInfoDialog(_pickListItem);
                    dialog.ShowDialog(ParentForm);
                }
                else if (EnvironmentInfo.FeatureList.DrugDatabase)
                {
                    var vPatient = Util.DataCache.GetPatientInfo(_pickListItem.PatientGUID);
                    DrugInformationDialog.Form.DrugItem(new DrugInformationDialog.DrugInformation()
                    {
                        Description = _pickListItem.Description,
                        PatientName = vPatient.FirstName + " " + vPatient.LastName,
                        TreatmentId = _pickListItem.TreatmentGUID,
                        StartDate = _pickListItem.StartDate,
                        EndDate = _pickListItem.EndDate,
                        Instructions = _pickListItem.Instructions,
                        PrescriberName = _pickListItem.GetTreatment()?.PrescriberName,
                        Schedule = TreatmentListViewHelper.ScheduleDetails(_pickListItem.GetTreatment())
                    });
                }
                else
                {
                    // UrlEncode turns spaces into '+', so "Vitamin D3 1000 IU" becomes
                    // "Vitamin+D3+1000+IU".
                    var vTreatmentName = HttpUtility.UrlEncode(_pickListItem.Description);
#pragma warning disable HAA0601 // Value type to reference type conversion causing boxing allocation
                    WebBrowserForm.Form.Url = string.Format(DrugInformationPath, vTreatmentName);
#pragma warning restore HAA0601 // Value type to reference type conversion causing boxing allocation
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        public event EventHandler ItemWasChangedAndRequiredUpdate;
        public event EventHandler ItemWasSelected;

        /// <summary>
        /// Drops all subscribers so a reused tile does not notify the listeners from its earlier
        /// use.
        /// </summary>
        internal void ResetEvents()
        {
            ItemWasSelected = null;
            ItemWasChangedAndRequiredUpdate = null;
        }

        /// <summary>
        /// Stock items get their own history dialog; other items open the shared history window for
        /// 7 days, with a grid layout chosen from the item type.
        /// </summary>
        private void HistoryButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (_pickListItem.IsStockItem)
                {
                    var vForm = new StockItemHistoryDialog();

                    var vPatientName = _patient != null ? _patient.PatientFullName : _pickListItem.GetPatient().FullName;
                    vForm.ShowDialog(ParentForm, _pickListItem.PatientGUID, vPatientName, _pickListItem.TreatmentGUID, _pickListItem.Description);

                    return;
                }

                var historyFrm = HistoryFrm.CurrenInstance;
                historyFrm.DrugName = _pickListItem.Description;
                historyFrm.PatientName = _patient != null ? _patient.PatientFullName : _pickListItem.GetPatient().FullName;
                historyFrm.SetDialogValues(_pickListItem.TreatmentGUID, _pickListItem.SplitGuid, HistoryFrm.HistoryPeriod.For7Days);
                historyFrm.Owner = ParentForm;

                // Display type by precedence: the PRN variant for the type, then sliding scale,
                // then vital sign, then the base type (behaviour, ADL or medication); PRN items of
                // other types keep the base type.
                var vDisplayType = HistoryGrid.HistoryDisplayType.MedicationTreatment;

                switch (_pickListItem.TypeOfTreatment)
                {
                    case PickListItem.PickListTypeEnum.BehaviorTreatment:
                        vDisplayType = HistoryGrid.HistoryDisplayType.BehaviorTreatment;
                        break;
                    case PickListItem.PickListTypeEnum.ADLTreatment:
                        vDisplayType = HistoryGrid.HistoryDisplayType.ADLTreatment;
                        break;
                }

                if (_pickListItem.IsPRN)
                {
                    switch (_pickListItem.TypeOfTreatment)
                    {
                        case PickListItem.PickListTypeEnum.MedicationTreatment:
                            vDisplayType = HistoryGrid.HistoryDisplayType.PRNMedication;
                            // PRN medications that record non-pharmacological interventions get
                            // the variant that includes them.
                            if (_pickListItem.RecordNonPharmInterventions) vDisplayType = HistoryGrid.HistoryDisplayType.PRNMedicationWithInterventions;
                            break;
                        case PickListItem.PickListTypeEnum.VitalSignTreatment:
                            vDisplayType = HistoryGrid.HistoryDisplayType.PRNVital;
                            break;
                        case PickListItem.PickListTypeEnum.PhysicalTreatment:
                            vDisplayType = HistoryGrid.HistoryDisplayType.PRNPhysicalTreatment;
                            break;
                        case PickListItem.PickListTypeEnum.ADLTreatment:
                            vDisplayType = HistoryGrid.HistoryDisplayType.PRNADLTreatment;
                            break;
                        case PickListItem.PickListTypeEnum.BehaviorTreatment:
                            vDisplayType = HistoryGrid.HistoryDisplayType.PRNBehaviorTreatment;
                            break;
                    }
                }
                else if (_pickListItem.IsSlidingScale)
                {
                    vDisplayType = HistoryGrid.HistoryDisplayType.SlidingScaleTreatment;
                }
                else if (_pickListItem.TypeOfTreatment == PickListItem.PickListTypeEnum.VitalSignTreatment)
                {
                    vDisplayType = HistoryGrid.HistoryDisplayType.VitalSignTreatment;
                }

                historyFrm.DisplayBodyLocation = _pickListItem.RecordBodyLocation;
                // Result columns show when the item records data or is a vital-sign item, and the
                // six names label those columns.
                historyFrm.DisplayVitalResult = _pickListItem.RecordData || _pickListItem.TypeOfTreatment == PickListItem.PickListTypeEnum.VitalSignTreatment;
                historyFrm.VitalSignName = _pickListItem.DataToRecord;
                historyFrm.VitalSignName2 = _pickListItem.DataToRecord2;
                historyFrm.VitalSignName3 = _pickListItem.DataToRecord3;
                historyFrm.VitalSignName4 = _pickListItem.DataToRecord4;
                historyFrm.VitalSignName5 = _pickListItem.DataToRecord5;
                historyFrm.VitalSignName6 = _pickListItem.DataToRecord6;
                historyFrm.DisplayType = vDisplayType;

                historyFrm.Show();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the plan window without an owner and without waiting for it to close.
        /// </summary>
        private void PlanButtonClick(object sender, EventArgs e)
        {
            var vPlanItem = new PlanForm(_pickListItem);
            vPlanItem.Show();
        }

        /// <summary>
        /// Prefers the cached patient's full name and falls back to the item's patient.
        /// </summary>
        private string GetPatientName()
        {
            return _patient != null ? _patient.PatientFullName : _pickListItem.GetPatient().FullName;
        }

        /// <summary>
        /// Reorder opens only for medication and physical treatments, and the dialog is disposed
        /// once it closes.
        /// </summary>
        private void ReOrderButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                string name = GetPatientName();
                var vTreatment = _pickListItem.GetTreatment();
                if (vTreatment != null)
                {
                    if (vTreatment is MedicationTreatment || vTreatment is PhysicalTreatment)
                    {
                        using (var dialog = new ReorderDialog())
                        {
                            dialog.ShowDialog(ParentForm, vTreatment, name, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Sets the border and button colours for the style, then the title and background for
        /// controlled items, and clears the cached background so the new colours get painted. For
        /// example, Disabled gives a grey border, dark grey buttons and a dimmed check icon.
        /// </summary>
        private void SetBgImageStyle(PickListStyle selStyle)
        {
            switch (selStyle)
            {
                case PickListStyle.Normal:
                    CheckPictureBox.Image = Resources.medpass_icon_check2;
                    _borderColor = _buttonColor = EnvironmentInfo.FeatureList.BorderColorDark;
                    btnHistory.ButtonColor = _borderColor;
                    break;
                case PickListStyle.PRN:
                    _borderColor = _buttonColor = Color.FromArgb(110, 61, 61);
                    CheckPictureBox.Image = Resources.medpass_icon_check2;
                    break;

                case PickListStyle.Disabled:
                    _borderColor = Color.Gray;
                    _buttonColor = Color.FromArgb(105, 105, 105);
                    CheckPictureBox.Image = ControlsCommon.ConvertIconToColor(Resources.medpass_icon_check2, Color.FromArgb(80, 80, 80));
                    break;
            }

            // Controlled items get a red title and a pale red background in every style, replacing
            // the title colour IsEnabled set for disabled tiles.
            lblTitle.ForeColor = _pickListItem.IsControlled ? Color.Red : _borderColor;
            BackgroundColor = _pickListItem.IsControlled ? Color.FromArgb(255, 240, 240) : DEFAULT_BACKCOLOR;

            btnHistory.ButtonColor = btnInformation.ButtonColor = btnPlan.ButtonColor = btnOptions.ButtonColor = btnReorder.ButtonColor = _buttonColor;

            // The pre-selection tooltip names who pre-selected the item.
            if (_pickListItem != null && _pickListItem.IsPreSelectionActive)
            {
                ttMain.SetToolTip(this, "Pre-selected by " + _pickListItem.PreSelectedBy);
            }
            ResetGraphics();
        }

        /// <summary>
        /// Reads from the instructions box and writes to it and all three header panels, so they
        /// share one background.
        /// </summary>
        private Color BackgroundColor
        {
            get { return instructionsRTF.BackColor; }
            set
            {
                instructionsRTF.BackColor = value;
                pnlTopRowsLayout.BackColor = value;
                pnlDoseRoute.BackColor = value;
                pnlHazardInfo.BackColor = value;
            }
        }

        /// <summary>
        /// The background is built from the height, colours, icon and pre-selection flags and then
        /// cached, so ResetGraphics must run after any of these change, as it does in the resize
        /// handler and SetBgImageStyle.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {


            base.OnPaint(e);

            if (_pickListItem != null)
            {
                BackgroundImage = _backImage ?? (_backImage =
                    PickListImageManager.GetImage(Height, instructionsRTF.BackColor, _borderColor, lblTitle.ForeColor,
                                                  _icon,
                                                  _pickListItem.IsPreSelectionActive,
                                                  _pickListItem.IsPreSelectedCurrentUser,
                                                  _pickListItem.TypeOfTreatment,
                                                  _pickListItem.SelfAdminister));
            }
        }

        /// <summary>
        /// Info needs a type that allows it and the tile being online; Reorder is simply enabled
        /// when online, replacing whatever CustomizeDispayForPickListType set.
        /// </summary>
        public override void SetOfflineState(bool offline)
        {
            btnInformation.Enabled = _isInformationBtnEnabled && !offline;

            btnReorder.Enabled = !offline;
            base.SetOfflineState(offline);
        }

        private static void TimeLabelTextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Splits the header between description and time: the time column gets the label's
        /// preferred width plus 6, and column 0 gets the rest, at least 1. For example, a width of
        /// 208 and a preferred width of 65 give 71 and 137.
        /// </summary>
        private void TimeLabelSizeChanged(object sender, EventArgs e)
        {
            pnlTopRowsLayout.ColumnStyles[1].Width = TimeLabel.PreferredWidth + 6;
            pnlTopRowsLayout.ColumnStyles[0].Width = Math.Max(1, pnlTopRowsLayout.Width - TimeLabel.PreferredWidth - 6);
        }

        //This prevents Enter key from being heard by the parent so that it can't close.
        private void instructionsRTF_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// The background depends on Height, so every resize must rebuild it.
        /// </summary>
        private void PickListItemButton_Resize(object sender, EventArgs e)
        {
            ResetGraphics();
        }
        #endregion
    }
}
