using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    /// <summary>
    /// Entry boxes for a set of vital signs, one label and editor per vital, filled with the given
    /// values (and the last values beside them when given). A two-part vital (blood pressure) is
    /// typed as "first/second".
    /// </summary>
    public class VitalsPanel : Base
    {
        private const int ROW_HEIGHT = 28;
        private const int LABEL_HEIGHT = 18;
        private const int EDITOR_WIDTH = 120;

        private readonly List<Tuple<string, RadTextBox>> _editors = new List<Tuple<string, RadTextBox>>();

        public VitalsPanel()
        {
            EditorLeft = 105;
        }

        /// <summary>
        /// Left of the editors in the horizontal layout; the labels end just before it.
        /// </summary>
        public int EditorLeft { get; set; }

        public int LabelLeftMargin { get; set; }

        /// <summary>
        /// The text of the first vital's editor.
        /// </summary>
        public string VitalSign1
        {
            get { return _editors.Count > 0 ? _editors[0].Item2.Text.Trim() : null; }
        }

        /// <summary>
        /// The editors' texts, in the order of the names given.
        /// </summary>
        public string[] VitalValues
        {
            get { return _editors.Select(e => e.Item2.Text.Trim()).ToArray(); }
        }

        /// <summary>
        /// Rebuilds the editors for the named vitals. values and lastValues may be null or shorter
        /// than the names.
        /// </summary>
        public void DisplayVitalResultsData(string[] vitalNames, string[] values, string[] lastValues, LayoutOrientation orientation)
        {
            SuspendLayout();
            ClearChildControls(this);
            _editors.Clear();

            int top = 0;
            for (int i = 0; i < vitalNames.Length; i++)
            {
                var label = new Label
                {
                    Text = vitalNames[i] + ":",
                    AutoSize = false,
                    AutoEllipsis = true
                };
                var editor = new RadTextBox
                {
                    Text = values != null && i < values.Length ? values[i] : string.Empty,
                    Width = EDITOR_WIDTH
                };

                if (orientation == LayoutOrientation.Horizontal)
                {
                    label.TextAlign = ContentAlignment.MiddleRight;
                    label.SetBounds(LabelLeftMargin, top, Math.Max(EditorLeft - LabelLeftMargin - 5, 0), ROW_HEIGHT);
                    editor.Location = new Point(EditorLeft, top + 4);
                }
                else
                {
                    label.TextAlign = ContentAlignment.BottomLeft;
                    label.SetBounds(LabelLeftMargin, top, EditorLeft + EDITOR_WIDTH - LabelLeftMargin, LABEL_HEIGHT);
                    top += LABEL_HEIGHT;
                    editor.Location = new Point(LabelLeftMargin, top);
                }

                Controls.Add(label);
                Controls.Add(editor);

                string lastValue = lastValues != null && i < lastValues.Length ? lastValues[i] : null;
                if (!string.IsNullOrEmpty(lastValue))
                {
                    Controls.Add(new Label
                    {
                        Text = "Last: " + lastValue,
                        AutoSize = true,
                        Location = new Point(editor.Right + 5, editor.Top + 3)
                    });
                }

                _editors.Add(Tuple.Create(vitalNames[i], editor));
                top += ROW_HEIGHT;
            }

            ResumeLayout();
        }

        /// <summary>
        /// Checks each editor against its vital's entry type: numbers (each part of a two-part
        /// vital) must parse, yes/no vitals take Y or N, list vitals one of their codes (as the med
        /// pass's drop-down offers them); an empty editor fails too (the vital sign
        /// provider refuses an empty value without a message). The first failing vital's name is
        /// given. Ranges are left to the vital sign provider's validation.
        /// </summary>
        public bool ValidateAll(out string invalidControlName)
        {
            foreach (var entry in _editors)
            {
                if (!IsValidEntry(entry.Item1, entry.Item2.Text.Trim()))
                {
                    invalidControlName = entry.Item1;
                    entry.Item2.Focus();
                    return false;
                }
            }

            invalidControlName = null;
            return true;
        }

        private static bool IsValidEntry(string vitalName, string text)
        {
            var specification = ClientVitalSignsProvider.Instance.LookupVitalSign(vitalName);
            if (specification == null || text.Length == 0)
            {
                return text.Length > 0;
            }

            switch (specification.EntryType)
            {
                case VitalSign.VitalEntryType.Number:
                    var parts = specification.RequireTwo ? text.Split('/') : new[] { text };
                    return parts.Length == (specification.RequireTwo ? 2 : 1)
                        && parts.All(p => p.Trim().Length > 0 && InputVitalsWithHistory.IsValidDecimalOrInteger(p.Trim()));
                case VitalSign.VitalEntryType.YesNo:
                    return text == "Y" || text == "N";
                case VitalSign.VitalEntryType.List:
                    return specification.AvailableValues.Any(v => v.Code == text);
                default:
                    return true;
            }
        }
    }
}
