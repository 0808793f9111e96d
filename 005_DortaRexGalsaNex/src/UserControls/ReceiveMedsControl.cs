/*
 * Provides the screen for checking in a medication delivery. The constructor creates one
 * MedCheckDelivery for the facility and gives it to a hosted MedCheckListControl, so the entries
 * added through the list are the ones that Done saves and Delivery Report reads. A source must be
 * picked in the supplier combo before the list, Done and report are enabled. Done writes the
 * supplier onto the delivery, may ask for a physical ID and a witness login, and then saves if the
 * business rules pass. Cancel clears the list without saving, and both Done and Cancel return to
 * the home screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Properties;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// Inherits the panel that hosts the layout from BaseControl, and the delivery it builds lives
    /// only as long as this control.
    /// </summary>
    public class ReceiveMedsControl : BaseControl
    {
        #region Fields
        /// <summary>
        /// Holds the delivery record shared with _medCheckList, which is built from the facility's
        /// inventory and witness flags.
        /// </summary>
        private readonly MedCheckDelivery _checkPoint;
        /// <summary>
        /// Holds the hosted list; its Count is the item count used by every button-state check
        /// below.
        /// </summary>
        private readonly MedCheckListControl _medCheckList;
        private IContainer components;
        private Label label1;
        private Label userTitle;
        private Label label2;
        private Telerik.WinControls.UI.RadPanel listPanel;
        private Telerik.WinControls.UI.RadButton okButton;
        private Telerik.WinControls.UI.RadButton cancelButton;
        private Telerik.WinControls.UI.RadButton reportButton;
        private GalsaNex.Controls.Simple.SupplierComboBox sourceComboBox;
        #endregion

        #region CTL
        /// <summary>
        /// The rights check runs first, before any controls are built. The supplier argument is
        /// optional; when it is null, the combo stays on its placeholder.
        /// </summary>
        public ReceiveMedsControl(AssistedLivingCenter alc, MedicationSupplier supplier)
        {
            UserIdentity.LoggedInUser.CheckAllowed(SecurityRight.ReceiveMeds);
            InitializeComponent();
            MainForm.CurrentInstance.EnableBarCodeForControl(this);

            // Copies the facility's witness flags into the delivery, so they stay fixed for this
            // check-in even though OkButtonClick reads the facility's current flags again.
            _checkPoint = MedCheckDelivery.Create(alc.GetALCGuid(), alc.TrackInventory, alc.RequireWitnessOnReceiveCtl, alc.RequireWitnessOnReceiveAll);
            _medCheckList = new MedCheckListControl(alc, _checkPoint, true);

            // Subscribes before the first direct UpdateList call so later list changes keep the
            // buttons in step.
            _medCheckList.UpdateListEvent += UpdateList;

            _medCheckList.Dock = DockStyle.Fill;
            listPanel.Controls.Add(_medCheckList);

            userTitle.Text = string.Format("{0} By {1}", DateTime.Now.ToString(DateFormat.ShortDateTimeFormat), UserIdentity.LoggedInUser.FullName);
            // UpdateList enables the buttons from the count alone, and RefreshControlsState then
            // also requires a source. Because it runs second, everything stays disabled until a
            // supplier is chosen.
            UpdateList(_medCheckList, null);
            RefreshControlsState();
            if (supplier != null)
            {
                // If this changes the selected index, SourceComboBoxSelectedIndexChanged runs and
                // refreshes the button state.
                sourceComboBox.SelectedGUID = supplier.MedicationSupplierGUID;
            }

            SoftwareFeatureUsage.AddUse(SoftwareFeature.ReceiveMeds);
        }
        #endregion

        /// <summary>
        /// Uses index 0 as the "-- SELECT --" placeholder, so only index 1 and up counts as a
        /// chosen source. For example, 3 meds with index 0 leave Done, report and the list
        /// disabled, while 3 meds with index 2 enable all three.
        /// </summary>
        private void RefreshControlsState()
        {
            okButton.Enabled = _medCheckList.Count > 0 && sourceComboBox.SelectedIndex > 0;
            reportButton.Enabled = _medCheckList.Count > 0 && sourceComboBox.SelectedIndex > 0;
            listPanel.Enabled = sourceComboBox.SelectedIndex > 0;
        }

        private void ShowSelectSourceMessage()
        {
            MessageBoxOK.ShowMessageBox("No Source Selected", "You must select a source.", ParentForm, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Builds a tab-separated text with a header block, a column-title row and one row per
        /// entry, then opens it in a message dialog. Each row already ends in \r\n and AppendLine
        /// adds another line break, so a blank line separates the rows.
        /// </summary>
        private void SendMessageToPharmacy()
        {
            StringBuilder message = new StringBuilder();
            message.AppendLine(string.Format("Facility: {0}\r\n" +
                                             "Check-in Date: {1}\r\n" +
                                             "Caregiver: {2}\r\n\r\n\r\n",
                                             EnvironmentInfo.CurrentFacility.Name,
                                             _checkPoint.StartDateTime,
                                             UserIdentity.LoggedInUser.FullName));
            message.AppendLine(string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\r\n",
                                             "RX#",
                                             "#Packages",
                                             "Resident",
                                             "Drug name/Strength",
                                             "Quantity",
                                             "Flag",
                                             "Flag Note"));
            foreach (var entry in _checkPoint.GetEntryList())
            {
                message.AppendLine(string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\r\n",
                                                 entry.ReferenceNo,
                                                 entry.PackageCount,
                                                 entry.PatientName,
                                                 entry.MedicationTitle,
                                                 entry.QuantityName,
                                                 entry.Flag,
                                                 entry.FlagNotesText));
            }

            NewMessageDlg newMessage = new NewMessageDlg(message.ToString(), true);
            newMessage.ShowDialog();
        }

        /// <summary>
        /// Handles list changes and looks only at the count, not the source, so OkButtonClick
        /// checks the supplier again on its own.
        /// </summary>
        private void UpdateList(object o, EventArgs e)
        {
            var anyMeds = _medCheckList.Count > 0;
            okButton.Enabled = anyMeds;
            reportButton.Enabled = anyMeds;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Checks the GUID rather than the index, because the designer sets SelectedGUID to
            // Guid.Empty for the placeholder.
            if (sourceComboBox.SelectedGUID != null && sourceComboBox.SelectedGUID != Guid.Empty)
            {
                _checkPoint.SupplierGUID = sourceComboBox.SelectedGUID.Value;

                AssistedLivingCenter facility = EnvironmentInfo.CurrentFacility;

                // If ID confirmation is cancelled, the method returns before saving, but
                // SupplierGUID has already been written to the delivery.
                if (facility.RequirePhysicalID)
                {
                    if (!ConfirmPhysicalLoginDialog.CheckID(ParentForm))
                    {
                        return;
                    }
                }

                // Requires a witness for every receipt, or only when the delivery holds controlled
                // items. For example, with RequireWitnessOnReceiveAll false,
                // RequireWitnessOnReceiveCtl true and no controlled items, no witness login is
                // shown.
                if (facility.RequireWitnessOnReceiveAll ||
                    (facility.RequireWitnessOnReceiveCtl && _checkPoint.ContainsControlledItems))
                {
                    var isPhysicalIdForCheckInRequired = facility.RequirePhysicalID;
                    using (AccessLoginDialog aLoginDialog = new AccessLoginDialog(true, true, isPhysicalIdForCheckInRequired))
                    {
                        if (aLoginDialog.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }

                        // Stores the witnessing user's ContactGUID, which ReportButtonClick later
                        // looks up to print the witness name.
                        var user = aLoginDialog.LoggedInUser;
                        _checkPoint.WitnessGuid = user.ContactGUID;
                    }
                }

                // When the broken rules block saving, they are shown and the control stays open so
                // the user can correct them.
                if (_checkPoint.IsSavable)
                {
                    _checkPoint.Save();
                    MainForm.CurrentInstance.SafeShowHome();
                }
                else
                {
                    MessageBoxOK.ShowObjectCannotBeSaved(_checkPoint.BrokenRulesCollection, "Med Check-in", ParentForm);
                }
            }
            else
            {
                ShowSelectSourceMessage();
            }
        }

        /// <summary>
        /// Discards the entries through the list control, and nothing is saved.
        /// </summary>
        private void CancelButtonClick(object sender, EventArgs e)
        {
            _medCheckList.Clear();
            MainForm.CurrentInstance.SafeShowHome();
        }

        /// <summary>
        /// Opens a non-modal local report of the entries while the screen stays open.
        /// </summary>
        private void ReportButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Passes null for STARTDATE when the delivery has no start time. The delivery-time
                // fields and ENDDATE use the report date format, and the supplier GUID is passed
                // as text.
                var parameters = new Dictionary<string, string>
                {
                    { "ALCID", EnvironmentInfo.CurrentFacility.OrganizationId.ToString() },
                    { "CURRENTDATETIME", DateTime.Now.ToString(DateFormat.DateTimeFormatForReport) },
                    {"ALCNAME", EnvironmentInfo.CurrentFacility.Name },
                    { "SUPPLIER", sourceComboBox.SelectedGUID.ToString() },
                    {"SUPPLIERNAME", sourceComboBox.SelectedText },
                    {"STARTDATE", _checkPoint.StartDateTime.HasValue ? _checkPoint.StartDateTime.Value.ToString(DateFormat.DateTimeFormatForReport) : null },
                    {"ENDDATE", DateTime.Now.ToString(DateFormat.DateTimeFormatForReport) },
                };

                // Fills the columns by position in Rows.Add below, so their order must match the
                // order of the values added there.
                var deliveredEntries = new System.Data.DataTable("DeliveredEntries");
                deliveredEntries.Columns.Add("ReferenceNo", typeof(string));
                deliveredEntries.Columns.Add("MedCheckGUID", typeof(Guid));
                deliveredEntries.Columns.Add("PackageCount", typeof(int));
                deliveredEntries.Columns.Add("PatientName", typeof(string));
                deliveredEntries.Columns.Add("MedicationTitle", typeof(string));
                deliveredEntries.Columns.Add("Quantity", typeof(int));
                deliveredEntries.Columns.Add("Flag", typeof(bool));
                deliveredEntries.Columns.Add("FlagNotes", typeof(string));
                deliveredEntries.Columns.Add("SupplierGUID", typeof(Guid));
                deliveredEntries.Columns.Add("TimeStamp", typeof(DateTime));
                deliveredEntries.Columns.Add("CareGiver", typeof(string));
                deliveredEntries.Columns.Add("SupplierName", typeof(string));
                deliveredEntries.Columns.Add("WitnessFirstName", typeof(string));
                deliveredEntries.Columns.Add("WitnessLastName", typeof(string));

                // Sets the witness to null when no witness GUID is set or no matching user is
                // found, which leaves both witness name columns empty.
                UserInfo witness = _checkPoint.WitnessGuid != null && _checkPoint.WitnessGuid != Guid.Empty ?
                    EnvironmentInfo.CurrentFacility.GetUserList(true).FirstOrDefault(u => u.ContactGuid == _checkPoint.WitnessGuid) : null;

                foreach (var entry in _checkPoint.GetEntryList())
                {
                    // Fills the Quantity column with TotalQuantity, whereas the pharmacy message
                    // prints QuantityName.
                    deliveredEntries.Rows.Add(
                        entry.ReferenceNo,
                        entry.MedCheckGuid,
                        entry.PackageCount,
                        entry.PatientName,
                        entry.MedicationTitle,
                        entry.TotalQuantity,
                        entry.Flag,
                        entry.FlagNotesText,
                        sourceComboBox.SelectedGUID,
                        _checkPoint.StartDateTime,
                        UserIdentity.LoggedInUser.FullName,
                        sourceComboBox.SelectedText,
                        witness?.FirstName,
                        witness?.LastName
                        );
                }
                // Uses the key DeliveredEntries for the table given to the viewer with the
                // MedCheckDelivery report resource.
                var dataSources = new Dictionary<string, object> { { "DeliveredEntries", deliveredEntries } };
                LocalReportViewer rViewer = new LocalReportViewer(Resources.MedCheckDelivery, "Med Delivery Report", parameters,
                dataSources, EnvironmentInfo.ReportSettings, false)
                { Owner = ParentForm };
                rViewer.Show();
            }
            catch (Exception error)
            {
                // Reports any failure while building or showing the report in a dialog instead of
                // throwing.
                ExceptionDialog.DisplayException(error, ParentForm);
            }
            finally
            {
                // Runs in the finally block so the wait cursor is cleared even when building the
                // report fails.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the warning only as information, because MessageBoxOK gives no way to cancel the
        /// change. Index 0 also triggers it when items exist, and the combo's selection is then the
        /// one used on save.
        /// </summary>
        private void SourceComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (sourceComboBox.SelectedIndex >= 0 && _medCheckList.Count > 0)
            {
                MessageBoxOK.ShowMessageBox(
                    "Confirm Change",
                    "Changing the source applies to all meds in the list, including the items you have already added.",
                    ParentForm);
            }

            RefreshControlsState();
            // Logs a view only when a real supplier item is selected, not the placeholder.
            MedicationSupplier supplier = sourceComboBox.SelectedItem;
            if (supplier != null)
            {
                UserActivityLogger.LogActivity(ScreenNames.RECEIVE_MED_OPT, supplier.MedicationSupplierGUID, supplier.MedicationSupplier, ActionCodes.VIEWED);
            }
        }

        /// <summary>
        /// Marks every key press as handled, so the source can be changed only through the dropdown
        /// and not by typing.
        /// </summary>
        private void sourceComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Disposes the designer components container only when disposing from code, then defers to
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The combo starts with the single "-- SELECT --" item and an
        /// empty SelectedGUID, which RefreshControlsState and OkButtonClick both treat as meaning
        /// no source.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.userTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listPanel = new Telerik.WinControls.UI.RadPanel();
            this.reportButton = new Telerik.WinControls.UI.RadButton();
            this.cancelButton = new Telerik.WinControls.UI.RadButton();
            this.okButton = new Telerik.WinControls.UI.RadButton();
            this.sourceComboBox = new DortaRex.GalsaNex.Controls.Simple.SupplierComboBox();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.sourceComboBox);
            this.radPanel1.Controls.Add(this.okButton);
            this.radPanel1.Controls.Add(this.cancelButton);
            this.radPanel1.Controls.Add(this.reportButton);
            this.radPanel1.Controls.Add(this.listPanel);
            this.radPanel1.Controls.Add(this.label2);
            this.radPanel1.Controls.Add(this.userTitle);
            this.radPanel1.Controls.Add(this.label1);
            this.radPanel1.Size = new System.Drawing.Size(631, 405);
            this.radPanel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "$(Med Delivery Check-in)";
            // 
            // userTitle
            // 
            this.userTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.userTitle.Location = new System.Drawing.Point(14, 36);
            this.userTitle.Name = "userTitle";
            this.userTitle.Size = new System.Drawing.Size(413, 13);
            this.userTitle.TabIndex = 0;
            this.userTitle.Text = "01-Dec-0000 by Me";
            this.userTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(404, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Source:";
            // 
            // listPanel
            // 
            this.listPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.listPanel.ForeColor = System.Drawing.Color.Black;
            this.listPanel.Location = new System.Drawing.Point(14, 61);
            this.listPanel.Name = "listPanel";
            this.listPanel.RootElement.ForeColor = System.Drawing.Color.Black;
            this.listPanel.Size = new System.Drawing.Size(600, 296);
            this.listPanel.TabIndex = 1;
            this.listPanel.Text = "listPanel";
            // 
            // reportButton
            // 
            this.reportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.reportButton.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.reportButton.ForeColor = System.Drawing.Color.Black;
            this.reportButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.reportButton.Location = new System.Drawing.Point(14, 363);
            this.reportButton.Name = "reportButton";
            this.reportButton.RootElement.ForeColor = System.Drawing.Color.Black;
            this.reportButton.Size = new System.Drawing.Size(130, 32);
            this.reportButton.TabIndex = 2;
            this.reportButton.Text = "$(Delivery Report)";
            this.reportButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.reportButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.reportButton.Click += new System.EventHandler(this.ReportButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cancelButton.Location = new System.Drawing.Point(494, 364);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.RootElement.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.Size = new System.Drawing.Size(120, 32);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.okButton.Location = new System.Drawing.Point(358, 364);
            this.okButton.Name = "okButton";
            this.okButton.RootElement.ForeColor = System.Drawing.Color.Black;
            this.okButton.Size = new System.Drawing.Size(120, 32);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "Done";
            this.okButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.okButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // sourceComboBox
            // 
            this.sourceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sourceComboBox.DisplayMember = "MedicationSupplier";
            this.sourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceComboBox.FormattingEnabled = true;
            this.sourceComboBox.Items.AddRange(new object[] {
            "-- SELECT --"});
            this.sourceComboBox.Location = new System.Drawing.Point(470, 34);
            this.sourceComboBox.Name = "sourceComboBox";
            this.sourceComboBox.SelectedGUID = new System.Nullable<System.Guid>(new System.Guid("00000000-0000-0000-0000-000000000000"));
            this.sourceComboBox.Size = new System.Drawing.Size(144, 21);
            this.sourceComboBox.TabIndex = 0;
            this.sourceComboBox.ValueMember = "MedicationSupplierGUID";
            this.sourceComboBox.SelectedIndexChanged += new System.EventHandler(this.SourceComboBoxSelectedIndexChanged);
            this.sourceComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sourceComboBox_KeyPress);
            // 
            // ReceiveMedsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ReceiveMedsControl";
            this.Size = new System.Drawing.Size(631, 405);
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
