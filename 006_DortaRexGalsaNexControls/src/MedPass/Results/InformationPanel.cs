using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.AdminResults;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    /// <summary>
    /// The information panel of a med pass result row (shown with the expand button): the order's
    /// instructions and, where the result carries the tag, its prescriber, equivalent drug,
    /// diagnosis, package expiry and last result. Rows without text stay hidden.
    /// </summary>
    public class InformationPanel : FlexibleColumnLayout, IPanelExtention
    {
        private const int CAPTION_WIDTH = 100;
        private const int ROW_HEIGHT = 24;

        private TreatmentAdminResult _adminResult;
        private readonly List<Tuple<TableLayoutPanel, Label, Func<TreatmentAdminResult, string>>> _rows =
            new List<Tuple<TableLayoutPanel, Label, Func<TreatmentAdminResult, string>>>();

        public InformationPanel()
        {
            foreach (var row in GetRows())
            {
                AddRow(row.Item1, row.Item2);
            }

            AddBreaker(LayoutStyle.ThreeColumn);
            AddBreaker(LayoutStyle.TwoColumn);
            AddBreaker(LayoutStyle.ThreeColumn);
            ConvertPanelToFlowLayout();

            IsHiddenFromView = false;
        }

        /// <summary>
        /// The rows of the panel: caption and the text a result gives for it (blank hides the row).
        /// </summary>
        protected virtual IEnumerable<Tuple<string, Func<TreatmentAdminResult, string>>> GetRows()
        {
            yield return Row("Instructions:", r => r.Instructions);
            yield return Row("Prescriber:", r => Tagged(r, AdminResultTags.HasPrescriber, r.Prescriber));
            yield return Row("Equivalent to:", r => Tagged(r, AdminResultTags.EquivalentTo, r.EquivalenTo));
            yield return Row("Diagnosis:", r => Tagged(r, AdminResultTags.Diagnosis, r.Diagnosis));
            yield return Row("Package Expires:", r => Tagged(r, AdminResultTags.PackageExpires, r.PackageExpires));
            yield return Row("Last Result:", r => Tagged(r, AdminResultTags.LastResult, r.LastResult));
        }

        protected static Tuple<string, Func<TreatmentAdminResult, string>> Row(string caption, Func<TreatmentAdminResult, string> text)
        {
            return Tuple.Create(caption, text);
        }

        private static string Tagged(TreatmentAdminResult result, AdminResultTags tag, string text)
        {
            return result.Properties.Contains(tag) ? text : null;
        }

        public TreatmentAdminResult AdminResult
        {
            get { return _adminResult; }
            set
            {
                _adminResult = value;
                foreach (var row in _rows)
                {
                    string text = _adminResult == null ? null : row.Item3(_adminResult);
                    row.Item2.Text = text ?? string.Empty;
                    bool available = !string.IsNullOrWhiteSpace(text);
                    row.Item1.Visible = available;
                    RememberControlAvailability(row.Item1, available);
                }

                AdoptLayoutToCurrentWidth();
            }
        }

        private void AddRow(string caption, Func<TreatmentAdminResult, string> text)
        {
            var tlp = new TableLayoutPanel
            {
                ColumnCount = 2,
                RowCount = 1,
                Margin = new Padding(0),
                Height = ROW_HEIGHT
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CAPTION_WIDTH));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            var lblCaption = new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.TopRight };
            var lblValue = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.TopLeft };
            tlp.Controls.Add(lblCaption, 0, 0);
            tlp.Controls.Add(lblValue, 1, 0);

            pnlForReplacingOnTheFlowLayaout.Controls.Add(tlp);
            // Long texts wrap: the row takes the column's width (Mono's flow layout does not stretch
            // a docked row to its column) and grows to the height the value needs at that width.
            RegisterCommonCtl(tlp, (ctl, width) =>
            {
                ctl.Width = width;
                return ctl.Height = Math.Max(ROW_HEIGHT,
                    TextRenderer.MeasureText(lblValue.Text, lblValue.Font, new Size(Math.Max(width - CAPTION_WIDTH - 6, 1), 0), TextFormatFlags.WordBreak).Height + 6);
            });
            _rows.Add(Tuple.Create(tlp, lblValue, text));
        }

        #region IPanelExtention Members

        public void RegisterTheControls(IDictionary<Enums.MissedField, KeyValuePair<Control, Action>> typeToControl)
        {
            // Nothing here is entered, so no field can be missing.
        }

        public Control GetControl()
        {
            return this;
        }

        public void ResetControls()
        {
            // No field of this panel is ever marked missing, so there is nothing to reset.
        }

        #endregion
    }

    /// <summary>
    /// The information panel of a task result: the task's instructions and the facility's note.
    /// </summary>
    public class InformationPanelForTask : InformationPanel
    {
        protected override IEnumerable<Tuple<string, Func<TreatmentAdminResult, string>>> GetRows()
        {
            yield return Row("Instructions:", r => r.Instructions);
            yield return Row("Note:", r => r.FacilityNote);
        }
    }
}
