/*
 * Runs the main window's event-driven glue. Keystrokes are read as barcode scans and raised to
 * listeners, and monitor events update the alerts button. On load the form logs in and fills the
 * reports menu on a background task, and closing it confirms the exit and shuts the monitors down.
 * Menu clicks switch the form's main area to management, configuration and report controls.
 * Monitor callbacks can arrive off the UI thread, so each handler first re-posts itself to the
 * form with BeginInvoke and only touches controls once it is on the UI thread.
 */
using DortaRex.GalsaNex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using System.Threading.Tasks;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using System.Threading;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.UserControls;
using System.Web;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Deployment;
using DortaRex.GalsaNex.Objects.Commands;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Text.RegularExpressions;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Properties;
using Message = System.Windows.Forms.Message;
using Task = System.Threading.Tasks.Task;
using DortaRex.GalsaNex.Objects.Messaging;

namespace DortaRex.GalsaNex.Forms
{
  public partial class MainForm : ShapedForm, IItemScannedEventReceiver
  {
    #region Alert Methods

    /// <summary>
    /// Refreshes the alerts button from the current reminder counts, with no error to show.
    /// </summary>
    private void ToggleRemindersButton()
    {
      ToggleRemindersButton(null);
    }

    /// <summary>
    /// Puts either an alert count or an error marker on the alerts bubble. A non-null exception
    /// shows the error state and its message in the tooltip, and skips the counts entirely.
    /// </summary>
    private void ToggleRemindersButton(Exception ex)
    {
      if (ex == null)
      {
        // Due medication reminders set the red numbered bubble; bowel and stock-check alerts only
        // produce a yellow "i" marker.
        var igiveAlerts = (int)ReminderMonitor.CurrentReminders?.TriggeredRemindersCount;
        var bowelAlerts = ReminderMonitor.CurrentReminders.BowelAlertsCount;
        // Stock-check alerts count only when the patient stock check feature is on, so with it off
        // they never affect the bubble or the total.
        var stockHealthAlerts = EnvironmentInfo.FeatureList.PatientStockCheckAlerts ? ReminderMonitor.CurrentReminders.StockCheckAlertsCount : 0;
        // The total is used only to decide whether to close an open reminders dialog. For example
        // 0 + 2 + 0 keeps it open even though no item is due.
        var totalAlerts = igiveAlerts + bowelAlerts + stockHealthAlerts;

        // The branches are ordered by priority, so only one kind of alert shows. With 3 items due
        // and 5 bowel alerts, the bubble reads "3" in red and the bowel count is not shown.
        if (igiveAlerts > 0)
        {
          // The number is hidden when med alert bubbles are disabled, but the red colour and
          // tooltip are still set.
          btnMedAlerts.BubbleText = igiveAlerts > 0 && !ControlsCommon.DisableMedAlertBubbles ? igiveAlerts.ToString() : string.Empty;
          btnMedAlerts.BubbleBackgroundColor = Color.Red;
          btnMedAlerts.BubbleTextColor = Color.White;
          ttInfo.SetToolTip(btnMedAlerts, $@"{igiveAlerts} Items need to be given.{Environment.NewLine}Click to view Alerts");
        }
        else if (bowelAlerts > 0)
        {
          btnMedAlerts.BubbleText = "i";
          btnMedAlerts.BubbleBackgroundColor = Color.Yellow;
          btnMedAlerts.BubbleTextColor = Color.DimGray;
          ttInfo.SetToolTip(btnMedAlerts, $@"{bowelAlerts} Residents have not had any recent bowel health entries");
        }
        else if (stockHealthAlerts > 0)
        {
          btnMedAlerts.BubbleText = "i";
          btnMedAlerts.BubbleBackgroundColor = Color.Yellow;
          btnMedAlerts.BubbleTextColor = Color.DimGray;
          ttInfo.SetToolTip(btnMedAlerts, $@"{stockHealthAlerts} Residents have overdue stock checks");
        }
        else
        {
          btnMedAlerts.BubbleText = string.Empty;
          ttInfo.SetToolTip(btnMedAlerts, @"Click to view Alerts");
        }

        // Once nothing is left to alert on, an open reminders dialog is closed so it doesn't sit
        // empty.
        if (totalAlerts == 0 && RemindersDlg.CurrentInstance.Visible)
        {
          RemindersDlg.CurrentInstance.Close();
        }
      }
      else
      {
        // Error path: the bubble shows the error marker and the tooltip carries the exception
        // message.
        btnMedAlerts.BubbleText = BUBBLE_TEXT_ERROR;
        ttInfo.SetToolTip(btnMedAlerts, @"Error retrieving Alerts: " + Environment.NewLine + ex.Message);
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Opens the notification center in the main area, optionally on its rules tab.
    /// </summary>
    public void ShowNotificationManager(bool showRules = false)
    {
      // TryChangeTab returning false means the switch was refused, so nothing is built or shown.
      if (!TryChangeTab(typeof(NotificationCenter))) return;

      try
      {
        Cursor = Cursors.WaitCursor;

        NotificationCenter control = new NotificationCenter(EnvironmentInfo.CurrentFacility);
        ShowControl(control);
        // Each new control is subscribed to the form's ChangeTab event so it can react when
        // another tab is requested.
        this.ChangeTab += control.Requesting_ChangeTab;
        // The rules tab is selected only after the control has been shown.
        if (showRules)
          control.DisplayRulesTab();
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

    /// <summary>
    /// Same pattern as the notification manager: gate on the tab switch, build the control, show
    /// it, and report any exception with the wait cursor always reset.
    /// </summary>
    private void ShowTaskCenter()
    {
      if (!TryChangeTab(typeof(TaskCenter))) return;

      try
      {
        Cursor = Cursors.WaitCursor;

        TaskCenter control = new TaskCenter();
        ShowControl(control);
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

    /// <summary>
    /// Shows the deployment control using the same tab-gated, wait-cursor pattern.
    /// </summary>
    private void ShowDeploymentManager()
    {
      if (!TryChangeTab(typeof(DeploymentControl))) return;

      try
      {
        Cursor = Cursors.WaitCursor;

        DeploymentControl control = new DeploymentControl();
        ShowControl(control);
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

    /// <summary>
    /// Raises the scanned barcode to listeners in two stages. Handlers of ItemScannedFirst get a
    /// ref flag, and setting it stops the ordinary ItemScanned event from firing.
    /// </summary>
    private void OnItemScanned()
    {
      var handled = false;

      Trace.WriteLine($"Barcode Scanned: {barCodeString}");

      ItemScannedFirst?.Invoke(this, new ScannedItemEventArgs(barCodeString), ref handled);
      if (!handled)
        ItemScanned?.Invoke(this, new ScannedItemEventArgs(barCodeString));

      // The buffer is cleared after dispatch, so the next scan starts from empty even if a handler
      // throws nothing back.
      barCodeString = string.Empty;
    }

    /// <summary>
    /// Returns the text between the first '|' and the last '~' of the code, or an empty string when
    /// no such pair exists.
    /// </summary>
    public static string MatchBarCode(string code)
    {
      // The pattern is greedy with lookarounds. "x|AB~C~" yields "AB~C", because the match runs to
      // the last '~' and neither delimiter is included.
      Regex regexExample = new Regex(@"(?<=\|).*(?=~)");
      return regexExample.Match(code).Value;
    }

    /// <summary>
    /// A Return key is swallowed when at least 3 characters are buffered in the barcode helper.
    /// This keeps the scanner's trailing carriage return from activating a default button or
    /// control.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // With fewer than 3 buffered characters, Return is treated as a normal key press and passed
      // on.
      if (keyData == Keys.Return && _barcodeHelper.Buffer.Length >= 3)
      {
        System.Diagnostics.Trace.WriteLine($"<CR> stripped from barcode");
        _barcodeHelper.Cleanup();
        return true;
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
    }

    /// <summary>
    /// Every previewed message goes through barcode detection first. The result is ignored here, so
    /// the key still reaches the normal preview chain.
    /// </summary>
    protected override bool ProcessKeyPreview(ref Message m)
    {
      HandleKeyPreview(m);
      return base.ProcessKeyPreview(ref m);
    }

    /// <summary>
    /// Only WM_CHAR messages carry typed characters. The character code is taken from WParam and
    /// fed to the barcode parser.
    /// </summary>
    public bool HandleKeyPreview(Message m)
    {
      const int WM_CHAR = 0x0102;

      // Mono's ComboBox previews a key and then hands it to its inner text box, which previews it
      // again: that second copy is not counted.
      if (m.Msg == WM_CHAR && !(Control.FromHandle(m.HWnd)?.Parent is ComboBox))
      {
        // WParam is narrowed to a char, so only the low 16 bits of the character code are kept.
        var key = (char) (int) m.WParam;
        return HandleKeyPress(key, false);
      }

      return false;
    }

    /// <summary>
    /// Builds barcodes framed as '|' ... '~' from single key presses. It returns true when the key
    /// should be swallowed because it completed a framed code or ended a long enough buffered scan.
    /// </summary>
    public bool HandleKeyPress(char keyChar, bool keyUpHandled)
    {
      // When a key-up path has already handled the key, letters are left alone and never enter the
      // barcode buffer.
      if (keyUpHandled)
      {
        if((keyChar >= 'A' && keyChar <= 'Z') || (keyChar >= 'a' && keyChar <= 'z')) return false;
      }

      //Combined Code Start: ^|BARCODE|BARCODE~_^|PROPERBARCODE~_ VALIDATECODE
      if (keyChar == '~')
      {
        // A '~' closes the frame. If anything came before it, the text between '|' and '~' is
        // extracted and raised as a scan, and the '~' is swallowed.
        barCodeString += keyChar.ToString();
        if (barCodeString.Length > 1)
        {
          // The helper is cleared before and after raising, so its buffered copy of the same keys
          // can't produce a second scan.
          barCodeString = MatchBarCode(barCodeString);
          _barcodeHelper.Clear();
          OnItemScanned();
          _barcodeHelper.Clear();
          return true;
        }
        // A '~' with nothing before it is not a barcode; the buffer is reset and the key passes
        // through.
        barCodeString = "";
        return false;
      }
      else if (keyChar == '|' && _barcodeHelper.Length==0)
        barCodeString = "";

      // A '|' seen while the helper buffer is empty has just restarted barCodeString. Framed input
      // (starting with '|') stays out of the helper, and every other key goes to the helper's own
      // scan detection.
      barCodeString += keyChar.ToString();
      if (barCodeString[0] != '|')
        _barcodeHelper.AddKey(keyChar);

      System.Diagnostics.Trace.WriteLine($"Scan:{keyChar}{DateTime.Now.Millisecond.ToString(" 0000")}");

      // A carriage return after at least 5 buffered helper characters is swallowed as the end of a
      // scan; shorter input lets it through as a normal Enter.
      if (keyChar == '\r' && _barcodeHelper.Buffer.Length >= 5)
        return true;

      return false;
    }

    /// <summary>
    /// Receives a scan completed by the barcode helper. The helper may call from another thread, so
    /// the call is re-posted onto the UI thread before the buffer is set and listeners are raised.
    /// </summary>
    void _barcodeHelper_ScanCompleted(object sender, string barcode)
    {
      if (this.InvokeRequired)
      {
        // BeginInvoke queues the call and returns at once, so the helper's thread is never blocked
        // waiting for the UI.
        this.BeginInvoke(new BarCodeHelper.ScanCompletedEventHandler(_barcodeHelper_ScanCompleted), new object[] {sender, barcode});
        return;
      }

      // The complete barcode replaces whatever partial text was in barCodeString, and
      // OnItemScanned clears it again after dispatch.
      barCodeString = barcode;
      OnItemScanned();
    }

    /// <summary>
    /// New messages always update the messages button through BeginInvoke, whatever thread raised
    /// the event.
    /// </summary>
    private void MessagingEventHub_NewMessages(object sender, EventArgs e)
    {
      var del = new ShowMessagesDelegate(ToggleMessagesButton);
      this.BeginInvoke(del);
    }

    /// <summary>
    /// Off the UI thread this re-posts as the refresh handler, which refreshes the same alerts
    /// button.
    /// </summary>
    private void ReminderEventHub_ReminderCleared(object sender, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new EventHandler(ReminderEventHub_RemindersRefreshed));
        return;
      }
      ToggleRemindersButton();
    }

    /// <summary>
    /// Marshals to the UI thread and refreshes the alerts button after reminders are cleared.
    /// </summary>
    private void ReminderEventHub_RemindersCleared(object sender, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        var del = new ShowRemindersDelegate(ToggleRemindersButton);
        this.BeginInvoke(del);
        return;
      }
      ToggleRemindersButton();
    }

    /// <summary>
    /// A newly triggered reminder opens the reminders view automatically, but only for facility
    /// users who have enabled auto-show. The button is refreshed in every case.
    /// </summary>
    private void ReminderEventHub_ReminderTriggered(object sender, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new EventHandler(ReminderEventHub_ReminderTriggered));
        return;
      }
      if (UserIdentity.LoggedInUser.IsFacilityUser && AppUserPreferences.AutoShowAlerts)
      {
        ShowReminders();
      }

      ToggleRemindersButton();
    }

    /// <summary>
    /// Marshals to the UI thread and redraws the alerts button with the refreshed counts.
    /// </summary>
    private void ReminderEventHub_RemindersRefreshed(object sender, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new EventHandler(ReminderEventHub_RemindersRefreshed));
        return;
      }
      ToggleRemindersButton();
    }

    /// <summary>
    /// Startup sequence: show the build label, log in, start configuration monitors and size the
    /// window. Any failure is logged and ends the application.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
      try
      {
        this.lblBETA.Text = "";
        if (!string.IsNullOrEmpty(EnvironmentInfo.ApplicationBuildTag))
        {
          this.lblBETA.Text = EnvironmentInfo.ApplicationBuildTag + " " + EnvironmentInfo.ApplicationVersion;
        }
        // The build label is visible only when a build tag exists, and it shows the tag with the
        // version.
        this.lblBETA.Visible = !string.IsNullOrEmpty(this.lblBETA.Text);

        // CurrentInstance is set before Login so code run during login can reach this form.
        CurrentInstance = this;
        Login();
        // The monitors start only when _alc is set after login, so a login that leaves it null
        // starts no monitors.
        if (_alc != null)
          StartConfigurationMonitors();

        // Small screens force maximising. A 1024x768 working area maximises because its width is
        // under 1200, while 1366x768 maximises only if the user preference asks for it.
        if (AppUserPreferences.MaximizeWindow || (Screen.PrimaryScreen.WorkingArea.Height < 750 || Screen.PrimaryScreen.WorkingArea.Width < 1200 )) WindowState = FormWindowState.Maximized;

        //HACK...having menus loaded queued up updates the UI, hack needed so patient check-in dialog doesn't act like it's launching
        //from within the menu
        Application.DoEvents();
      }
      catch (Exception ex)
      {
        // The failure is logged before the dialog, so it is recorded even if the user exits
        // straight away.
        ExceptionLoggingCommand.LogException(ex, Thread.CurrentThread);
        ErrorInfo errInfo = new ErrorInfo(ex);
        string exMsg = ExceptionLoggingCommand.GetExceptionTitle(errInfo, false);
        // Full details are added to the message only when a build tag is present; otherwise only
        // the title is shown.
        var details = string.IsNullOrWhiteSpace(EnvironmentInfo.ApplicationBuildTag) ? "" : ExceptionLoggingCommand.GetExceptionDetails(errInfo, Thread.CurrentThread);
        if (
            MessageBox.Show(
                            @"Application failed to start with the following error:" + "\r\n\r\n" + exMsg + "\r\n" + details + "\r\n\r\nClick OK to exit or Cancel to start the diagnostic utility.",
                            @"Fatal Error",
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Error) == DialogResult.Cancel)
        {
          var dialog = new DiagnosticsDialog();
          dialog.ShowDialog();
        }
        // The application exits whichever button is chosen, after the diagnostic utility if Cancel
        // was picked.
        Application.Exit();
      }
    }

