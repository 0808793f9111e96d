/*
 * Builds one editor row per report parameter in a single-column, auto-sizing table, each row bound
 * to that parameter's entry in the default list. InitializeControlsBy fills the table and first
 * removes any previous rows through Clear, which disposes the old editors. Each ParameterEditor
 * turns the stored string into its control's value when created and writes a string back on every
 * change, so the default list holds the current edits.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.PrintReportParameters;

namespace DortaRex.GalsaNex.Controls.PrintReportParameters
{
    /// <summary>
    /// The facility's print defaults of one report (settings screen): one row per parameter of the
    /// report, each an editor of the kind its Behavior names (Yes/No, text, number, or a choice of
    /// the parameter's values). A parameter with no default yet gets one seeded from its own
    /// default value; edits go straight into the default list, which the caller saves.
    /// </summary>
    public class ReportPrintReferenceControl : UserControl
    {
        private readonly TableLayoutPanel tlpParameters;

        public ReportPrintReferenceControl()
        {
            tlpParameters = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 1 };
            tlpParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            Controls.Add(tlpParameters);
        }

        public void Clear()
        {
            tlpParameters.SuspendLayout();
            // The controls are copied to a list before disposing, since disposing a child removes
            // it from the Controls collection being looped over.
            foreach (Control control in tlpParameters.Controls.Cast<Control>().ToList())
                control.Dispose();
            tlpParameters.Controls.Clear();
            // Resetting RowCount restarts row numbering at 0 for the next fill.
            tlpParameters.RowCount = 0;
            tlpParameters.ResumeLayout();
        }

        public void InitializeControlsBy(ReportParameters parameters, ReportParameterDefaultList defaults)
        {
            Clear();
            tlpParameters.SuspendLayout();
            foreach (ReportParameter parameter in parameters)
            {
                // Lookup is by ParameterGuid; a missing default is added to the list, so filling
                // the control can grow the caller's list.
                var value = defaults.FirstOrDefault(d => d.ParameterGuid == parameter.Guid) ?? defaults.AddAndInitByDefaults(parameter);
                tlpParameters.RowCount++;
                tlpParameters.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                // After the increment the row index is RowCount - 1; for example, the third
                // parameter goes to row 2.
                tlpParameters.Controls.Add(new ParameterEditor(parameter, value), 0, tlpParameters.RowCount - 1);
            }
            tlpParameters.ResumeLayout();
        }

        /// <summary>
        /// One parameter's row: its title and the editor its Behavior calls for.
        /// </summary>
        private class ParameterEditor : ReportParametrControl
        {
            private const string Yes = "Yes";
            private const string No = "No";

            public ParameterEditor(ReportParameter parameter, ReportParameterDefault value) : base(parameter, value) { }

            protected override Control CreateControl4Parametr()
            {
                switch (_reportParameter.Behavior)
                {
                    case ReportParameter.ParameterBehavior.YesNoComboBox:
                        // A stored "true" in any case, or "Yes", shows as Yes and anything else as
                        // No; picking writes back "True" or "False".
                        return CreateChoice(new[] { Yes, No }, v => string.Equals(v, "true", StringComparison.OrdinalIgnoreCase) || v == Yes ? Yes : No,
                            s => s == Yes ? "True" : "False");
                    case ReportParameter.ParameterBehavior.ComboBox:
                        // Copied to a list so that both lookups below search the same values.
                        var values = _reportParameter.ParameterValues.Cast<ReportParameterValue>().ToList();
                        return CreateChoice(values.Select(v => v.Title).ToArray(),
                            v => values.FirstOrDefault(p => p.Value == v)?.Title,
                            s => values.First(p => p.Title == s).Value);
                    case ReportParameter.ParameterBehavior.NumericTextBox:
                        decimal number;
                        // The limits span the full decimal range, so any parsed stored number
                        // fits.
                        var numeric = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue };
                        // An empty or unparsable value shows 0, but it is not written back until
                        // the user changes the number, because the handler is attached afterwards.
                        numeric.Value = decimal.TryParse(_parameterValue.Value, out number) ? number : 0;
                        // Written with the "0" format in the invariant culture, so with no
                        // decimals and no culture-specific separators.
                        numeric.ValueChanged += (s, e) => _parameterValue.Value = numeric.Value.ToString("0", System.Globalization.CultureInfo.InvariantCulture);
                        return numeric;
                    default:
                        var textBox = new TextBox { Text = _parameterValue.Value };
                        textBox.TextChanged += (s, e) => _parameterValue.Value = textBox.Text;
                        return textBox;
                }
            }

            private Control CreateChoice(string[] titles, Func<string, string> titleOfValue, Func<string, string> valueOfTitle)
            {
                var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                combo.Items.AddRange(titles);
                // The selection is set before the handler is attached, so showing the stored value
                // does not write it back.
                combo.SelectedItem = titleOfValue(_parameterValue.Value);
                combo.SelectedIndexChanged += (s, e) => _parameterValue.Value = valueOfTitle((string)combo.SelectedItem);
                return combo;
            }
        }
    }
}
