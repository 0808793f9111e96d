/*
 * Shows the MAR report by handing the base report viewer a fixed report path, report name and
 * instance-folder setting, plus the caller's parameters and report settings. The viewer then sets
 * its caption and refreshes inside the constructor, so the report is already rendered when the
 * form is first shown.
 */
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Commands;
using Microsoft.Reporting.WinForms;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Forms
{
	public class MARReportViewer : BaseForms.BaseARReportViewer
	{
    #region Private (memeber) variables

    private IContainer components;

    #endregion

    /// <overloads>Initializes a new instance.</overloads>
    public MARReportViewer(Dictionary<string, string> parameters, GetReportParametersCommand reportSettings)
      : base(ControlsCommon.MARReportPath, "MAR Report", parameters, reportSettings, ControlsCommon.MARReportInInstanceFolder)
    {
      InitializeComponent();

      Caption = "Medication Administration Record (MAR)";

      // Runs after InitializeComponent and the caption assignment, so the base viewer is fully
      // built before it renders.
      RefreshReport();
    }

    #region Designer Generated Code

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
		}

		#endregion

	}
}