    private void CheckForSingleInstance()
    {
      if (AppUserPreferences.SingleProgramInstance)
      {
        var instances = System.Diagnostics.Process.GetProcessesByName(
                                                                      System.Diagnostics.Process.GetCurrentProcess().ProcessName
                                                                     );
      }
    }

    /// <summary>
    /// Rebuilds the reports menu. Reports are fetched and filtered on a background task, and the
    /// menu items are created on the UI thread.
    /// </summary>
    private void LoadReports()
    {
      // The menu is cleared at once, so it stays empty until the task has filled it.
      this.mnuReports.Items.Clear();
      // The task is created unstarted so the fault continuation can be attached before it runs.
      _reportLoadingTask = new Task(
                                    () =>
                                    {
                                      // Corporate organisations fetch both facility and corporate
                                      // reports directly; others use the cached facility report
                                      // list.
                                      var reportList = EnvironmentInfo.CurrentOrganization is Corporate
                                                         ? ReportList.Get(true, ReportList.ReportScope.Facility, ReportList.ReportScope.Corporate)
                                                         : DataCache.GetReports(ReportList.ReportScope.Facility);

                                      var reports = GetValidReports(reportList);                                    

                                      // The menu is built on the UI thread. EndInvoke waits, so the
                                      // trace that follows runs only after the menu is filled (Mono's
                                      // Invoke runs it here while the form's handle is being made).
                                      this.EndInvoke(this.BeginInvoke(
                                                  new System.Action(
                                                                    () =>
                                                                    {
                                                                      CreateMenuForReports(reports);
                                                                      AppConfig.Trace(2, "Finished filling reports menu.");
                                                                    }
                                                                   )
                                                 ));

                                      AppConfig.Trace(2, "Loading reports task finished.");
                                    }
                                   );

      // The continuation runs only when the task faults and just logs the exception; a successful
      // load has no follow-up.
      _reportLoadingTask.ContinueWith(f => ExceptionLoggingCommand.LogException(f.Exception, Thread.CurrentThread), TaskContinuationOptions.OnlyOnFaulted);
      _reportLoadingTask.Start();
      AppConfig.Trace(2, "Start loading reports task.");
    }

