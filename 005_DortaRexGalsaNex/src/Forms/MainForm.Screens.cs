/*
 * Switches the main form's content area between screens and opens report windows. Each screen
 * method first calls TryChangeTab with the target control type and stops if it returns false. It
 * then sets the wait cursor, builds the control and hands it to ShowControl, which swaps it into
 * ContentPanel behind a temporary curtain panel. Errors go to ExceptionDialog, and the cursor is
 * reset in a finally block. Cart-dependent work can call CheckForCartSelected, which may open
 * ShowClientConfiguration to save new cart choices in AppUserPreferences before the home screen is
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlServerCe;
using System.Diagnostics;
using DortaRex.GalsaNex.Objects;
using System.Data.Common;

using System.Xml.Serialization;
using System.Xml.Schema;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Admin;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Offline;
using System.Net.Http;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using System.Collections.Generic;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Cycle;
using DortaRex.GalsaNex.UserControls;
using Newtonsoft.Json.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI.Localization;
using ManageUsers = DortaRex.GalsaNex.UserControls.ManageUsers;
using DortaRex.GalsaNex.Controls.Localization;
namespace DortaRex.GalsaNex.Forms
{
    /// <summary>
    /// Main Form
    /// </summary>
    public partial class MainForm : ShapedForm, IItemScannedEventReceiver
    {
        /// <summary>
        /// Returns true when the requested cart group has a cart, or needs none. Treatment and ADL
        /// count only when the facility enables separate treatment carts or ADL carts. For example,
        /// Treatment with SepTreatmentCart off skips the prompt and returns true.
        /// </summary>
        private bool CheckForCartSelected(DortaRex.GalsaNex.Objects.Business.Facility.CartGroup cartGroup)
        {
            // An empty Guid in AppUserPreferences means no cart of that kind is selected. Only the
            // clause matching cartGroup can be true.
            if ((AppUserPreferences.CartGuid == Guid.Empty && cartGroup == CartGroup.Med)
                || (this._alc.SepTreatmentCart && AppUserPreferences.TreatmentCartGuid == Guid.Empty && cartGroup == CartGroup.Treatment)
                || (this._alc.ADLCartsEnabled && AppUserPreferences.ADLCartGuid == Guid.Empty && cartGroup == CartGroup.ADL))
            {
                string messageTitle = Glossary.ApplyGlossary("No $(Cart) Selected");
                string messageText = Glossary.ApplyGlossary("You must select a valid $(Cart) in order to continue.\r\n\r\nClick 'OK' to open the $(Cart) Selection Dialog.");

                // Cancel stops here without opening the configuration dialog, so the caller gets
                // false and should not continue.
                if (MessageBoxOKCancel.ShowMessageBox(messageTitle, messageText, this, MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    return false;
                }

                // Opens the cart dialog; if the user confirms, it writes the new cart Guids into
                // AppUserPreferences before control returns here.
                ShowClientConfiguration();

                // The same test runs again because the user may have cancelled the dialog or left
                // the needed cart empty. Then the caller still gets false.
                if ((AppUserPreferences.CartGuid == Guid.Empty && cartGroup == CartGroup.Med)
                || (this._alc.SepTreatmentCart && AppUserPreferences.TreatmentCartGuid == Guid.Empty && cartGroup == CartGroup.Treatment)
                || (this._alc.ADLCartsEnabled && AppUserPreferences.ADLCartGuid == Guid.Empty && cartGroup == CartGroup.ADL))
                {
                    return false;
                }

                return true;
            }
            else
            {
                return true;
            }
        }
        public void ShowCartManagement()
        {
            // A false result from TryChangeTab leaves the current screen as it is, and nothing is
            // created.
            if (TryChangeTab(typeof(CartManagerControl)) == false) return;
            try
            {
                // The wait cursor is reset in the finally block even when building the control
                // throws.
                this.Cursor = Cursors.WaitCursor;
                CartManagerControl control = new CartManagerControl();
                this.ShowControl(control);
            }
            catch (Exception x)
            {
                // Exceptions are shown to the user, not rethrown, so callers of these Show methods
                // never see them.
                DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }
        public void ShowUnitsOfMeasureManagement()
        {
            if (TryChangeTab(typeof(UnitsOfMeasureControl)) == false) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                UnitsOfMeasureControl control = new UnitsOfMeasureControl();
                this.ShowControl(control);
            }
            catch (Exception x)
            {
                DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }
        public void ShowCustomExceptionsManagement()
        {
            if (TryChangeTab(typeof(CustomExceptionsControl)) == false) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                CustomExceptionsControl control = new CustomExceptionsControl();
                this.ShowControl(control);
            }
            catch (Exception x)
            {
                DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }
        public void ShowMedicationSupplierManagement()
        {
            if (TryChangeTab(typeof(MedicationSupplierControl)) == false) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                MedicationSupplierControl control = new MedicationSupplierControl();
                this.ShowControl(control);
            }
            catch (Exception x)
            {
                DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }
        // SEP/ADL Medication/Treatment/ADL selection
        public static void ShowClientConfiguration()
        {
            try
            {
                // While offline, the user is warned before changing carts. Only a No answer
                // aborts; any other result goes on to the dialog.
                if (OfflineMonitor.CurrentlyOffline)
                {

                    string messageText = "It is not recommended to change the selected $(Cart) while offline.  \r\n" +
                                          "If another computer is already using the cart you are going to select, there could be problems.\r\n\r\n" +
                                          "Continue anyway?";
                    if (MessageBoxOKCancel.ShowMessageBox("Currently Offline", messageText, CurrentInstance,
                                                        DialogResult.Yes, DialogResult.No, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }

                // The dialog opens with the three currently saved cart Guids. The using statement
                // covers the following if statement, so the dialog is disposed after its results
                // are read.
                using (var configDialog = new ConfigDialog(false, false, AppUserPreferences.CartGuid,
                    AppUserPreferences.TreatmentCartGuid, AppUserPreferences.ADLCartGuid) { StartPosition = FormStartPosition.CenterParent })

                if (configDialog.ShowDialog() == DialogResult.OK)
                {
                    // A null selection is stored as Guid.Empty, which CheckForCartSelected treats
                    // as "no cart selected".
                    AppUserPreferences.CartGuid = configDialog.SelectedMedCartGuid.HasValue ? configDialog.SelectedMedCartGuid.Value : Guid.Empty;
                    AppUserPreferences.TreatmentCartGuid = configDialog.SelectedTreatmentCartGuid.HasValue ? configDialog.SelectedTreatmentCartGuid.Value : Guid.Empty;
                    AppUserPreferences.ADLCartGuid = configDialog.SelectedADLCartGuid.HasValue ? configDialog.SelectedADLCartGuid.Value : Guid.Empty;

                    // Reminders are moved to the new carts before the user and cart info and the
                    // home screen are rebuilt, so the refreshed screens match the saved choice.
                    ReminderMonitor.ChangeCart(AppUserPreferences.CartGuid, AppUserPreferences.TreatmentCartGuid, AppUserPreferences.ADLCartGuid);

                    CurrentInstance.PrepareUserAndCartInfo();
                    CurrentInstance.ShowHome(true);
                }
            }
            catch (Exception ex)
            {
                // The owner is null because this method is static and may run without a usable
                // form to anchor the dialog.
                ExceptionDialog.DisplayException(ex, null);
            }
        }

        public void ShowPatientManagement()
        {
            if (!TryChangeTab(typeof(PatientControl))) return;
            // The start time is taken before the try block, so the trace in finally measures
            // failed attempts too.
            DateTime startTime = DateTime.Now;
            try
            {
                // The metric is logged only when the control is shown without an exception; the
                // Trace line in finally always runs.
                var svm = ClientMetrics.StartMetric("ManagePatientsStart", true);
                this.Cursor = Cursors.WaitCursor;

                // The security profile is refreshed before the patient control is built, so the
                // control sees current rights.
                ControlsCommon.RefreshSecurityProfile(true); //refresh signature set.

                var sortorder = GetSortOrderHolder();
                PatientControl control = new PatientControl(this._alc, sortorder);
                // PatientControl is shared with ShowTreatmentManagement. The ShowTreatment string
                // picks the view: "users" here and "orders" there.
                control.ShowTreatment = "users";

                this.ShowControl(control);
                svm.LogElapsed();
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                TimeSpan elapsed = DateTime.Now.Subtract(startTime);
                System.Diagnostics.Trace.WriteLine("Patients displayed: " + elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Builds a holder seeded from the saved patient-list sort order and column. Its
        /// StoreOrderAction writes any new order and column back to AppUserPreferences, so a sort
        /// chosen in one screen is reused the next time a screen built from this holder opens.
        /// </summary>
        private static PatientsControl.SortOrderHolder GetSortOrderHolder()
        {
            return new PatientsControl.SortOrderHolder()
            {
                Order = AppUserPreferences.PatientListSortOrder,
                ColumnIndex = AppUserPreferences.PatientListSortColumn,
                StoreOrderAction = (x, y) =>
                {
                    AppUserPreferences.PatientListSortOrder = x;
                    AppUserPreferences.PatientListSortColumn = y;
                }
            };
        }

        public void ShowUsersManagement()
        {
            if (TryChangeTab(typeof(ManageUsers)) == false) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ManageUsers control = new ManageUsers(this._alc);
                this.ShowControl(control);
            }
            catch (Exception x)
            {
                DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        public void ShowTreatmentManagement()
        {
            // This checks PatientControl, the same type as the patient screen, because the orders
            // view is that same control.
            if (TryChangeTab(typeof(PatientControl)) == false) return;
            try
            {
                var svm = ClientMetrics.StartMetric("ManageOrdersStart", true);
                this.Cursor = Cursors.WaitCursor;

                ControlsCommon.RefreshSecurityProfile(true); //refresh signature set.

                var sortorder = GetSortOrderHolder();
                PatientControl control = new PatientControl(this._alc, sortorder);
                control.ShowTreatment = "orders";

                this.ShowControl(control);
                svm.LogElapsed();
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }
        public void ShowPatientCycleChangeover()
        {
            if (TryChangeTab(typeof(PatientCycleChangeoverControl)) == false) return;
            try
            {
                var svm = ClientMetrics.StartMetric("PatientCycleChangeoverStart", true);
                this.Cursor = Cursors.WaitCursor;

                ControlsCommon.RefreshSecurityProfile(true); //refresh signature set.

                // The changeover control gets only the medication cart Guid, not the treatment or
                // ADL carts.
                PatientCycleChangeoverControl control = new PatientCycleChangeoverControl(this._alc, AppUserPreferences.CartGuid);
                this.ShowControl(control);
                svm.LogElapsed();
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }
        public void ShowMedDestruction()
        {
            if (TryChangeTab(typeof(MedDestructionControl)) == false) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A separate login is required here. The control gets the user returned by the
                // dialog, which may differ from the user logged in to the form.
                using (AccessLoginDialog dialog = new AccessLoginDialog(true, true, false))
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var user = dialog.LoggedInUser;
                    var sortorder = GetSortOrderHolder();
                    MedDestructionControl control = new MedDestructionControl(user, sortorder);
                    // The viewed action is recorded against the facility's GUID and name, not
                    // against a specific record.
                    UserActivityLogger.LogActivity(ScreenNames.MED_DISPOSITION, this._alc.OrganizationGUID, this._alc.Name, ActionCodes.VIEWED);
                    this.ShowControl(control);
                }
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }
        public void showMedDestructReason()
        {
            if (TryChangeTab(typeof(MedDestructionReasonControl)) == false) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                MedDestructionReasonControl mdrc = new MedDestructionReasonControl();
                this.ShowControl(mdrc);
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }
        public void showMedDestructMethod()
        {
            if (TryChangeTab(typeof(MedDestructionMethodControl)) == false) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                MedDestructionMethodControl mdmc = new MedDestructionMethodControl();
                this.ShowControl(mdmc);
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        public void showSuppliers()
        {
            if (TryChangeTab(typeof(MedicationSupplierControl)) == false) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                MedicationSupplierControl msc = new MedicationSupplierControl();
                this.ShowControl(msc);
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }
        public void ShowFacilitySettings(bool bringContactTabFront = false)
        {
            if (TryChangeTab(typeof(ALCSettings)) == false) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ALCSettings control = new ALCSettings();
                control.LoadSettings(this._alc);
                // Saving settings refreshes the menu items, so changes such as ADL tracking show
                // at once.
                control.SettingsSaved += (object sender, EventArgs args) => { UpdateMenuItems(); };
                // With the default false, the settings open on their normal tab. The caller passes
                // true to open on the contacts tab.
                if (bringContactTabFront)
                {
                    control.SetContactsTabVisible();
                }
                this.ShowControl(control);
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Sets menu visibility and text from feature flags and facility settings. When
        /// quickPrintMenuDefaultEnabled is null, the 911 quick-print item follows
        /// ReportsUsedFor911.Enabled; a true or false value overrides that.
        /// </summary>
        private void UpdateMenuItems(bool? quickPrintMenuDefaultEnabled = null)
        {
            // The ADL library appears only when the ADL feature is supported and the current
            // facility tracks ADL. If either is off, it is collapsed.
            miADLLibrary.Visibility = EnvironmentInfo.FeatureList.IsSupported(FeatureItemEnum.ADL) && CurrentInstance.ALC.TrackADL ?
                                      Telerik.WinControls.ElementVisibility.Visible : Telerik.WinControls.ElementVisibility.Collapsed;

            // The JalmeBex branding flag hides the launch-support item and, below, drops the
            // application short name from the help item text.
            mnuHelpLaunchSupport.Visibility = !EnvironmentInfo.FeatureList.JalmeBexBranding ? Telerik.WinControls.ElementVisibility.Visible : Telerik.WinControls.ElementVisibility.Collapsed;
            mnuQuickPrint911.Enabled = quickPrintMenuDefaultEnabled ?? ReportsUsedFor911.Enabled;
            if (EnvironmentInfo.FeatureList.JalmeBexBranding) mnuHelpOnlineSupport.Text = "Help...";
            else mnuHelpOnlineSupport.Text = EnvironmentInfo.FeatureList.ApplicationShortName + " Help...";
        }

        public void ShowBodyLocation()
        {
            if (TryChangeTab(typeof(BodyLocationControl)) == false) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                BodyLocationControl control = new BodyLocationControl();
                this.ShowControl(control);
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        public void ShowReport(DortaRex.GalsaNex.Objects.ReadOnly.ReportInfo report)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // A report the user may not view throws InformationalException. The catch below
                // shows it, so no activity is logged and no viewer opens.
                if (UserIdentity.LoggedInUser.IsReportAllowed(report) == false)
                {
                    throw new InformationalException("Sorry, you are not authorized to view the " + report.Title);
                }

                // The parameters are built for the medication cart saved in AppUserPreferences.
                var parameters = ControlsCommon.GetStandardReportParams(report, AppUserPreferences.CartGuid);

                // Activity and feature use are recorded before the viewer is built, so they are
                // logged even if creating the viewer fails.
                UserActivityLogger.LogActivity(ScreenNames.REPORTS, report.GUID, report.Title, ActionCodes.VIEWED);
                SoftwareFeatureUsage.AddUse(SoftwareFeature.Reports);

                // The viewer is a modeless window owned by this form. The cursor returns to
                // default as soon as it is shown, not when the report finishes loading.
                var reportViewer = new ReportViewer(report.Path, report.Title, parameters, EnvironmentInfo.ReportSettings, report.InInstanceFolder) { Owner = this };
                reportViewer.Show();
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        public void showMARReport()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Passing null for the report means the MAR parameters carry no STARTDATE, ENDDATE
                // or REPORTTITLE.
                MARReportViewer reportViewer = new MARReportViewer(GetDefaultReportParams(null), EnvironmentInfo.ReportSettings);
                reportViewer.Show();
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Builds the report parameter dictionary by name. Each key is added at most once, so
        /// Dictionary.Add cannot throw for a duplicate key.
        /// </summary>
        private Dictionary<string, string> GetDefaultReportParams(ReportInfo report)
        {
            Dictionary<String, String> parameters = new Dictionary<string, string>();
            parameters.Add("ALCID", _alc.OrganizationId.ToString());
            // With a null report, the null-conditional gives null, which never equals 0, so the
            // date is skipped. With a non-null report, STARTDATE is added only when the offset is
            // exactly 0, which gives today's short date.
            if (report?.StartDateOffset == 0)
            {
                parameters.Add("STARTDATE", DateTime.Today.AddDays(report.StartDateOffset).ToShortDateString());
            }
            // ENDDATE follows the same rule as STARTDATE: it is added only for a non-null report
            // whose EndDateOffset is 0.
            if (report?.EndDateOffset == 0)
            {
                parameters.Add("ENDDATE", DateTime.Today.AddDays(report.EndDateOffset).ToShortDateString());
            }
            parameters.Add("CARTGUID", AppUserPreferences.CartGuid.ToString());
            parameters.Add("CURRENTDATETIME", DateTime.Now.ToString());
            if (report != null)
            {
                parameters.Add("REPORTTITLE", report.Title);
            }
            parameters.Add("CONTACTGUID", UserIdentity.LoggedInUser.ContactGUID.ToString());
            // CORPID is added only for corporate users, so reports for other users get no such
            // key.
            if (UserIdentity.LoggedInUser.IsCorporateUser)
            {
                parameters.Add("CORPID", UserIdentity.LoggedInUser.OrganizationId.ToString());
            }
            return parameters;
        }

        private void ShowUserPreference()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                UserPreferences control = new UserPreferences();
                // The control loads the current user before it is placed in the content panel.
                control.LoadCurrentUser();
                this.ShowControl(control);
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, this);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        #region Utility Methods
        /// <summary>
        /// Shows or collapses admin menu items from the logged-in user's rights. Hidden items are
        /// collapsed, not disabled, so they take no space in the menu.
        /// </summary>
        private void ApplyAuthorizationRules()
        {
            UserIdentity user = UserIdentity.LoggedInUser;
            // Manage Users takes either right: ResetPasswords alone opens it to reset passwords only (ManageUsers.SecurityCheck).
            bool userManagementAllowed = user.IsAllowed(global::GalsaNex.Security.SecurityRight.EditUsers) || user.IsAllowed(global::GalsaNex.Security.SecurityRight.ResetPasswords);
            // Settings visibility uses IsAllowedAny over the FacilityAdmin group, not a single
            // right.
            bool facilitySetupAllowed = user.IsAllowedAny(global::GalsaNex.Security.SecurityGroup.FacilityAdmin);
            miSettings.Visibility = facilitySetupAllowed ? ElementVisibility.Visible : ElementVisibility.Collapsed;
            UsersMaintMenuItem.Visibility = userManagementAllowed ? ElementVisibility.Visible : ElementVisibility.Collapsed;
            // The deployment manager item appears only for the GlobalReleaseManager right.
            mnuDeploymentManager.Visibility = user.IsAllowed(global::GalsaNex.Security.SecurityRight.GlobalReleaseManager) ? ElementVisibility.Visible : ElementVisibility.Collapsed;
        }

        /// <summary>
        /// Replaces whatever ContentPanel holds with the given control, filled to the panel. A
        /// curtain panel covers the area while the new control is added, and it is hidden again in
        /// finally.
        /// </summary>
        private void ShowControl(Control control)
        {
            try
            {
                // Layout is suspended while the old children are cleared and the new control is
                // added. ResumeLayout in finally performs one layout pass.
                ContentPanel.SuspendLayout();
                DortaRex.GalsaNex.Controls.BaseControls.Base.ClearChildControls(ContentPanel);

                // Double buffering and Dock.Fill are set before the control is added, so its first
                // layout already fills the panel.
                ControlsCommon.SetDoubleBuffered(control);
                control.Dock = DockStyle.Fill;

                // The curtain is matched to ContentPanel's current location and size, so it covers
                // exactly the content area even after the form is resized.
                _curtainPanel.Location = ContentPanel.Location;
                _curtainPanel.Size = ContentPanel.Size;
                _curtainPanel.Visible = false;
                // The curtain is added to the form's controls only the first time. Later calls
                // reuse it.
                if (_curtainPanel.Parent == null)
                {
                    this.Controls.Add(_curtainPanel);
                }
                // The curtain is brought to the front before it is shown, so it sits above
                // ContentPanel when the new control is added beneath it.
                _curtainPanel.BringToFront();
                _curtainPanel.Show();  // this prevents the display of the control until it is loaded fully.
                ContentPanel.Controls.Add(control);
                control.Focus();
            }
            finally
            {
                // This block runs even when adding the control throws, so the layout is always
                // resumed and the curtain never stays over the panel.
                ContentPanel.ResumeLayout(true);
                control.Show(); // show new form...
                // The curtain is hidden only after the control is shown and the layout resumed.
                // The Invalidate then repaints the panel with the new screen.
                _curtainPanel.Hide();
                ContentPanel.Invalidate();
            }
        }
        #endregion

    }
}
