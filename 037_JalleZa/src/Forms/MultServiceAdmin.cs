/*
 * Lists the service instances recorded in MultServiceConfig and lets the user add, remove, start,
 * stop and upgrade each one, and open its recent import logs. The instance list box holds only
 * names. Each action turns the selected name back into a ServiceInstance through a new
 * MultServiceConfig. DisplayServiceDetails fills the detail labels, the log list and the
 * Start/Stop button states, and the first time it runs for a real instance it starts a two-second
 * timer whose handler repeats a partial refresh on the UI thread. Two of the labels it fills are
 * also inputs: Start and Stop read the service name from lblID, and Upgrade reads the current
 * version from lblVersion.
 */
using System;
using System.Collections;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using System.Diagnostics;

using System.Drawing;
using System.IO;
using System.Configuration;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Security.AccessControl;

using AppUpdaterObjects;
using AppUpdaterObjects.AppUpdaterServer;

namespace JalleZa.Forms
{
	/// <summary>
	/// Providing a way to control all installed instances of the 
	/// JalleZa
	/// </summary>
	public class MultServiceAdmin : System.Windows.Forms.Form
	{
		#region Private Members
		/// <summary>
		/// Created by the first DisplayServiceDetails call that gets a non-null instance, and torn
		/// down in Dispose. Once started it keeps running, even after the selection is cleared.
		/// </summary>
		private System.Timers.Timer _refreshTimer;
		#endregion

		#region Constructors/Destructors
		public MultServiceAdmin()
		{
			InitializeComponent();

			// Only the instance list is filled here; the details are filled once an entry is
			// selected.
			DisplayInstances();
		}
		#endregion