    /// <summary>
    /// Records the client session on a background task. Any failure is swallowed, so logging can't
    /// interrupt the user.
    /// </summary>
    private void LogSessionOnBackgroundThread()
    {
      new Task(() =>
               {
                 try
                 {
                   LogClientSessionCommand.Log();
                 }
                 catch (Exception)
                 {
                   //suppress exceptions, this is non-critical
                 }
               }).Start();
    }

    /// <summary>
    /// Builds one menu item per report the logged-in user may run, grouping reports that share a
    /// group name under a submenu. A separator and the quick-print 911 item are appended last.
    /// </summary>
    private void CreateMenuForReports(List<ReportInfo> reports)
    {
      var facility = EnvironmentInfo.CurrentFacility;
      var lockBehavior = facility.BehaviorEnabled;

      Dictionary<string, RadMenuItem> subGroups = new Dictionary<string, RadMenuItem>();

      UserIdentity loggedInUser = UserIdentity.LoggedInUser;

      // With no logged-in user the method returns before adding anything, so the menu stays empty
      // and has no 911 entry.
      if (loggedInUser == null) return;

      foreach (var report in reports)
      {
        if (!loggedInUser.IsReportAllowed(report)) continue;
        // Reports whose names start with "BEHAVIOR" are skipped unless the facility has behavior
        // enabled.
        if (lockBehavior || !report.Name.StartsWith("BEHAVIOR"))
        {
          var repLabel = report.Title;

          RadMenuItem repItem = new RadMenuItem(repLabel);
          repItem.Tag = report;
          repItem.BorderThickness = new System.Windows.Forms.Padding(1);
          repItem.Class = "RadMenuItem";
          repItem.DescriptionText = "";
          repItem.IsMainMenuItem = false;
          repItem.TextImageRelation = TextImageRelation.ImageBeforeText;
          repItem.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
          repItem.ToolTipText = report.Description;
          // New reports get a "new" icon. Changed reports get a "changed" icon and their change
          // description replaces the normal tooltip.
          if(report.Status == ReportStatus.New)
          {
            repItem.Image = Properties.Resources.ReportItemNew;
          } 
          else if(report.Status == ReportStatus.Changed)
          {
            repItem.Image = Properties.Resources.ReportItemChanged;
            repItem.ToolTipText = report.ChangedDescription;
          }
          repItem.Click += ReportMenu_Click;

          // A group's submenu is created on the first report naming it and reused after that. It
          // sits in the menu at the position of that first report, and later reports in the group
          // nest inside it.
          if (!string.IsNullOrEmpty(report.GroupName))
          {
            RadMenuItem subGroup = null;
            if (subGroups.ContainsKey(report.GroupName))
            {
              subGroup = subGroups[report.GroupName];
            }
            else
            {
              subGroup = new RadMenuItem(report.GroupName);
              subGroup.BorderThickness = new System.Windows.Forms.Padding(1);
              subGroup.Class = "RadMenuItem";
              subGroup.DescriptionText = "";
              subGroup.IsMainMenuItem = false;
              subGroup.TextImageRelation = TextImageRelation.ImageBeforeText;
              subGroup.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
              subGroups.Add(report.GroupName, subGroup);
              this.mnuReports.Items.Add(subGroup);
            }
            subGroup.Items.Add(repItem);
          }
          else
          {
            this.mnuReports.Items.Add(repItem);
          }
        }
      }
      // The separator and 911 item are added after all reports, so they always end the menu.
      RadMenuSeparatorItem itemSep = new RadMenuSeparatorItem();
      this.mnuReports.Items.Add(itemSep);

      //Localize the menu item
      mnuQuickPrint911.Text = Glossary.ApplyGlossary(mnuQuickPrint911.Text);
      // The 911 item is enabled or disabled to follow whether the 911 reports are enabled.
      mnuQuickPrint911.Enabled = ReportsUsedFor911.Enabled;
      this.mnuReports.Items.Add(mnuQuickPrint911);
    }

