/*
 * Shows a modal WinForms dialog where the user enters the quantity received for one medication
 * treatment, and in receive mode also picks a supplier. The protected constructor checks the
 * treatment and passes it to InitializeUI, which fills the read-only labels, presets the quantity
 * and adds the supplier row only in receive mode. OnLoad then looks up the last delivery and
 * writes it back through Invoke. OK closes with DialogResult.OK only after the mandatory-field and
 * 0 to 10,000 checks pass, and callers then read Quantity and Supplier. DrugQuantityDialog reuses
 * the same form in cycle-fill mode and hides the history controls.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Core.Util;

// ReSharper disable once CheckNamespace
namespace DortaRex.GalsaNex.Controls.Inventory
{
    public class ReceiveMedsDialog : SkinnedFormBase
    {
        /// <summary>
        /// Set only by InitializeUI, then read by OnLoad and the history button.
        /// </summary>
        private MedicationTreatment _medTreatment;
        private IContainer components;
        private MandatoryFieldLabel lblQuantity;
        private Label txtCurrentQuantity;
        private Label lblCurrentQuantity;
        private Label lblDescription;
        private Label txtDescription;
        private Label lblRXNumber;
        private Label lblPatientName;
        private Label txtPatientName;
        private Label lblHeader;
        private Panel pnlQuantity;
        private Label txtDrugForm;
        private NumericUpDown nudQuantity;
        /// <summary>
        /// Decides the height shrink, whether the supplier row exists, and whether OnLoad looks up
        /// the last delivery. If only the parameterless constructor runs, it keeps the enum
        /// default, CycleFillMode.
        /// </summary>
        private DialogMode _dialogMode;
        protected Label lblLastReceived;
        protected Label txtLastReceived;
        private RadButton btnOk;
        private RadButton btnCancel;
        protected PictureBox btnHistory;
        private TableLayoutPanel pnlBottom;
        private TableLayoutPanel pnlMain;
        private TableLayoutPanel pnlHistory;
        protected MandatoryFieldLabel lblSupplierSource;
        protected SupplierComboBoxEx cbSupplierSource;
        private ToolTip ttInfo;
        private RadLabel lblRequiredFields;

        protected enum DialogMode
        {
            CycleFillMode,
            ReceiveMedsMode,
        }

        /// <summary>
        /// Builds the controls only and binds no treatment.
        /// </summary>
        public ReceiveMedsDialog()
        {
            InitializeComponent();
        }

        [SuppressMessage("ReSharper", "CSharpWarnings::CS0618")]
        public ReceiveMedsDialog(MedicationTreatment medTreatment) : this(DialogMode.ReceiveMedsMode, medTreatment)
        {
        }

        /// <summary>
        /// Chains to this() so that every control exists before InitializeUI writes into it.
        /// </summary>
        protected ReceiveMedsDialog(DialogMode dialogMode, MedicationTreatment medTreatment, decimal? lastOrderedQuantity = null) : this()
        {
            if(medTreatment == null)
            {
                throw new ArgumentNullException("medTreatment");
            }

            InitializeUI(medTreatment, lastOrderedQuantity, dialogMode);
        }

        private void InitializeUI(MedicationTreatment medTreatment, decimal? lastOrderedQuantity = null, DialogMode dialogMode = DialogMode.ReceiveMedsMode)
        {
            _dialogMode = dialogMode;
            _medTreatment = medTreatment;

            txtPatientName.Text = DataCache.GetPatientInfo(medTreatment.PatientGuid).PatientFullName;

            txtDescription.Text = medTreatment.Description;

            string drugForm = " " + medTreatment.GiveUnits;

            txtDrugForm.Text = drugForm;

            nudQuantity.Value = lastOrderedQuantity ?? 0;
            // Example: a value of 5 shows as "5.00", so the selection length is 4 - 2 - 1 = 1 and
            // only "5" is selected.
            nudQuantity.Select(0, nudQuantity.Text.Length - nudQuantity.DecimalPlaces - 1); // select everything but the last 2 zeros

            txtCurrentQuantity.Text = "--";
            // Without a current facility, or without permission, the count stays "--".
            if(EnvironmentInfo.CurrentFacility?.GetUserCanSeeInventoryCount(UserIdentity.LoggedInUser) ?? false)
            {
                MedInventory inv = medTreatment.GetInventory();
                // If no inventory is found, the text is "0" plus the unit. Otherwise the "0.0##"
                // format turns 3 into "3.0" and 12.125 into "12.125".
                txtCurrentQuantity.Text = inv == null ? txtCurrentQuantity.Text = "0" + drugForm : inv.CurrentQuantity.ToString("0.0##") + drugForm;
            }

            if(!string.IsNullOrWhiteSpace(medTreatment.PharmacyRXCode))
            {
                lblRXNumber.Text = " RX#: " + (medTreatment.PharmacyRXCode ?? "<Unknown>");
                lblRXNumber.Visible = true;
            }

            // Shrinks the form by 100 pixels in receive mode and by 140 in cycle-fill mode.
            Height -= 100 + ((_dialogMode == DialogMode.ReceiveMedsMode) ? 0 : 40);
            // Uses the same bounds that CheckValidToSave reports in its message box.
            lblQuantity.ValidationCallback = () => Quantity >= 0 && Quantity <= 10000;

            if(_dialogMode == DialogMode.ReceiveMedsMode)
            {
                // Row 6 comes after the quantity row. Because the row and its Supplier != null
                // check are added only here, cycle-fill mode never requires a supplier.
                pnlMain.Controls.Add(lblSupplierSource, 0, 6);
                pnlMain.Controls.Add(cbSupplierSource, 1, 6);
                lblSupplierSource.RelatedControl = cbSupplierSource;
                lblSupplierSource.ValidationCallback = () => Supplier != null;
            }
        }

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if(_dialogMode == DialogMode.ReceiveMedsMode)
            {
                // The lookup runs inside AsyncExecuteLongOperation, and the label changes go
                // through Invoke so they run on the thread that owns the controls.
                this.AsyncExecuteLongOperation(() =>
                {
                    MedInventoryLog lastDelivery = MedInventoryLogs.GetLastDelivery(_medTreatment.GUID);
                    if(lastDelivery != null)
                    {
                        var msgPart2 = lastDelivery.ContactGUID != null ? "by " + DataCache.GetUser(lastDelivery.ContactGUID.Value)?.FullName : string.Empty;
                        // A null EntryDateTime formats as an empty string here.
                        var msg = $"{lastDelivery.EntryDateTime:d} {msgPart2}";
                        // Example: a delivery three days ago plus seven days is still after now,
                        // so the text turns bold red. After more than seven days it keeps the
                        // regular style.
                        var showBoldRed = lastDelivery.EntryDateTime != null && lastDelivery.EntryDateTime.Value.AddDays(7) > DateTime.Now;
                        Invoke(new Action(() =>
                        {
                            if(showBoldRed)
                            {
                                txtLastReceived.Font = new Font(txtLastReceived.Font, FontStyle.Bold);
                                txtLastReceived.ForeColor = Color.Red;
                            }
                            txtLastReceived.Text = msg;
                        }));
                    }
                });
            }
        }

        /// <summary>
        /// Read by the caller after ShowDialog returns OK.
        /// </summary>
        public decimal Quantity => nudQuantity.Value;
        public MedicationSupplier Supplier => cbSupplierSource.SelectedItem;

        private void OkButtonClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
            {
                decimal qty;
                if(CheckValidToSave(out qty))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            });
        }

        private bool CheckValidToSave(out decimal qty)
        {
            qty = nudQuantity.Value;
            // The banner is set on every attempt, so a later valid attempt hides it again.
            var isValid = this.GetMandatoryFields().ValidateMandatoryFields();
            UpdateWarningLabel(!isValid);
            if(!isValid)
            {
                return false;
            }

            // Example: 10000.5 passes the first test and fails the second, so it shows the "more
            // than 10,000" message.
            string msg = (qty < 0) ? "Quantity cannot be less than zero"
                  : (qty > 10000) ? "Quantity cannot be more than 10,000."
                  : string.Empty;

            if(!msg.IsNullOrEmpty())
            {
                MessageBoxOK.ShowMessageBox("Invalid Entry", msg, this);
                return false;
            }

            return isValid;
        }

        private void UpdateWarningLabel(bool visible)
        {
            // The layout is suspended so the table reflows once when the banner row appears or
            // disappears.
            pnlMain.SuspendLayout();
            lblRequiredFields.Visible = visible;
            pnlMain.ResumeLayout(true);
        }

        private void BtnHistoryOnClick(object sender, EventArgs eventArgs)
        {
            this.ExecuteLongOperation(() =>
            {
                // The history dialog is modal to ParentForm and is disposed when it closes.
                using(var dlg = new MedInventoryDialog(_medTreatment.GUID, _medTreatment.Description, _medTreatment.PatientGuid, _medTreatment.GiveUnits))
                {
                    dlg.ShowDialog(ParentForm);
                }
            });
        }

        private void nudQuantityClick(object sender, EventArgs e)
        {
            // Example: "123.45" has length 6, so 6 - 2 - 1 = 3 and only "123" is selected, ready
            // to be typed over.
            nudQuantity.Select(0, nudQuantity.Text.Length - nudQuantity.DecimalPlaces - 1); // select numeric portion of value
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlMain gets rows 0 to 5 here, and row 6 stays free for the supplier row that
        /// InitializeUI may add.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnHistory = new System.Windows.Forms.PictureBox();
            this.pnlHistory = new System.Windows.Forms.TableLayoutPanel();
            this.lblLastReceived = new System.Windows.Forms.Label();
            this.txtLastReceived = new System.Windows.Forms.Label();
            this.lblQuantity = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.txtCurrentQuantity = new System.Windows.Forms.Label();
            this.lblCurrentQuantity = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.Label();
            this.lblRXNumber = new System.Windows.Forms.Label();
            this.lblPatientName = new System.Windows.Forms.Label();
            this.txtPatientName = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pnlQuantity = new System.Windows.Forms.Panel();
            this.txtDrugForm = new System.Windows.Forms.Label();
            this.nudQuantity = new System.Windows.Forms.NumericUpDown();
            this.cbSupplierSource = new DortaRex.GalsaNex.Controls.Simple.SupplierComboBoxEx();
            this.lblSupplierSource = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.lblRequiredFields = new Telerik.WinControls.UI.RadLabel();
            this.contentPanel.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).BeginInit();
            this.pnlQuantity.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.AutoSize = true;
            this.contentPanel.Controls.Add(this.pnlHistory);
            this.contentPanel.Controls.Add(this.pnlBottom);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.contentPanel.Size = new System.Drawing.Size(438, 294);
            // 
            // pnlHistory
            // 
            this.pnlHistory.AutoSize = true;
            this.pnlHistory.ColumnCount = 2;
            this.pnlHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlHistory.Controls.Add(this.pnlMain, 0, 0);
            this.pnlHistory.Controls.Add(this.btnHistory, 1, 0);
            this.pnlHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHistory.Location = new System.Drawing.Point(0, 0);
            this.pnlHistory.Name = "pnlHistory";
            this.pnlHistory.RowCount = 2;
            this.pnlHistory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlHistory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlHistory.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = true;
            this.pnlMain.ColumnCount = 3;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlMain.Controls.Add(this.lblRequiredFields, 0, 0);
            this.pnlMain.Controls.Add(this.lblPatientName, 0, 1);
            this.pnlMain.Controls.Add(this.txtPatientName, 1, 1);
            this.pnlMain.Controls.Add(this.lblDescription, 0, 2);
            this.pnlMain.Controls.Add(this.txtDescription, 1, 2);
            this.pnlMain.Controls.Add(this.lblRXNumber, 2, 2);
            this.pnlMain.Controls.Add(this.lblLastReceived, 0, 3);
            this.pnlMain.Controls.Add(this.txtLastReceived, 1, 3);
            this.pnlMain.Controls.Add(this.lblCurrentQuantity, 0, 4);
            this.pnlMain.Controls.Add(this.txtCurrentQuantity, 1, 4);
            this.pnlMain.Controls.Add(this.lblQuantity, 0, 5);
            this.pnlMain.Controls.Add(this.pnlQuantity, 1, 5);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 8;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.Size = new System.Drawing.Size(342, 284);
            this.pnlMain.TabIndex = 3;
            this.pnlHistory.SetRowSpan(this.pnlMain, 2);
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
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBottom.Controls.Add(this.btnOk, 2, 0);
            this.pnlBottom.Controls.Add(this.btnCancel, 3, 0);
            this.pnlBottom.Size = new System.Drawing.Size(350, 37);
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(84, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.OkButtonClick);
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
            // lblRequiredFields
            // 
            this.lblRequiredFields.AutoSize = true;
            this.lblRequiredFields.Visible = false;
            this.lblRequiredFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRequiredFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequiredFields.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.lblRequiredFields.ForeColor = System.Drawing.Color.Red;
            this.lblRequiredFields.Name = "lblRequiredFields";
            this.lblRequiredFields.TabIndex = 0;
            this.lblRequiredFields.Text = "       Please complete all required fields.";
            this.lblRequiredFields.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRequiredFields.Image = Resources.fa_exclamation_circle_red;
            this.lblRequiredFields.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlMain.SetColumnSpan(this.lblRequiredFields, 3);
            // 
            // btnHistory
            // 
            this.btnHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHistory.Image = Resources.fa_history_18;
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(18, 18);
            this.btnHistory.SizeMode = PictureBoxSizeMode.Normal;
            this.ttInfo.SetToolTip(this.btnHistory, "History...");
            this.btnHistory.Click += new System.EventHandler(this.BtnHistoryOnClick);
            // 
            // lblSupplierSource
            // 
            this.lblSupplierSource.AutoSize = true;
            this.lblSupplierSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSupplierSource.Name = "lblSupplierSource";
            this.lblSupplierSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSupplierSource.Text = "Supplier:";
            this.lblSupplierSource.ShowAsterisk = true;
            // 
            // cbSupplierSource
            // 
            this.cbSupplierSource.AutoSize = false;
            this.cbSupplierSource.Dock = DockStyle.Fill;
            this.cbSupplierSource.FormattingEnabled = true;
            this.cbSupplierSource.Name = "sourceComboBox";
            this.cbSupplierSource.SelectedGUID = new Guid("00000000-0000-0000-0000-000000000000");
            this.cbSupplierSource.Size = new System.Drawing.Size(144, 21);
            // 
            // txtLastReceived
            // 
            this.txtLastReceived.AutoSize = false;
            this.txtLastReceived.AutoEllipsis = true;
            this.txtLastReceived.Dock = DockStyle.Fill;
            this.txtLastReceived.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLastReceived.Name = "txtLastReceived";
            this.txtLastReceived.TextAlign = ContentAlignment.MiddleLeft;
            this.txtLastReceived.UseCompatibleTextRendering = true;
            this.txtLastReceived.Text = "<not available>";
            this.pnlMain.SetColumnSpan(this.txtLastReceived, 2);
            // 
            // lblLastReceived
            // 
            this.lblLastReceived.Name = "lblLastReceived";
            this.lblLastReceived.Text = "Last Received:";
            this.lblLastReceived.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQuantity
            // 
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Text = "Quantity:";
            this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblQuantity.ShowAsterisk = true;
            this.lblQuantity.Dock = DockStyle.Fill;
            this.lblQuantity.RelatedControl = this.pnlQuantity;
            // 
            // txtCurrentQuantity
            // 
            this.txtCurrentQuantity.Dock = DockStyle.Fill;
            this.txtCurrentQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtCurrentQuantity.Name = "txtCurrentQuantity";
            this.txtCurrentQuantity.Text = "0";
            this.txtCurrentQuantity.TextAlign = ContentAlignment.MiddleLeft;
            this.pnlMain.SetColumnSpan(this.txtCurrentQuantity, 2);
            // 
            // lblCurrentQuantity
            // 
            this.lblCurrentQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCurrentQuantity.Name = "lblCurrentQuantity";
            this.lblCurrentQuantity.Text = "Current inventory:";
            this.lblCurrentQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudQuantity
            // 
            this.nudQuantity.Dock = System.Windows.Forms.DockStyle.Left;
            this.nudQuantity.DecimalPlaces = 2;
            this.nudQuantity.Location = new System.Drawing.Point(84, 3);
            this.nudQuantity.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudQuantity.Name = "nudReorderQty";
            this.nudQuantity.Size = new System.Drawing.Size(66, 20);
            this.nudQuantity.TabIndex = 3;
            // Left: Mono's up-down box lays its text box under the spin buttons too and sets right-aligned text against that
            // box's edge, so the quantity's decimals (and the whole typed part, from 3 digits) stood hidden under the buttons.
            this.nudQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.nudQuantity.Click += new System.EventHandler(this.nudQuantityClick);
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Description:";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDescription
            // 
            this.txtDescription.AutoSize = false;
            this.txtDescription.AutoEllipsis = true;
            this.txtDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtDescription.Dock = DockStyle.Fill;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.UseCompatibleTextRendering = true;
            this.txtDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRXNumber
            // 
            this.lblRXNumber.AutoSize = false;
            this.lblRXNumber.AutoEllipsis = true;
            this.lblRXNumber.Dock = DockStyle.Fill;
            this.lblRXNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRXNumber.Name = "lblRXNumber";
            this.lblRXNumber.Size = new System.Drawing.Size(44, 13);
            this.lblRXNumber.Text = "Number";
            this.lblRXNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRXNumber.Visible = false;
            // 
            // lblPatientName
            // 
            this.lblPatientName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPatientName.Name = "lblPatientName";
            this.lblPatientName.Text = "Resident:";
            this.lblPatientName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPatientName
            // 
            this.txtPatientName.AutoSize = false;
            this.txtPatientName.Dock = DockStyle.Fill;
            this.txtPatientName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPatientName.Name = "txtPatientName";
            this.txtPatientName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtPatientName.UseCompatibleTextRendering = true;
            this.txtPatientName.AutoEllipsis = true;
            this.pnlMain.SetColumnSpan(this.txtPatientName, 2);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHeader.Location = new System.Drawing.Point(0, 3);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(339, 24);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Enter Quantity Received";
            this.pnlMain.SetColumnSpan(this.lblHeader, 2);
            // 
            // pnlQuantity
            // 
            this.pnlQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuantity.Controls.Add(this.txtDrugForm);
            this.pnlQuantity.Controls.Add(this.nudQuantity);
            this.pnlQuantity.Name = "pblQuantity";
            this.pnlQuantity.Size = new System.Drawing.Size(215, 25);
            this.pnlQuantity.Padding = new System.Windows.Forms.Padding(2, 2, 1, 1);
            this.pnlQuantity.Margin = new System.Windows.Forms.Padding(0, 2, 6, 0);
            this.pnlMain.SetColumnSpan(this.pnlQuantity, 2);
            // 
            // txtDrugForm
            // 
            this.txtDrugForm.Dock = DockStyle.Fill;
            this.txtDrugForm.Name = "txtDrugForm";
            this.txtDrugForm.Text = "Drug Form";
            this.txtDrugForm.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ReceiveMedsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Receive $(Meds)";
            this.ClientSize = new System.Drawing.Size(450, 400);
            this.Name = "ReceiveMedsDialog";
            this.contentPanel.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlHistory.ResumeLayout(false);
            this.pnlHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).EndInit();
            this.pnlQuantity.ResumeLayout(false);
            this.pnlQuantity.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    public class DrugQuantityDialog : ReceiveMedsDialog
    {
        /// <summary>
        /// If GetItem does not return a MedicationTreatment, the cast gives null and the base
        /// constructor throws ArgumentNullException. LastOrderedQuantity presets the quantity box.
        /// </summary>
        public DrugQuantityDialog(MedTreatmentInfo medTreatmentInfo) : base(DialogMode.CycleFillMode, medTreatmentInfo?.GetItem() as MedicationTreatment, medTreatmentInfo.LastOrderedQuantity)
        {
            Caption = "Enter Quantity Received";
            // These controls are hidden because OnLoad fills the last-received text only in
            // receive mode.
            lblLastReceived.Visible = txtLastReceived.Visible = btnHistory.Visible = false;
        }
    }
}
