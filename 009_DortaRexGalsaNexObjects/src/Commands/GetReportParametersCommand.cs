/*
 * Reads report-server settings and related links from configuration and exposes them read-only.
 * GetParams runs DataPortal_Execute in-process when AppConfig.RunLocal is set and otherwise
 * through the data portal. The values therefore come from the configuration of whichever side
 * executes it. The client's product code travels with the command to choose the updates link, and
 * GetReportPath maps a report path into the configured folder.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	[OfflineClass(ForceRemoteCall = true)]
	public class GetReportParametersCommand : CommandBase
	{
		private string _user;
		private string _auth;
		private string _url;
		private string _productCode;
		private bool _integratedLogin;
		private string _reportFolder;
		private string _contactUrl;
		private string _supportUrl;
		private string _updatesUrl;

		public string User => _user;

		public string Auth => _auth;

		public string Url => _url;

		public string Folder => _reportFolder;

		public string ContactUrl => _contactUrl;

		public string SupportUrl => _supportUrl;

		public string UpdatesUrl => _updatesUrl;

		/// <summary>
		/// Keeps only the last path segment and puts it under the configured folder. With Folder
		/// "Inst1", "/Shared/Sales" becomes "/Inst1/Sales" and "Sales" also becomes "/Inst1/Sales".
		/// With inInstanceFolder false or no folder configured, the path is returned unchanged.
		/// </summary>
		public string GetReportPath(string rawPath, bool inInstanceFolder)
		{
			if (!inInstanceFolder)
			{
				return rawPath;
			}

			if (String.IsNullOrWhiteSpace(Folder))
			{
				return rawPath;
			}

			var reportName = rawPath.LastIndexOf('/');
			if (reportName < 0)
			{
				return "/" + Folder + "/" + rawPath;
			}

			return "/" + Folder + rawPath.Substring(reportName);
		}

		public bool IntegratedSecurity => _integratedLogin;

		public static GetReportParametersCommand GetParams()
		{
			// In local mode the command executes on this instance directly, without a portal round
			// trip.
			if (AppConfig.RunLocal)
			{
				var cmd = new GetReportParametersCommand { _productCode = Business.Common.ClientComputerInfo.ProductCode };
				cmd.DataPortal_Execute();
				return cmd;
			}

			// Get the reporting parameters on the server
			var executeCommand = new GetReportParametersCommand { _productCode = Business.Common.ClientComputerInfo.ProductCode };
			return DataPortal.Execute(executeCommand);
		}

		protected override void DataPortal_Execute()
		{
			_user = AppConfig.GetConfigValue("Reporting", "User", "");
			_auth = AppConfig.GetConfigValue("Reporting", "Auth", "");
			_url = AppConfig.GetConfigValue("Reporting", "Url", "");
			_reportFolder = AppConfig.GetConfigValue("Reporting", "FolderName", "");
			// Only an AuthMode equal to "Integrated", ignoring case, turns on integrated security.
			// A missing value defaults to empty and so to false.
			_integratedLogin = AppConfig.GetConfigValue("Reporting", "AuthMode", "").Equals("Integrated", StringComparison.CurrentCultureIgnoreCase);
			_contactUrl = AppConfig.GetConfigValue("Reporting", "ContactUrl", null);
			_supportUrl = AppConfig.GetConfigValue("Reporting", "SupportUrl", null);
			_updatesUrl = AppConfig.GetConfigValue("Updates", null);

			// A product code containing TEST, HOTFIX or PREVIEW, matched case-sensitively,
			// switches to the Updates_TEST link. It falls back to the Updates link when that
			// lookup returns null.
			if (!string.IsNullOrWhiteSpace(_productCode) && (_productCode.Contains("TEST") || _productCode.Contains("HOTFIX") || _productCode.Contains("TEST") || _productCode.Contains("PREVIEW")))
			{
				_updatesUrl = AppConfig.GetConfigValue("Updates_TEST", null) ?? AppConfig.GetConfigValue("Updates", null);
			}
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_user", ref _user, getState);
			GetOrSet(info, "_auth", ref _auth, getState);
			GetOrSet(info, "_url", ref _url, getState);
			GetOrSet(info, "_productCode", ref _productCode, getState);
			GetOrSet(info, "_integratedLogin", ref _integratedLogin, getState);
			GetOrSet(info, "_reportFolder", ref _reportFolder, getState);
			GetOrSet(info, "_contactUrl", ref _contactUrl, getState);
			GetOrSet(info, "_supportUrl", ref _supportUrl, getState);
			GetOrSet(info, "_updatesUrl", ref _updatesUrl, getState);
		}
	}
}
