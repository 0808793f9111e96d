/*
 * Defines a banner with fixed content: the constructor passes the base class two colors and an
 * icon, then sets one constant warning text.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Properties;
using System.Drawing;

namespace DortaRex.GalsaNex.Controls.Contacts {
    public class NotSharedContactWarningBanner : BaseInfoBanner {
        public NotSharedContactWarningBanner() : base(Color.FromArgb(73, 80, 87), Color.FromArgb(235, 235, 235), Resources.info4) {
            // The constructor takes no data, so every instance shows the same text.
            Initialize(
                string.Empty,
                "This contact is not linked to your facility's Contacts Library. "
                + "You may keep this contact or add a shared contact to replace it. "
                + "Updates made below will apply to this resident ONLY.");
        }
    }
}
