using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    /// <summary>
    /// A panel of a med pass result row (information, input, charting, disposition):
    /// MedPassResultControl docks its control, lets it register the controls that show a missing
    /// field, and resets those marks.
    /// </summary>
    public interface IPanelExtention
    {
        /// <summary>
        /// Adds, for each field the panel takes, its control and the action that marks it missing.
        /// </summary>
        void RegisterTheControls(IDictionary<Enums.MissedField, KeyValuePair<Control, Action>> typeToControl);

        Control GetControl();

        void ResetControls();

        bool IsHiddenFromView { get; set; }

        /// <summary>
        /// The height the panel needs for its laid-out rows.
        /// </summary>
        int OptimalHeight { get; }
    }
}