    /// <summary>
    /// Collects facility feature flags into a display filter and returns the reports the filter
    /// allows.
    /// </summary>
    private List<ReportInfo> GetValidReports(ReportList allReports)
    {
      var filter = new ReportDisplayFilter(allReports);

      var positrac = EnvironmentInfo.CurrentFacility;

      if (positrac.SepTreatments)
        filter.AddFlag(ReportDisplayFilter.AppFlags.SEPTREATMENTS);
      if (positrac.BehaviorEnabled)
        filter.AddFlag(ReportDisplayFilter.AppFlags.BEHAVIOR);
      if (positrac.TrackEmergencySupply)
        filter.AddFlag(ReportDisplayFilter.AppFlags.EMERGENCY_SUPPLY);
      if (positrac.TrackInventory)
        filter.AddFlag(ReportDisplayFilter.AppFlags.INVENTORY);
      // The gatekeeper flag is added when gatekeeper is not disabled, the reverse sense of the
      // other checks.
      if (!positrac.DisableGatekeeper)
        filter.AddFlag(ReportDisplayFilter.AppFlags.GATEKEEPER);
      if (positrac.TrackADL)
        filter.AddFlag(ReportDisplayFilter.AppFlags.ADL);
      if (positrac.ChartingNotesEnabled)
        filter.AddFlag(ReportDisplayFilter.AppFlags.CHARTNOTES);
      if (positrac.EnableOrderRequests)
        filter.AddFlag(ReportDisplayFilter.AppFlags.ORDER_REQUESTS);
      if (positrac.StockItemsEnabled)
        filter.AddFlag(ReportDisplayFilter.AppFlags.STOCK_ITEMS);
      if (positrac.EnableCSManager)
        filter.AddFlag(ReportDisplayFilter.AppFlags.CSM);
      if (positrac.GetUserCanSeeInventoryCount(UserIdentity.LoggedInUser))
        filter.AddFlag(ReportDisplayFilter.AppFlags.INVENTORY_COUNT);
      // add other flags here as needed
      filter.AddFlag("VER_" + positrac.SoftwareLicenseType);
      // The license type, pharmacy, organisation and state flags are prefixed strings, which let
      // reports target specific values such as one pharmacy id.
      filter.AddFlag("PHARM_" + positrac.PharmacyId);
      filter.AddFlag("FACIL_" + positrac.OrganizationId);
      filter.AddFlag("STATE_" + _alc.State);
      return filter.GetFilteredReports();
    }

