/*
 * Fills the About dialog's labels when it is built, using EnvironmentInfo and AppConfig, and
 * overwrites the placeholder texts set in the designer. The OK button closes the dialog, and the
 * Contact Us link opens the configured contact URL.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Controls.Forms
{
	public partial class AboutDialog : SkinnedFormBase
	{
		public AboutDialog()
		{
			InitializeComponent();
			string tm = "™";
			lblAppName.Text = $"{EnvironmentInfo.ApplicationProductName} " + tm;
			lblAppVersion.Text = "Version " + EnvironmentInfo.ApplicationVersion + "       [Server " + EnvironmentInfo.ServerAssemblyVersion + "]";
			Caption = "About " + EnvironmentInfo.ApplicationProductName;

			lblSupportPhone.Text = "For technical support, call " + EnvironmentInfo.SupportPhone;
			lblSupportPhone.Visible = EnvironmentInfo.ShowSupportPhone;
			picOBDAVIALogo.BackgroundImage = EnvironmentInfo.FeatureList.ApplicationLogo;

			if (EnvironmentInfo.FeatureList.JalmeBexBranding)
			{
				lblCopyRigth.Text = "";
			}

			lblEnvironment.Text = "Connected To: " + AppConfig.CurrentEnvironment;
			if (!string.IsNullOrEmpty(AppConfig.CurrentServerGroup))
			{
				// Produces "Connected To: Env (Group)" and adds the parentheses only for a
				// non-empty group.
				lblEnvironment.Text += " (" + AppConfig.CurrentServerGroup + ")";
			}
			if (EnvironmentInfo.TrialEndDate != null)
			{
				// Fills the designer's "{0}" with whole days left. TimeSpan.Days truncates, so 2.9
				// days shows 2, and a past end date shows a negative number.
				lblTrialText.Text = string.Format(lblTrialText.Text, EnvironmentInfo.TrialEndDate.Value.Subtract(DateTime.Now).Days);
				lblTrialText.Visible = true;
			}
			// Picks the ID to show by precedence: facility first, then pharmacy, then
			// organization.
			if (EnvironmentInfo.CurrentFacility != null)
			{
				lblFacilityID.Text = string.Format("{0} ID: {1}", EnvironmentInfo.CurrentFacility.OrganizationClassTypeName, EnvironmentInfo.CurrentFacility.OrganizationId);
			}
			else if (EnvironmentInfo.CurrentPharmacy != null)
			{
				lblFacilityID.Text = string.Format("{0} ID: {1}", EnvironmentInfo.CurrentPharmacy.OrganizationClassTypeName, EnvironmentInfo.CurrentPharmacy.OrganizationId);
			}
			else
			{
				lblFacilityID.Text = string.Format("{0} ID: {1}", EnvironmentInfo.CurrentOrganization.OrganizationClassTypeName, EnvironmentInfo.CurrentOrganization.OrganizationId);
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void lblContactUs_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// The finally block restores the cursor even when opening the URL fails and the
				// error dialog is shown.
				Cursor = Cursors.WaitCursor;
				Process.Start(EnvironmentInfo.FeatureList.ContactUrl);
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
	}
}