		#region Private Event Handlers
		/// <summary>
		/// Adding a new component instance
		/// </summary>
		private void btnAddInstance_Click(object sender, EventArgs e)
		{
			try
			{
				InstallInstance frm = new InstallInstance();
				// The dialog is modal, so the list is rebuilt only after it closes, whether or not
				// an instance was added.
				frm.ShowDialog(this);

				DisplayInstances();
			}
			catch (Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(this, exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Removing a service instance
		/// </summary>
		private void btnRemoveInstance_Click(object sender, EventArgs e)
		{
			try
			{
				#region Check You Have Actually Selected An Instance
				if (this.SelectedInstance == null)
				{
					System.Windows.Forms.MessageBox.Show("Please select one of the available instances " +
						"before selecting this option", "Remove Instance",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				#endregion

				#region Get Information About Instance
				if (this.lstInstances.SelectedIndex >= 0)
				{
					MultServiceConfig config = new MultServiceConfig();
					// Looked up by the displayed name. The install directory is captured here
					// because the config entry is deleted before the directory is.
					ServiceInstance inst = config.GetInstance(this.lstInstances.SelectedItem.ToString());

					string InstPath = inst.InstallDir;
				#endregion

					#region Confirm User Request
					// verify the user wants to remove the instance
					string msg = "This will permanently remove instance '" + inst.Name + "' from this computer.\r\n\r\nContinue?";
					DialogResult result = System.Windows.Forms.MessageBox.Show(this,
						msg, "Remove Instance", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					#endregion

					if (result == System.Windows.Forms.DialogResult.Yes)
					{
						#region Remove Instance
						this.Cursor = Cursors.WaitCursor;
						// Removal runs as service, then config entry, then the whole directory
						// tree. If a step throws, the later steps are skipped and the catch block
						// restores the cursor and shows the message.
						ServiceAdmin.Uninstall(inst.Name);
						config.DeleteItem(inst.Name);
						Directory.Delete(InstPath, true);
						#endregion

						DisplayInstances();
						this.Cursor = Cursors.Default;

						#region Confirm With User That Request Has Been Successful
						System.Windows.Forms.MessageBox.Show("Instance has been removed", "Remove Instance",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						#endregion
					}
				}
			}
			catch (Exception exp)
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show(this, exp.Message, "Error Removing Instance", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Fires on every selection change, including a change to no selection, in which case the
		/// details are cleared.
		/// </summary>
		private void lstInstances_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.DisplayServiceDetails(this.SelectedInstance);
			}
			catch (Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(this, exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Automatically refreshing the form display
		/// </summary>
		private void _refreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				// System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler posts
				// itself to the UI thread with BeginInvoke and does the work on that second pass.
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new System.Timers.ElapsedEventHandler(_refreshTimer_Elapsed), new object[] { sender, e });
				}
				else
				{
					// Any exception is swallowed, so a failed refresh leaves the previous values
					// on screen without a message.
					DisplayServiceDetails(this.SelectedInstance, false);
				}
			}
			catch { }
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			try
			{
				#region Check You Have Actually Selected An Instance
				if (this.SelectedInstance == null)
				{
					System.Windows.Forms.MessageBox.Show("Please select one of the available instances " +
						"before selecting this option", "Start Instance",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				#endregion

				// The service name comes from lblID, which DisplayServiceDetails set from the
				// selected instance; the refresh afterwards updates the status and button states.
				ServiceAdmin.Start(this.lblID.Text, null, Environment.MachineName);
				this.DisplayServiceDetails(this.SelectedInstance);
			}
			catch (Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(this, exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			try
			{
				#region Check You Have Actually Selected An Instance
				if (this.SelectedInstance == null)
				{
					System.Windows.Forms.MessageBox.Show("Please select one of the available instances " +
						"before selecting this option", "Stop Instance",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				#endregion

				// Stops the service named in lblID, as Start does.
				ServiceAdmin.Stop(this.lblID.Text);
				this.DisplayServiceDetails(this.SelectedInstance);
			}
			catch (Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(this, exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Checking for and applying updates to the selected instance
		/// </summary>
		private void btnUpgrade_Click(object sender, System.EventArgs e)
		{
			#region Check You Have Actually Selected An Instance
			if (SelectedInstance == null)
			{
				System.Windows.Forms.MessageBox.Show("Please select one of the available instances " +
					"before selecting this option", "Update Instance",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			#endregion

			try
			{
				// this will be the directory we will use for the updates
				string updateDir = Path.Combine(SelectedInstance.InstallDir, "Updates");
				// Updates are staged in an Updates folder under the install directory. The product
				// ID and update URL come from the application config, the customer GUID from the
				// instance, and the current version from lblVersion, which must already hold this
				// instance's version.
				AppUpdaterObjects.UpdateMonitor updateMon = new AppUpdaterObjects.UpdateMonitor();

				AppConfigFile config = new AppConfigFile();
				updateMon.ProductID = config.ProductID;
				updateMon.LocalInstallDir = updateDir;
				updateMon.UpdateCheckURL = config.GetCustomSetting("UpdateURL", "");
				updateMon.CustomerGUID = SelectedInstance.CustID;
				updateMon.CurrentVersion = this.lblVersion.Text;

				// Do a check for updates, then offer the update if one is available
				AppUpdaterObjects.Data.Product product = updateMon.GetAvailableUpdates(AppUpdaterObjects.AppUpdaterServer.StringFormat.Native);

				// Either an optional update (second argument true) or a required one opens the
				// update dialog; otherwise the user is told the instance is current.
				if (product.OptionalUpdateExistsForVersion(this.lblVersion.Text, true) ||
					product.RequiredUpdateExistsForVersion(this.lblVersion.Text))
				{
					UpdateInstance frm = new UpdateInstance();
					frm.ShowDialog(this, this.lblVersion.Text,
						product.CurrentVersionUpdate, SelectedInstance, updateMon);
					// A full refresh re-reads the executable's version after the dialog closes.
					this.DisplayServiceDetails(this.SelectedInstance, true);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(this, "No updates available for this instance.", "Instance up-to-date",
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}

			}
			catch (Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(this, exp.Message, "Error",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void btnViewLogFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Needs both an instance and a log entry selected.
				if ((this.SelectedInstance != null) && (this.lstLogFile.SelectedIndex >= 0))
				{
					#region Query Log File From Server
					string logDir = Path.Combine(this.SelectedInstance.InstallDir, "ImportLog");
					// The list holds bare file names, so the full path is rebuilt from the
					// ImportLog folder.
					string logFileName = Path.Combine(logDir, this.lstLogFile.SelectedItem.ToString());

					this.Cursor = Cursors.WaitCursor;
					// The quotes keep a path with spaces as one argument. Process.Start returns
					// once Notepad is launched, so the wait cursor shows only briefly.
					Process.Start("notepad.exe", "\"" + logFileName + "\"");
					this.Cursor = Cursors.Default;
					#endregion
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Please select one of the files (if any are present) in the list before requesting this option", "View Log File", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception exp)
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show(this, exp.Message, "Error View Log", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		/// <summary>
		/// The instance currently selected in the list, if any
		/// </summary>
		private ServiceInstance SelectedInstance
		{
			get
			{
				// The selected name is resolved again on every read. Returns null when nothing is
				// selected.
				if (this.lstInstances.SelectedIndex >= 0)
				{
					MultServiceConfig config = new MultServiceConfig();
					return config.GetInstance(this.lstInstances.SelectedItem.ToString());
				}
				return null;
			}
		}

		/// <summary>
		/// Display all available/installed instances
		/// </summary>
		private void DisplayInstances()
		{
			this.lstInstances.Items.Clear();

			MultServiceConfig msc = new MultServiceConfig();
			foreach (ServiceInstance inst in msc.Instances)
			{
				// Only names are stored; the designer sets Sorted, so they appear in alphabetical
				// order.
				this.lstInstances.Items.Add(inst.Name);
			}
		}

		/// <summary>
		/// Loading and displaying the detail of the selected instance
		/// </summary>
		private void DisplayServiceDetails(ServiceInstance inst)
		{
			// User actions take this path, which always rebuilds the log list.
			DisplayServiceDetails(inst, true);
		}

		private void DisplayServiceDetails(ServiceInstance inst,
			bool fullRefresh)
		{
			if (inst != null)
			{
				#region Version
				// Read before the status, which needs the service control manager, so Upgrade has the
				// version where the status cannot be read (Mono has no service control manager).
				// set the version
				string exePath = System.IO.Path.Combine(inst.InstallDir, "JalleZa.exe");
				// Set first, so Start and Stop have the name even if a later step throws.
				this.lblID.Text = inst.Name;

				if (System.IO.File.Exists(exePath))
				{
					System.Diagnostics.FileVersionInfo fileVersionInfo =
						System.Diagnostics.FileVersionInfo.GetVersionInfo(exePath);

					// Shows the file version from the executable's version resource.
					this.lblVersion.Text = fileVersionInfo.FileVersion.ToString();
				}
				else
				{
					this.lblVersion.Text = "<unknown>";
				}
				#endregion

				#region Show Log Files
				// Listed before the status too, which needs the service control manager (Mono has none).
				// The log list is rebuilt only on an explicit full refresh or when it is empty.
				// The timer path relies on this to avoid resetting the selection.
				if (fullRefresh || (this.lstLogFile.Items.Count == 0))
				{
					#region Server Log Files
					// The log folder is taken from the currently selected instance's install
					// directory.
					string logDir = Path.Combine(this.SelectedInstance.InstallDir, "ImportLog");

					// set up a directory and do a sub directory lookup
					SortedList<string, FileInfo> logFiles = new SortedList<string, FileInfo>();

					DirectoryInfo di = new DirectoryInfo(logDir);

					this.lstLogFile.Items.Clear();
					if (di.Exists)
					{
						foreach (FileInfo fi in di.GetFiles())
						{
							// Keeps only files written in the last seven days. For example, a file
							// last written six days ago is listed and one written eight days ago
							// is not.
							if (fi.LastWriteTime.AddDays(7) > DateTime.Now)
							{
								// The timestamp prefix makes the SortedList order by write time.
								// Appending the name keeps keys unique when two files share a
								// second, because names within one folder differ.
								string key = fi.LastWriteTime.ToString("yyyyMMddHHmmss") + fi.Name;

								logFiles.Add(key, fi);
							}
						}

						foreach (FileInfo fi in logFiles.Values)
						{
							// The keys ascend from oldest to newest, and each insert at index 0
							// reverses that. So a.log written Monday and b.log written Tuesday
							// display as b.log, a.log, newest first.
							this.lstLogFile.Items.Insert(0, fi.Name);
						}
					}
					#endregion
				}
				#endregion

				#region Service Status
				ServiceControllerStatus status =
					ServiceAdmin.GetStatus(inst.Name, Environment.MachineName);

				// Shows the enum member name, such as Running or StopPending.
				this.lblStatus.Text = Enum.GetName(typeof(ServiceControllerStatus), status);
				#endregion

				#region Enable Buttons
				// enable the buttons
				this.btnStop.Enabled = (status == ServiceControllerStatus.Running);
				// Each button needs its exact state, so pending states such as StartPending
				// disable both.
				this.btnStart.Enabled = (status == ServiceControllerStatus.Stopped);
				#endregion

				this.grpDetails.Enabled = true;

				// The timer is only created once, however many times details are displayed.
				if (this._refreshTimer == null)
				{
					// refresh screen every 2 seconds
					this._refreshTimer = new System.Timers.Timer(2000);

					this._refreshTimer.Elapsed += new
						 System.Timers.ElapsedEventHandler(this._refreshTimer_Elapsed);

					this._refreshTimer.Enabled = true;
				}
			}
			else
			{
				this.lstLogFile.Items.Clear();
				// The chained assignment blanks the status, version and ID labels together.
				this.lblStatus.Text = this.lblVersion.Text = this.lblID.Text = "";
				this.grpDetails.Enabled = false;
			}
		}

		/// <summary>
		/// Need to clean up used objects in this form
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this._refreshTimer != null)
				{
					// Stopped and unhooked before disposal, so no tick reaches a form that is
					// being disposed.
					this._refreshTimer.Enabled = false;
					this._refreshTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this._refreshTimer_Elapsed);
					this._refreshTimer.Dispose();
					this._refreshTimer = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer Code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox lstInstances;
		private System.Windows.Forms.Label lblInstances;
		private System.Windows.Forms.Button btnAddInstance;
		private System.Windows.Forms.Button btnRemoveInstance;
		private System.Windows.Forms.GroupBox grpDetails;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Label _lblVersion;
		private System.Windows.Forms.Label _lblStatus;
		private System.Windows.Forms.Button btnViewLogFile;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnUpgrade;
		/// <summary>
		/// Also read by Upgrade as the instance's current version, which can be "&lt;unknown&gt;".
		/// </summary>
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblStatus;
		/// <summary>
		/// Also read by Start and Stop as the service name to act on.
		/// </summary>
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.Label _lblID;
		/// <summary>
		/// Holds bare file names from ImportLog, newest first.
		/// </summary>
		private System.Windows.Forms.ListBox lstLogFile;
		private System.Windows.Forms.Label _lblLogFiles;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultServiceAdmin));
			this.lstInstances = new System.Windows.Forms.ListBox();
			this.lblInstances = new System.Windows.Forms.Label();
			this.btnAddInstance = new System.Windows.Forms.Button();
			this.btnRemoveInstance = new System.Windows.Forms.Button();
			this.grpDetails = new System.Windows.Forms.GroupBox();
			this.lstLogFile = new System.Windows.Forms.ListBox();
			this._lblLogFiles = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblID = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnViewLogFile = new System.Windows.Forms.Button();
			this.btnUpgrade = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this._lblVersion = new System.Windows.Forms.Label();
			this._lblID = new System.Windows.Forms.Label();
			this._lblStatus = new System.Windows.Forms.Label();
			this.grpDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstInstances
			// 
			this.lstInstances.FormattingEnabled = true;
			this.lstInstances.Location = new System.Drawing.Point(12, 37);
			this.lstInstances.Name = "lstInstances";
			this.lstInstances.Size = new System.Drawing.Size(332, 186);
			this.lstInstances.Sorted = true;
			this.lstInstances.TabIndex = 0;
			this.lstInstances.SelectedIndexChanged += new System.EventHandler(this.lstInstances_SelectedIndexChanged);
			// 
			// lblInstances
			// 
			this.lblInstances.AutoSize = true;
			this.lblInstances.Location = new System.Drawing.Point(12, 15);
			this.lblInstances.Name = "lblInstances";
			this.lblInstances.Size = new System.Drawing.Size(95, 13);
			this.lblInstances.TabIndex = 1;
			this.lblInstances.Text = "Installed Instances";
			// 
			// btnAddInstance
			// 
			this.btnAddInstance.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAddInstance.Location = new System.Drawing.Point(12, 229);
			this.btnAddInstance.Name = "btnAddInstance";
			this.btnAddInstance.Size = new System.Drawing.Size(75, 23);
			this.btnAddInstance.TabIndex = 2;
			this.btnAddInstance.Text = "Add...";
			this.btnAddInstance.UseVisualStyleBackColor = true;
			this.btnAddInstance.Click += new System.EventHandler(this.btnAddInstance_Click);
			// 
			// btnRemoveInstance
			// 
			this.btnRemoveInstance.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRemoveInstance.Location = new System.Drawing.Point(93, 228);
			this.btnRemoveInstance.Name = "btnRemoveInstance";
			this.btnRemoveInstance.Size = new System.Drawing.Size(75, 23);
			this.btnRemoveInstance.TabIndex = 2;
			this.btnRemoveInstance.Text = "Remove";
			this.btnRemoveInstance.UseVisualStyleBackColor = true;
			this.btnRemoveInstance.Click += new System.EventHandler(this.btnRemoveInstance_Click);
			// 
			// grpDetails
			// 
			this.grpDetails.Controls.Add(this.lstLogFile);
			this.grpDetails.Controls.Add(this._lblLogFiles);
			this.grpDetails.Controls.Add(this.lblVersion);
			this.grpDetails.Controls.Add(this.lblID);
			this.grpDetails.Controls.Add(this.lblStatus);
			this.grpDetails.Controls.Add(this.btnViewLogFile);
			this.grpDetails.Controls.Add(this.btnUpgrade);
			this.grpDetails.Controls.Add(this.btnStop);
			this.grpDetails.Controls.Add(this.btnStart);
			this.grpDetails.Controls.Add(this._lblVersion);
			this.grpDetails.Controls.Add(this._lblID);
			this.grpDetails.Controls.Add(this._lblStatus);
			this.grpDetails.Location = new System.Drawing.Point(350, 15);
			this.grpDetails.Name = "grpDetails";
			this.grpDetails.Size = new System.Drawing.Size(328, 208);
			this.grpDetails.TabIndex = 3;
			this.grpDetails.TabStop = false;
			this.grpDetails.Text = "Service Details";
			// 
			// lstLogFile
			// 
			this.lstLogFile.FormattingEnabled = true;
			this.lstLogFile.Location = new System.Drawing.Point(61, 93);
			this.lstLogFile.Name = "lstLogFile";
			this.lstLogFile.Size = new System.Drawing.Size(170, 108);
			this.lstLogFile.TabIndex = 5;
			// 
			// _lblLogFiles
			// 
			this._lblLogFiles.AutoSize = true;
			this._lblLogFiles.Location = new System.Drawing.Point(7, 93);
			this._lblLogFiles.Name = "_lblLogFiles";
			this._lblLogFiles.Size = new System.Drawing.Size(52, 13);
			this._lblLogFiles.TabIndex = 4;
			this._lblLogFiles.Text = "Log Files:";
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVersion.Location = new System.Drawing.Point(58, 70);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(77, 23);
			this.lblVersion.TabIndex = 3;
			// 
			// lblID
			// 
			this.lblID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblID.Location = new System.Drawing.Point(58, 22);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(100, 23);
			this.lblID.TabIndex = 2;
			// 
			// lblStatus
			// 
			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.Location = new System.Drawing.Point(58, 46);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(117, 16);
			this.lblStatus.TabIndex = 2;
			// 
			// btnViewLogFile
			// 
			this.btnViewLogFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnViewLogFile.Location = new System.Drawing.Point(237, 153);
			this.btnViewLogFile.Name = "btnViewLogFile";
			this.btnViewLogFile.Size = new System.Drawing.Size(75, 48);
			this.btnViewLogFile.TabIndex = 1;
			this.btnViewLogFile.Text = "View Log File...";
			this.btnViewLogFile.UseVisualStyleBackColor = true;
			this.btnViewLogFile.Click += new System.EventHandler(this.btnViewLogFile_Click);
			// 
			// btnUpgrade
			// 
			this.btnUpgrade.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnUpgrade.Location = new System.Drawing.Point(141, 62);
			this.btnUpgrade.Name = "btnUpgrade";
			this.btnUpgrade.Size = new System.Drawing.Size(75, 23);
			this.btnUpgrade.TabIndex = 1;
			this.btnUpgrade.Text = "Upgrade...";
			this.btnUpgrade.UseVisualStyleBackColor = true;
			this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
			// 
			// btnStop
			// 
			this.btnStop.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnStop.Location = new System.Drawing.Point(237, 51);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(75, 23);
			this.btnStop.TabIndex = 1;
			this.btnStop.Text = "Stop";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnStart
			// 
			this.btnStart.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnStart.Location = new System.Drawing.Point(237, 22);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(75, 23);
			this.btnStart.TabIndex = 1;
			this.btnStart.Text = "Start";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// _lblVersion
			// 
			this._lblVersion.AutoSize = true;
			this._lblVersion.Location = new System.Drawing.Point(7, 70);
			this._lblVersion.Name = "_lblVersion";
			this._lblVersion.Size = new System.Drawing.Size(45, 13);
			this._lblVersion.TabIndex = 0;
			this._lblVersion.Text = "Version:";
			// 
			// _lblID
			// 
			this._lblID.AutoSize = true;
			this._lblID.Location = new System.Drawing.Point(7, 22);
			this._lblID.Name = "_lblID";
			this._lblID.Size = new System.Drawing.Size(21, 13);
			this._lblID.TabIndex = 0;
			this._lblID.Text = "ID:";
			// 
			// _lblStatus
			// 
			this._lblStatus.AutoSize = true;
			this._lblStatus.Location = new System.Drawing.Point(7, 46);
			this._lblStatus.Name = "_lblStatus";
			this._lblStatus.Size = new System.Drawing.Size(40, 13);
			this._lblStatus.TabIndex = 0;
			this._lblStatus.Text = "Status:";
			// 
			// MultServiceAdmin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(689, 270);
			this.Controls.Add(this.grpDetails);
			this.Controls.Add(this.btnRemoveInstance);
			this.Controls.Add(this.btnAddInstance);
			this.Controls.Add(this.lblInstances);
			this.Controls.Add(this.lstInstances);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MultServiceAdmin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GalsaNex Service Configuration";
			this.grpDetails.ResumeLayout(false);
			this.grpDetails.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

}
