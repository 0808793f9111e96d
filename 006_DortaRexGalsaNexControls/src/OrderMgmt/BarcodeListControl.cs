/*
 * Shows a treatment's barcodes as one semicolon-separated, read-only text box and keeps it in step
 * with the Treatment object's BarCode and AltBarCode. The first code in the list is stored as
 * BarCode and any others are joined into AltBarCode. While the text box has focus, the control
 * listens to the shared scan receiver; each scan is run through the current pharmacy's processing,
 * checked for duplicates, put at the front of the list and written back to the treatment. The
 * "..." button opens an editor dialog that can replace the whole list and the not-scannable flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public partial class BarcodeListControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared receiver captured once at construction; it may be null, so every subscribe and
        /// unsubscribe checks it first.
        /// </summary>
        private readonly IItemScannedEventReceiver _eventReciever;

        public BarcodeListControl()
        {
            InitializeComponent();
            _eventReciever = ControlsCommon.EventReceiver;
        }

        #region Event Handlers
        /// <summary>
        /// A scan arriving off the UI thread is queued to the UI thread, and handled is set at once
        /// because the queued call's own handled result never reaches this caller.
        /// </summary>
        private void _eventReciever_ItemScannedFirst(object sender, ScannedItemEventArgs args, ref bool handled)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ItemScannedFirstEventHandler(_eventReciever_ItemScannedFirst), new object[] { sender, args, handled });
                handled = true;
                return;
            }

            try
            {
                // A disabled or hidden control leaves handled false, so the scan is left for other
                // receivers.
                if (this.Enabled && this.Visible)
                {
                    this.Cursor = Cursors.WaitCursor;
                    string processedCode = EnvironmentInfo.CurrentPharmacy.ProcessBarCode(args.ScannedStringRaw);
                    // An empty result from the pharmacy's processing means the raw scanned string
                    // is stored unchanged.
                    if (string.IsNullOrEmpty(processedCode))
                        AddBarCode(args.ScannedStringRaw);
                    else
                        AddBarCode(processedCode);

                    handled = true;
                }
            }
            catch (Exception ex)
            {
                // An exception before handled is set leaves the scan unhandled after the error
                // dialog closes.
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Empty codes are ignored and duplicates only produce a message. For example, text "A;B"
        /// plus a scan of "C" becomes "C;A;B", and RecalcBarcodes then stores BarCode "C" and
        /// AltBarCode "A;B".
        /// </summary>
        private void AddBarCode(string barCode)
        {
            if (!string.IsNullOrEmpty(barCode))
            {
                if (Array.IndexOf(CurrentCodes, barCode) >= 0)
                    MessageBoxOK.ShowMessageBox("Duplicate Bar Code",
                       "Barcode '" + barCode + "' is already in the list.", ParentForm, MessageBoxIcon.Asterisk);
                else
                {
                    txtBarcodes.Text = barCode
                        + (string.IsNullOrWhiteSpace(txtBarcodes.Text) ? "" : ";" + txtBarcodes.Text);
                    RecalcBarcodes();
                }
            }
        }

        private string[] CurrentCodes
        {
            get
            {
                // When NotScannable is set, the text box holds a message rather than codes, so the
                // list is rebuilt from the treatment instead; BarCode "A" with AltBarCode "B;C"
                // gives ["A","B","C"].
                string bc = NotScannable ? Barcode + (string.IsNullOrWhiteSpace(AltBarcode) ? string.Empty : ";" + AltBarcode) : (txtBarcodes.Text ?? string.Empty);
                return bc.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        #endregion

        #region Properties
        private Treatment _treat;
        public event PropertyChangedEventHandler PropertyChanged;

        public Treatment Treatment
        {
            get { return _treat; }
            set
            {
                // Detach from the previous treatment so its changes no longer redraw this control.
                if (_treat != null)
                    _treat.PropertyChanged -= _treat_PropertyChanged;
                _treat = value;
                DisplayCodes();
                if (_treat != null)
                {
                    // Removing before adding keeps a single subscription when the same treatment
                    // is assigned again.
                    _treat.PropertyChanged -= _treat_PropertyChanged;
                    _treat.PropertyChanged += _treat_PropertyChanged;
                }
            }
        }

        private void _treat_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == _treat)
            {
                // An empty property name means all properties changed; any name containing
                // "BarCode" covers both BarCode and AltBarCode.
                if (e.PropertyName.Contains("BarCode") || e.PropertyName == "")
                    DisplayCodes();
            }
        }

        private string Barcode
        {
            get
            {
                if (_treat != null)
                    return _treat.BarCode;
                return null;
            }
            set
            {
                // These setters read _treat directly, so Treatment must be assigned first; they
                // redisplay even when the value is unchanged.
                if (_treat.BarCode != value)
                {
                    _treat.BarCode = value;
                    FirePropertyChanged("Barcode");
                }
                DisplayCodes();
            }
        }

        private string AltBarcode
        {
            get
            {
                if (_treat != null)
                    return _treat.AltBarCode;
                return null;
            }
            set
            {
                if (_treat.AltBarCode != value)
                {
                    _treat.AltBarCode = value;
                    FirePropertyChanged("AltBarcode");
                }
                DisplayCodes();
            }
        }

        private bool NotScannable
        {
            get { return _treat != null && _treat.NotScannable; }
            set
            {
                if (_treat.NotScannable != value)
                {
                    _treat.NotScannable = value;
                    FirePropertyChanged("NotScannable");
                }
                DisplayCodes();
            }
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The Telerik button and its inner ButtonElement are both set so the button's look
            // matches the control's enabled state.
            btnEdit.Enabled = btnEdit.ButtonElement.Enabled = this.Enabled;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            btnEdit.Enabled = btnEdit.ButtonElement.Enabled = this.Enabled;
        }

        private void DisplayCodes()
        {
            // Scannable treatments show BarCode followed by AltBarCode; otherwise a greyed message
            // and a tooltip pointing to the "..." button replace the codes.
            if (!NotScannable)
            {
                txtBarcodes.BackColor = SystemColors.Window;
                txtBarcodes.Text = Barcode + (string.IsNullOrWhiteSpace(AltBarcode) ? "" : ";" + AltBarcode);
                ttMain.SetToolTip(txtBarcodes, null);
            }
            else
            {
                txtBarcodes.BackColor = SystemColors.ControlLight;
                txtBarcodes.Text = "Order cannot be scanned";
                ttMain.SetToolTip(txtBarcodes, "The bar code for this item cannot be scanned. To update this, click on the ... to the right of the Barcode field.");
            }
        }

        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

        }

        #region Event Handlers
        private void btnEdit_Click(object sender, EventArgs e)
        {
            BarcodeListEditorDialog dialog = new BarcodeListEditorDialog(ControlsCommon.EventReceiver);
            // Codes are copied so the dialog edits a separate list; only an OK result writes them
            // back.
            List<string> codeList = CurrentCodes.Where(val => val.Length > 0).ToList();
            bool isNotScannable = NotScannable;
            if (dialog.ShowDialog(this.ParentForm, ref codeList, ref isNotScannable) == DialogResult.OK)
            {
                string[] codes = codeList.ToArray();
                // Assigning BarCode, then AltBarCode, then NotScannable makes each setter
                // redisplay and raise its own change event in that order.
                Barcode = codes.Length > 0 ? codes[0] : null;
                // For ["A","B","C"] this stores "B;C"; with one or no codes AltBarcode becomes
                // null.
                AltBarcode = codes.Length > 1 ? string.Join(";", codes, 1, codes.Length - 1) : null;
                NotScannable = isNotScannable;
            }
        }

        private void RecalcBarcodes()
        {
            string[] codes = CurrentCodes;
            Barcode = codes.Length > 0 ? codes[0] : null;
            AltBarcode = codes.Length > 1 ? string.Join(";", codes, 1, codes.Length - 1) : null;
        }

        private void lstBarcodes_Enter(object sender, EventArgs e)
        {
            if (_eventReciever != null)
                _eventReciever.ItemScannedFirst += new ItemScannedFirstEventHandler(_eventReciever_ItemScannedFirst);
        }

        private void lstBarcodes_Leave(object sender, EventArgs e)
        {
            if (_eventReciever != null)
            {
                _eventReciever.ItemScannedFirst -= new ItemScannedFirstEventHandler(_eventReciever_ItemScannedFirst);
                _eventReciever.ItemScannedFirst -= new ItemScannedFirstEventHandler(_eventReciever_ItemScannedFirst);
            }
        }

        /// <summary>
        /// Scans are only routed here while the text box has focus.
        /// </summary>
        private void txtBarcodes_Enter(object sender, EventArgs e)
        {
            if (_eventReciever != null)
                _eventReciever.ItemScannedFirst += new ItemScannedFirstEventHandler(_eventReciever_ItemScannedFirst);
        }

        private void txtBarcodes_Leave(object sender, EventArgs e)
        {
            if (_eventReciever != null)
            {
                // Removing an absent handler does nothing, so the second removal only matters if
                // Enter ran twice without a Leave.
                _eventReciever.ItemScannedFirst -= new ItemScannedFirstEventHandler(_eventReciever_ItemScannedFirst);
                _eventReciever.ItemScannedFirst -= new ItemScannedFirstEventHandler(_eventReciever_ItemScannedFirst);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

            // Detaching after disposal stops the shared receiver from calling into this disposed
            // control.
            if (_eventReciever != null)
            {
                _eventReciever.ItemScannedFirst -= new ItemScannedFirstEventHandler(_eventReciever_ItemScannedFirst);
            }
        }
        #endregion
    }
}
