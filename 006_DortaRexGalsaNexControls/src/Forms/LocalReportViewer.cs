/*
 * Shows a report in local processing mode over in-memory data sources, kept in a dictionary keyed
 * by dataset name. The report definition comes from a byte array when one is given, otherwise from
 * the base class's ReportPath. Every data-source constructor and every AddDataSource call
 * reapplies the whole report through SetReport, which does nothing until at least one data source
 * exists.
 */
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using System.IO;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Controls.Forms
{
	public class LocalReportViewer : ReportViewer
	{
		private Dictionary<string, object> _dataSources = new Dictionary<string, object>();
		private byte[] _reportDefinitionInBytes;

		public LocalReportViewer()
		{
		}

		public LocalReportViewer(string reportPath, string reportTitle, Dictionary<string, string> paramValues, GetReportParametersCommand reportSettings, bool inInstanceFolder)
			: base(reportPath, reportTitle, paramValues, reportSettings, inInstanceFolder)
		{
		}

		public LocalReportViewer(string reportPath, string reportTitle, Dictionary<string, string> paramValues,
			Dictionary<string, object> dataSources, GetReportParametersCommand reportSettings, bool inInstanceFolder)
			: base(reportPath, reportTitle, paramValues, reportSettings, inInstanceFolder)
		{
			// The copy keeps later changes to the caller's dictionary from reaching the report; a
			// null dictionary throws ArgumentNullException here.
			_dataSources = new Dictionary<string, object>(dataSources);
			SetReport();
		}

		// Used to create and display a Report Definition Language (RDL) document from a byte array instead of from a file.
		public LocalReportViewer(
			byte[] reportDefinitionInBytes,
			string reportTitle,
			Dictionary<string, string> paramValues,
			Dictionary<string, object> dataSources,
			GetReportParametersCommand reportSettings,
			bool inInstanceFolder)
		: base(null, reportTitle, paramValues, reportSettings, inInstanceFolder)
		{
			// A non-null byte array takes precedence over ReportPath in SetReport, which is why
			// the base gets a null path.
			_reportDefinitionInBytes = reportDefinitionInBytes;
			_dataSources = new Dictionary<string, object>(dataSources);
			SetReport();
		}

		public void AddDataSource(string dataSourceName, object dataSource)
		{
			// A duplicate name throws ArgumentException. Each add reloads and refreshes, so adding
			// three sources refreshes three times.
			_dataSources.Add(dataSourceName, dataSource);
			SetReport();
		}

		protected override void SetReport()
		{
			if (_dataSources.Count == 0)
			{
				return;
			}

			reportViewer1.ProcessingMode = ProcessingMode.Local;
			if (_reportDefinitionInBytes != null) // use selected report
			{
				// A new stream is built on each call, so the definition can be loaded repeatedly.
				reportViewer1.LocalReport.LoadReportDefinition(new MemoryStream(_reportDefinitionInBytes));
			}
			else // use default report
			{
				reportViewer1.LocalReport.ReportPath = ReportPath;
			}

			// Clearing first keeps repeated SetReport calls from registering a source twice.
			reportViewer1.LocalReport.DataSources.Clear();
			foreach (string dataSourceName in _dataSources.Keys)
			{
				reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(dataSourceName, _dataSources[dataSourceName]));
			}
			reportViewer1.LocalReport.SetParameters(GetReportParamValues());
			RefreshReport();
		}
	}
}
