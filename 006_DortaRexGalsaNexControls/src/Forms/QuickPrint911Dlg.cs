/*
 * Offers a quick print of a facility-configured set of patient reports, either for a patient
 * passed in by the caller or for one the user picks from a list of active residents. Both static
 * entry points first check that the facility's report list is non-empty, and only then build the
 * modal dialog. The constructors load that list and the resident list through BindData. Printing
 * then runs from the Shown event in caller-supplied mode, or from the OK click once a resident is
 * chosen. Both paths fill the patient and cart fields that StartPrinting and the print helpers
 * read. Each report name goes either to the MAR viewer or to the generic report viewer, and TAR
 * uses the treatment cart when the facility keeps separate treatment carts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class QuickPrint911Dlg : SkinnedFormBase
    {
        /// <summary>
        /// Picker mode: no patient is preselected, so the combo box starts on its placeholder entry
        /// at index 0.
        /// </summary>
        private QuickPrint911Dlg()
        {
            InitializeComponent();
            _useSepTretment = EnvironmentInfo.CurrentFacility.SepTreatmentCart;

            BindData(Guid.Empty);
        }

        /// <summary>
        /// Caller-supplied mode: the patient and carts come from the arguments, the controls are
        /// disabled and hidden, and printing starts by itself from the Shown handler. The disabling
        /// comes after BindData, so it overrides whatever the selection handler set when BindData
        /// picked the patient's row.
        /// </summary>
        private QuickPrint911Dlg(Guid patientGuid, string patientFullName, Guid cartGuid, Guid? treatmentCart)
        {
            InitializeComponent();
            _useSepTretment = EnvironmentInfo.CurrentFacility.SepTreatmentCart;

            BindData(patientGuid);
            cbResident.Enabled = btnCancel.Enabled = btnOK.Enabled = false;
            btnCancel.Visible = btnOK.Visible = false;
            _autoLaunch = true;
            _patientGuid = patientGuid;
            _cartGuid = cartGuid;
            _treatmentCart = treatmentCart;
            _patientFullName = patientFullName;
        }

        /// <summary>
        /// Returns without showing anything when no reports are configured; otherwise it shows the
        /// dialog modally and disposes it after it closes.
        /// </summary>
        public static void PrintReportsForPatient(Guid patientGuid, string patientFullName, Guid cartGuid,
            Guid? treatmentCart, Form parent)
        {
            var ok = CheckThatSomeOrdersSelectedFor911(parent);
            if (!ok)
            {
                return;
            }

            using (var dlg = new QuickPrint911Dlg(patientGuid, patientFullName, cartGuid, treatmentCart))
            {
                dlg.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Same check as PrintReportsForPatient, then opens the dialog in picker mode so the user
        /// chooses the resident.
        /// </summary>
        public static void PrintReportsForSomePatient(Form parent)
        {
            var ok = CheckThatSomeOrdersSelectedFor911(parent);
            if (!ok)
            {
                return;
            }

            using (var dlg = new QuickPrint911Dlg())
            {
                dlg.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Fails only when GetReportsName yields an empty list, meaning there is no current
        /// facility or the setting is blank; a setting that was never stored (null) falls back to
        /// the default list and passes.
        /// </summary>
        private static bool CheckThatSomeOrdersSelectedFor911(Form parent)
        {
            var success = GetReportsName().Count > 0;
            if (!success)
            {
                const string text =
                    "No $(911)-Quick Print reports have been selected for this Facility. To select one or more reports for this, please go to the Admin/ Facility Settings.";
                MessageBoxOK.ShowMessageBox("Warning", text, parent);
            }
            return success;
        }

        /// <summary>
        /// Reads the facility setting as one string of names joined by ReportsUsedFor911.Separator.
        /// Null means use the default list, blank or whitespace means none, and anything else is
        /// split with no trimming, so names must match registered report names exactly; for
        /// example, MAR and TAR joined by the separator yield the list [MAR, TAR].
        /// </summary>
        private static List<string> GetReportsName()
        {
            if (EnvironmentInfo.CurrentFacility != null)
            {
                var reports = EnvironmentInfo.CurrentFacility.PatientQuickPrintReports;
                if (reports == null)
                {
                    return ReportsUsedFor911.DefaultListOfReports;
                }
                if (!string.IsNullOrWhiteSpace(reports))
                {
                    return reports.Split(ReportsUsedFor911.Separator).ToList();
                }
            }
            return new List<string>();
        }

        /// <summary>
        /// Captures the report list once, then fills the resident combo box with a placeholder at
        /// index 0 that holds Guid.Empty, followed by each active patient the user may view. idx
        /// ends as the index of the last added row whose PatientGUID matches the argument, or stays
        /// 0 if none does; for example, a match added as the third patient gives Count 4 minus 1 =
        /// 3. Without a current facility the combo box is left as designed.
        /// </summary>
        private void BindData(Guid patientGuid)
        {
            _reportsForPrinting = GetReportsName();

            if (EnvironmentInfo.CurrentFacility == null)
            {
                return;
            }

            var isViewPatientInfoAllowed =
                DortaRex.GalsaNex.Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewResidents);
            cbResident.Items.Clear();
            cbResident.Items.Add(new Telerik.WinControls.UI.RadListDataItem(isViewPatientInfoAllowed ? "-Pick a Resident-" : "-List of Residents Unavailable-",
                Guid.Empty));
            var idx = 0;
            // Without the right no patients are listed at all, and the status label explains why;
            // the selection stays on the placeholder.
            if (!isViewPatientInfoAllowed)
            {
                cbResident.Enabled = false;
                lblCurrentStatus.Visible = true;
                lblCurrentStatus.Text = "You do not have permission to view patient information.\nPlease contact your administrator.";
            }
            else
            {
                var patientList = EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.Active,
                    PicturePolicy.OnlyThumbnail);
                foreach (PatientInfo info in patientList)
                {
                    // Patients are also checked one by one, so a patient the user may not view is
                    // left out and cannot be preselected.
                    if (info.IsAllowed(SecurityRight.ViewResidents))
                    {
                        cbResident.Items.Add(new Telerik.WinControls.UI.RadListDataItem(info.PatientFullName, info));
                        if (patientGuid == info.PatientGUID)
                        {
                            idx = cbResident.Items.Count - 1;
                        }
                    }
                }
            }

            cbResident.SelectedIndex = idx;
        }

        /// <summary>
        /// Prints each configured report in list order for the patient in _patientGuid, so the
        /// patient and cart fields must be set before this runs. Errors in a single report are
        /// shown by the print helpers and the loop moves on. The outer catch handles failures
        /// outside them, such as logging or loading the registered reports, and the finally
        /// restores the cursor and hides the status label either way.
        /// </summary>
        private void StartPrinting()
        {
            try
            {
                Application.UseWaitCursor = true;
                UserActivityLogger.LogActivity(ScreenNames.REPORTS911, _patientGuid, _patientFullName,
                    ActionCodes.VIEWED);
                lblCurrentStatus.Visible = true;
                var reports = ReportsUsedFor911.GetAllReports();

                foreach (var report in _reportsForPrinting)
                {
                    // info is null for names that are not registered; MAR ignores it because
                    // PrintMARReport looks the report up itself.
                    var info = reports.FirstOrDefault(x => x.Name == report);
                    if (report == "MAR")
                    {
                        PrintMARReport();
                        continue;
                    }

                    if (report == "TAR")
                    {
                        // With separate treatment carts, TAR needs a non-empty treatment cart;
                        // otherwise it is skipped with a notice naming the patient.
                        if (_useSepTretment)
                        {
                            if (!_treatmentCart.HasValue || _treatmentCart.Value == Guid.Empty)
                            {
                                const string message =
                                    "TAR report couldn't be printed.\n\r" +
                                    "{0} doesn't have Treatment Cart.";

                                MessageBoxOK.ShowMessageBox("Information", string.Format(message, _patientFullName),
                                    ParentForm);
                                continue;
                            }
                        }
                        if (info != null)
                        {
                            PrintReport(info);
                        }
                        else
                        {
                            const string message = "The {0} report isn't registered";
                            MessageBoxOK.ShowMessageBox("Error", string.Format(message, report), ParentForm);
                        }
                        continue;
                    }

                    if (info == null)
                    {
                        const string message = "The {0} report isn't registered";
                        MessageBoxOK.ShowMessageBox("Error", string.Format(message, report), ParentForm);
                    }
                    else
                    {
                        // FACESHEET prints only when _hasFaceSheetData is set; every other
                        // registered report prints without that condition.
                        if (report != "FACESHEET" || (report == "FACESHEET" && _hasFaceSheetData))
                        {
                            PrintReport(info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, null);
            }
            finally
            {
                lblCurrentStatus.Visible = false;
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Passes the registered name, title and patient id column on; the overload looks the name
        /// up again in DataCache.
        /// </summary>
        private void PrintReport(Objects.ReadOnly.ReportInfo info)
        {
            PrintReport(info.Name, info.Title, info.PatientIdColumnName);
        }

        /// <summary>
        /// Prints the MAR report for the current patient.
        /// </summary>
        private void PrintMARReport()
        {
            try
            {
                lblCurrentStatus.Text = "MAR report is being printed now.";
                // DoEvents lets the status label repaint before the print call blocks the UI
                // thread.
                Application.DoEvents();

                // Uses the patient's main cart, never the treatment cart, and any failure ends in
                // a message box, so StartPrinting continues with the next report.
                var marInfo = DataCache.GetReportByName(ReportList.ReportScope.Facility, "MAR");
                if (marInfo == null)
                {
                    MessageBoxOK.ShowMessageBox("Report", "MAR report isn't registered.", null);
                    return;
                }
                var param = ControlsCommon.GetStandardReportParams(marInfo, _cartGuid);
                var dlg = new MARReportViewer(param, EnvironmentInfo.ReportSettings);
                dlg.SetCart(_cartGuid);
                dlg.SetPatient(_patientGuid);
                dlg.PrintReportWithCurrentSettings();
            }
            catch (Exception e)
            {
                MessageBoxOK.ShowMessageBox("Error", e.Message, ParentForm);
            }
        }

        /// <summary>
        /// The treatment cart is swapped in only for TAR when separate treatment carts are on and
        /// one is set. StartPrinting has already skipped TAR when that cart is missing or empty, so
        /// the swap sees a real value.
        /// </summary>
        private void PrintReport(string reportName, string reportTitle, string patientIdColumnName = null)
        {
            try
            {
                lblCurrentStatus.Text = $"{reportTitle} report is being printed now.";

                Application.DoEvents();
                var info = DataCache.GetReportByName(ReportList.ReportScope.Facility, reportName);
                if (info == null)
                {
                    MessageBoxOK.ShowMessageBox("Report", $"{reportTitle} report isn't registered.", null);
                    return;
                }

                var cartGuid = _cartGuid;
                var sepTreatmentUseMode = _useSepTretment && reportName == "TAR" && _treatmentCart != null;
                if (sepTreatmentUseMode)
                {
                    cartGuid = _treatmentCart.Value;
                }

                var param = ControlsCommon.GetStandardReportParams(info, cartGuid);
                var dlg = new ReportViewer(info.Path, info.Title, param, EnvironmentInfo.ReportSettings,
                    info.InInstanceFolder);
                // The patient is passed as a dependent parameter named PatientGUID unless the
                // report registers its own id column name, which then takes its place.
                var idName = "PatientGUID";
                if (!string.IsNullOrWhiteSpace(patientIdColumnName))
                {
                    idName = patientIdColumnName;
                }

                dlg.AddDependentParam(idName, _patientGuid.ToString(), false);

                dlg.PrintReportWithCurrentSettings();
            }
            catch (Exception e)
            {
                MessageBoxOK.ShowMessageBox("Error", e.Message, ParentForm);
            }
        }

        /// <summary>
        /// Index 0 is the placeholder, so OK is enabled only while a real resident is selected.
        /// </summary>
        private void cbResident_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            btnOK.Enabled = cbResident.SelectedIndex != 0;
        }

        /// <summary>
        /// Ignores the placeholder and any item whose value is not a PatientInfo. It then copies
        /// the chosen resident's ids and carts into the fields StartPrinting reads, the same fields
        /// the caller-supplied constructor fills.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbResident.SelectedIndex == 0)
            {
                return;
            }

            var item = cbResident.SelectedItem;
            var info = item?.Value as PatientInfo;
            if (info == null)
            {
                return;
            }

            _patientGuid = info.PatientGUID;
            _patientFullName = info.PatientFullName;
            _cartGuid = info.CartGuid;
            _treatmentCart = info.TreatmentCartGuid;

            Cursor = Cursors.WaitCursor;
            try
            {
                _hasFaceSheetData = true;
            }
            catch (Exception)
            {
                _hasFaceSheetData = false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            StartPrinting();
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs only in caller-supplied mode: it prints once the dialog is visible, then setting
        /// DialogResult closes the dialog and returns control to PrintReportsForPatient.
        /// </summary>
        private void QuickPrint911Dlg_Shown(object sender, EventArgs e)
        {
            if (_autoLaunch)
            {
                _hasFaceSheetData = true;
                StartPrinting();
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Only Cancel has a DialogResult set at design time; btnOK has none, so its Click handler
        /// can print before setting the result.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbResident = new Telerik.WinControls.UI.RadDropDownList();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.lblResident = new System.Windows.Forms.Label();
            this.lblCurrentStatus = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbResident)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblCurrentStatus);
            this.contentPanel.Controls.Add(this.cbResident);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.lblResident);
            this.contentPanel.Size = new System.Drawing.Size(281, 122);
            // 
            // cbResident
            // 
            this.cbResident.BackColor = System.Drawing.Color.White;
            this.cbResident.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDown | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cbResident.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbResident.Location = new System.Drawing.Point(75, 14);
            this.cbResident.Name = "cbResident";
            // 
            // 
            // 
            this.cbResident.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cbResident.RootElement.ControlBounds = new System.Drawing.Rectangle(75, 14, 125, 20);
            this.cbResident.RootElement.StretchVertically = true;
            this.cbResident.Size = new System.Drawing.Size(193, 19);
            this.cbResident.TabIndex = 6;
            this.cbResident.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cbResident_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(191, 79);
            this.btnCancel.Name = "btnCancel";
            // 
            // 
            // 
            this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(191, 79, 110, 24);
            this.btnCancel.Size = new System.Drawing.Size(77, 24);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(108, 79);
            this.btnOK.Name = "btnOK";
            // 
            // 
            // 
            this.btnOK.RootElement.ControlBounds = new System.Drawing.Rectangle(108, 79, 110, 24);
            this.btnOK.Size = new System.Drawing.Size(77, 24);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblResident
            // 
            this.lblResident.AutoSize = true;
            this.lblResident.Location = new System.Drawing.Point(6, 20);
            this.lblResident.Name = "lblResident";
            this.lblResident.Size = new System.Drawing.Size(52, 13);
            this.lblResident.TabIndex = 7;
            this.lblResident.Text = "Resident:";
            // 
            // lblCurrentStatus
            // 
            this.lblCurrentStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCurrentStatus.Location = new System.Drawing.Point(11, 42);
            this.lblCurrentStatus.Name = "lblCurrentStatus";
            this.lblCurrentStatus.Size = new System.Drawing.Size(257, 34);
            this.lblCurrentStatus.TabIndex = 10;
            this.lblCurrentStatus.Text = "MAR report is printing now";
            this.lblCurrentStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCurrentStatus.Visible = false;
            // 
            // QuickPrint911Dlg
            // 
            this.AcceptButton = this.btnOK;
            this.AllowResize = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Caption = "$(911)-Quick Print";
            this.ClientSize = new System.Drawing.Size(293, 178);
            this.Name = "QuickPrint911Dlg";
            this.Text = "$(911)-Quick Print";
            this.Shown += new System.EventHandler(this.QuickPrint911Dlg_Shown);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbResident)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadDropDownList cbResident;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOK;
        private System.Windows.Forms.Label lblResident;
        private System.Windows.Forms.Label lblCurrentStatus;
        /// <summary>
        /// Set only by the caller-supplied constructor; it makes the Shown handler print and then
        /// close the dialog.
        /// </summary>
        private bool _autoLaunch;
        private Guid _patientGuid;
        private string _patientFullName;
        private Guid _cartGuid;
        /// <summary>
        /// Null or Guid.Empty both mean the patient has no treatment cart.
        /// </summary>
        private Guid? _treatmentCart;
        private bool _hasFaceSheetData;
        /// <summary>
        /// Report names in print order, taken from the facility setting when the dialog is built.
        /// </summary>
        private List<string> _reportsForPrinting;
        /// <summary>
        /// Facility flag read at construction; it decides whether TAR prints against the treatment
        /// cart.
        /// </summary>
        private bool _useSepTretment;
    }
}
