/*
 * Lets a user request a medication reorder for one treatment. The form shows the last fill date
 * and, once it has loaded, the last reorder with its status. The public ShowDialog overload fills
 * the form from the treatment and the pharmacy settings, starts a worker thread that fetches the
 * latest reorder history entry, and then shows the form modally. The worker passes its result to
 * the UI thread through BeginInvoke, and only that step enables OK, so the OK handler runs only
 * after the load has finished or failed. OK saves a new TreatmentReorder and, when the recipient
 * list is showing, also saves a message to the chosen pharmacy contact.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;
using Message = DortaRex.GalsaNex.Objects.Business.Message;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class ReorderDialog : SkinnedFormBase
    {
        private Treatment _treatment;
        private string _patientName;
        /// <summary>
        /// Written by the worker thread before it calls BeginInvoke, then read on the UI thread;
        /// stays null when there is no history or the load threw.
        /// </summary>
        private ReorderInfo _lastReorder;
        /// <summary>
        /// Copied from the pharmacy at show time; decides whether the recipient list starts hidden
        /// behind the send-message checkbox.
        /// </summary>
        private bool _integratedReorder;
        private AssistedLivingCenter _alc;
        /// <summary>
        /// When true, OK stores the saved reorder's GUID on the in-memory treatment as its active
        /// reorder.
        /// </summary>
        private bool _updateTreatmentReorderGuid;
        /// <summary>
        /// Volatile because the worker thread polls it while the UI thread sets it; it is true once
        /// ShowDialog returns, which ends the worker's wait for a window handle.
        /// </summary>
        private volatile bool _closed;
        private IContainer components;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnHistory;
        private TextBox txtMessage;
        private Label lblMessage;
        private Label txtLastReorder;
        private Label lblLastReorder;
        private Label txtTreatmentName;
        private Label lblTreatmentName;
        private Label lblMessageTo;
        private Telerik.WinControls.UI.RadDropDownList cboMessageTo;
        private Telerik.WinControls.UI.RadCheckBox chkSendMessage;
        private Label txtLastFilled;
        private Label lblLastFilled;
        private NumericUpDown nudReorderQty;
        private Panel pnlIncludeQuantity;
        private Label lblQuantity;
        private Label lblEstimated;
        private TableLayoutPanel pnlBottom;
        private TableLayoutPanel pnlMain;
        private Label lblStatus;
        private Label lblStatusDesc;
        private Label lblReason;
        private Label lblReasonDesc;

        public ReorderDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be used instead of the base ShowDialog, because it sets the treatment, facility and
        /// pharmacy fields that the handlers depend on. The worker is started before the pharmacy
        /// lookups so the history query runs while the rest of the form is filled.
        /// </summary>
        public DialogResult ShowDialog(Form parentForm, Treatment treat, string patientName, bool updateReorderGuid = false)
        {
            txtTreatmentName.Text = treat.Description;
            _treatment = treat;
            _patientName = patientName;
            _updateTreatmentReorderGuid = updateReorderGuid;
            _closed = false;
            if (_treatment is MedicationTreatment medTreatment)
            {
                if (medTreatment.LastFillDate is DateTime lastFill)
                {
                    txtLastFilled.Text = lastFill.ToShortDateString();
                    // The warning turns on for exactly seven days after the fill: a fill on the
                    // 1st at 09:00 is highlighted until the 8th at 09:00.
                    if (lastFill.AddDays(7) > DateTime.Now)
                    {
                        txtLastFilled.Font = new Font(txtLastFilled.Font, FontStyle.Bold);
                        txtLastFilled.ForeColor = Color.Red;
                    }
                }
                else
                {
                    txtLastFilled.Text = lblStatusDesc.Text = "<not available>";
                }
            }
            else
            {
                txtLastFilled.Text = lblStatusDesc.Text = "<not available>";
            }
            txtLastReorder.Text = lblStatusDesc.Text = "loading...";
            Thread reorderBG = new Thread(BackgroundLoadReorderData);
            // OK stays disabled until DisplayLastReorderData runs, so the seven-day reorder check
            // in okButton_Click cannot run against a history that has not loaded yet.
            btnOk.Enabled = false;
            reorderBG.Start();

            _alc = EnvironmentInfo.CurrentFacility;
            Pharmacy ph = EnvironmentInfo.CurrentPharmacy ?? OrganizationBase.Get<Pharmacy>(_alc.PharmacyId);

            _integratedReorder = ph.IntegratedReordersSupported;
            // With integrated reorders the recipient list starts hidden and the checkbox reveals
            // it. Without them the list shows at once. When the pharmacy disables messaging,
            // neither control shows.
            lblMessageTo.Visible = cboMessageTo.Visible = !_integratedReorder && !ph.DisableReorderMessaging;

            chkSendMessage.Visible = _integratedReorder && !ph.DisableReorderMessaging;

            //support setting reorder quantities:
            lblQuantity.Visible = ReorderQuantityEnabled;
            pnlIncludeQuantity.Visible = ReorderQuantityEnabled;
            if (ReorderQuantityEnabled)
            {
                DateTime start = DateTime.Today;
                DateTime end = ReorderEstimateHelper.GetCycleEndDate(start);
                // Setting Value raises ValueChanged, which hides the Estimated label, so the label
                // is shown again on the next line. The rounding matches the control's two decimal
                // places. NumericUpDown throws if the value is outside 0 to 999999999.
                nudReorderQty.Value = Math.Round(ReorderEstimateHelper.EstimateForTreatment((MedicationTreatment)_treatment, start, end), 2);
                lblEstimated.Show();
            }

            if (ph.DisableReorderComment)
            {
                txtMessage.Visible = lblMessage.Visible = false;
                // Shrinks the form by the comment box's height so no empty gap is left where it
                // was.
                Height -= txtMessage.Height;
            }
            
            cboMessageTo.Items.Clear();
            if (!ph.DisableReorderMessaging)
            {
                foreach (ContactInfo contact in DataCache.GetOrganizationContacts(ph.OrganizationId, true))
                {
                    cboMessageTo.Items.Add(new Telerik.WinControls.UI.RadListDataItem(contact.ContactName, contact));
                }
            }

            DialogResult result = ShowDialog(parentForm);
            _closed = true;
            return result;
        }

        /// <summary>
        /// Runs on a plain thread. BeginInvoke needs a window handle, which exists only after the
        /// modal dialog is being shown, so the thread polls every 100 ms until the handle exists or
        /// the dialog has closed. The success path passes a null error and the failure path passes
        /// the exception text.
        /// </summary>
        private void BackgroundLoadReorderData()
        {
            try
            {
                if (_treatment != null)
                {
                    //this call needs to be async since we hold up UI display
                    _lastReorder = ReorderList.GetTreatmentLastHistory(_treatment.GUID, 1).FirstOrDefault();

                    while (!IsHandleCreated && !_closed)
                    {
                        Thread.Sleep(100);
                    }
                    if (_closed)
                    {
                        return;
                    }
                    BeginInvoke(new Action<string>(DisplayLastReorderData), new object[] { null });
                }
            }
            catch (Exception x)
            {
                while (!IsHandleCreated && !_closed)
                {
                    Thread.Sleep(100);
                }
                if (_closed)
                {
                    return;
                }
                BeginInvoke(new Action<string>(DisplayLastReorderData), x.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Whatever happens in the body, the finally block restores the
        /// cursor and layout and enables OK.
        /// </summary>
        private void DisplayLastReorderData(string error)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                SuspendLayout();

                bool showWarning = false;
                if (!string.IsNullOrEmpty(error))
                {
                    txtLastReorder.Text = "Error loading Reorder Data";
                    showWarning = true;
                }

                if (_lastReorder == null)
                {
                    txtLastReorder.Text = lblStatusDesc.Text = "<not available>";
                }
                else
                {
                    txtLastReorder.Text = $"{_lastReorder.ReorderDateTime.ToShortDateString()} by {_lastReorder.RequestorFullName}";
                    lblStatusDesc.Text = _lastReorder.StatusDesc;
                    lblReasonDesc.Text = _lastReorder.StatusDetails;
                    // The reason row is shown, and the status turns red, only when the pharmacy
                    // rejected the reorder and gave its reason.
                    var haveReason = _lastReorder.Status == ReorderStatus.Rejected;
                    lblReason.Visible = lblReasonDesc.Visible = haveReason;
                    lblStatusDesc.ForeColor = lblReasonDesc.ForeColor = haveReason ? Color.Red : Color.Black; 
                    // A reorder made within the last seven days turns the last-reorder text bold
                    // and red, using the same cutoff as the fill-date warning.
                    showWarning = _lastReorder.ReorderDateTime.AddDays(7) > DateTime.Now;
                }
                
                if (showWarning)
                {
                    txtLastReorder.Font = new Font(txtLastReorder.Font, FontStyle.Bold);
                    txtLastReorder.ForeColor = Color.Red;
                }
                //if we have overflow, widen the form
                Size size = txtLastReorder.PreferredSize;
                // Widens the form by the overflow plus 10 pixels; for example, a preferred width
                // of 250 in a 200-wide label adds 60.
                if (size.Width > txtLastReorder.Width )
                {
                    Width += (size.Width - txtLastReorder.Width + 10);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Cursor = Cursors.Default;
                ResumeLayout();
                btnOk.Enabled = true;
            }
        }

        /// <summary>
        /// Reads _alc, so it is valid only after ShowDialog has set the facility.
        /// </summary>
        private bool ReorderQuantityEnabled => _alc.ReorderQuantityEnabled && _treatment is MedicationTreatment;

        /// <summary>
        /// btnOk has no DialogResult of its own, so each early return below leaves the dialog open,
        /// and it closes only when the last line sets OK.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // The recipient is required only while the list is visible, and the same visibility
            // decides whether a message is sent further down.
            if (cboMessageTo.Visible && cboMessageTo.SelectedItem == null)
            {
                MessageBoxOK.ShowMessageBox("Invalid Recipient", "You must select a valid message recipient", this, MessageBoxIcon.Exclamation);
                return;
            }

            //check that we actually need to do the entry (if there is an active reorder in last 7 days or there is a recent refill
            if (_lastReorder != null)
            {
                if (_lastReorder.ReorderDateTime.AddDays(7) > DateTime.Now)
                {
                    if (MessageBoxOKCancel.ShowMessageBox("Enter New Reorder", "A reorder request has already been submitted for this medication in the past 7 days.  Are you sure you want to create a new request?", this, DialogResult.Yes, DialogResult.No, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            //check if this was recently filled (change of plan / change of dose)
            if (_treatment is MedicationTreatment medTreatment)
            {
                if (medTreatment.LastFillDate is DateTime lastFillDate)
                {
                    if (lastFillDate.AddDays(7) > DateTime.Now)
                    {
                        if (MessageBoxOKCancel.ShowMessageBox("Enter New Reorder", "This medication has been refilled in the past 7 days.  Are you sure you want to create a new request?", this, DialogResult.Yes, DialogResult.No, MessageBoxIcon.Exclamation) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
            }

            // Setting None keeps the dialog open when the physical ID check fails.
            if (EnvironmentInfo.CurrentFacility.RequirePhysicalID && !ConfirmPhysicalLoginDialog.CheckID(ParentForm))
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // The reorder is saved with status Requested, the logged-in user's contact and the
            // current time; the returned object supplies the GUID.
            TreatmentReorder reorder = TreatmentReorder.Create(_treatment.GUID);
            reorder.ContactId = UserIdentity.LoggedInUser.ContactId;
            reorder.EnteredDateTime = DateTime.Now;
            reorder.Status = ReorderStatus.Requested;
            reorder.RequestNotes = txtMessage.Text;
            
            //support changing quantity on reorders
            if (ReorderQuantityEnabled)
            {
                reorder.ReorderQty = this.nudReorderQty.Value;
            }

            TreatmentReorder newReorder = reorder.Save();

            // Only the in-memory treatment is changed here; this handler does not save it.
            if (_updateTreatmentReorderGuid)
            {
                _treatment.ActiveReorderGUID = newReorder.GUID;
            }

            if (cboMessageTo.Visible)
            {
                // The reorder has already been saved by this point, so a failure while building or
                // saving the message does not undo it.
                Message msg = Message.CreateNewMessage();
                msg.ToContactId = ((ContactInfo) cboMessageTo.SelectedItem.Value).ContactId;
                StringBuilder buf = new StringBuilder();
                PatientInfo pi = DataCache.GetPatientInfo(_treatment.PatientGuid);
                if (pi == null)
                {
                    throw new Exception($"Cannot get patient by GUID={_treatment.PatientGuid}");
                }
                // The first line reads "{last name}, {description} Reorder".
                buf.AppendLine(string.Format("{0}, {1} Reorder", pi.LastName, _treatment.Description));
                buf.AppendLine("Please reorder the following:");
                buf.AppendLine();
                buf.AppendLine();
                buf.AppendLine(_patientName);
                buf.AppendLine(_treatment.Description);
                buf.AppendLine("RX #: " + _treatment.PharmacyRXCode);
                if (ReorderQuantityEnabled)
                {
                    // "0.0##" keeps at least one decimal: 30 prints as "30.0" and 12.75 as
                    // "12.75".
                    buf.AppendLine("Qty: " + nudReorderQty.Value.ToString("0.0##"));
                }
                buf.AppendLine("Unique ID: " + _treatment.PharmacyUniqueId);
                buf.AppendLine("BarCode: " + _treatment.BarCode);
                if (txtMessage.Text.Length > 0)
                {
                    buf.AppendLine();
                    buf.AppendLine("Additional Information:");
                    buf.AppendLine(txtMessage.Text);
                }
                msg.MessageText = buf.ToString();
                msg.Save();
            }
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Unchecking hides the list again only when reorders are integrated; otherwise the list
        /// stays visible.
        /// </summary>
        private void chkSendMessage_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            //recipient controls (dropdown).  Only show either if we dont have integrated reorders, or the user has checked the SendMessage checkbox
            lblMessageTo.Visible = cboMessageTo.Visible = chkSendMessage.IsChecked || !_integratedReorder;
        }


        /// <summary>
        /// Once the user edits the quantity it is no longer the computed estimate, so the hint is
        /// removed.
        /// </summary>
        private void udReorderQty_ValueChanged(object sender, EventArgs e)
        {
            lblEstimated.Hide();
        }

        private void BtnHistoryOnClick(object sender, EventArgs eventArgs)
        {
            // The history form is owned by this dialog's owner and is disposed as soon as it
            // closes.
            using (ReorderHistoryFrm frm = new ReorderHistoryFrm(_treatment.GUID, _patientName, _treatment.Description))
            {
                frm.ShowDialog(Owner);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The main table puts labels in an 80-pixel column and values in the remaining width, in
        /// rows for name, last reorder, status, reason, last filled, quantity, send-message
        /// checkbox, recipient and message. The last row absorbs extra height. Cancel closes the
        /// dialog through its DialogResult, while OK relies on its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnHistory = new Telerik.WinControls.UI.RadButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.lblTreatmentName = new System.Windows.Forms.Label();
            this.txtTreatmentName = new System.Windows.Forms.Label();
            this.lblLastReorder = new System.Windows.Forms.Label();
            this.txtLastReorder = new System.Windows.Forms.Label();
            this.lblMessageTo = new System.Windows.Forms.Label();
            this.cboMessageTo = new Telerik.WinControls.UI.RadDropDownList();
            this.chkSendMessage = new Telerik.WinControls.UI.RadCheckBox();
            this.txtLastFilled = new System.Windows.Forms.Label();
            this.lblLastFilled = new System.Windows.Forms.Label();
            this.nudReorderQty = new System.Windows.Forms.NumericUpDown();
            this.pnlIncludeQuantity = new System.Windows.Forms.Panel();
            this.lblEstimated = new System.Windows.Forms.Label();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStatusDesc = new System.Windows.Forms.Label();
            this.lblReason = new System.Windows.Forms.Label();
            this.lblReasonDesc = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMessageTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReorderQty)).BeginInit();
            this.pnlIncludeQuantity.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitleBar
            // 
            this.TitleBar.Size = new System.Drawing.Size(469, 38);
            this.TitleBar.Text = "Reorder Medication";
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.ColumnCount = 4;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.Controls.Add(this.btnHistory, 0, 0);
            this.pnlBottom.Controls.Add(this.btnOk, 2, 0);
            this.pnlBottom.Controls.Add(this.btnCancel, 3, 0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBottom.Size = new System.Drawing.Size(350, 37);
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBottom.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = true;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Padding = new System.Windows.Forms.Padding(10, 2, 10, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.TabIndex = 1;
            this.pnlMain.ColumnCount = 2;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.RowCount = 9;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Controls.Add(this.lblTreatmentName, 0, 0);
            this.pnlMain.Controls.Add(this.txtTreatmentName, 1, 0);
            this.pnlMain.Controls.Add(this.lblLastReorder, 0, 1);
            this.pnlMain.Controls.Add(this.txtLastReorder, 1, 1);
            this.pnlMain.Controls.Add(this.lblStatus, 0, 2);
            this.pnlMain.Controls.Add(this.lblStatusDesc, 1, 2);
            this.pnlMain.Controls.Add(this.lblReason, 0, 3);
            this.pnlMain.Controls.Add(this.lblReasonDesc, 1, 3);
            this.pnlMain.Controls.Add(this.lblLastFilled, 0, 4);
            this.pnlMain.Controls.Add(this.txtLastFilled, 1, 4);
            this.pnlMain.Controls.Add(this.chkSendMessage, 1, 6);
            this.pnlMain.Controls.Add(this.lblMessageTo, 0, 7);
            this.pnlMain.Controls.Add(this.cboMessageTo, 1, 7);
            this.pnlMain.Controls.Add(this.lblQuantity, 0, 5);
            this.pnlMain.Controls.Add(this.pnlIncludeQuantity, 1, 5);
            this.pnlMain.Controls.Add(this.lblMessage, 0, 8);
            this.pnlMain.Controls.Add(this.txtMessage, 1, 8);
            // 
            // contentPanel
            //
            this.contentPanel.AutoSize = true;
            this.contentPanel.Controls.Add(this.pnlMain);
            this.contentPanel.Controls.Add(this.pnlBottom);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(0);
            this.contentPanel.Size = new System.Drawing.Size(438, 294);
            // 
            // btnOk
            // 
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(84, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.okButton_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 25);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // btnHistory
            // 
            this.btnHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(84, 25);
            this.btnHistory.TabIndex = 1;
            this.btnHistory.Text = "History...";
            this.btnHistory.Click += new System.EventHandler(this.BtnHistoryOnClick);
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Message:";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMessage
            // 
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage.AcceptsReturn = true;
            this.txtMessage.AcceptsTab = true;
            this.txtMessage.Location = new System.Drawing.Point(94, 115);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(359, 74);
            this.txtMessage.TabIndex = 0;
            // 
            // lblTreatmentName
            // 
            this.lblTreatmentName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTreatmentName.Location = new System.Drawing.Point(13, 10);
            this.lblTreatmentName.Name = "lblTreatmentName";
            this.lblTreatmentName.TabIndex = 0;
            this.lblTreatmentName.Text = "Name:";
            this.lblTreatmentName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTreatmentName
            //
            this.txtTreatmentName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTreatmentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTreatmentName.Location = new System.Drawing.Point(92, 9);
            this.txtTreatmentName.Name = "txtTreatmentName";
            this.txtTreatmentName.TabIndex = 0;
            this.txtTreatmentName.Text = "txtTreatmentName";
            this.txtTreatmentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtTreatmentName.UseMnemonic = false;
            this.txtTreatmentName.UseCompatibleTextRendering = true;
            this.txtTreatmentName.AutoEllipsis = true;
            // 
            // lblLastReorder
            // 
            this.lblLastReorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastReorder.Location = new System.Drawing.Point(13, 32);
            this.lblLastReorder.Name = "lblLastReorder";
            this.lblLastReorder.TabIndex = 0;
            this.lblLastReorder.Text = "Last Reorder:";
            this.lblLastReorder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLastReorder
            // 
            this.txtLastReorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLastReorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLastReorder.Location = new System.Drawing.Point(92, 32);
            this.txtLastReorder.Name = "txtLastReorder";
            this.txtLastReorder.TabIndex = 0;
            this.txtLastReorder.Text = "txtLastReorder";
            this.txtLastReorder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtLastReorder.UseCompatibleTextRendering = true;
            this.txtLastReorder.AutoEllipsis = true;
            // 
            // lblMessageTo
            // 
            this.lblMessageTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessageTo.Location = new System.Drawing.Point(13, 83);
            this.lblMessageTo.Name = "lblMessageTo";
            this.lblMessageTo.TabIndex = 39;
            this.lblMessageTo.Text = "Send To:";
            this.lblMessageTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboMessageTo
            //
            this.cboMessageTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboMessageTo.AutoCompleteDisplayMember = "ContactName";
            this.cboMessageTo.AutoCompleteValueMember = "ContactId";
            this.cboMessageTo.BackColor = Color.White; //fixes a strange grayish tint when the control is disabled.  Color is actually fine.
            this.cboMessageTo.DisplayMember = "ContactName";
            this.cboMessageTo.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboMessageTo.Location = new System.Drawing.Point(95, 83);
            this.cboMessageTo.Name = "cboMessageTo";
            this.cboMessageTo.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.cboMessageTo.Size = new System.Drawing.Size(163, 20);
            this.cboMessageTo.TabIndex = 1;
            this.cboMessageTo.ValueMember = "ContactId";
            // 
            // chkSendMessage
            // 
            this.chkSendMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSendMessage.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkSendMessage.Location = new System.Drawing.Point(15, 84);
            this.chkSendMessage.Name = "chkSendMessage";
            this.chkSendMessage.TabIndex = 0;
            this.chkSendMessage.Text = "Send Message to Pharmacy";
            this.chkSendMessage.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkSendMessage.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkSendMessage_ToggleStateChanged);
            // 
            // txtLastFilled
            //
            this.txtLastFilled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLastFilled.Location = new System.Drawing.Point(92, 57);
            this.txtLastFilled.Name = "txtLastFilled";
            this.txtLastFilled.TabIndex = 0;
            this.txtLastFilled.Text = "txtLastFilled";
            this.txtLastFilled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtLastFilled.UseCompatibleTextRendering = true;
            this.txtLastFilled.AutoEllipsis = true;
            // 
            // lblLastFilled
            // 
            this.lblLastFilled.Location = new System.Drawing.Point(13, 57);
            this.lblLastFilled.Name = "lblLastFilled";
            this.lblLastFilled.TabIndex = 0;
            this.lblLastFilled.Text = "Last Filled:";
            this.lblLastFilled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudReorderQty
            //
            this.nudReorderQty.Dock = System.Windows.Forms.DockStyle.Left;
            this.nudReorderQty.DecimalPlaces = 2;
            this.nudReorderQty.Location = new System.Drawing.Point(84, 3);
            this.nudReorderQty.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudReorderQty.Name = "nudReorderQty";
            this.nudReorderQty.Size = new System.Drawing.Size(66, 20);
            this.nudReorderQty.TabIndex = 3;
            this.nudReorderQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudReorderQty.ValueChanged += new System.EventHandler(this.udReorderQty_ValueChanged);
            // 
            // pnlIncludeQuantity
            // 
            this.pnlIncludeQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIncludeQuantity.Controls.Add(this.lblEstimated);
            this.pnlIncludeQuantity.Controls.Add(this.nudReorderQty);
            this.pnlIncludeQuantity.Location = new System.Drawing.Point(10, 195);
            this.pnlIncludeQuantity.Name = "pnlIncludeQuantity";
            this.pnlIncludeQuantity.Size = new System.Drawing.Size(215, 22);
            this.pnlIncludeQuantity.TabIndex = 41;
            // 
            // lblEstimated
            // 
            this.lblEstimated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEstimated.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic);
            this.lblEstimated.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblEstimated.Location = new System.Drawing.Point(156, 6);
            this.lblEstimated.Name = "lblEstimated";
            this.lblEstimated.TabIndex = 42;
            this.lblEstimated.Text = "Estimated";
            this.lblEstimated.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQuantity
            // 
            this.lblQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQuantity.Location = new System.Drawing.Point(2, 6);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.TabIndex = 41;
            this.lblQuantity.Text = "Quantity:";
            this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(13, 48);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(94, 23);
            this.lblStatus.TabIndex = 42;
            this.lblStatus.Text = "Status:";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStatusDesc
            // 
            this.lblStatusDesc.AutoEllipsis = true;
            this.lblStatusDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatusDesc.Location = new System.Drawing.Point(113, 48);
            this.lblStatusDesc.Name = "lblStatusDesc";
            this.lblStatusDesc.Size = new System.Drawing.Size(312, 23);
            this.lblStatusDesc.TabIndex = 43;
            this.lblStatusDesc.Text = "lblStatusDesc";
            this.lblStatusDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReason
            // 
            this.lblReason.Location = new System.Drawing.Point(13, 71);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(94, 23);
            this.lblReason.TabIndex = 44;
            this.lblReason.Text = "Reason:";
            this.lblReason.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReason.Visible = false;
            // 
            // lblReasonDesc
            // 
            this.lblReasonDesc.AutoEllipsis = true;
            this.lblReasonDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReasonDesc.Location = new System.Drawing.Point(113, 71);
            this.lblReasonDesc.Name = "lblReasonDesc";
            this.lblReasonDesc.Size = new System.Drawing.Size(312, 23);
            this.lblReasonDesc.TabIndex = 45;
            this.lblReasonDesc.Text = "lblReasonDesc";
            this.lblReasonDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblReasonDesc.Visible = false;
            // 
            // ReorderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Reorder Medication";
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.ClientSize = new System.Drawing.Size(450, 350);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ReorderDialog";
            this.Text = "Reorder Medication";
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMessageTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReorderQty)).EndInit();
            this.pnlIncludeQuantity.ResumeLayout(false);
            this.pnlIncludeQuantity.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
