/*
 * Shows a small popup where the user types a reason and picks a hold-until date and time. Clicking
 * the OK button raises HoldSetted and then closes the popup. Subscribers therefore read Reason and
 * HoldUntil inside their handler, while the controls still hold the entered values. The date
 * picker's lower bound is set to the current time when the popup is built, so no earlier hold time
 * can be picked.
 */
using DortaRex.GalsaNex.Controls.Util;
using System;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class SetTemporaryHoldPopup : Simple.Base.SelectionPopup
    {
        public event EventHandler<EventArgs> HoldSetted;

        public SetTemporaryHoldPopup()
        {
            InitializeComponent();
            btnOk.MakeFlat();
        }

        public string Reason
        {
            get { return txtReason.Text; }
            set { txtReason.Text = value; }
        }

        public DateTime HoldUntil
        {
            get { return dtpHoldUntil.Value; }
            set { dtpHoldUntil.Value = value; }
        }

        void BtnOk_Click(object sender, EventArgs e)
        {
            // Copied to a local so that a handler removed on another thread between the null check
            // and the call cannot leave a null delegate to invoke.
            var handler = HoldSetted;

            if (handler != null)
            {
                handler(this, new EventArgs());
            }

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblReason = new System.Windows.Forms.Label();
            this.lblHoldUntil = new System.Windows.Forms.Label();
            this.dtpHoldUntil = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
            this.txtReason = new Telerik.WinControls.UI.RadTextBox();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            // 
            // dtpHoldUntil
            // 
            this.dtpHoldUntil.AutoSize = false;
            this.dtpHoldUntil.CustomFormat = "g";
            this.dtpHoldUntil.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpHoldUntil.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpHoldUntil.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHoldUntil.Location = new System.Drawing.Point(103, 76);
            this.dtpHoldUntil.Name = "dtpHoldUntil";
            this.dtpHoldUntil.Size = new System.Drawing.Size(214, 20);
            this.dtpHoldUntil.TabIndex = 2;
            this.dtpHoldUntil.MinDate = DateTime.Now;
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = false;
            this.lblReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReason.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblReason.Margin = new Padding(0, 5, 3, 0);
            this.lblReason.Name = "lblReason";
            this.lblReason.Text = "Reason:";
            // 
            // lblHoldUntil
            // 
            this.lblHoldUntil.AutoSize = false;
            this.lblHoldUntil.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHoldUntil.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblHoldUntil.Name = "lblHoldUntil";
            this.lblHoldUntil.Text = "Hold Until:";
            // 
            // txtReason
            // 
            this.txtReason.AutoSize = false;
            this.txtReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtReason.AcceptsReturn = true;
            this.txtReason.AcceptsTab = true;
            this.txtReason.Multiline = true;
            this.txtReason.NullText = "Enter some notes...";
            this.txtReason.ShowNullText = true;
            this.txtReason.AutoScroll = true;
            this.txtReason.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReason.Name = "txtNotes";
            this.txtReason.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.ColumnCount = 4;
            this.pnlBottom.ColumnStyles.Add(new ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            this.pnlBottom.ColumnStyles.Add(new ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new ColumnStyle());
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new RowStyle());
            this.pnlBottom.Controls.Add(this.btnOk, 3, 0);
            this.pnlBottom.Size = new System.Drawing.Size(350, 37);
            this.pnlBottom.Padding = new Padding(0);
            this.pnlBottom.TabIndex = 0;
            // 
            // pnlMain
            //
            this.pnlMain.AutoSize = false;
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Padding = new Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.TabIndex = 1;
            this.pnlMain.ColumnCount = 2;
            this.pnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
            this.pnlMain.ColumnStyles.Add(new ColumnStyle());
            this.pnlMain.Controls.Add(this.lblHoldUntil, 0, 0);
            this.pnlMain.Controls.Add(this.dtpHoldUntil, 1, 0);
            this.pnlMain.Controls.Add(this.lblReason, 0, 1);
            this.pnlMain.Controls.Add(this.txtReason, 1, 1);
            this.pnlMain.RowCount = 2;
            this.pnlMain.RowStyles.Add(new RowStyle());
            this.pnlMain.RowStyles.Add(new RowStyle());
            // 
            // btnOk
            // 
            this.btnOk.AutoSize = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            this.btnOk.Cursor = Cursors.Hand;
            this.btnOk.Dock = DockStyle.Fill;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(20, 20);
            this.btnOk.TabIndex = 1;
            this.btnOk.Image = Properties.Resources.fa_check_green;
            this.btnOk.Padding = new Padding(0);
            this.btnOk.TabStop = false;
            // 
            // pnlContents
            //
            this.pnlContents.AutoSize = false;
            this.pnlContents.Padding = new Padding(0);
            this.pnlContents.Controls.Add(this.pnlMain);
            this.pnlContents.Controls.Add(this.pnlBottom);
            // 
            // SetTemporaryHoldPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(350, 150);
            this.pnlContents.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.Label lblHoldUntil;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Simple.DateTimePickerWithBounds dtpHoldUntil;
        private Telerik.WinControls.UI.RadTextBox txtReason;
        private TableLayoutPanel pnlBottom;
        private TableLayoutPanel pnlMain;
    }
}
