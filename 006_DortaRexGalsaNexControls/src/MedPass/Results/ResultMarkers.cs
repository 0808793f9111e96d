/*
 * Builds a small rounded badge for one tag on an admin result. CreateMarker maps each known tag to
 * a title, a background colour and sometimes a white font. For Self, Hazard and Route it runs a
 * visitor over the result to get the text. Any other tag gives null, so callers must check before
 * adding the badge.
 */
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    /// <summary>
    /// 20150603
    /// Description: Automaticaly fetch the witness / order creator info and populate the title and tag name.
    /// </summary>
    public partial class ResultMarker : UserControl
    {
        /// <summary>
        /// Badge colours, one per tag. Route and sliding-scale badges use the same value, so they
        /// differ only by their title.
        /// </summary>
        private static Color CTRL_COLOR = ColorTranslator.FromHtml("#cf2a27");
        private static Color PRN_COLOR = Color.Brown;
        private static Color TASK_COLOR = ColorTranslator.FromHtml("#2b78e4");
        private static Color WITNESS_COLOR = Color.Purple;
        private static Color SELF_COLOR = Color.LightCyan;
        private static Color HAZARD_COLOR = ColorTranslator.FromHtml("#ffff00");
        private static Color ROUTE_COLOR = ColorTranslator.FromHtml("#073763");
        private static Color SLIDING_SCALE_COLOR = ColorTranslator.FromHtml("#073763");

        private Color _color;

        public ResultMarker()
        {
            this.InitializeComponent();
        }
        public string Title
        {
            get { return this.lblTitle.Text; } set { this.lblTitle.Text = value; }
        }

        /// <summary>
        /// Write-only. It sets the rounded panel's background, which replaces the ActiveCaption
        /// colour from the designer.
        /// </summary>
        public Color MarkerColor
        {
            set { this._color = value; this.pnlMain.BackColor = value; }
        }
        
        /// <summary>
        /// Only tags whose badge background needs white text set this. Self and Hazard keep the
        /// label's default colour.
        /// </summary>
        public Color FontColor
        {
            get { return this.lblTitle.ForeColor; }
            set { this.lblTitle.ForeColor = value; }
        }

        /// <summary>
        /// Creates a new badge on each call, so callers own the returned control. adminResult is
        /// read only for Self, Hazard and Route; the other tags use only the tag.
        /// </summary>
        internal static ResultMarker CreateMarker(AdminResultTags tag, BaseAdminResult adminResult)
        {
            var marker = new ResultMarker();

            switch (tag)
            {
                case AdminResultTags.PRN:
                    marker.Title = "PRN";
                    marker.MarkerColor = PRN_COLOR;
                    marker.FontColor = Color.White;
                    break;
                case AdminResultTags.Controlled:
                    marker.Title = "CTRL";
                    marker.MarkerColor = CTRL_COLOR;
                    marker.FontColor = Color.White;
                    break;
                case AdminResultTags.Task:
                    marker.Title = "Task";
                    marker.MarkerColor = TASK_COLOR;
                    marker.FontColor = Color.White;
                    break;
                case AdminResultTags.WitnessRequired:
                    marker.Title = "Witness";
                    marker.MarkerColor = WITNESS_COLOR;
                    marker.FontColor = Color.White;
                    break;
                // The visitor fills SelfInfo and PartyName from the result. The badge shows
                // SelfInfo, and PartyName appears only as hover text.
                case AdminResultTags.Self:
                    var visitor = new SelfBageVisitor();
                    adminResult.Accept(visitor);

                    marker.Title = visitor.SelfInfo;
                    marker.MarkerColor = SELF_COLOR;
                    marker.SetToolTip(visitor.PartyName);
                    break;
                // The visitor supplies only the detail text; the "Hazard: " prefix is added here.
                // For example, a HazardInfo of "X" gives the title "Hazard: X".
                case AdminResultTags.Hazard:
                    var hazardVisitor = new HazardBageVisitor();
                    adminResult.Accept(hazardVisitor);

                    marker.Title = "Hazard: " + hazardVisitor.HazardInfo;
                    marker.MarkerColor = HAZARD_COLOR;
                    break;
                // The title is whatever RouteInfo the visitor produced, with no prefix.
                case AdminResultTags.Route:
                    var routeVisitor = new RouteBageVisitor();

                    adminResult.Accept(routeVisitor);

                    marker.Title = routeVisitor.RouteInfo;
                    marker.MarkerColor = ROUTE_COLOR;
                    marker.FontColor = Color.White;
                    break;
                case AdminResultTags.HasSlidingScale:
                    marker.Title = "Sliding Scale";
                    marker.MarkerColor = SLIDING_SCALE_COLOR;
                    marker.FontColor = Color.White;
                    break;
                // Tags without a case produce no badge.
                default:
                    return null;
            }

            return marker;
        }

        /// <summary>
        /// The tip is attached to the label rather than the panel. The label is docked to fill the
        /// panel, so hovering anywhere on the badge is hovering the label.
        /// </summary>
        private void SetToolTip(string toolTipText)
        {
            this.toolTip.SetToolTip(this.lblTitle, toolTipText);
        }
    }
}
