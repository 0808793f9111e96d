using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    /// <summary>
    /// The resident's informational (standing) orders beside the med pass: each active order
    /// shown in the pass, its title in bold above its description.
    /// </summary>
    public class InfoOrderList : Base
    {
        public InfoOrderList()
        {
            AutoScroll = true;
        }

        public void DisplayStandingOrders(StandingOrders orders)
        {
            DisplayOrdersOnPanel(orders, false, this);
        }

        /// <summary>
        /// Without pass data (PRN mode) the orders are read from the resident's record.
        /// </summary>
        public void DisplayStandingOrders(PatientInfo patient)
        {
            DisplayOrdersOnPanel(patient == null ? null : StandingOrders.Get(patient.PatientGUID, true), false, this);
        }

        /// <summary>
        /// Replaces the panel's content with the active orders (only those shown in the med pass
        /// unless includeNotShownInPass) and returns how many were shown.
        /// </summary>
        public static int DisplayOrdersOnPanel(StandingOrders orders, bool includeNotShownInPass, Control panel)
        {
            panel.SuspendLayout();
            ClearChildControls(panel);

            var shown = orders == null
                ? new StandingOrder[0]
                : orders.Where(o => o.IsActive && (includeNotShownInPass || o.ShowInMedPass)).ToArray();

            // Each label is as tall as its text wrapped to the panel's width, room for the scroll bar
            // kept (Mono's auto-sized label measures one line, whatever its MaximumSize).
            int width = panel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            System.Func<Label, Label> fit = label =>
            {
                label.Height = TextRenderer.MeasureText(label.Text, label.Font, new Size(System.Math.Max(width - label.Padding.Horizontal, 1), 0), TextFormatFlags.WordBreak).Height + label.Padding.Vertical;
                return label;
            };

            // Docked to the top in reverse, so the first order ends up at the top.
            foreach (var order in shown.Reverse())
            {
                var description = new Label
                {
                    Text = order.Description,
                    Dock = DockStyle.Top,
                    Padding = new Padding(3, 0, 3, 6)
                };
                var title = new Label
                {
                    Text = order.Title,
                    Dock = DockStyle.Top,
                    Font = new Font(panel.Font, FontStyle.Bold),
                    Padding = new Padding(3, 3, 3, 0)
                };
                panel.Controls.Add(fit(description));
                panel.Controls.Add(fit(title));
            }

            panel.ResumeLayout();
            return shown.Length;
        }
    }
}
