/*
 * Shared static state and helpers for the controls. The InitControls overloads store the facility,
 * pharmacy and scan-event receiver in static fields, so those must be set before anything reads
 * ALC, Pharmacy or EventReceiver, or builds report parameters. Report paths are loaded lazily from
 * the cached facility report list, with built-in defaults. The rest are stateless drawing helpers:
 * grid date formats, a rounded text badge drawn over an image, per-pixel recolouring, overlaying
 * and blending of icons, and turning on double buffering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Controls.Localization;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using System.ComponentModel;
using DortaRex.GalsaNex.Controls.Util;
using System.Windows.Forms;
using System.Drawing;
using DortaRex.GalsaNex.Objects;
using System.Reflection;

namespace DortaRex.GalsaNex.Controls
{
    public class ControlsCommon
    {
        /// <summary>
        /// Custom numeric format with one required and up to two optional decimals: 1 gives "1.0",
        /// 2.5 gives "2.5" and 1.23456 gives "1.235".
        /// </summary>
        public const string FMT_QTY = "0.0##";
        public const string FMT_QTY_GRID = "{0:0.0##}";

        private static AssistedLivingCenter _alc;
        private static Pharmacy _pharmacy;
        private static IItemScannedEventReceiver _eventReciever;
        /// <summary>
        /// Cached report paths and their instance-folder flags, filled together by
        /// InitializeReportPaths.
        /// </summary>
        private static string _marReportPath;
        private static bool _marReportInInstanceFolder;
        private static string _tarReportPath;
        private static bool _tarReportInInstanceFolder;
        private static string _behReportPath;
        private static bool _behReportInInstanceFolder;

        /// <summary>
        /// Each overload replaces only its own static field; calling one again swaps the shared
        /// value for every later caller.
        /// </summary>
        public static void InitControls(AssistedLivingCenter alc)
        {
            _alc = alc;
        }
        
        public static AssistedLivingCenter ALC
        {
            get { return _alc; }
        }

        public static void InitControls(Pharmacy pharmacy)
        {
            _pharmacy = pharmacy;
        }

        /// <summary>
        /// When async is true the refresh runs on a new thread and this method returns at once. Any
        /// exception raised on the calling thread, including from the synchronous refresh, is
        /// caught and ignored.
        /// </summary>
        public static void RefreshSecurityProfile(bool async)
        {
            try
            {
                if (async)
                {
                    new System.Threading.Thread(
                        new System.Threading.ThreadStart(UserIdentity.LoggedInUser.RefreshSecurityProfile)).Start();
                }
                else
                {
                    UserIdentity.LoggedInUser.RefreshSecurityProfile();
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        public static Pharmacy Pharmacy
        {
            get { return _pharmacy; }
        }

        public static IItemScannedEventReceiver EventReceiver
        {
            get { return _eventReciever; }
        }


        public static void InitControls(IItemScannedEventReceiver eventReceiver)
        {
            _eventReciever = eventReceiver;
        }

        /// <summary>
        /// Loads the report list on first read, or whenever the cached path is empty; once defaults
        /// are filled in it is not reloaded.
        /// </summary>
        public static string MARReportPath
        {
            get
            {
                if (string.IsNullOrEmpty(_marReportPath))
                    InitializeReportPaths();

                return _marReportPath;
            }
        }

        /// <summary>
        /// This flag is set only as a side effect of InitializeReportPaths, so read MARReportPath
        /// first; until then it stays false. The same holds for the TAR and Behavior flags.
        /// </summary>
        public static bool MARReportInInstanceFolder
        {
            get { return _marReportInInstanceFolder; }
        }

        public static string TARReportPath
        {
            get
            {
                if (string.IsNullOrEmpty(_tarReportPath))
                    InitializeReportPaths();

                return _tarReportPath;
            }
        }

        public static bool TARReportInInstanceFolder
        {
            get { return _tarReportInInstanceFolder; }
        }

        public static string BehaviorReportPath
        {
            get
            {
                if (string.IsNullOrEmpty(_behReportPath))
                    InitializeReportPaths();

                return _behReportPath;
            }
        }

        public static bool BehaviorReportInInstanceFolder
        {
            get { return _behReportInInstanceFolder; }
        }

        /// <summary>
        /// Scans the facility-scope reports for the names MAR, TAR and BEHAVIOR. If a name occurs
        /// more than once, the last match wins.
        /// </summary>
        private static void InitializeReportPaths()
        {
            var list = DataCache.GetReports(GalsaNex.Objects.ReadOnly.ReportList.ReportScope.Facility);
            foreach (var report in list)
            {
                // The comparison ignores case, so a report named "mar" or "Mar" also sets the MAR
                // path and flag.
                if (report.Name.Equals("MAR", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    _marReportPath = report.Path;
                    _marReportInInstanceFolder = report.InInstanceFolder;
                }
                else if (report.Name.Equals("TAR", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    _tarReportPath = report.Path;
                    _tarReportInInstanceFolder = report.InInstanceFolder;
                }
                else if (report.Name.Equals("BEHAVIOR", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    _behReportPath = report.Path;
                    _behReportInInstanceFolder = report.InInstanceFolder;
                }
            }

            // Fallback paths apply only to the path; the matching flag keeps its default of false
            // when no report was found.
            if (string.IsNullOrEmpty(_marReportPath)) _marReportPath = "/GalsaNexReports/PatientMAR";
            if (string.IsNullOrEmpty(_tarReportPath)) _tarReportPath = "/GalsaNexReports/PatientTAR";
            if (string.IsNullOrEmpty(_behReportPath)) _behReportPath = "/GalsaNexReports/MonthlyBehavior";
        }

        /// <summary>
        /// Wraps the given pattern as a composite format, so "MM/dd/yyyy" becomes "{0:MM/dd/yyyy}".
        /// Only date-time columns are changed.
        /// </summary>
        public static void FixGridDateFormats(RadGridView grid, string newFormat)
        {
            foreach (GridViewColumn col in grid.Columns)
            {
                if (col is GridViewDateTimeColumn)
                    ((GridViewDateTimeColumn)col).FormatString = "{0:" + newFormat + "}";
            }
        }

        /// <summary>
        /// Builds the upper-case name/value pairs passed to a report. It needs InitControls(alc) to
        /// have run, because it reads _alc directly. Stored parameters for this report are added
        /// last.
        /// </summary>
        public static Dictionary<string, string> GetStandardReportParams
            (GalsaNex.Objects.ReadOnly.ReportInfo report, Guid? cartGuid = null)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            // Facility id and GUID come from the shared facility set by InitControls, not from
            // EnvironmentInfo.CurrentFacility.
            parameters.Add("ALCID", _alc.OrganizationId.ToString());
            parameters.Add("ALCGUID", _alc.GetALCGuid().ToString());
            parameters.Add("USERID", UserIdentity.LoggedInUser.ContactGUID.ToString());

            //If this is a corp, pass the org id too
            if(EnvironmentInfo.CurrentOrganization is Corporate)
                parameters.Add("CORPID", EnvironmentInfo.CurrentOrganization.OrganizationId.ToString());

            // A null PrintAllOnMAR setting is sent as "false".
            if(report.Name == "MAR")
                parameters.Add("PRINTALL", ALC.PrintAllOnMAR.GetValueOrDefault() ? "true" : "false");

            // Each date is today plus the report's offset.
            parameters.Add("STARTDATE", DateTime.Today.AddDays(report.StartDateOffset).ToString(DateFormat.DateFormatForReport));
            // Example: with StartDateOffset -7 and EndDateOffset 0 the report covers a week ago
            // through today, both formatted with DateFormatForReport.
            parameters.Add("ENDDATE", DateTime.Today.AddDays(report.EndDateOffset).ToString(DateFormat.DateFormatForReport));

            // The cart GUID is sent only when a value is supplied.
            if (cartGuid.HasValue)
                parameters.Add("CARTGUID", cartGuid.ToString());

            parameters.Add("CURRENTDATETIME", DateTime.Now.ToString(DateFormat.DateTimeFormatForReport));

            if (report != null)
                parameters.Add("REPORTTITLE", report.Title);

            //Legacy big issue, default is hide disabled
            if (report.Name == "MED_VARIANCE")
                parameters.Add("DISABLEADL", EnvironmentInfo.CurrentFacility.TrackADL ? "0" : "1");

            //Get report parameters
            var defaults = DataCache.GetReportParameters(_alc);
            // Only parameters whose ReportGuid matches this report are added. Dictionary.Add
            // throws ArgumentException if a stored name, once upper-cased, equals a key already
            // added, such as STARTDATE.
            foreach (var reportParam in defaults)
            {
                if (reportParam.ReportGuid == report.GUID)
                    parameters.Add(reportParam.ParameterName.ToUpper(), reportParam.Value);
            }

            return parameters;
        }


        public static void UpdateLogoBranding(PictureBox box)
        {
        }

        public static bool DisableMedAlertBubbles { get; set; }

        /// <summary>
        /// Draws a pill-shaped badge with a drop shadow in the bottom-right corner of
        /// imagePosition, sized to the text. Shadow, fill and text are painted in that order, so
        /// each layer covers the one before it. The font is created here and disposed at the end.
        /// </summary>
        public static void DrawTextBubble(Graphics graph, string text,
            Color backColor, Color foreColor, Rectangle imagePosition)
        {
            Font f = new Font(SystemFonts.SmallCaptionFont, FontStyle.Bold);
            SizeF size = graph.MeasureString(text, f);
            float height = size.Height +1;
            // The width is never less than the height, so short text gives a circle. Example: text
            // measuring 9×13 gives height 14 and width max(14, 11) = 14, so the rectangle is
            // 13×13. Text measuring 16×13 gives width 18, so the rectangle is 17×13.
            float width = Math.Max(height, size.Width + 2);
            RectangleF rect = new RectangleF(imagePosition.Right - width - 1,
                imagePosition.Bottom - height - 2, width - 1, height - 1);

            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            PointF txtPos = new PointF(rect.X + (rect.Width - size.Width)/2 + 1, rect.Y + (rect.Height - size.Height)/2);

            RectangleF leftSide = new RectangleF(rect.X, rect.Y, rect.Height, rect.Height);
            RectangleF rightSide = RectangleF.Empty;

            RectangleF middle = RectangleF.Empty;
            // A wider rectangle is drawn as two end circles joined by a middle band that starts
            // half a circle in. In the 17×13 case the ends are 13×13 and the band is 4 wide,
            // starting at X + 6.5.
            if (rect.Width > rect.Height)
            {
                rightSide = new RectangleF(rect.Right - rect.Height, rect.Y, rect.Height, rect.Height);
                middle = new RectangleF(rect.X + rect.Height / 2, rect.Y, rect.Width - rect.Height, rect.Height);
            }

            // A semi-transparent dark brush offsets the shape down and to the right. A lone circle
            // is offset by 1 px; the pill uses two half pies offset by 2 px plus the band offset
            // by 1 px.
            using (Brush shadowBrush = new SolidBrush(Color.FromArgb(100, 20, 20, 20)))
            {
                if (rightSide.IsEmpty)
                {
                    var shadowRect = new RectangleF(new PointF(leftSide.X + 1, leftSide.Y + 1), leftSide.Size);
                    graph.FillEllipse(shadowBrush, shadowRect);
                }
                else
                {
                    Rectangle shadowLeft = new Rectangle((int)leftSide.X + 2, (int)leftSide.Y + 2, (int)leftSide.Width, (int)leftSide.Height);
                    Rectangle shadowRight = new Rectangle((int)rightSide.X + 2, (int)rightSide.Y + 2, (int)rightSide.Width, (int)rightSide.Height);
                    var shadowRect = new RectangleF(new PointF(middle.X + 1, middle.Y + 1), middle.Size);

                    graph.FillPie(shadowBrush, shadowLeft, 90, 180);
                    graph.FillPie(shadowBrush, shadowRight, -90, 180);

                    graph.FillRectangle(shadowBrush, shadowRect);
                }
            }

            using (Brush backColorBrush = new SolidBrush(backColor))
            {
                graph.FillEllipse(backColorBrush, leftSide);
                if (!rightSide.IsEmpty)
                {
                    graph.FillEllipse(backColorBrush, rightSide);
                    graph.FillRectangle(backColorBrush, middle);
                }
            }

            using (Brush foreColorBrush = new SolidBrush(foreColor))
            {
                graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                graph.DrawString(text, f, foreColorBrush, txtPos);
            }
            f.Dispose();
        }




        public static Image ConvertIconToDisabled(Image image)
        {
            return ConvertIconToColor(image, Color.DarkGray);
        }

        /// <summary>
        /// Recolours the image to one flat colour while keeping each pixel's alpha, so edges stay
        /// anti-aliased. Fully transparent pixels are left transparent in the new 32-bit bitmap.
        /// The caller owns and must dispose the returned image.
        /// </summary>
        public static Image ConvertIconToColor(Image image, Color color)
        {
            Bitmap bitmap = new Bitmap(image);
            Bitmap color_bm = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    var pxl = bitmap.GetPixel(x, y);
                    if (pxl.A > 0)
                        color_bm.SetPixel(x, y, Color.FromArgb(pxl.A, color));
                }
            }

            bitmap.Dispose();
            return color_bm;
        }

        /// <summary>
        /// Mixes overlayColor over currentColor with weight alpha/255 and floors each channel.
        /// Example: alpha 128, current R 200, overlay R 0 gives floor(0.498 × 200) = 99. The result
        /// is fully opaque.
        /// </summary>
        public static Color GetOverlayColor(Color currentColor, Color overlayColor, int alpha)
        {
            double a = (alpha / 255.0);
            return Color.FromArgb(
                (int)Math.Floor((a * overlayColor.R) + (1 - a) * (currentColor.R)),
                (int)Math.Floor((a * overlayColor.G) + (1 - a) * (currentColor.G)),
                (int)Math.Floor((a * overlayColor.B) + (1 - a) * (currentColor.B)));
        }

        /// <summary>
        /// Lays overlayImage on baseImage pixel by pixel without blending: any pixel where the
        /// overlay has alpha above 0 takes the overlay pixel. Otherwise the base pixel is used, and
        /// pixels transparent in both stay transparent.
        /// </summary>
        public static Image OverlayIcon(Image baseImage, Image overlayImage)
        {
            Bitmap baseBSrc = new Bitmap(baseImage);
            Bitmap overlayBsrc = new Bitmap(overlayImage);

            Bitmap final = new Bitmap(baseImage.Width, baseImage.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // The sizes are compared only after all three bitmaps exist, so each is disposed
            // before the exception is thrown.
            if (overlayBsrc.Size != baseBSrc.Size)
            {
                baseBSrc.Dispose();
                overlayBsrc.Dispose();
                final.Dispose();
                throw new ArgumentException("Base and overlay image must be the same size.");
            }

            for (int y = 0; y < baseBSrc.Height; y++)
            {
                for (int x = 0; x < baseBSrc.Width; x++)
                {
                    var basePxl = baseBSrc.GetPixel(x, y);
                    var overlayPxl = overlayBsrc.GetPixel(x, y);
                    if (overlayPxl.A > 0) final.SetPixel(x, y, Color.FromArgb(overlayPxl.A, overlayPxl));
                    else if (basePxl.A > 0) final.SetPixel(x, y, Color.FromArgb(basePxl.A, basePxl));
                }
            }

            baseBSrc.Dispose();
            overlayBsrc.Dispose();
            return final;
        }


        /// <summary>
        /// Composites srcImage over dstImage with per-pixel alpha, using integer arithmetic. Both
        /// images must be the same size, or ArgumentException is thrown after the bitmaps are
        /// disposed. The caller owns the result.
        /// </summary>
        public static Image BlendImages(Image dstImage, Image srcImage)
        {
            //https://stackoverflow.com/questions/49132233/overlaying-color-semitransparent-image-over-another-in-c-sharp

            Bitmap srcBSrc = new Bitmap(srcImage);
            Bitmap dstBsrc = new Bitmap(dstImage);

            Bitmap final = new Bitmap(srcImage.Width, srcImage.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            if (dstBsrc.Size != srcBSrc.Size)
            {
                srcBSrc.Dispose();
                dstBsrc.Dispose();
                final.Dispose();
                throw new ArgumentException("Base and overlay image must be the same size.");
            }

            int red, green, blue, alpha;
            for (int y = 0; y < srcBSrc.Height; y++)
            {
                for (int x = 0; x < srcBSrc.Width; x++)
                {
                    var srcPxl = srcBSrc.GetPixel(x, y);
                    var dstPxl = dstBsrc.GetPixel(x, y);

                    // Example: source R 255 at alpha 128 over destination R 100 at alpha 255 gives
                    // 128 + (100 × 255 × 127) / 65025 = 128 + 49 = 177. The alpha becomes 128 +
                    // 255 × 127 / 255 = 255.
                    red = (srcPxl.R * srcPxl.A) / 255 + (dstPxl.R * dstPxl.A * (255 - srcPxl.A)) / (255 * 255);
                    green = (srcPxl.G * srcPxl.A) / 255 + (dstPxl.G * dstPxl.A * (255 - srcPxl.A)) / (255 * 255);
                    blue = (srcPxl.B * srcPxl.A) / 255 + (dstPxl.B * dstPxl.A * (255 - srcPxl.A)) / (255 * 255);
                    alpha = srcPxl.A + dstPxl.A * (255 - srcPxl.A) / 255;

                    final.SetPixel(x, y, Color.FromArgb(alpha, red, green, blue));
                }
            }

            srcBSrc.Dispose();
            dstBsrc.Dispose();
            return final;
        }

        public static void SetDoubleBuffered(Control c)
        {
            //Dont do this on RDP sessions
            if (SystemInformation.TerminalServerSession)
            {
                return;
            }

            // DoubleBuffered is a protected property of Control, so it is set through reflection
            // to reach any control instance from outside its class.
            System.Reflection.PropertyInfo aProp =
                  typeof(System.Windows.Forms.Control).GetProperty(
                        "DoubleBuffered",
                        System.Reflection.BindingFlags.NonPublic |
                        System.Reflection.BindingFlags.Instance);

            aProp.SetValue(c, true, null);
        }

    }
}
