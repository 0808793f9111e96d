using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Commands;
using Microsoft.Reporting.WinForms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Window showing one report of the report server: the report at the given path (in the
    /// instance's report folder when asked), on the server the report settings name, run with the
    /// given parameter values. Derived viewers add parameters or render local reports.
    /// </summary>
    public class ReportViewer : SkinnedFormBase
    {
        protected Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private readonly Dictionary<string, string> _paramValues = new Dictionary<string, string>();
        private readonly GetReportParametersCommand _reportSettings;
        private readonly string _reportPath;
        private readonly bool _inInstanceFolder;

        public ReportViewer()
        {
            InitializeComponent();
        }

        public ReportViewer(string reportPath, string reportTitle, Dictionary<string, string> paramValues,
                            GetReportParametersCommand reportSettings, bool inInstanceFolder)
            : this()
        {
            _reportPath = reportPath;
            _reportSettings = reportSettings;
            _inInstanceFolder = inInstanceFolder;
            if (paramValues != null)
            {
                foreach (var param in paramValues)
                {
                    _paramValues[param.Key] = param.Value;
                }
            }
            Caption = Text = reportTitle;
            SetReport();
        }

        /// <summary>
        /// The report's path on the server: in the instance's report folder when the report lives there.
        /// </summary>
        protected string ReportPath
        {
            get { return _reportSettings == null ? _reportPath : _reportSettings.GetReportPath(_reportPath, _inInstanceFolder); }
        }

        /// <summary>
        /// Sets (or replaces) one parameter value; with refresh the report runs again at once.
        /// </summary>
        public void AddDependentParam(string name, string value, bool refresh)
        {
            _paramValues[name] = value;
            SetReport();
            if (refresh)
            {
                RefreshReport();
            }
        }

        protected IEnumerable<ReportParameter> GetReportParamValues()
        {
            return _paramValues.Select(p => new ReportParameter(p.Key, p.Value)).ToList();
        }

        /// <summary>
        /// Points the viewer at the server report with the current parameter values.
        /// </summary>
        protected virtual void SetReport()
        {
            reportViewer1.ProcessingMode = ProcessingMode.Remote;
            if (_reportSettings != null && !string.IsNullOrEmpty(_reportSettings.Url))
            {
                reportViewer1.ServerReport.ReportServerUrl = new Uri(_reportSettings.Url);
            }
            reportViewer1.ServerReport.ReportPath = ReportPath;
            reportViewer1.ServerReport.SetParameters(GetReportParamValues());
        }

        public void RefreshReport()
        {
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Prints the report on the default printer, without showing the viewer.
        /// </summary>
        public void PrintReportWithCurrentSettings()
        {
            Report report = reportViewer1.ProcessingMode == ProcessingMode.Local ? (Report)reportViewer1.LocalReport : reportViewer1.ServerReport;
            string mimeType, encoding, extension;
            string[] streams;
            Warning[] warnings;
            var rendered = report.Render("IMAGE", null, out mimeType, out encoding, out extension, out streams, out warnings);

            using (var document = new PrintDocument { DocumentName = Caption })
            {
                if (mimeType != null && mimeType.StartsWith("image/"))
                {
                    var image = Image.FromStream(new MemoryStream(rendered));
                    document.PrintPage += (sender, e) => e.Graphics.DrawImage(image, e.MarginBounds);
                }
                else
                {
                    var text = Encoding.GetEncoding(encoding ?? "utf-8").GetString(rendered);
                    var printed = 0;
                    document.PrintPage += (sender, e) =>
                    {
                        using (var format = new StringFormat(StringFormatFlags.LineLimit))
                        {
                            int fitted, lines;
                            var rest = text.Substring(printed);
                            e.Graphics.MeasureString(rest, Font, e.MarginBounds.Size, format, out fitted, out lines);
                            // Drawn as a path (Util.PrintUtils.FillText): Mono's printer graphics draws a string in points, not its
                            // 1/100 inch, so the text began a third of the margin too far in and what was measured to fit was cut.
                            Util.PrintUtils.FillText(e.Graphics, rest.Substring(0, fitted), Font, new RectangleF(e.MarginBounds.Location, new SizeF(e.MarginBounds.Width, 0)), format);
                            printed += Math.Max(1, fitted);
                            e.HasMorePages = printed < text.Length;
                        }
                    };
                }
                document.Print();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                RefreshReport();
            }
        }

        private void InitializeComponent()
        {
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.TabIndex = 0;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.reportViewer1);
            // 
            // ReportViewer
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Name = "ReportViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
