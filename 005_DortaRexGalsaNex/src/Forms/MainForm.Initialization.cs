/*
 * Runs the main window's startup once a facility is set. It decides whether offline mode
 * (RalteNix) starts, sets menus from license features and security rights, and restores the cart
 * selection or asks for one. It then starts the reminder, messaging, Emergency MAR, idle-screen,
 * notification and heartbeat work. Most stages sit in their own try block that keeps only the
 * first exception, so later stages still run; at the end a failure either retries startup once in
 * forced offline mode or is rethrown. The helpers build the search box lists from the menu tree,
 * run the heartbeat, and show the configuration reminder dialogs that StartConfigurationMonitors
 * registers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.SpellChecker;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.UserControls;
using DortaRex.GalsaNex.Utilities;
using GalsaNex.Security;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Messaging;

namespace DortaRex.GalsaNex.Forms
{
	public partial class MainForm : ShapedForm, IItemScannedEventReceiver
	{
		/// <summary>
		/// nonFacilityLogin resets the client session id, skips the cart prompt and renames Log
		/// Off. disableOffline keeps offline mode off and blocks the offline retry. forcedOffline
		/// marks the retry call made at the end of this method.
		/// </summary>
		private void InitializeApplication(bool disableOffline, bool nonFacilityLogin, bool pharmacyLogin, bool forcedOffline)
		{
			// The facility object must be assigned before this runs; nothing below guards against
			// it being null.
			if (_alc == null)
			{
				throw new Exception("Current $(Facility) not set.  Application will not function properly.  Please restart application.");
			}

			Exception exception = null;
			// Caches are cleared before anything is read, so lookups such as GetCartList below go
			// back to their source on this run.
			DataCache.ClearAll();
			if (nonFacilityLogin)
			{
				ClientSessionIdReseter.RessetSessionId();
			}

			LogSessionOnBackgroundThread();
			bool offlineStarted = false;
			try
			{
				// This computer-level flag needs both platform support and the user's preference;
				// here it only decides whether the disk-space warning is checked.
				ClientComputerInfo.Instance.RalteNixEnabled = OfflineMonitor.OfflineSupported && AppUserPreferences.OfflineEnabled;
				SpecialLogEntry("RalteNixEnabled=" + ClientComputerInfo.Instance.RalteNixEnabled);
				if (ClientComputerInfo.Instance.RalteNixEnabled)
				{
					try
					{
						DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System)));
						// 1048576 is 1024 × 1024 bytes. Integer division rounds down, so 99.9 MB
						// free shows as 99 and triggers the warning. A failure to read the drive
						// is ignored.
						long freeSpaceMB = driveInfo.AvailableFreeSpace / 1048576L;
						if (freeSpaceMB < 100)
						{
							MessageBoxOK.ShowMessageBox("Not enough free space", $"Warning: You currently only have {freeSpaceMB} MB of free space on your hard drive. It is recommended that you have at least 100 MB of free space available on your computer. Please try to free up more space on the drive.", this, MessageBoxIcon.Exclamation);
						}
					}
					catch (Exception)
					{
					}
				}

				// Offline starts only if the facility allows it, the platform supports it, the
				// caller did not disable it and the license has the Offline feature. Every other
				// case disables offline and hides the offline details menu.
				if (_alc.OfflineEnabled && OfflineMonitor.OfflineSupported && !disableOffline && EnvironmentInfo.FeatureList.Offline)
				{
					bool offlineEnabled = AppUserPreferences.OfflineEnabled;
					SpecialLogEntry("EnableOfflinePref=" + (_isRalteNixForced.HasValue ? _isRalteNixForced.Value.ToString() : "null") + ", _isRalteNixForced=" + offlineEnabled);
					// A forced value is used only when the preference is off, and it is saved. For
					// example, preference false and forced true starts offline and stores true;
					// forced false changes nothing.
					if (!offlineEnabled && _isRalteNixForced.HasValue)
					{
						offlineEnabled = _isRalteNixForced.Value;
						AppUserPreferences.OfflineEnabled = _isRalteNixForced.Value;
					}

					if (offlineEnabled)
					{
						// Order: set up offline storage for this organization, start the database
						// factory asynchronously, then check the online state.
						SetupOffline(_alc.OrganizationId, _alc.OrganizationGUID, _alc.ServerGroup, _alc.SyncType);
						DBMgr.InitFactoryAsync();
						SpecialLogEntry("About to check OfflineMonitor.CurrentMonitor.CheckOnlineState(true)");
						OfflineMonitor.CurrentMonitor.CheckOnlineState(true);
						// offlineStarted later raises the reminder interval from 10 to 60.
						offlineStarted = true;
					}
					else
					{
						SpecialLogEntry("DisableOffline() #1 called");
						DisableOffline();
						mnuOfflineDetails.Visible = false;
					}
				}
				else
				{
					SpecialLogEntry("DisableOffline() #2 called");
					DisableOffline();
					mnuOfflineDetails.Visible = false;
				}
			}
			catch (Exception ex)
			{
				// Only the first failure is kept; later ones are dropped.
				exception = exception ?? ex;
			}

			try
			{
				ControlsCommon.InitControls(_alc);
				ControlsCommon.InitControls(this);
				// From here on, FeatureList checks reflect this facility's license type and trial
				// end date.
				EnvironmentInfo.DefineSoftwareFeaturesForFacility(_alc.SoftwareLicenseType, _alc.TrialEndDate);
				AppUserPreferences.LastSoftwareLicenceType = _alc.SoftwareLicenseType;
				if (EnvironmentInfo.FeatureList.JalmeBexBranding)
				{
					Glossary.ApplyBranding("JALMEBEX");
				}

				// Both shift-change menus appear only for facilities that track inventory.
				mnuInvShiftChange.Visibility = (_alc.TrackInventory ? ElementVisibility.Visible : ElementVisibility.Collapsed);
				mnuShiftChangeHistory.Visibility = (_alc.TrackInventory ? ElementVisibility.Visible : ElementVisibility.Collapsed);
				mnuPassMeds.Visibility = (BaseControl.IsAllowedAny(SecurityGroup.RecordingResults) ? ElementVisibility.Visible : ElementVisibility.Collapsed);
				DestroyMedsMenuItem.Visibility = (BaseControl.IsAllowed(SecurityRight.RecordDisposition) ? ElementVisibility.Visible : ElementVisibility.Collapsed);
				mnuPassMeds.Enabled = BaseControl.IsAllowed(SecurityRight.ViewMedPass);
				mnuAdminRoles.Enabled = (BaseControl.IsAllowed(SecurityRight.EditRoles) && OfflineChecker.AreWeOnline());
				miDropDownMenus.Enabled = BaseControl.IsAllowed(SecurityRight.EditFacilityDropdowns);
				miFacilitySettings.Enabled = BaseControl.IsAllowed(SecurityRight.EditFacilitySettings);
				miFaceSheetDesign.Enabled = BaseControl.IsAllowed(SecurityRight.EditFaceSheetConfig);
				miOrdersLibrary.Enabled = BaseControl.IsAllowed(SecurityRight.EditOrderLibrary);
				miInfoOrdersLibrary.Enabled = BaseControl.IsAllowed(SecurityRight.EditInfoLibrary);
				// Cycle fill also requires a user who is not restricted, unlike Receive Meds on
				// the next line.
				mnuInvCycleFill.Enabled = (BaseControl.IsAllowed(SecurityRight.ReceiveMeds) && !UserIdentity.LoggedInUser.IsRestrictedUser);
				mnuInvReceiveMeds.Enabled = BaseControl.IsAllowed(SecurityRight.ReceiveMeds);
				mnuInvShiftChange.Enabled = BaseControl.IsAllowed(SecurityRight.RecordShiftChange);
				mnuFacilityTasks.Enabled = BaseControl.IsAllowed(SecurityRight.EditOrgTask);
				mnuPatientCycleChangeover.Enabled = BaseControl.IsAllowed(SecurityRight.EditOrders);
				mnuPatientCycleChangeover.Visibility = (EnvironmentInfo.FeatureList.CycleSettings ? ElementVisibility.Visible : ElementVisibility.Collapsed);
				mnuStockInventory.Visibility = ((EnvironmentInfo.FeatureList.StockInventory && _alc.EnableStockInventory) ? ElementVisibility.Visible : ElementVisibility.Collapsed);
				// The chained assignment gives both export menu items the same enabled state.
				mnuUtilityExportRXpertise.Enabled = (mnuUtilExportToFile.Enabled = BaseControl.IsAllowed(SecurityRight.ExportData));
				if (nonFacilityLogin)
				{
					mnuLogOff.Text = "Switch $(Facility)";
				}

				// Keeps whatever visibility the admin options already had when the Offline feature
				// exists; otherwise collapses it.
				mnuAdminOptions.Visibility = (EnvironmentInfo.FeatureList.Offline ? mnuAdminOptions.Visibility : ElementVisibility.Collapsed);
				picUniversity.Visible = EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.QMUniversity);
				if (!picUniversity.Visible)
				{
					// Width 0 on column 2 removes the empty space left by the hidden picture.
					tlpMenu.ColumnStyles[2].Width = 0f;
				}

				OrganizationStatus status = _alc.Status;
				// InActive removes med-pass rights and Archive (read only) removes edit rights. Any other
				// status leaves rights unchanged. This must happen before ApplyAuthorizationRules
				// reads the rights.
				if (status != OrganizationStatus.InActive)
				{
					if (status == OrganizationStatus.Archive)
					{
						UserIdentity.LoggedInUser.ExcludeEditRights();
					}
				}
				else
				{
					UserIdentity.LoggedInUser.ExcludeMedPassRights();
				}

				AssistedLivingCenter currentFacility = EnvironmentInfo.CurrentFacility;
				string title;
				// For a facility named Oak with id 42 this gives "  Oak  (Facil ID: 42)", used on
				// both the form and the custom title bar.
				Text = (title = "  " + currentFacility.Name + "  (Facil ID: " + currentFacility.OrganizationId.ToString() + ")");
				radTitleBar1.Text = title;
				miChangePassword.Visibility = ((!UserIdentity.LoggedInUser.IsExternalUser) ? ElementVisibility.Visible : ElementVisibility.Collapsed);
				_pharmacy = OrganizationBase.Get<Pharmacy>(_alc.PharmacyId);
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			// This call and LoadReports below are outside any try block, so their exceptions end
			// startup at once with no offline retry.
			CheckSecurityQuestions(UserIdentity.LoggedInUser);
			// medCartSelected, treatmentCartSelected and adlCartSelected record whether a regular,
			// treatment or ADL cart is already selected. usesTreatmentCarts and usesADLCarts record
			// that the facility uses treatment or ADL carts. medCartNeedsSetup stays true unless a
			// lone regular cart is chosen automatically.
			bool medCartSelected = false;
			bool medCartNeedsSetup = true;
			bool treatmentCartSelected = false;
			bool usesTreatmentCarts = false;
			bool adlCartSelected = false;
			bool usesADLCarts = false;
			try
			{
				bool isRoomCartInvalid = false;
				// A stored cart guid that no longer fits comes back flagged and is cleared, so it
				// is not offered again.
				medCartSelected = IsCartSelected(AppUserPreferences.CartGuid, CartGroup.Med, out isRoomCartInvalid);
				if (isRoomCartInvalid)
				{
					AppUserPreferences.CartGuid = Guid.Empty;
				}

				if (_alc.SepTreatmentCart)
				{
					usesTreatmentCarts = true;
					treatmentCartSelected = IsCartSelected(AppUserPreferences.TreatmentCartGuid, CartGroup.Treatment, out isRoomCartInvalid);
					if (isRoomCartInvalid)
					{
						AppUserPreferences.TreatmentCartGuid = Guid.Empty;
					}
				}
				else
				{
					// When the facility does not use this cart type, the stored guid is cleared,
					// so ReminderMonitor.Start below receives Guid.Empty for it.
					AppUserPreferences.TreatmentCartGuid = Guid.Empty;
				}

				if (_alc.ADLCartsEnabled)
				{
					usesADLCarts = true;
					adlCartSelected = IsCartSelected(AppUserPreferences.ADLCartGuid, CartGroup.ADL, out isRoomCartInvalid);
					if (isRoomCartInvalid)
					{
						AppUserPreferences.ADLCartGuid = Guid.Empty;
					}
				}
				else
				{
					AppUserPreferences.ADLCartGuid = Guid.Empty;
				}
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			LoadReports();
			try
			{
				// The prompt applies only to facility logins with no cart of any kind selected.
				// One med cart and no treatment or ADL carts picks that cart silently. One med
				// cart with treatment carts in use, or two med carts, still opens the
				// configuration screen.
				if (!nonFacilityLogin && !medCartSelected && !treatmentCartSelected && !adlCartSelected)
				{
					CartList cartList = DataCache.GetCartList(_alc, CartGroup.Med);
					if (cartList.Count == 1)
					{
						AppUserPreferences.CartGuid = cartList[0].CartGuid;
						medCartNeedsSetup = false;
					}

					if (medCartNeedsSetup || usesTreatmentCarts || usesADLCarts)
					{
						ShowClientConfiguration();
					}
				}

				// The form is marked logged in before the authorization rules run; the whole block
				// is skipped if the cart step above throws.
				_loggedIn = true;
				ApplyAuthorizationRules();
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			try
			{
				SetupAutoUpdate();
			}
			catch (Exception ex)
			{
				// Auto-update failures are only traced and never count as a startup failure.
				Trace.WriteLine("Unable to setup Auto-Update due to error: " + ex.Message);
			}

			try
			{
				// The message icon stays hidden unless messaging starts below.
				picMessageIcon.Visible = false;
				UserIdentity user = EnvironmentInfo.CurrentPrincipal.Identity as UserIdentity;
				if (user != null)
				{
					if (user.IsAllowed(SecurityRight.RecordMedications) || user.IsAllowed(SecurityRight.RecordTreatments) || user.IsAllowed(SecurityRight.RecordADLs) || user.IsAllowed(SecurityRight.RecordBehaviors))
					{
						// Each handler is removed before it is added, so a second initialization
						// leaves one subscription, not two.
						ReminderEventHub.ReminderTriggered -= ReminderEventHub_ReminderTriggered;
						ReminderEventHub.ReminderTriggered += ReminderEventHub_ReminderTriggered;
						ReminderEventHub.RemindersCleared -= ReminderEventHub_RemindersCleared;
						ReminderEventHub.RemindersCleared += ReminderEventHub_RemindersCleared;
						ReminderEventHub.RemindersRefreshed -= ReminderEventHub_RemindersRefreshed;
						ReminderEventHub.RemindersRefreshed += ReminderEventHub_RemindersRefreshed;
						ReminderEventHub.ReminderCleared -= ReminderEventHub_ReminderCleared;
						ReminderEventHub.ReminderCleared += ReminderEventHub_ReminderCleared;
						// Reminders are polled less often when offline mode started: 60 instead of
						// 10.
						int reminderInterval = 10;
						if (offlineStarted)
						{
							reminderInterval = 60;
						}

						ReminderMonitor.Start(_alc, AppUserPreferences.CartGuid, AppUserPreferences.TreatmentCartGuid, AppUserPreferences.ADLCartGuid, reminderInterval);
					}

					if (user.IsAllowed(SecurityRight.SendReceiveMessages) && EnvironmentInfo.FeatureList.Messaging)
					{
						MessagingEventHub.NewMessages -= MessagingEventHub_NewMessages;
						MessagingEventHub.NewMessages += MessagingEventHub_NewMessages;
						MessagingMonitor.Start();
						picMessageIcon.Visible = true;
					}
				}
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			try
			{
				ApplyFeatureList();
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			try
			{
				UpdateMedPassesMenu();
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			try
			{
				RemoteSystemConfig.BeginListening();
				if (_alc.DownloadMARs && AppUserPreferences.DownloadEmergencyMARs)
				{
					EmergencyMARDownloader.QueueProcessingCompleted += EmergencyMARDownloader_QueueProcessingCompleted;
					// The first Emergency MAR download waits 30000 ms, that is 30 seconds; the
					// timer handler is outside this file.
					_delayMARDownloadTimer = new System.Timers.Timer(30000.0);
					_delayMARDownloadTimer.Elapsed += _delayMARDownloadTimer_Elapsed;
					_delayMARDownloadTimer.Start();
					DisplayEmergencyMARStatus(null, error: false);
				}
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			try
			{
				this.LocalizeForm();
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			try
			{
				if (EnvironmentInfo.TrialEndDate.HasValue)
				{
					// TimeSpan.Days drops the fraction, so 3.9 days left shows as 3; an expired
					// trial gives zero or a negative number.
					lblTrialExpiration.Text = string.Format(lblTrialExpiration.Text, EnvironmentInfo.TrialEndDate.Value.Subtract(DateTime.Now).Days);
					lblTrialExpiration.Visible = true;
					DateTime? trialEndDate = EnvironmentInfo.TrialEndDate;
					DateTime now = DateTime.Now;
					// After the trial ends there is a 5-day grace period. At 2.5 days past the
					// end, 2.5 < 5 and the user sees 5 − 2 = 3 days left. At 6 days past, the user
					// is told and logged out with no login screen.
					if (trialEndDate.HasValue && trialEndDate < now)
					{
						trialEndDate = EnvironmentInfo.TrialEndDate;
						DateTime value = trialEndDate.Value;
						now = DateTime.Now;
						if (now.Subtract(value).TotalDays < 5.0)
						{
							int num2 = 5;
							now = DateTime.Now;
							int num3 = num2 - (int)now.Subtract(value).TotalDays;
							MessageBoxOK.ShowMessageBox("Trial Expired", "The trial period for this software has expired.  You have " + num3 + " days left in the grace period to sign up for the software.  Please go to https://vendor-support.example/Support if you wish to sign up for this software.", this, MessageBoxIcon.Exclamation);
						}
						else
						{
							MessageBoxOK.ShowMessageBox("Trial Expired", "The trial period for this software has expired.  Please go to https://vendor-support.example/Support if you wish to sign up for this software.\r\n\r\nClick OK to close the application.", this, MessageBoxIcon.Hand);
							LogOut(showLogin: false);
						}
					}
				}
			}
			catch (Exception ex11)
			{
				exception = exception ?? ex11;
			}

			try
			{
				IdleScreenMonitor.Instance.InnactivityEvent -= InnactivityEvent;
				IdleScreenMonitor.Instance.InnactivityEvent += InnactivityEvent;
				// The screen hides after the facility's interval only for facility users at
				// facilities with auto-hide on; otherwise the timeout is null. A 15-minute setting
				// gives TimeSpan.FromMinutes(15).
				IdleScreenMonitor.Instance.HideScreenTimeout = (_alc.AutoHideScreen && UserIdentity.LoggedInUser.IsFacilityUser) ? new TimeSpan?(TimeSpan.FromMinutes(_alc.AutoHideIntervalInMin)) : ((TimeSpan?)null);
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			try
			{
				btnNotification.Initialize();
				// Monitoring starts only if Initialize left the button visible.
				if (btnNotification.Visible)
				{
					btnNotification.StartMonitoring();
				}
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			try
			{
				PrepareUserAndCartInfo();
			}
			catch (Exception ex)
			{
				exception = exception ?? ex;
			}

			// These calls are not wrapped, so a failure here ends startup without the offline
			// retry.
			UserActivityLogger.Init();
			PromtToUserHelpfullStuff();
			UpdateMenuItems(quickPrintMenuDefaultEnabled: false);
			ApplyTheme();
			// The old heartbeat timer is disposed first, so a retry or a second login leaves one
			// timer firing every 60000 ms, that is once a minute.
			_heartbeatTimer?.Dispose();
			_heartbeatTimer = new System.Timers.Timer(60000.0);
			_heartbeatTimer.Elapsed += _heartbeatTimer_Elapsed;
			_heartbeatTimer.Enabled = true;
			OrganizationTaskMonitor.Instance.ResumeMonitoring();
			if (exception != null)
			{
				// Recursion runs at most once, because the retry passes forcedOffline true and
				// this branch is then skipped. Reminder, messaging and idle handlers are removed
				// before being added, so the retry does not add them twice.
				if (!disableOffline && OfflineMonitor.OfflineReady && !forcedOffline)
				{
					// Offline mode is forced, with the offline password prolongation, before the
					// retry, so the second pass runs without the server.
					OfflineMonitor.ForceOffline(OfflinePasswordProlongation);
					InitializeApplication(disableOffline, nonFacilityLogin, pharmacyLogin, forcedOffline: true);
				}
				else
				{
					// The message carries only the first failure's text; the original exception is
					// kept as the inner exception.
					throw new Exception("The following exception occurred during startup that may prevent the application from working properly:\r\n" + exception.Message, exception);
				}
			}

			// Runs on the UI thread once the reports have loaded. Actions come from every
			// top-level menu except Reports. Report entries are grouped by text and only the first
			// of each is kept, so duplicate names appear once.
			_reportLoadingTask.ContinueWith(delegate
			{
				txtSearchBox.Reset();
				txtSearchBox.AddSearchGroup("Actions", GetSearchListFromMenu(from i in radMenu1.Items
													 where i != mnuReports
													 select i));
				txtSearchBox.AddSearchGroup("Reports", from @group in GetSearchListFromMenu(mnuReports.Items).GroupBy((RadMenuItem item) => item.Text)
													   select @group.First());
			}, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
			DisableBarCodeForControl(new Control[] { txtSearchBox });
			// The spell checker is warmed up on a background thread so startup does not wait for
			// it.
			TaskHelper.RunBg(delegate
			{
				SpellCheckHelper.ForceInit();
			});
			// These static providers are set for every later use of those classes in this session.
			DortaRex.GalsaNex.Controls.Simple.FuncRoles.UserFuncRolesFrm.PreferencesProvider = AppUserPreferences.UserPreferencesProvider;
			TreatmentResult.VitalSignsProvider = ClientVitalSignsProvider.Instance;
		}

		/// <summary>
		/// Walks the menu tree depth first and collects only leaf items; parent items are not added
		/// themselves. A disabled or hidden parent hides its whole subtree. The shared result list
		/// gathers items across recursive calls. For example, a visible Admin menu with Roles
		/// enabled and Options disabled adds only Roles.
		/// </summary>
		private static List<RadMenuItem> GetSearchListFromMenu(IEnumerable<RadItem> collection, List<RadMenuItem> result = null)
		{
			if (result == null)
			{
				result = new List<RadMenuItem>();
			}

			collection.Where((RadItem i) => i is RadMenuItem && i.Enabled && i.Visibility == ElementVisibility.Visible).ToList().ForEach(delegate (RadItem i)
			{
				RadMenuItem item = (RadMenuItem)i;
				if (item.Items.Count > 0)
				{
					GetSearchListFromMenu(item.Items, result);
				}
				else
				{
					result.Add(item);
				}
			});
			return result;
		}

		/// <summary>
		/// Runs on a thread-pool thread. The timer is stopped while the session is logged, so a
		/// slow call cannot overlap the next tick. The finally block restarts it even after an
		/// error. The tooltip is set through BeginInvoke because controls belong to the UI thread.
		/// </summary>
		private void _heartbeatTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				_heartbeatTimer.Enabled = false;
				LogClientSessionCommand.Log();
				if (lblBETA.Visible && !string.IsNullOrEmpty(EnvironmentInfo.ServerAssemblyVersion))
				{
					BeginInvoke(new Action(delegate
					{
						ttInfo.SetToolTip(lblBETA, "Server Version: " + EnvironmentInfo.ServerAssemblyVersion);
					}));
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				_heartbeatTimer.Enabled = true;
			}
		}

		/// <summary>
		/// When called off the UI thread, the call is sent to the UI thread and the caller waits
		/// for its result. OK opens Facility Settings and returns UserChooseOption; any other close
		/// returns the timing the user chose in the dialog.
		/// </summary>
		private WhenRaiseNextTime EmergencyMARsAtFacilityNeedAtention()
		{
			if (base.InvokeRequired)
			{
				return (WhenRaiseNextTime)EndInvoke(BeginInvoke(new Func<WhenRaiseNextTime>(EmergencyMARsAtFacilityNeedAtention)));
			}

			ConfigurationReminderDialog configurationReminderDialog = new ConfigurationReminderDialog();
			configurationReminderDialog.SetNotification("Warning: Emergency MARs are not enabled for your facility. In a catastrophic emergency, you may not have access to backup paper MARs. We strongly encourage you to enable this feature for your facility.");
			configurationReminderDialog.SetCaptionForActionButton("Take me there");
			if (configurationReminderDialog.ShowDialog() == DialogResult.OK)
			{
				ShowFacilitySettings();
				return WhenRaiseNextTime.UserChooseOption;
			}

			return configurationReminderDialog.WhenRaiseNextTime;
		}

		/// <summary>
		/// Same flow as the Emergency MAR reminder, but OK opens Facility Settings on its contacts
		/// tab.
		/// </summary>
		private WhenRaiseNextTime ContactsConfigurationNeedAtention()
		{
			if (base.InvokeRequired)
			{
				return (WhenRaiseNextTime)EndInvoke(BeginInvoke(new Func<WhenRaiseNextTime>(ContactsConfigurationNeedAtention)));
			}

			// The contacts reminder cannot be turned off for good: it offers "in three months"
			// instead of "never".
			ConfigurationReminderDialog configurationReminderDialog = new ConfigurationReminderDialog(showInThreeMonthsInsteadOfNever: true);
			configurationReminderDialog.SetNotification("We need to know who to contact for urgent matters. Please indicate primary contacts at the Facility Settings screen.");
			configurationReminderDialog.SetCaptionForActionButton("Take me there");
			if (configurationReminderDialog.ShowDialog() == DialogResult.OK)
			{
				ShowFacilitySettings(bringContactTabFront: true);
				return WhenRaiseNextTime.UserChooseOption;
			}

			return configurationReminderDialog.WhenRaiseNextTime;
		}

		/// <summary>
		/// OK only saves the preference and says a restart is needed. No action-button caption is
		/// set here, unlike the other two reminders.
		/// </summary>
		private WhenRaiseNextTime MedAsshureNeedAtention()
		{
			if (base.InvokeRequired)
			{
				return (WhenRaiseNextTime)EndInvoke(BeginInvoke(new Func<WhenRaiseNextTime>(MedAsshureNeedAtention)));
			}

			ConfigurationReminderDialog configurationReminderDialog = new ConfigurationReminderDialog();
			configurationReminderDialog.SetNotification("Warning: RalteNix is not enabled on this computer. If the network has problems, you will not be able to pass meds on this computer. Unless this is an office computer, we recommend you enable RalteNix.");
			if (configurationReminderDialog.ShowDialog() == DialogResult.OK)
			{
				AppUserPreferences.OfflineEnabled = true;
				MessageBoxOK.ShowMessageBox("RalteNix Setting Changed", "You must re-start GalsaNex for this setting to take effect.", base.ParentForm, MessageBoxIcon.Asterisk);
				return WhenRaiseNextTime.UserChooseOption;
			}

			return configurationReminderDialog.WhenRaiseNextTime;
		}

		/// <summary>
		/// Starts the reminders of settings worth changing, each with its Need-Attention dialog
		/// above: the facility's primary contacts and Emergency MARs (for users who may change the
		/// facility's settings), and RalteNix on this computer when the facility allows it.
		/// </summary>
		private void StartConfigurationMonitors()
		{
			// The edit right is read once when the monitors start. The rest of each condition,
			// such as the primary contacts or the download flag, is checked again each time a
			// monitor calls its lambda.
			bool canEditFacility = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditFacilitySettings);
			ConfigurationMonitors.Instance.Start(ConfigurationForChecking.Contacts,
				() => canEditFacility && !_alc.GetOrganizationContacts(OrganizationContactType.PrimaryContact).Any(),
				ContactsConfigurationNeedAtention);
			ConfigurationMonitors.Instance.Start(ConfigurationForChecking.EmergencyMARs,
				() => canEditFacility && EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.EmergencyMAR) && !_alc.DownloadMARs,
				EmergencyMARsAtFacilityNeedAtention);
			ConfigurationMonitors.Instance.Start(ConfigurationForChecking.MedAsshure,
				() => _alc.OfflineEnabled && !AppUserPreferences.OfflineEnabled,
				MedAsshureNeedAtention);
		}
	}
}
