/*
 * A grey information banner with an icon that warns a contact may be a duplicate and suggests
 * merging it.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Properties;

using System.Drawing;

namespace DortaRex.GalsaNex.Controls.Contacts

{
    public class PossibleDuplicateBanner : BaseInfoBanner
    {
        public PossibleDuplicateBanner() : base( System.Drawing.Color.FromArgb(73, 80, 87), System.Drawing.Color.FromArgb(235, 235, 235), Resources.compress_alt_solid)
        {
        }

        public void Init()
        {
            // The message is only set once Init is called; the title stays empty.
            base.Initialize(string.Empty, $"Possible duplicate found. Consider merging this contact.{Environment.NewLine}");
        }
    }
}
