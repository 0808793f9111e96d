// Stand-in for the report viewer control (Microsoft.Reporting.WinForms), a report renderer that is
// not rebuilt: it keeps the report, data sources and parameters it is given and, on RefreshReport
// or Render, shows or returns them as plain text instead of a rendered report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Keeps the report path, parameters and data sources handed to a viewer and, on RefreshReport
    /// or Render, writes them out as text: parameters are kept by name, so a later one replaces an
    /// earlier one of that name, and LocalReport and ServerReport add their definition, row counts
    /// or server address to the shared Describe text.
    /// </summary>
    public enum ProcessingMode { Local, Remote }

    public class ReportParameter
    {
        public ReportParameter() { }
        public ReportParameter(string name) { Name = name; }
        public ReportParameter(string name, string value) : this(name) { Values.Add(value); }
        public ReportParameter(string name, string[] values) : this(name) { Values.AddRange(values); }

        public string Name { get; set; }
        public StringCollection Values { get; } = new StringCollection();
    }

    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name, object value) { Name = name; Value = value; }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class Warning
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }

    public interface IReportServerCredentials
    {
        ICredentials NetworkCredentials { get; }
    }

    /// <summary>What both kinds of report hold; Render writes it out as text.</summary>
    public abstract class Report
    {
        private readonly Dictionary<string, ReportParameter> _parameters = new Dictionary<string, ReportParameter>();

        public string ReportPath { get; set; }

        public void SetParameters(ReportParameter parameter) => SetParameters(new[] { parameter });

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var p in parameters)
                _parameters[p.Name] = p;
        }

        public IList<ReportParameter> GetParameters() => _parameters.Values.ToList();

        public void Refresh() { }

        public byte[] Render(string format) => Render(format, null, out _, out _, out _, out _, out _);

        /// <summary>
        /// Unlike the library, which renders the report in the format asked for, such as PDF or
        /// Excel, this stub ignores the format and device info and always returns UTF-8 text typed
        /// text/plain.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            mimeType = "text/plain";
            encoding = "utf-8";
            fileNameExtension = "txt";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(Describe());
        }

        internal virtual string Describe()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Report: " + ReportPath);
            foreach (var p in _parameters.Values)
                sb.AppendLine("  " + p.Name + " = " + string.Join(", ", p.Values.Cast<string>()));
            return sb.ToString();
        }
    }

    public class LocalReport : Report
    {
        private byte[] _definition;

        public string ReportEmbeddedResource { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        public void LoadReportDefinition(Stream definition)
        {
            using (var ms = new MemoryStream())
            {
                definition.CopyTo(ms);
                _definition = ms.ToArray();
            }
        }

        internal override string Describe()
        {
            var sb = new StringBuilder(base.Describe());
            if (ReportEmbeddedResource != null) sb.AppendLine("  definition: " + ReportEmbeddedResource);
            if (_definition != null) sb.AppendLine("  definition: " + _definition.Length + " bytes");
            foreach (var ds in DataSources)
                sb.AppendLine("  data " + ds.Name + ": " + (((ds.Value as System.Data.DataTable)?.Rows ?? ds.Value as IEnumerable)?.Cast<object>().Count().ToString() ?? "1") + " row(s)");
            return sb.ToString();
        }
    }

    public class ServerReport : Report
    {
        public Uri ReportServerUrl { get; set; }
        public IReportServerCredentials ReportServerCredentials { get; set; }

        internal override string Describe() => "Server: " + ReportServerUrl + Environment.NewLine + base.Describe();
    }

    public class ReportViewer : UserControl
    {
        private readonly TextBox _text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both };

        public ReportViewer()
        {
            Controls.Add(_text);
        }

        public ProcessingMode ProcessingMode { get; set; } = ProcessingMode.Remote;
        public LocalReport LocalReport { get; } = new LocalReport();
        public ServerReport ServerReport { get; } = new ServerReport();

        /// <summary>Shows the report of the current mode, as text.</summary>
        public void RefreshReport()
        {
            _text.Text = (ProcessingMode == ProcessingMode.Local ? (Report)LocalReport : ServerReport).Describe();
        }
    }
}