    private void ReportMenu_Click(object sender, EventArgs e)
    {
      // The Tag was set to the ReportInfo when the item was created, and only report items have
      // this handler.
      ReportInfo reportInfo = (ReportInfo)((RadMenuItem)sender).Tag;
      ShowReport(reportInfo);
    }

    /// <summary>
    /// Reapplies the tooltip fix to both tooltip components whenever the pointer enters a control
    /// that uses them.
    /// </summary>
    private void ToolTip_MouseEnter(object sender, EventArgs e)
    {
      DortaRex.GalsaNex.Controls.BaseControls.Base.FixToolTip(ttMain);
      DortaRex.GalsaNex.Controls.BaseControls.Base.FixToolTip(ttInfo);
    }

    #endregion Private Methods

    #region Form Event Handlers

    /// <summary>
    /// The home view is shown between two DoEvents calls, then an update check starts in the
    /// background if auto-update is enabled.
    /// </summary>
    private void MainForm_Shown(object sender, EventArgs e)
    {
      //HACK...Telerik controls sometimes don't refresh correctly until after the form has loaded without these
      Application.DoEvents();
      ShowHome();
      Application.DoEvents();

      if (autoUpdateControl1.Enabled)
      {
        autoUpdateControl1.CheckForUpdatesAsync();
      }
    }

