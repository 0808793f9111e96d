/*
 * Shows a diagnostics window with four tabs: machine and program facts, a connection test,
 * maintenance of the local offline data files, and an install-settings editor. The
 * install-settings tab is kept only for users with the ViewSystemConfiguration right. The
 * constructor builds the controls, fills the labels through RefreshAll and then picks the
 * environment, which runs RefreshAll a second time. The connection test runs on a
 * BackgroundWorker, and its results reach the screen only through AppendLog and
 * SetListViewItemText, which move each update onto the UI thread. File uploads report through
 * static events on CustomerFileUploadCommand, so the window unhooks from them when it is disposed.
 */
using AppUpdaterObjects;
using AppUpdaterObjects.Data;
using DPUruNet;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Utils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace DortaRex.GalsaNex.Controls.Forms
{
	public class DiagnosticsDialog : Form
	{
		/// <summary>
		/// Matches AppendLog's signature, so that BeginInvoke can call AppendLog again on the UI
		/// thread when the worker thread logs.
		/// </summary>
		private delegate void AppendLogDelegate(string textToAdd);

		/// <summary>
		/// Matches SetListViewItemText's signature, so that worker-thread updates to a row can be
		/// posted to the UI thread with all four arguments.
		/// </summary>
		private delegate void SetListViewItemTextDelegate(int index, int subItemIndex, string textToDisplay, Color foreColor);

		/// <summary>
		/// A new worker is created for each test run. It stays null until the first run, which is
		/// why btnCancel_Click checks it before cancelling.
		/// </summary>
		private BackgroundWorker _bgWorker;

		/// <summary>
		/// Written on the UI thread just before RunWorkerAsync and then only read by
		/// bgWorker_DoWork on the worker thread.
		/// </summary>
		private string[] _urlsToCheck;

		private IContainer components;

		private TabControl tpVersionConfig;

		private TabPage tpGeneral;

		private TabPage tpConnTest;

		private Label _lblPCName;

		private TabPage tpRalteNix;

		private Button btnApplyUpdate;

		private Label lblVersion;

		private Label lblProgramDir;

		private Label lblLoginUser;

		private Label lblComputerName;

		private Label _lblVer;

		private Label _lblDir;

		private Label _lblUser;

		private Label lblRalteNixEnabled;

		private Label _lblRalteNix;

		private Label lblWinVer;

		private Label label2;

		private Button btnClose;

		private Button btnViewFiles;

		private Button btnLaunchBrowser;

		private Button btnStartTaskMgr;

		private Button btnLaunchSupport;

		private Label label3;

		private TextBox txtLog;

		private Button btnStartConnTest;

		private ListView lvwChecks;

		private ColumnHeader colTitle;

		private ColumnHeader colStatus;

		private ColumnHeader colElapsed;

		private ColumnHeader colURL;

		private Button btnStopTest;

		private Label _lblEnv;

		private ComboBox cboEnv;

		private Button btnRepair;

		private Button btnRename;

		private ListBox lstRalteNixFiles;

		private Label label4;

		private Button btnShrink;

		private ColumnHeader colDetails;

		private Button btnUpload;

		private Label lblUploadProgress;

		private Label lblRptUrl;

		private Label lblDataUrl;

		private Label label7;

		private Label lblSyncUrlCaption;

		private Label lblSyncUrl;

		private Label label5;

		private TabPage tpConfig;

		private Button btnSaveConfig;

		private Label label6;

		private ComboBox cboOffline;

		private ComboBox cboProfile;

		private ComboBox cboPrompt;

		private Label label10;

		private Label label9;

		private Label label8;

		private Label label12;

		private Label label11;

		private Label lblModel;

		private Label lblComputerMake;

		private Label label13;

		private Label label1;

		private TextBox txtExternalRealm;

		private TextBox txtExternalSystem;

		private Label label15;

		private Label label14;

		private Button btnEmergencyMARs;

		private FlowLayoutPanel flowBtnPanel;

		private Label lblUpdateServer;

		public DiagnosticsDialog()
		{
			InitializeComponent();
			// Fills the labels before the environment is chosen. FillEnvironmentList then sets
			// SelectedItem, which raises cboEnv_SelectedIndexChanged, applies that environment and
			// runs RefreshAll again.
			RefreshAll();
			if (!AdminIsLoggedIn)
			{
				// Non-admins lose the Install Config tab, and RefreshAll likewise skips
				// DisplayInstallConfig for them.
				tpVersionConfig.TabPages.Remove(tpConfig);
			}
			try
			{
				FillEnvironmentList();
			}
			catch
			{
				// Reached only if FillEnvironmentList throws past its own catch. The selection
				// still lands on an entry from the list the designer built.
				cboEnv.SelectedItem = "PROD";
			}
			Text = EnvironmentInfo.FeatureList.DiagnosticsDialogTitle;
		}

		/// <summary>
		/// Replaces the designer's fixed list with the configured public environments and selects
		/// the one AppConfig currently uses.
		/// </summary>
		private void FillEnvironmentList()
		{
			try
			{
				cboEnv.Items.Clear();
				var allPublicEnvironments = AppConfig.GetAllPublicEnvironments();
				foreach (KeyValuePair<string, string> keyValuePair in allPublicEnvironments)
				{
					cboEnv.Items.Add(keyValuePair.Key);
					if (keyValuePair.Key == AppConfig.CurrentEnvironment)
					{
						cboEnv.SelectedItem = keyValuePair.Key;
					}
				}
			}
			catch (Exception)
			{
				// If the environments can't be read, a fixed set of four names is offered instead.
				cboEnv.Items.AddRange(new object[4] { "BETA", "DEMO", "PROD", "TEST" });
			}
			// If the current environment isn't among the entries, PROD is chosen. Setting it
			// raises the change event, so PROD becomes the active environment.
			if (cboEnv.SelectedItem == null)
			{
				cboEnv.SelectedItem = "PROD";
			}
		}

		/// <summary>
		/// DisplayGeneralInfo runs first, so the environment-dependent labels show the values of
		/// the environment just set.
		/// </summary>
		private void RefreshAll()
		{
			DisplayGeneralInfo();
			RefreshRalteNixFiles();
			if (AdminIsLoggedIn)
			{
				DisplayInstallConfig();
			}
		}

		public bool AdminIsLoggedIn
		{
			get
			{
				// A null or unauthenticated user counts as not an admin. Only an authenticated
				// user holding ViewSystemConfiguration gets true.
				if (UserIdentity.LoggedInUser != null && UserIdentity.LoggedInUser.IsAuthenticated)
				{
					return UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ViewSystemConfiguration);
				}
				return false;
			}
		}

		/// <summary>
		/// Every label is set inside one try. An exception stops the labels after it from updating
		/// and shows the full exception text.
		/// </summary>
		private void DisplayGeneralInfo()
		{
			try
			{
				lblComputerName.Text = Environment.MachineName;
				lblLoginUser.Text = Environment.UserName;
				lblWinVer.Text = Environment.OSVersion.VersionString;
				lblProgramDir.Text = GetAppDir();
				lblVersion.Text = GetAppVersion();
				lblRalteNixEnabled.Text = GetRalteNixEnabled();
				// Upload is possible only when the thread's principal is an authenticated
				// UserPrincipal. Any other principal type, or none, disables the button.
				btnUpload.Enabled = Thread.CurrentPrincipal != null && Thread.CurrentPrincipal is UserPrincipal && ((UserPrincipal)Thread.CurrentPrincipal).Identity.IsAuthenticated;
				// Blanks these four labels first, so a later step that throws doesn't leave text
				// from the previous environment beside the new values.
				lblComputerMake.Text = (lblModel.Text = (lblRptUrl.Text = (lblDataUrl.Text = "")));
				lblDataUrl.Text = AppConfig.DataPortalURL;
				lblRptUrl.Text = GetReportingUrl();
				lblSyncUrl.Text = GetSyncUrl();
				lblUpdateServer.Text = GetUpdatesUrl();
				// Reads the maker and model from the BIOS registry key, falling back to
				// "<unknown>" when the value is absent.
				lblComputerMake.Text = GetRegValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DESCRIPTION\\System\\BIOS", "SystemManufacturer", "<unknown>");
				lblModel.Text = GetRegValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DESCRIPTION\\System\\BIOS", "SystemProductName", "<unknown>");
				btnLaunchSupport.Visible = !EnvironmentInfo.FeatureList.JalmeBexBranding;
				// With no logged-in user the null-conditional gives null, and null > 0 is false,
				// so the button is disabled.
				btnLaunchSupport.Enabled = UserIdentity.LoggedInUser?.ContactId > 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Registry.GetValue returns defaultVal when the value is missing, but null when the key
		/// itself is missing, and that null shows as an empty label. A value that isn't a string
		/// fails the cast and also yields defaultVal.
		/// </summary>
		private string GetRegValue(string keyName, string valueName, string defaultVal)
		{
			try
			{
				return (string)Registry.GetValue(keyName, valueName, defaultVal);
			}
			catch (Exception)
			{
				return defaultVal;
			}
		}

		private static string GetAppVersion()
		{
			try
			{
				Assembly entryAssembly = Assembly.GetEntryAssembly();
				if (entryAssembly != null)
				{
					AssemblyName name = entryAssembly.GetName();
					object[] customAttributes = entryAssembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), inherit: false);
					string version = name.Version.ToString();
					if (customAttributes.Length != 0)
					{
						version = ((AssemblyFileVersionAttribute)customAttributes[0]).Version;
					}
					return version;
				}
				return "<unknown>";
			}
			catch
			{
				return "ERROR";
			}
		}

		/// <summary>
		/// The entry executable's folder is the base for version.xml, the Data folder and the
		/// updater path, so its "&lt;unknown&gt;" and "ERROR" results end up in those paths too.
		/// </summary>
		private static string GetAppDir()
		{
			try
			{
				if (Assembly.GetEntryAssembly() != null)
				{
					FileInfo fileInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
					return fileInfo.DirectoryName;
				}
				return "<unknown>";
			}
			catch
			{
				return "ERROR";
			}
		}

		private static string GetRalteNixEnabled()
		{
			try
			{
				if (!OfflineMonitor.OfflineEnabled)
				{
					return "Disabled";
				}
				return "Enabled";
			}
			catch
			{
				return "ERROR";
			}
		}

		/// <summary>
		/// Any exception while reading the setting becomes display text, so one missing value
		/// doesn't stop the rest of the labels.
		/// </summary>
		private static string GetReportingUrl()
		{
			try
			{
				return EnvironmentInfo.ReportSettings.Url;
			}
			catch
			{
				return "NOT INITIALIZED";
			}
		}

		private static string GetUpdatesUrl()
		{
			try
			{
				return EnvironmentInfo.ReportSettings.UpdatesUrl;
			}
			catch
			{
				return "NOT INITIALIZED";
			}
		}

		private static string GetSyncUrl()
		{
			try
			{
				return OfflineMonitor.CurrentMonitor.SyncUrl;
			}
			catch
			{
				return "NOT INITIALIZED";
			}
		}

		/// <summary>
		/// Full path of the running executable, passed to Installer as the program to restart.
		/// </summary>
		private static string GetAppExeName()
		{
			try
			{
				if (Assembly.GetEntryAssembly() != null)
				{
					return new FileInfo(Assembly.GetEntryAssembly().Location).FullName;
				}
				return "<unknown>";
			}
			catch
			{
				return "ERROR";
			}
		}

		private void DisplayInstallConfig()
		{
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, loading version.xml fetches no external DTDs or entities.
			xmlDocument.XmlResolver = null;
			try
			{
				xmlDocument.Load(Path.Combine(GetAppDir(), "version.xml"));
				XmlNode documentElement = xmlDocument.DocumentElement;
				// Each missing node takes the given default. A stored value other than Y or N
				// isn't in the combo's items, so the combo is left with no selection.
				cboPrompt.SelectedItem = XMLUtil.GetNodeValue(documentElement, "Prompt", "Y");
				cboProfile.SelectedItem = XMLUtil.GetNodeValue(documentElement, "StoreDataInUserProfile", "N");
				cboOffline.SelectedItem = XMLUtil.GetNodeValue(documentElement, "OfflineEnabled", "Y");
				txtExternalSystem.Text = XMLUtil.GetNodeValue(documentElement, "LoginSystem", "");
				txtExternalRealm.Text = XMLUtil.GetNodeValue(documentElement, "LoginRealm", "");
			}
			catch (Exception)
			{
				// If version.xml can't be read, Save is turned off, so the dialog can't overwrite
				// a file it didn't load. Nothing later turns it back on.
				btnSaveConfig.Enabled = false;
			}
		}

		private void btnApplyUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// Built from the label's text, so it inherits whatever GetAppDir showed, including
				// its fallback strings.
				string initialDirectory = Path.Combine(lblProgramDir.Text, "Updates");
				using (OpenFileDialog openFileDialog = new OpenFileDialog())
				{
					openFileDialog.InitialDirectory = initialDirectory;
					openFileDialog.Filter = "Application Updates (*.exe)|DortaRexUpdate*.exe|All Files (*.*)|*.*";
					openFileDialog.FilterIndex = 0;
					openFileDialog.CheckFileExists = true;
					openFileDialog.Multiselect = false;
					// The installer starts only after the user both picks a file and confirms the
					// restart.
					if (openFileDialog.ShowDialog(this) == DialogResult.OK && MessageBox.Show(this, "This will launch the install and restart the program.  Continue?", "Confirm Install", MessageBoxButtons.OKCancel) == DialogResult.OK)
					{
						string appExeName = GetAppExeName();
						string appDir = GetAppDir();
						string name = "GalsaNex";
						// Passes the chosen setup file, this executable, the updater beside it and
						// the product name to Installer.Start.
						new Installer(openFileDialog.FileName, appExeName, Path.Combine(appDir, "GalsaNexUpdater.exe"), name).Start(true);
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnLaunchSupport_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// The four placeholders are filled below. For example, a first name "Ann Lee"
				// becomes "Ann+Lee" after UrlEncode, and the organization id goes in unencoded.
				string supportUrl = EnvironmentInfo.FeatureList.SupportSessionUrl + "?fname={0}&lname={1}&orgId={2}&orgName={3}";
				string firstName = string.Empty;
				string lastName = string.Empty;
				if (UserIdentity.LoggedInUser?.ContactId > 0)
				{
					try
					{
						// A failed user lookup is swallowed, so the support page still opens, just
						// with empty names.
						User user = User.Get(UserIdentity.LoggedInUser.ContactId);
						firstName = user.FirstName;
						lastName = user.LastName;
					}
					catch
					{
					}
				}
				supportUrl = string.Format(supportUrl, HttpUtility.UrlEncode(firstName), HttpUtility.UrlEncode(lastName), EnvironmentInfo.CurrentFacility.OrganizationId, HttpUtility.UrlEncode(EnvironmentInfo.CurrentFacility.Name));
				// Hands the URL to the shell, which opens it in the default browser.
				Process.Start(supportUrl);
			}
			catch (Exception ex)
			{
				DisplayException(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnStartTaskMgr_Click(object sender, EventArgs e)
		{
			LaunchSoftware("taskmgr.exe");
		}

		private void btnLaunchBrowser_Click(object sender, EventArgs e)
		{
			LaunchSoftware(EnvironmentInfo.FeatureList.WebsiteUrl);
		}

		private void btnViewFiles_Click(object sender, EventArgs e)
		{
			LaunchSoftware(GetAppDir());
		}

		/// <summary>
		/// UseShellExecute lets a single call start an executable, open a folder in the file
		/// browser or open a URL, which is what the three launch buttons pass in.
		/// </summary>
		private void LaunchSoftware(string cmdToExec)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				ProcessStartInfo startInfo = new ProcessStartInfo
				{
					UseShellExecute = true,
					FileName = cmdToExec
				};
				Process.Start(startInfo);
			}
			catch (Exception ex)
			{
				DisplayException(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void DisplayException(Exception ex)
		{
			// Shows the stack trace with the message, so support can read where the failure
			// happened.
			MessageBox.Show(this, "Error Occurred: " + ex.Message + "\r\n\r\nDetails:\r\n" + ex.StackTrace, "Error Occurred", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnStartConnTest_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in lvwChecks.Items)
			{
				// Strips every column except the name from each row, so results from a previous
				// run vanish before the new one starts.
				while (item.SubItems.Count > 1)
				{
					item.SubItems.RemoveAt(item.SubItems.Count - 1);
				}
			}
			// Swaps the remoting endpoint for the test page. For example, ".../RemotingPortal.rem"
			// becomes ".../test.aspx". A local run has no server, so it gives "" and the row shows
			// "Not Applicable".
			string dataPortalTestUrl = AppConfig.RunLocal ? "" : AppConfig.DataPortalURL.Replace("RemotingPortal.rem", "test.aspx");
			string syncStatusUrl = OfflineMonitor.OfflineEnabled ? OfflineMonitor.CurrentMonitor.SyncUrl + "status" : "";
			// The index of each URL is the row index in lvwChecks: 0 Internet, 1 App Server, 2
			// RalteNix Server, in the order InitializeComponent adds them. Keep both lists in the
			// same order. An empty entry shows as "Not Applicable".
			_urlsToCheck = new string[3] { "http://www.google.com", dataPortalTestUrl, syncStatusUrl };
			// Each run gets a fresh worker with its handlers. The previous worker and its handlers
			// are simply dropped.
			_bgWorker = new BackgroundWorker();
			_bgWorker.WorkerSupportsCancellation = true;
			_bgWorker.DoWork += bgWorker_DoWork;
			_bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
			// The log is cleared after the worker starts, but this is still in time. The worker's
			// log lines arrive through BeginInvoke and are handled only after this click handler
			// returns.
			_bgWorker.RunWorkerAsync();
			txtLog.Text = "";
			btnStartConnTest.Enabled = false;
			btnStopTest.Enabled = true;
			Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Lists the adapters first, then checks each URL in row order. Cancelling is checked only
		/// between URLs, so a request already in flight runs to its end, and the rows after it keep
		/// their blank results.
		/// </summary>
		private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			EnumerateAdapters();
			for (int i = 0; i < _urlsToCheck.Length; i++)
			{
				if (!_bgWorker.CancellationPending)
				{
					CheckURL(_urlsToCheck[i], i);
				}
			}
		}

		private void EnumerateAdapters()
		{
			AppendLog("------------------------- Network Information ------------------------------");
			NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
			foreach (NetworkInterface networkInterface in allNetworkInterfaces)
			{
				// Runs on the worker thread, so every line goes through AppendLog to reach the
				// text box.
				AppendLog(string.Format("\r\n   {0} [{1}]:", networkInterface.Name, networkInterface.OperationalStatus.ToString()));
				IPInterfaceProperties ipProperties = networkInterface.GetIPProperties();
				// Only the first gateway of each adapter is printed. Adapters without a gateway
				// show "<not defined>".
				if (ipProperties.GatewayAddresses.Count > 0)
				{
					AppendLog(string.Format("\r\n\tSpeed: {0}Mbps\r\n\tGateway: {1}", networkInterface.Speed / 1098304, ipProperties.GatewayAddresses[0].Address.ToString()));
				}
				else
				{
					AppendLog(string.Format("\r\n\tSpeed: {0}Mbps\r\n\tGateway: {1}", networkInterface.Speed / 1098304, "<not defined>"));
				}
			}
			AppendLog("\r\n\r\n");
		}

		/// <summary>
		/// Sends listViewIndex on unchanged, so the result lands in the row that matches the URL's
		/// position in _urlsToCheck.
		/// </summary>
		private void CheckURL(string url, int listViewIndex)
		{
			PingUrlViaHTTP(url, listViewIndex);
		}

		private void AppendLog(string logText)
		{
			if (InvokeRequired)
			{
				// Posts without waiting, so the worker doesn't block on the UI. The posted calls
				// run in the order they were posted, which keeps the log lines in order.
				BeginInvoke(new AppendLogDelegate(AppendLog), logText);
			}
			else
			{
				txtLog.AppendText(logText);
			}
		}

		/// <summary>
		/// An ICMP check with a 30-second timeout. It returns true only when the reply status is
		/// Success, and writes the status text to column 1.
		/// </summary>
		private bool PingServer(string serverName, int listViewIndex)
		{
			try
			{
				Ping ping = new Ping();
				AppendLog("\r\nPinging Server " + serverName + "...       ");
				PingReply pingReply = ping.Send(serverName, 30000);
				if (pingReply.Status == IPStatus.Success)
				{
					AppendLog("Success! [" + pingReply.RoundtripTime + " ms.]");
					SetListViewItemText(listViewIndex, 1, "Success!", Color.Black);
					return true;
				}
				AppendLog("FAILED: " + pingReply.Status.ToString() + "\r\n");
				SetListViewItemText(listViewIndex, 1, "FAILED: " + pingReply.Status.ToString(), Color.DarkRed);
			}
			catch (Exception ex)
			{
				AppendLog("ERROR: " + ex.Message + "\r\n");
				SetListViewItemText(listViewIndex, 1, "ERROR: " + ex.Message, Color.DarkRed);
			}
			return false;
		}

		/// <summary>
		/// Writes column 1 for status, 2 for elapsed time, 3 for the URL and 4 for error details. A
		/// blank URL counts as passed and shows "Not Applicable".
		/// </summary>
		private bool PingUrlViaHTTP(string fullURL, int listViewIndex)
		{
			// Taken before the request, so the elapsed time includes name lookup and connecting.
			// For example, 1.234 s shows as "1.23 sec.".
			DateTime startTime = DateTime.Now;
			try
			{
				if (string.IsNullOrWhiteSpace(fullURL))
				{
					SetListViewItemText(listViewIndex, 1, "Not Applicable", Color.Black);
					SetListViewItemText(listViewIndex, 2, "", Color.Black);
					SetListViewItemText(listViewIndex, 3, fullURL, Color.Black);
					return true;
				}
				AppendLog("\r\nSending HTTP Request to " + fullURL + "...       ");
				SetListViewItemText(listViewIndex, 1, "Testing...", Color.Black);
				SetListViewItemText(listViewIndex, 2, "", Color.Black);
				SetListViewItemText(listViewIndex, 3, fullURL, Color.Black);
				// GetResponse throws for 4xx and 5xx replies, so those go to the catch. The FAILED
				// branch below sees only non-error codes other than 200, such as 204.
				HttpWebResponse httpWebResponse = (HttpWebResponse)WebRequest.Create(fullURL).GetResponse();
				SetListViewItemText(listViewIndex, 2, DateTime.Now.Subtract(startTime).TotalSeconds.ToString("0.00") + " sec.", Color.Black);
				if (httpWebResponse.StatusCode == HttpStatusCode.OK)
				{
					AppendLog("Success!");
					SetListViewItemText(listViewIndex, 1, "Success!", Color.Black);
					return true;
				}
				AppendLog("FAILED: " + httpWebResponse.StatusCode.ToString());
				SetListViewItemText(listViewIndex, 1, "FAILED: " + httpWebResponse.StatusCode.ToString(), Color.DarkRed);
			}
			catch (Exception ex)
			{
				AppendLog("ERROR: " + ex.Message);
				// On an error the row gets "ERROR", the exception message in Details and the
				// elapsed time, all in dark red because the last call sets the row's colour.
				SetListViewItemText(listViewIndex, 1, "ERROR", Color.DarkRed);
				SetListViewItemText(listViewIndex, 4, ex.Message, Color.DarkRed);
				SetListViewItemText(listViewIndex, 2, DateTime.Now.Subtract(startTime).TotalSeconds.ToString("0.00") + " sec.", Color.DarkRed);
			}
			return false;
		}

		private string GetServerNameOnly(string fullURL)
		{
			string serverName = fullURL.ToUpper();
			if (serverName.Contains("://"))
			{
				serverName = serverName.Substring(serverName.IndexOf("://") + 3);
			}
			if (serverName.Contains(":"))
			{
				serverName = serverName.Substring(0, serverName.IndexOf(":"));
			}
			if (serverName.Contains("/"))
			{
				serverName = serverName.Substring(0, serverName.IndexOf("/"));
			}
			return serverName;
		}

		private void SetListViewItemText(int index, int subItemIndex, string textToDisplay, Color foreColor)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new SetListViewItemTextDelegate(SetListViewItemText), index, subItemIndex, textToDisplay, foreColor);
				return;
			}
			ListViewItem listViewItem = lvwChecks.Items[index];
			// Adds blank columns until the index exists. For example, writing column 4 on a row
			// that has only its name adds four blanks.
			while (listViewItem.SubItems.Count <= subItemIndex)
			{
				listViewItem.SubItems.Add("");
			}
			listViewItem.SubItems[subItemIndex].Text = textToDisplay;
			// The colour applies to the whole row, so whichever call comes last for that row sets
			// its colour.
			listViewItem.ForeColor = foreColor;
			lvwChecks.Refresh();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (_bgWorker != null)
			{
				// Only asks the worker to stop. The buttons are reset in
				// bgWorker_RunWorkerCompleted once DoWork returns.
				_bgWorker.CancelAsync();
			}
		}

		/// <summary>
		/// BackgroundWorker raises this on the thread that started it, so the controls can be
		/// touched here without marshalling.
		/// </summary>
		private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			btnStartConnTest.Enabled = true;
			btnStopTest.Enabled = false;
			Cursor = Cursors.Default;
		}

		private void cboEnv_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// Also runs when FillEnvironmentList sets the selection, so choosing an
				// environment always reconfigures AppConfig and refreshes every label.
				AppConfig.SetCurrentEnvironment((string)cboEnv.SelectedItem, EnvironmentInfo.ApplicationVersion);
				RefreshAll();
			}
			catch (Exception ex)
			{
				DisplayException(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Null when no file is selected in the list.
		/// </summary>
		private string SelectedDbFile => (string)lstRalteNixFiles.SelectedItem;

		private void RefreshRalteNixFiles()
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// Lists files from the Data folder under the program folder, the same folder the
				// shrink, repair and rename buttons use.
				DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(GetAppDir(), "Data"));
				lstRalteNixFiles.Items.Clear();
				if (!directoryInfo.Exists)
				{
					// A missing folder leaves the list empty. The return is inside the try, so the
					// finally still resets the cursor.
					return;
				}
				FileInfo[] files = directoryInfo.GetFiles();
				foreach (FileInfo fileInfo in files)
				{
					// Compares in upper case so the extensions match in any letter case. Other
					// files in the folder are not listed.
					if (fileInfo.Name.ToUpper().EndsWith(".OLC") || fileInfo.Name.ToUpper().EndsWith(".SDF"))
					{
						lstRalteNixFiles.Items.Add(fileInfo.Name);
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnShrink_Click(object sender, EventArgs e)
		{
			string confirmMessage = "Shrinking the Database reduces the database size.  No data will be lost.\r\n           \r\n            Are you sure you want to proceed?";
			try
			{
				Cursor = Cursors.WaitCursor;
				if (MessageBox.Show(this, confirmMessage, "Shrink Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Targets the selected file in the Data folder and opens it as an encrypted
					// database.
					string connectionString = "Data Source=" + Path.Combine(GetAppDir() + "\\Data", SelectedDbFile) + "; encrypt database=true; encryption mode=platform default; database password=<database-password>;";
					using (SqlCeConnection sqlCeConnection = new SqlCeConnection(connectionString))
					{
						sqlCeConnection.Open();
						using SqlCeCommand sqlCeCommand = sqlCeConnection.CreateCommand();
						// Removes every row from this table before the file is compacted.
						sqlCeCommand.CommandText = "DELETE tblTreatmentReminderSnooze";
						sqlCeCommand.ExecuteNonQuery();
					}
					// Runs after the connection's using block has closed it, with the same
					// connection string.
					using (SqlCeEngine sqlCeEngine = new SqlCeEngine(connectionString))
					{
						sqlCeEngine.Shrink();
					}
					MessageBox.Show(this, "Database Shrink Completed.", "Shrink Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnRepair_Click(object sender, EventArgs e)
		{
			if (SelectedDbFile == null)
			{
				// With nothing selected, shows the names of this organization's current data and
				// upload files so the user knows which to pick, and stops there.
				int organizationId = EnvironmentInfo.CurrentFacility.OrganizationId;
				string currentDbFileMessage = "Your current RalteNix file is: " + Path.GetFileName(OfflineMonitor.GetLocalDBFileName(organizationId));
				string currentUploadFileMessage = "Your current RalteNix Upload file is: " + Path.GetFileName(OfflineMonitor.GetUploadCacheFileName(organizationId));
				MessageBox.Show(this, string.Format("Please select the file you want to repair.\r\n{0}\r\n{1}", currentDbFileMessage, currentUploadFileMessage), "Repair Database", MessageBoxButtons.OK, MessageBoxIcon.Question);
				return;
			}
			string confirmMessage = "Attempt will be made to repair a corrupted Database.\r\n           \r\n            Are you sure you want to proceed?";
			try
			{
				Cursor = Cursors.WaitCursor;
				if (MessageBox.Show(this, confirmMessage, "Repair Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					string dbConnectionString = "Data Source=" + Path.Combine(GetAppDir() + "\\Data", SelectedDbFile) + "; encrypt database=true; encryption mode=platform default; database password=<database-password>;";
					SqlCeEngine sqlCeEngine = new SqlCeEngine(dbConnectionString);
					try
					{
						// Tries first to keep corrupted rows. If that throws, the user is asked
						// before a second repair that deletes them. A failure of that second
						// repair goes to the outer catch.
						sqlCeEngine.Repair(dbConnectionString, RepairOption.RecoverCorruptedRows);
						MessageBox.Show(this, "Database Repair Completed.  No data was lost.");
					}
					catch (Exception)
					{
						if (MessageBox.Show("Unable to repair database without losing any data.  Attempt to repair by deleting corrupted data?", "Repair Failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							sqlCeEngine.Repair(dbConnectionString, RepairOption.DeleteCorruptedRows);
							MessageBox.Show(this, "Database Repair Completed.  Some data may have been lost.", "Repair Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnRename_Click(object sender, EventArgs e)
		{
			string confirmMessage = "File will be renamed so it will no longer be used by GalsaNex.\r\n           \r\n            Are you sure you want to proceed?";
			try
			{
				Cursor = Cursors.WaitCursor;
				if (MessageBox.Show(this, confirmMessage, "Rename Database File", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					string dbFilePath = Path.Combine(GetAppDir() + "\\Data", SelectedDbFile);
					// Adds a time stamp and ".bak", e.g. "x.sdf" becomes
					// "x.sdf.yyyyMMddHHmmss.bak". The new name no longer ends in .SDF or .OLC, so
					// the refresh below drops it from the list.
					File.Move(dbFilePath, dbFilePath + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak");
					MessageBox.Show(this, "File Rename Completed.", "Rename Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					RefreshRalteNixFiles();
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnUpload_Click(object sender, EventArgs e)
		{
			try
			{
				using OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Multiselect = true;
				openFileDialog.Title = "Select Files to Upload to GalsaNex Servers";
				openFileDialog.CheckFileExists = true;
				openFileDialog.CheckPathExists = true;
				// Starts in the configured data directory, which can differ from the Data folder
				// under the program folder that the offline data tab lists.
				openFileDialog.InitialDirectory = AppConfig.DataDirectory;
				openFileDialog.Filter = "All Files(*.*)|*.*|Database Files (*.sdf,*.olc)|*.sdf;*.olc|Log Files (*.log)|*.log|Backup Files (*.backup)|*.backup";
				openFileDialog.FilterIndex = 0;
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					// Hooked once however many uploads the window makes, so that its Dispose takes it off the static events.
					CustomerFileUploadCommand.UploadProgress -= CustomerFileUploadCommand_UploadProgress;
					CustomerFileUploadCommand.UploadFinished -= CustomerFileUploadCommand_UploadFinished;
					CustomerFileUploadCommand.UploadProgress += CustomerFileUploadCommand_UploadProgress;
					CustomerFileUploadCommand.UploadFinished += CustomerFileUploadCommand_UploadFinished;
					Cursor = Cursors.WaitCursor;
					lblUploadProgress.Text = "";
					lblUploadProgress.Visible = true;
					string[] fileNames = openFileDialog.FileNames;
					foreach (string filePath in fileNames)
					{
						FileInfo outputFileInfo = new FileInfo(filePath);
						// Each upload is stored as name + "." + stamp + ".backup", e.g. "app.log"
						// becomes "app.log.yyyyMMddHHmm.backup". The calls only queue the uploads,
						// so the cursor resets before they finish.
						CustomerFileUploadCommand.UploadFileAsync(EnvironmentInfo.CurrentOrganization.OrganizationId, filePath, outputFileInfo.Name + "." + DateTime.Now.ToString("yyyyMMddHHmm") + ".backup");
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Can be raised off the UI thread, so it re-posts itself before touching the label. When
		/// several files upload, the label ends up naming whichever finished last.
		/// </summary>
		private void CustomerFileUploadCommand_UploadFinished(string fileName, Exception ex)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new CustomerFileUploadCommand.UploadFinishedEventHandler(CustomerFileUploadCommand_UploadFinished), fileName, ex);
				return;
			}
			string messageFormat = (ex == null) ? "{0} Uploaded Successfully." : "{0} Upload Failed.";
			FileInfo fileInfo = new FileInfo(fileName);
			lblUploadProgress.Text = string.Format(messageFormat, fileInfo.Name);
			if (ex != null)
			{
				DisplayException(ex);
			}
		}

		/// <summary>
		/// Formats the percent and the bare file name. For example, 40 and "C:\x\app.log" give
		/// "[40%] - Uploading app.log...".
		/// </summary>
		private void CustomerFileUploadCommand_UploadProgress(string fileName, int percent)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new CustomerFileUploadCommand.UploadProgressEventHandler(CustomerFileUploadCommand_UploadProgress), fileName, percent);
			}
			else
			{
				string messageFormat = "[{0}%] - Uploading {1}...";
				FileInfo fileInfo = new FileInfo(fileName);
				lblUploadProgress.Text = string.Format(messageFormat, percent, fileInfo.Name);
			}
		}

		/// <summary>
		/// Reloads version.xml from disk rather than reusing the copy from DisplayInstallConfig,
		/// writes the five fields into it and saves it to the same path.
		/// </summary>
		private void btnSaveConfig_Click(object sender, EventArgs e)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			try
			{
				xmlDocument.Load(Path.Combine(GetAppDir(), "version.xml"));
				XmlElement documentElement = xmlDocument.DocumentElement;
				XMLUtil.SetNodeValue(documentElement, "Prompt", (string)cboPrompt.SelectedItem, true);
				XMLUtil.SetNodeValue(documentElement, "StoreDataInUserProfile", (string)cboProfile.SelectedItem, true);
				XMLUtil.SetNodeValue(documentElement, "OfflineEnabled", (string)cboOffline.SelectedItem, true);
				XMLUtil.SetNodeValue(documentElement, "LoginSystem", txtExternalSystem.Text, true);
				XMLUtil.SetNodeValue(documentElement, "LoginRealm", txtExternalRealm.Text, true);
				xmlDocument.Save(Path.Combine(GetAppDir(), "version.xml"));
				// The values are only written to the file here; the message tells the user a
				// restart is needed for them to apply.
				MessageBox.Show(this, "Install Configuration Updated.  You must re-start GalsaNex for the settings to take effect.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				DisplayException(ex);
			}
		}

		private void btnEmergencyMARs_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// When no files have been downloaded, shows a message instead of opening an empty
				// folder.
				if (EmergencyMARDownloader.LocalFilesCount == 0)
				{
					MessageBoxOK.ShowMessageBox("No MARs Found", "No MARs have been downloaded to this computer yet.", this, MessageBoxIcon.Asterisk);
				}
				else
				{
					Process.Start(EmergencyMARDownloader.LocalDirectoryPath);
				}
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

		private void btnTestBiometricDevice_Click(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// The upload events are static: a closed dialog stayed on them, and Mono's Invoke of its disposed label threw
			// in the next dialog's upload before anything was sent.
			CustomerFileUploadCommand.UploadProgress -= CustomerFileUploadCommand_UploadProgress;
			CustomerFileUploadCommand.UploadFinished -= CustomerFileUploadCommand_UploadFinished;
			// The designer's component container is disposed only on an explicit Dispose, not from
			// the finalizer path.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the three check rows in a fixed order, which must match the order of
		/// _urlsToCheck, and five columns at indexes 0 to 4, which SetListViewItemText writes by
		/// index. The four environment names added here are replaced when FillEnvironmentList runs.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem("Internet");
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("App Server");
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("RalteNix Server");
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsDialog));
			this.tpVersionConfig = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.flowBtnPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.btnApplyUpdate = new System.Windows.Forms.Button();
			this.btnLaunchSupport = new System.Windows.Forms.Button();
			this.btnStartTaskMgr = new System.Windows.Forms.Button();
			this.btnLaunchBrowser = new System.Windows.Forms.Button();
			this.btnViewFiles = new System.Windows.Forms.Button();
			this.btnUpload = new System.Windows.Forms.Button();
			this.btnEmergencyMARs = new System.Windows.Forms.Button();
			this.lblUploadProgress = new System.Windows.Forms.Label();
			this.lblRptUrl = new System.Windows.Forms.Label();
			this.lblDataUrl = new System.Windows.Forms.Label();
			this.lblRalteNixEnabled = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblProgramDir = new System.Windows.Forms.Label();
			this.lblWinVer = new System.Windows.Forms.Label();
			this.lblModel = new System.Windows.Forms.Label();
			this.lblLoginUser = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblSyncUrlCaption = new System.Windows.Forms.Label();
			this.lblSyncUrl = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this._lblRalteNix = new System.Windows.Forms.Label();
			this.lblComputerMake = new System.Windows.Forms.Label();
			this.lblComputerName = new System.Windows.Forms.Label();
			this._lblVer = new System.Windows.Forms.Label();
			this._lblDir = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this._lblUser = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._lblPCName = new System.Windows.Forms.Label();
			this.tpConnTest = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.btnStopTest = new System.Windows.Forms.Button();
			this.btnStartConnTest = new System.Windows.Forms.Button();
			this.lvwChecks = new System.Windows.Forms.ListView();
			this.colTitle = new System.Windows.Forms.ColumnHeader();
			this.colStatus = new System.Windows.Forms.ColumnHeader();
			this.colElapsed = new System.Windows.Forms.ColumnHeader();
			this.colURL = new System.Windows.Forms.ColumnHeader();
			this.colDetails = new System.Windows.Forms.ColumnHeader();
			this.tpRalteNix = new System.Windows.Forms.TabPage();
			this.btnShrink = new System.Windows.Forms.Button();
			this.btnRepair = new System.Windows.Forms.Button();
			this.btnRename = new System.Windows.Forms.Button();
			this.lstRalteNixFiles = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tpConfig = new System.Windows.Forms.TabPage();
			this.txtExternalRealm = new System.Windows.Forms.TextBox();
			this.txtExternalSystem = new System.Windows.Forms.TextBox();
			this.cboOffline = new System.Windows.Forms.ComboBox();
			this.cboProfile = new System.Windows.Forms.ComboBox();
			this.cboPrompt = new System.Windows.Forms.ComboBox();
			this.btnSaveConfig = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this._lblEnv = new System.Windows.Forms.Label();
			this.cboEnv = new System.Windows.Forms.ComboBox();
			this.lblUpdateServer = new System.Windows.Forms.Label();
			this.tpVersionConfig.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.flowBtnPanel.SuspendLayout();
			this.tpConnTest.SuspendLayout();
			this.tpRalteNix.SuspendLayout();
			this.tpConfig.SuspendLayout();
			base.SuspendLayout();
			this.tpVersionConfig.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tpVersionConfig.Controls.Add(this.tpGeneral);
			this.tpVersionConfig.Controls.Add(this.tpConnTest);
			this.tpVersionConfig.Controls.Add(this.tpRalteNix);
			this.tpVersionConfig.Controls.Add(this.tpConfig);
			this.tpVersionConfig.Location = new System.Drawing.Point(8, 8);
			this.tpVersionConfig.Name = "tpVersionConfig";
			this.tpVersionConfig.SelectedIndex = 0;
			this.tpVersionConfig.Size = new System.Drawing.Size(649, 291);
			this.tpVersionConfig.TabIndex = 1;
			this.tpGeneral.Controls.Add(this.flowBtnPanel);
			this.tpGeneral.Controls.Add(this.lblUploadProgress);
			this.tpGeneral.Controls.Add(this.lblRptUrl);
			this.tpGeneral.Controls.Add(this.lblDataUrl);
			this.tpGeneral.Controls.Add(this.lblRalteNixEnabled);
			this.tpGeneral.Controls.Add(this.lblVersion);
			this.tpGeneral.Controls.Add(this.lblProgramDir);
			this.tpGeneral.Controls.Add(this.lblWinVer);
			this.tpGeneral.Controls.Add(this.lblModel);
			this.tpGeneral.Controls.Add(this.lblLoginUser);
			this.tpGeneral.Controls.Add(this.label7);
			this.tpGeneral.Controls.Add(this.lblSyncUrlCaption);
			this.tpGeneral.Controls.Add(this.lblSyncUrl);
			this.tpGeneral.Controls.Add(this.label5);
			this.tpGeneral.Controls.Add(this._lblRalteNix);
			this.tpGeneral.Controls.Add(this.lblComputerMake);
			this.tpGeneral.Controls.Add(this.lblComputerName);
			this.tpGeneral.Controls.Add(this._lblVer);
			this.tpGeneral.Controls.Add(this._lblDir);
			this.tpGeneral.Controls.Add(this.label2);
			this.tpGeneral.Controls.Add(this.label13);
			this.tpGeneral.Controls.Add(this._lblUser);
			this.tpGeneral.Controls.Add(this.label1);
			this.tpGeneral.Controls.Add(this._lblPCName);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(641, 265);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			this.flowBtnPanel.AutoSize = true;
			this.flowBtnPanel.Controls.Add(this.btnApplyUpdate);
			this.flowBtnPanel.Controls.Add(this.btnLaunchSupport);
			this.flowBtnPanel.Controls.Add(this.btnStartTaskMgr);
			this.flowBtnPanel.Controls.Add(this.btnLaunchBrowser);
			this.flowBtnPanel.Controls.Add(this.btnViewFiles);
			this.flowBtnPanel.Controls.Add(this.btnUpload);
			this.flowBtnPanel.Controls.Add(this.btnEmergencyMARs);
			this.flowBtnPanel.Dock = System.Windows.Forms.DockStyle.Right;
			// A column on both runtimes (Mono lays a docked, auto-sized left-to-right panel out in one row).
			this.flowBtnPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowBtnPanel.Location = new System.Drawing.Point(497, 3);
			this.flowBtnPanel.Name = "flowBtnPanel";
			this.flowBtnPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.flowBtnPanel.Size = new System.Drawing.Size(141, 259);
			this.flowBtnPanel.TabIndex = 7;
			this.btnApplyUpdate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnApplyUpdate.Location = new System.Drawing.Point(3, 7);
			this.btnApplyUpdate.Name = "btnApplyUpdate";
			this.btnApplyUpdate.Size = new System.Drawing.Size(135, 23);
			this.btnApplyUpdate.TabIndex = 1;
			this.btnApplyUpdate.Text = "Apply Update...";
			this.btnApplyUpdate.UseVisualStyleBackColor = true;
			this.btnApplyUpdate.Click += new System.EventHandler(btnApplyUpdate_Click);
			this.btnLaunchSupport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnLaunchSupport.Location = new System.Drawing.Point(3, 36);
			this.btnLaunchSupport.Name = "btnLaunchSupport";
			this.btnLaunchSupport.Size = new System.Drawing.Size(135, 23);
			this.btnLaunchSupport.TabIndex = 2;
			this.btnLaunchSupport.Text = "Launch Support...";
			this.btnLaunchSupport.UseVisualStyleBackColor = true;
			this.btnLaunchSupport.Click += new System.EventHandler(btnLaunchSupport_Click);
			this.btnStartTaskMgr.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnStartTaskMgr.Location = new System.Drawing.Point(3, 65);
			this.btnStartTaskMgr.Name = "btnStartTaskMgr";
			this.btnStartTaskMgr.Size = new System.Drawing.Size(135, 23);
			this.btnStartTaskMgr.TabIndex = 3;
			this.btnStartTaskMgr.Text = "Task Manager...";
			this.btnStartTaskMgr.UseVisualStyleBackColor = true;
			this.btnStartTaskMgr.Click += new System.EventHandler(btnStartTaskMgr_Click);
			this.btnLaunchBrowser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnLaunchBrowser.Location = new System.Drawing.Point(3, 94);
			this.btnLaunchBrowser.Name = "btnLaunchBrowser";
			this.btnLaunchBrowser.Size = new System.Drawing.Size(135, 23);
			this.btnLaunchBrowser.TabIndex = 4;
			this.btnLaunchBrowser.Text = "Web Browser...";
			this.btnLaunchBrowser.UseVisualStyleBackColor = true;
			this.btnLaunchBrowser.Click += new System.EventHandler(btnLaunchBrowser_Click);
			this.btnViewFiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnViewFiles.Location = new System.Drawing.Point(3, 123);
			this.btnViewFiles.Name = "btnViewFiles";
			this.btnViewFiles.Size = new System.Drawing.Size(135, 23);
			this.btnViewFiles.TabIndex = 5;
			this.btnViewFiles.Text = "Open Folder...";
			this.btnViewFiles.UseVisualStyleBackColor = true;
			this.btnViewFiles.Click += new System.EventHandler(btnViewFiles_Click);
			this.btnUpload.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnUpload.Location = new System.Drawing.Point(3, 152);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new System.Drawing.Size(135, 23);
			this.btnUpload.TabIndex = 6;
			this.btnUpload.Text = "Upload File(s)...";
			this.btnUpload.UseVisualStyleBackColor = true;
			this.btnUpload.Click += new System.EventHandler(btnUpload_Click);
			this.btnEmergencyMARs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnEmergencyMARs.Location = new System.Drawing.Point(3, 181);
			this.btnEmergencyMARs.Name = "btnEmergencyMARs";
			this.btnEmergencyMARs.Size = new System.Drawing.Size(135, 23);
			this.btnEmergencyMARs.TabIndex = 6;
			this.btnEmergencyMARs.Text = "Emergency MAR(s)...";
			this.btnEmergencyMARs.UseVisualStyleBackColor = true;
			this.btnEmergencyMARs.Click += new System.EventHandler(btnEmergencyMARs_Click);
			this.lblUploadProgress.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblUploadProgress.AutoSize = true;
			this.lblUploadProgress.Location = new System.Drawing.Point(260, 249);
			this.lblUploadProgress.Name = "lblUploadProgress";
			this.lblUploadProgress.Size = new System.Drawing.Size(92, 13);
			this.lblUploadProgress.TabIndex = 2;
			this.lblUploadProgress.Text = "lblUploadProgress";
			this.lblUploadProgress.Visible = false;
			this.lblRptUrl.AutoSize = true;
			this.lblRptUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRptUrl.Location = new System.Drawing.Point(120, 200);
			this.lblRptUrl.Name = "lblRptUrl";
			this.lblRptUrl.Size = new System.Drawing.Size(56, 13);
			this.lblRptUrl.TabIndex = 0;
			this.lblRptUrl.Text = "lblRptUrl";
			this.lblDataUrl.AutoSize = true;
			this.lblDataUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblDataUrl.Location = new System.Drawing.Point(120, 173);
			this.lblDataUrl.Name = "lblDataUrl";
			this.lblDataUrl.Size = new System.Drawing.Size(63, 13);
			this.lblDataUrl.TabIndex = 0;
			this.lblDataUrl.Text = "lblDataUrl";
			this.lblRalteNixEnabled.AutoSize = true;
			this.lblRalteNixEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRalteNixEnabled.Location = new System.Drawing.Point(120, 146);
			this.lblRalteNixEnabled.Name = "lblRalteNixEnabled";
			this.lblRalteNixEnabled.Size = new System.Drawing.Size(128, 13);
			this.lblRalteNixEnabled.TabIndex = 0;
			this.lblRalteNixEnabled.Text = "lblRalteNixEnabled";
			this.lblVersion.AutoSize = true;
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblVersion.Location = new System.Drawing.Point(120, 119);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(62, 13);
			this.lblVersion.TabIndex = 0;
			this.lblVersion.Text = "lblVersion";
			this.lblProgramDir.AutoSize = true;
			this.lblProgramDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblProgramDir.Location = new System.Drawing.Point(120, 92);
			this.lblProgramDir.Name = "lblProgramDir";
			this.lblProgramDir.Size = new System.Drawing.Size(82, 13);
			this.lblProgramDir.TabIndex = 0;
			this.lblProgramDir.Text = "lblProgramDir";
			this.lblWinVer.AutoSize = true;
			this.lblWinVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblWinVer.Location = new System.Drawing.Point(120, 65);
			this.lblWinVer.Name = "lblWinVer";
			this.lblWinVer.Size = new System.Drawing.Size(61, 13);
			this.lblWinVer.TabIndex = 0;
			this.lblWinVer.Text = "lblWinVer";
			this.lblModel.AutoSize = true;
			this.lblModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblModel.Location = new System.Drawing.Point(309, 41);
			this.lblModel.Name = "lblModel";
			this.lblModel.Size = new System.Drawing.Size(54, 13);
			this.lblModel.TabIndex = 0;
			this.lblModel.Text = "lblModel";
			this.lblLoginUser.AutoSize = true;
			this.lblLoginUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblLoginUser.Location = new System.Drawing.Point(309, 17);
			this.lblLoginUser.Name = "lblLoginUser";
			this.lblLoginUser.Size = new System.Drawing.Size(77, 13);
			this.lblLoginUser.TabIndex = 0;
			this.lblLoginUser.Text = "lblLoginUser";
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(15, 200);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(81, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Reporting URL:";
			this.lblSyncUrlCaption.AutoSize = true;
			this.lblSyncUrlCaption.Location = new System.Drawing.Point(15, 225);
			this.lblSyncUrlCaption.Name = "lblSyncUrlCaption";
			this.lblSyncUrlCaption.Size = new System.Drawing.Size(88, 13);
			this.lblSyncUrlCaption.TabIndex = 0;
			this.lblSyncUrlCaption.Text = "RalteNix URL:";
			this.lblSyncUrl.AutoSize = true;
			this.lblSyncUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblSyncUrl.Location = new System.Drawing.Point(120, 225);
			this.lblSyncUrl.Name = "lblSyncUrl";
			this.lblSyncUrl.Size = new System.Drawing.Size(64, 13);
			this.lblSyncUrl.TabIndex = 0;
			this.lblSyncUrl.Text = "lblSyncUrl";
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(15, 173);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(89, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "DataServer URL:";
			this._lblRalteNix.AutoSize = true;
			this._lblRalteNix.Location = new System.Drawing.Point(15, 146);
			this._lblRalteNix.Name = "_lblRalteNix";
			this._lblRalteNix.Size = new System.Drawing.Size(63, 13);
			this._lblRalteNix.TabIndex = 0;
			this._lblRalteNix.Text = "RalteNix:";
			this.lblComputerMake.AutoSize = true;
			this.lblComputerMake.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblComputerMake.Location = new System.Drawing.Point(120, 41);
			this.lblComputerMake.Name = "lblComputerMake";
			this.lblComputerMake.Size = new System.Drawing.Size(104, 13);
			this.lblComputerMake.TabIndex = 0;
			this.lblComputerMake.Text = "lblComputerMake";
			this.lblComputerName.AutoSize = true;
			this.lblComputerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblComputerName.Location = new System.Drawing.Point(120, 17);
			this.lblComputerName.Name = "lblComputerName";
			this.lblComputerName.Size = new System.Drawing.Size(105, 13);
			this.lblComputerName.TabIndex = 0;
			this.lblComputerName.Text = "lblComputerName";
			this._lblVer.AutoSize = true;
			this._lblVer.Location = new System.Drawing.Point(15, 119);
			this._lblVer.Name = "_lblVer";
			this._lblVer.Size = new System.Drawing.Size(45, 13);
			this._lblVer.TabIndex = 0;
			this._lblVer.Text = "Version:";
			this._lblDir.AutoSize = true;
			this._lblDir.Location = new System.Drawing.Point(15, 92);
			this._lblDir.Name = "_lblDir";
			this._lblDir.Size = new System.Drawing.Size(94, 13);
			this._lblDir.TabIndex = 0;
			this._lblDir.Text = "Program Directory:";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 65);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(92, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Windows Version:";
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(260, 41);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(39, 13);
			this.label13.TabIndex = 0;
			this.label13.Text = "Model:";
			this._lblUser.AutoSize = true;
			this._lblUser.Location = new System.Drawing.Point(260, 17);
			this._lblUser.Name = "_lblUser";
			this._lblUser.Size = new System.Drawing.Size(32, 13);
			this._lblUser.TabIndex = 0;
			this._lblUser.Text = "User:";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 41);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Computer Brand:";
			this._lblPCName.AutoSize = true;
			this._lblPCName.Location = new System.Drawing.Point(15, 17);
			this._lblPCName.Name = "_lblPCName";
			this._lblPCName.Size = new System.Drawing.Size(86, 13);
			this._lblPCName.TabIndex = 0;
			this._lblPCName.Text = "Computer Name:";
			this.tpConnTest.Controls.Add(this.label3);
			this.tpConnTest.Controls.Add(this.txtLog);
			this.tpConnTest.Controls.Add(this.btnStopTest);
			this.tpConnTest.Controls.Add(this.btnStartConnTest);
			this.tpConnTest.Controls.Add(this.lvwChecks);
			this.tpConnTest.Location = new System.Drawing.Point(4, 22);
			this.tpConnTest.Name = "tpConnTest";
			this.tpConnTest.Padding = new System.Windows.Forms.Padding(3);
			this.tpConnTest.Size = new System.Drawing.Size(641, 265);
			this.tpConnTest.TabIndex = 1;
			this.tpConnTest.Text = "Connection Test";
			this.tpConnTest.UseVisualStyleBackColor = true;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(60, 117);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(28, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Log:";
			this.txtLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtLog.Location = new System.Drawing.Point(94, 117);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtLog.Size = new System.Drawing.Size(539, 142);
			this.txtLog.TabIndex = 2;
			this.btnStopTest.Location = new System.Drawing.Point(6, 45);
			this.btnStopTest.Name = "btnStopTest";
			this.btnStopTest.Size = new System.Drawing.Size(82, 33);
			this.btnStopTest.TabIndex = 1;
			this.btnStopTest.Text = "Stop Test";
			this.btnStopTest.UseVisualStyleBackColor = true;
			this.btnStopTest.Click += new System.EventHandler(btnCancel_Click);
			this.btnStartConnTest.Location = new System.Drawing.Point(6, 6);
			this.btnStartConnTest.Name = "btnStartConnTest";
			this.btnStartConnTest.Size = new System.Drawing.Size(82, 33);
			this.btnStartConnTest.TabIndex = 0;
			this.btnStartConnTest.Text = "Start Test";
			this.btnStartConnTest.UseVisualStyleBackColor = true;
			this.btnStartConnTest.Click += new System.EventHandler(btnStartConnTest_Click);
			this.lvwChecks.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lvwChecks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[5] { this.colTitle, this.colStatus, this.colElapsed, this.colURL, this.colDetails });
			this.lvwChecks.Items.AddRange(new System.Windows.Forms.ListViewItem[3] { listViewItem, listViewItem2, listViewItem3 });
			this.lvwChecks.Location = new System.Drawing.Point(94, 6);
			this.lvwChecks.Name = "lvwChecks";
			this.lvwChecks.Size = new System.Drawing.Size(541, 105);
			this.lvwChecks.TabIndex = 10;
			this.lvwChecks.UseCompatibleStateImageBehavior = false;
			this.lvwChecks.View = System.Windows.Forms.View.Details;
			this.colTitle.Text = "Name";
			this.colTitle.Width = 125;
			this.colStatus.Text = "Status";
			this.colStatus.Width = 87;
			this.colElapsed.Text = "Elapsed";
			this.colElapsed.Width = 69;
			this.colURL.Text = "Path";
			this.colURL.Width = 200;
			this.colDetails.Text = "Details";
			this.colDetails.Width = 300;
			this.tpRalteNix.Controls.Add(this.btnShrink);
			this.tpRalteNix.Controls.Add(this.btnRepair);
			this.tpRalteNix.Controls.Add(this.btnRename);
			this.tpRalteNix.Controls.Add(this.lstRalteNixFiles);
			this.tpRalteNix.Controls.Add(this.label4);
			this.tpRalteNix.Location = new System.Drawing.Point(4, 22);
			this.tpRalteNix.Name = "tpRalteNix";
			this.tpRalteNix.Padding = new System.Windows.Forms.Padding(3);
			this.tpRalteNix.Size = new System.Drawing.Size(641, 265);
			this.tpRalteNix.TabIndex = 2;
			this.tpRalteNix.Text = "RalteNix";
			this.tpRalteNix.UseVisualStyleBackColor = true;
			this.btnShrink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnShrink.Location = new System.Drawing.Point(515, 80);
			this.btnShrink.Name = "btnShrink";
			this.btnShrink.Size = new System.Drawing.Size(112, 23);
			this.btnShrink.TabIndex = 4;
			this.btnShrink.Text = "Shrink";
			this.btnShrink.UseVisualStyleBackColor = true;
			this.btnShrink.Click += new System.EventHandler(btnShrink_Click);
			this.btnRepair.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnRepair.Location = new System.Drawing.Point(515, 50);
			this.btnRepair.Name = "btnRepair";
			this.btnRepair.Size = new System.Drawing.Size(112, 23);
			this.btnRepair.TabIndex = 3;
			this.btnRepair.Text = "Repair";
			this.btnRepair.UseVisualStyleBackColor = true;
			this.btnRepair.Click += new System.EventHandler(btnRepair_Click);
			this.btnRename.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnRename.Location = new System.Drawing.Point(515, 21);
			this.btnRename.Name = "btnRename";
			this.btnRename.Size = new System.Drawing.Size(112, 23);
			this.btnRename.TabIndex = 2;
			this.btnRename.Text = "Rename File";
			this.btnRename.UseVisualStyleBackColor = true;
			this.btnRename.Click += new System.EventHandler(btnRename_Click);
			this.lstRalteNixFiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lstRalteNixFiles.FormattingEnabled = true;
			this.lstRalteNixFiles.Location = new System.Drawing.Point(7, 21);
			this.lstRalteNixFiles.Name = "lstRalteNixFiles";
			this.lstRalteNixFiles.Size = new System.Drawing.Size(489, 225);
			this.lstRalteNixFiles.TabIndex = 1;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(7, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(110, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "RalteNix Data Files";
			this.tpConfig.Controls.Add(this.lblUpdateServer);
			this.tpConfig.Controls.Add(this.txtExternalRealm);
			this.tpConfig.Controls.Add(this.txtExternalSystem);
			this.tpConfig.Controls.Add(this.cboOffline);
			this.tpConfig.Controls.Add(this.cboProfile);
			this.tpConfig.Controls.Add(this.cboPrompt);
			this.tpConfig.Controls.Add(this.btnSaveConfig);
			this.tpConfig.Controls.Add(this.label15);
			this.tpConfig.Controls.Add(this.label14);
			this.tpConfig.Controls.Add(this.label10);
			this.tpConfig.Controls.Add(this.label12);
			this.tpConfig.Controls.Add(this.label11);
			this.tpConfig.Controls.Add(this.label9);
			this.tpConfig.Controls.Add(this.label8);
			this.tpConfig.Controls.Add(this.label6);
			this.tpConfig.Location = new System.Drawing.Point(4, 22);
			this.tpConfig.Name = "tpConfig";
			this.tpConfig.Padding = new System.Windows.Forms.Padding(3);
			this.tpConfig.Size = new System.Drawing.Size(641, 265);
			this.tpConfig.TabIndex = 3;
			this.tpConfig.Text = "Install Config";
			this.tpConfig.UseVisualStyleBackColor = true;
			this.txtExternalRealm.Location = new System.Drawing.Point(183, 166);
			this.txtExternalRealm.Name = "txtExternalRealm";
			this.txtExternalRealm.Size = new System.Drawing.Size(178, 20);
			this.txtExternalRealm.TabIndex = 5;
			this.txtExternalSystem.Location = new System.Drawing.Point(183, 139);
			this.txtExternalSystem.Name = "txtExternalSystem";
			this.txtExternalSystem.Size = new System.Drawing.Size(178, 20);
			this.txtExternalSystem.TabIndex = 4;
			this.cboOffline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOffline.FormattingEnabled = true;
			this.cboOffline.Items.AddRange(new object[2] { "Y", "N" });
			this.cboOffline.Location = new System.Drawing.Point(183, 103);
			this.cboOffline.Name = "cboOffline";
			this.cboOffline.Size = new System.Drawing.Size(55, 21);
			this.cboOffline.TabIndex = 3;
			this.cboProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProfile.FormattingEnabled = true;
			this.cboProfile.Items.AddRange(new object[2] { "Y", "N" });
			this.cboProfile.Location = new System.Drawing.Point(183, 73);
			this.cboProfile.Name = "cboProfile";
			this.cboProfile.Size = new System.Drawing.Size(55, 21);
			this.cboProfile.TabIndex = 3;
			this.cboPrompt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPrompt.FormattingEnabled = true;
			this.cboPrompt.Items.AddRange(new object[2] { "Y", "N" });
			this.cboPrompt.Location = new System.Drawing.Point(183, 44);
			this.cboPrompt.Name = "cboPrompt";
			this.cboPrompt.Size = new System.Drawing.Size(55, 21);
			this.cboPrompt.TabIndex = 3;
			this.btnSaveConfig.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSaveConfig.Location = new System.Drawing.Point(522, 208);
			this.btnSaveConfig.Name = "btnSaveConfig";
			this.btnSaveConfig.Size = new System.Drawing.Size(75, 28);
			this.btnSaveConfig.TabIndex = 2;
			this.btnSaveConfig.Text = "Save";
			this.btnSaveConfig.UseVisualStyleBackColor = true;
			this.btnSaveConfig.Click += new System.EventHandler(btnSaveConfig_Click);
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(16, 169);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(110, 13);
			this.label15.TabIndex = 0;
			this.label15.Tag = "";
			this.label15.Text = "External Login Realm:";
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(16, 142);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(114, 13);
			this.label14.TabIndex = 0;
			this.label14.Tag = "";
			this.label14.Text = "External Login System:";
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(16, 106);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(105, 13);
			this.label10.TabIndex = 0;
			this.label10.Tag = "";
			this.label10.Text = "RalteNix Enabled:";
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(255, 106);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(264, 13);
			this.label12.TabIndex = 0;
			this.label12.Text = "if 'N', disables RalteNix for all users on this computer";
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(255, 76);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(280, 13);
			this.label11.TabIndex = 0;
			this.label11.Text = "(Set to 'Y' for Citrix environments with RalteNix enabled)";
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(16, 76);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(129, 13);
			this.label9.TabIndex = 0;
			this.label9.Text = "Store Data in User Profile:";
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(16, 47);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(150, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Prompt for Applicatin Updates:";
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 20);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Update URL:";
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.Location = new System.Drawing.Point(571, 306);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(82, 29);
			this.btnClose.TabIndex = 10;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			this._lblEnv.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this._lblEnv.AutoSize = true;
			this._lblEnv.Location = new System.Drawing.Point(15, 314);
			this._lblEnv.Name = "_lblEnv";
			this._lblEnv.Size = new System.Drawing.Size(69, 13);
			this._lblEnv.TabIndex = 3;
			this._lblEnv.Text = "Environment:";
			this.cboEnv.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cboEnv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEnv.FormattingEnabled = true;
			this.cboEnv.Items.AddRange(new object[4] { "PROD", "BETA", "DEMO", "TEST" });
			this.cboEnv.Location = new System.Drawing.Point(90, 311);
			this.cboEnv.Name = "cboEnv";
			this.cboEnv.Size = new System.Drawing.Size(95, 21);
			this.cboEnv.TabIndex = 4;
			this.cboEnv.SelectedIndexChanged += new System.EventHandler(cboEnv_SelectedIndexChanged);
			this.lblUpdateServer.AutoSize = true;
			this.lblUpdateServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblUpdateServer.Location = new System.Drawing.Point(97, 20);
			this.lblUpdateServer.Name = "lblUpdateServer";
			this.lblUpdateServer.Size = new System.Drawing.Size(98, 13);
			this.lblUpdateServer.TabIndex = 6;
			this.lblUpdateServer.Text = "lblUpdateServer";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(664, 346);
			base.Controls.Add(this.cboEnv);
			base.Controls.Add(this._lblEnv);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.tpVersionConfig);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "DiagnosticsDialog";
			this.Text = "GalsaNex Diagnostics";
			this.tpVersionConfig.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.flowBtnPanel.ResumeLayout(false);
			this.tpConnTest.ResumeLayout(false);
			this.tpConnTest.PerformLayout();
			this.tpRalteNix.ResumeLayout(false);
			this.tpRalteNix.PerformLayout();
			this.tpConfig.ResumeLayout(false);
			this.tpConfig.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
