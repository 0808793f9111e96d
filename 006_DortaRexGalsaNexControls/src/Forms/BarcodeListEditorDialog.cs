/*
 * Keeps the codes in a ListBox, which the caller fills and reads back through the ShowDialog
 * overload. Codes come from the text box via Add, or from Return, which triggers Add. When a scan
 * receiver is given, a scan while the dialog is visible also adds a code. AddCode trims each code
 * and ignores blanks and duplicates. The form subscribes to the receiver's ItemScannedFirst event
 * when it is built and unsubscribes when it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Edits an order's bar codes: typed or scanned codes are added, selected ones removed; an order
    /// can also be marked as having no bar code to scan. The first code is the main one.
    /// </summary>
    public class BarcodeListEditorDialog : SkinnedFormBase
    {
        private readonly IItemScannedEventReceiver _eventReceiver;
        private ListBox lstCodes;
        private TextBox txtCode;
        private Button btnAdd;
        private Button btnRemove;
        private CheckBox chkNotScannable;
        private RadButton btnOK;
        private RadButton btnCancel;

        /// <summary>
        /// The receiver is optional; without one, codes can only be typed.
        /// </summary>
        public BarcodeListEditorDialog(IItemScannedEventReceiver eventReceiver)
        {
            InitializeComponent();
            _eventReceiver = eventReceiver;
            if (_eventReceiver != null)
            {
                _eventReceiver.EnableBarCodeForControl(this);
                _eventReceiver.ItemScannedFirst += EventReceiver_ItemScannedFirst;
            }
        }

        /// <summary>
        /// The caller's list and flag are replaced only on OK. Codes keep their list order, so the
        /// first one stays first.
        /// </summary>
        public DialogResult ShowDialog(Form parentForm, ref List<string> codes, ref bool notScannable)
        {
            lstCodes.Items.AddRange(codes.Cast<object>().ToArray());
            chkNotScannable.Checked = notScannable;
            var result = ShowDialog(parentForm);
            if (result == DialogResult.OK)
            {
                codes = lstCodes.Items.Cast<string>().ToList();
                notScannable = chkNotScannable.Checked;
            }
            return result;
        }

        private void AddCode(string code)
        {
            // For example, " 123 " becomes "123" and is skipped if "123" is already listed.
            code = code?.Trim();
            if (!string.IsNullOrEmpty(code) && !lstCodes.Items.Contains(code))
            {
                lstCodes.Items.Add(code);
            }
        }

        /// <summary>
        /// A scan while the dialog shows is taken as a new code.
        /// </summary>
        private void EventReceiver_ItemScannedFirst(object sender, ScannedItemEventArgs args, ref bool handled)
        {
            // When the dialog is hidden, or the scan is empty, handled stays unchanged and the
            // scan is left to other handlers.
            if (!Visible || args == null || string.IsNullOrEmpty(args.ScannedStringRaw))
            {
                return;
            }
            var code = args.ScannedStringRaw;
            // Queues the add on the form's UI thread. handled = true marks the scan as consumed by
            // this dialog.
            BeginInvoke(new Action(() => AddCode(code)));
            handled = true;
        }

        /// <summary>
        /// Unsubscribes so a closed dialog no longer takes scans.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_eventReceiver != null)
            {
                _eventReceiver.ItemScannedFirst -= EventReceiver_ItemScannedFirst;
            }
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.lstCodes = new System.Windows.Forms.ListBox();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.chkNotScannable = new System.Windows.Forms.CheckBox();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstCodes
            // 
            this.lstCodes.Location = new System.Drawing.Point(8, 38);
            this.lstCodes.Name = "lstCodes";
            this.lstCodes.Size = new System.Drawing.Size(250, 160);
            this.lstCodes.TabIndex = 2;
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(8, 10);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(250, 20);
            this.txtCode.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(264, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 24);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += (sender, e) => { this.AddCode(this.txtCode.Text); this.txtCode.Clear(); };
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(264, 38);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 24);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += (sender, e) => { if (this.lstCodes.SelectedIndex >= 0) this.lstCodes.Items.RemoveAt(this.lstCodes.SelectedIndex); };
            // 
            // chkNotScannable
            // 
            this.chkNotScannable.Location = new System.Drawing.Point(8, 206);
            this.chkNotScannable.Name = "chkNotScannable";
            this.chkNotScannable.Size = new System.Drawing.Size(250, 22);
            this.chkNotScannable.TabIndex = 4;
            this.chkNotScannable.Text = "No bar code to scan";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(183, 236);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(264, 236);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.txtCode);
            this.contentPanel.Controls.Add(this.btnAdd);
            this.contentPanel.Controls.Add(this.lstCodes);
            this.contentPanel.Controls.Add(this.btnRemove);
            this.contentPanel.Controls.Add(this.chkNotScannable);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // BarcodeListEditorDialog
            // 
            // A scanner ends its code with Return, which adds it as Add does.
            this.AcceptButton = this.btnAdd;
            this.CancelButton = this.btnCancel;
            this.Caption = "Bar Codes";
            this.ClientSize = new System.Drawing.Size(360, 320);
            this.Name = "BarcodeListEditorDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