    /// <summary>
    /// Decides whether the window may close and, if so, shuts down the monitors and the process.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The exit is confirmed only when the user closes the window and has not turned the prompt
      // off; closes from code or Windows never prompt.
      bool confirmExit = (e.CloseReason == CloseReason.UserClosing) && !AppUserPreferences.DisableExitConfirmationPrompt;

      // The maximised state is saved on every close attempt, including ones that end up cancelled.
      AppUserPreferences.MaximizeWindow = WindowState == FormWindowState.Maximized;

      // The flag is set once exit is agreed. Application.Exit raises this event again, and the
      // flag keeps that second call from prompting or shutting down twice.
      if (!_formaAlreadyClosing)
      {
        // If no user is logged in, or no confirmation is needed, the app exits without asking.
        var shouldExitApp = !_loggedIn || !confirmExit;
        if (!shouldExitApp)
        {
          // While offline with unsynced changes, the user gets a warning to log in later instead
          // of the usual question, and OK means exit.
          if (OfflineMonitor.CurrentlyOffline && OfflineMonitor.CurrentMonitor.PendingUpdatesCount > 0)
          {
            var warningText = "Please login again once your internet connection is restored to sync your data.";

            shouldExitApp = MessageBoxOK.ShowMessageBoxWithResult("Warning", warningText, this, MessageBoxIcon.Warning, 500, 200) == DialogResult.OK;
          }
          else
          {
            string confirmExitMessage = @"Are you sure you want to close $(GalsaNex) now?";
            shouldExitApp = MessageBoxYesNo.ShowMessageBox("Ready to shutdown", confirmExitMessage, this, MessageBoxIcon.Question) == DialogResult.Yes;
          }
        }
        // Cancelling the close keeps the window open whenever the user declined.
        e.Cancel = !shouldExitApp;

        //need to prevent currently annoying form closing bug
        _formaAlreadyClosing = shouldExitApp;

        // Shutdown order: stop reminders, updates, messaging and activity logging, then reset the
        // local database connection before any offline sync runs.
        if (shouldExitApp)
        {
          ReminderMonitor.Stop();
          autoUpdateControl1.Enabled = false;
          MessagingMonitor.Stop();
          Objects.Business.UserDataAccessActivity.UserActivityLogger.Stop();
          DBMgr.ResetMSSQLCEConnection();

          // Pending offline updates are offered for sync with the main window hidden, unless
          // offline syncing is paused.
          if (OfflineMonitor.OfflineEnabled && OfflineMonitor.CurrentMonitor.PendingUpdatesCount > 0 && !OfflineMonitor.CurrentMonitor.Paused)
          {
            var syncPrompt = new OfflineSyncPrompt();
            Hide();
            syncPrompt.ShowDialog(OfflineMonitor.CurrentMonitor.PendingUpdatesCount, this);
          }

          SpecialLogEntry("CLOSING APPLICATION");
          Application.Exit();
          // The process is killed after Application.Exit, so it ends even if other threads or
          // windows are still alive.
          System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
      }
    }

