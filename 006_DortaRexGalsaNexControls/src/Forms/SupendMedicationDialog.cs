using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Suspends (holds) an order, some orders or all orders of a resident for a period: the
    /// suspension editor in a dialog; OK closes only when the editor accepts its values.
    /// </summary>
    public class SupendMedicationDialog : SkinnedFormBase
    {
        private SuspendMedControl suspendMedControl;
        private RadButton btnOK;
        private RadButton btnCancel;

        public SupendMedicationDialog()
        {
            InitializeComponent();
            // The editor sizes itself to the option shown (Multiple Orders adds its orders list): OK and Cancel go below it,
            // and the dialog's height follows them.
            suspendMedControl.SizeChanged += (sender, e) =>
            {
                btnOK.Top = btnCancel.Top = suspendMedControl.Bottom + 8;
                ClientSize = new System.Drawing.Size(ClientSize.Width, TitleBar.Height + Padding.Vertical + btnOK.Bottom + 8);
            };
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // A height set while the form was being laid out before it was shown is given to its content here.
            PerformLayout();
        }

        public List<Guid> SelectedTreatments
        {
            get { return suspendMedControl.SelectedTreatments; }
        }

        public void SetValues(SuspendMedControl.SuspendMode mode, Treatment treatment, TreatmentSuspension suspension)
        {
            Caption = "Suspend - " + treatment.Description;
            suspendMedControl.SetValues(mode, treatment, suspension);
        }

        public void SetValues(SuspendMedControl.SuspendMode mode, Patient patient, TreatmentSuspension suspension)
        {
            Caption = "Suspend Orders - " + patient.FullName;
            suspendMedControl.SetValues(mode, patient, suspension);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            if (suspendMedControl.CheckTreatmentBeforeSave())
            {
                DialogResult = DialogResult.OK;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            suspendMedControl.UnsubscribeEventRecieving();
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.suspendMedControl = new DortaRex.GalsaNex.Controls.OrderMgmt.SuspendMedControl();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // suspendMedControl
            // 
            this.suspendMedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.suspendMedControl.Location = new System.Drawing.Point(4, 4);
            this.suspendMedControl.Name = "suspendMedControl";
            this.suspendMedControl.Size = new System.Drawing.Size(560, 360);
            this.suspendMedControl.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(408, 372);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(489, 372);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(568, 414);
            this.contentPanel.Controls.Add(this.suspendMedControl);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // SupendMedicationDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(580, 460);
            this.Name = "SupendMedicationDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
