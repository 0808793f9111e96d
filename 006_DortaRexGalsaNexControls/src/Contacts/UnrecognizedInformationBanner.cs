/*
 * Shows a banner listing stored key/value pairs that the form fields cannot display. The
 * constructor sets only the colors and icon, so no text appears until Init formats the dictionary
 * and passes it to the base Initialize.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DortaRex.GalsaNex.Controls.Contacts
{
    public class UnrecognizedInformationBanner : BaseInfoBanner
    {
        public UnrecognizedInformationBanner() : base(Color.FromArgb(73, 80, 87), Color.FromArgb(235, 235, 235), Resources.info4)
        {

        }

        public void Init(IDictionary<string, string> unrecognizedInfo)
        {
            // A null dictionary gives an empty list, and {A: x, B: y} gives "A - 'x', B - 'y'".
            var extra = string.Join(", ", unrecognizedInfo?.Select(kv => kv.Key + " - '" + kv.Value + "'") ?? Enumerable.Empty<string>());

            Initialize(
                string.Empty,
                "The previously entered information below cannot be displayed in these fields:" + System.Environment.NewLine + extra);
        }
    }
}