    #endregion Form Event Handlers

    #region Navigation Menu Event Handlers

    private void HomeMenuItem_Click(object sender, EventArgs e)
    {
      ShowHome();
    }

    /// <summary>
    /// Snapshots the three cart selections and opens client configuration. The home view is
    /// reloaded only if any cart changed, since home shows data for those carts.
    /// </summary>
    private void ConfigMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        Guid cartGuid = AppUserPreferences.CartGuid;
        Guid treatmentGuid = AppUserPreferences.TreatmentCartGuid;
        Guid adlCartGuid = AppUserPreferences.ADLCartGuid;

        ShowClientConfiguration();

        if (cartGuid != AppUserPreferences.CartGuid ||
            treatmentGuid != AppUserPreferences.TreatmentCartGuid ||
            adlCartGuid != AppUserPreferences.ADLCartGuid
          ) ShowHome();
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

    /// <summary>
    /// Shows the info orders admin control, but only if the order library feature check passes.
    /// </summary>
    private void InfoOrdersClick(object sender, EventArgs e)
    {
      if (featureGUI1.CheckFeature(FeatureItemEnum.OrderLibrary, this))
      {
        try
        {
          Cursor = Cursors.WaitCursor;

          AdminInfoOrdersControl control = new AdminInfoOrdersControl();
          ShowControl(control);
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

    /// <summary>
    /// Shows the order templates admin for the Order category, gated by the same order library
    /// feature check.
    /// </summary>
    private void OrdersLibraryClick(object sender, EventArgs e)
    {
      if (featureGUI1.CheckFeature(FeatureItemEnum.OrderLibrary, this))
      {
        try
        {
          Cursor = Cursors.WaitCursor;

          AdminOrderTemplatesControl control = new AdminOrderTemplatesControl(OrderTemplateCategoryGroup.Order);
          ShowControl(control);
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

    private void UsersMaintMenuItem_Click(object sender, EventArgs e)
    {
      ShowUsersManagement();
    }

    private void MessageCenterMenuItem_Click(object sender, EventArgs e)
    {
      ShowMessageManager();
    }

    private void manageResidentsMenuItem_Click(object sender, EventArgs e)
    {
      ShowPatientManagement();
    }

    private void manageOrdersMenuItem_Click(object sender, EventArgs e)
    {
      ShowTreatmentManagement();
    }

    private void mnuPatientCycleChangeover_Click(object sender, EventArgs e)
    {
      ShowPatientCycleChangeover();
    }

    private void DestroyMedsMenuItem_Click(object sender, EventArgs e)
    {
      ShowMedDestruction();
    }

    private void MARReportMenuItem_Click(object sender, EventArgs e)
    {
      showMARReport();
    }

    private void mnuQuickPrint911_Click(object sender, EventArgs e)
    {
      QuickPrint911Dlg.PrintReportsForSomePatient(this);
    }

    #endregion Navigation Menu Event Handlers
  }
}
