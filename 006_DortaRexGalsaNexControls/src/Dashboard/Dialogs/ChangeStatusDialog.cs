/*
 * Shows one radio button per entry of an int-to-string map, stacked top-down above OK and Cancel
 * buttons. Each button is labelled with the string and tagged with the int key. The Status
 * property returns the key of the checked button, and setting it checks the button with that key.
 * A caller can set Status before showing the dialog and read it back after an OK result.
 */
namespace DortaRex.GalsaNex.Controls.Dashboard.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Telerik.WinControls.UI;

    using GalsaNex.Controls.BaseControls;
    using GalsaNex.Controls.BaseForms;

    public class ChangeStatusDialog : SkinnedFormBase
    {
        private readonly IDictionary<int, string> _statusMap2String;

        private System.ComponentModel.IContainer components;
        private RadButton btnCancel;
        private RadButton btnOK;
        private FlowLayoutPanel flpnlContent;

        /// <summary>
        /// Leaves the map null and adds no radio buttons, so reading Status returns -1 and setting
        /// it changes nothing.
        /// </summary>
        public ChangeStatusDialog()
        {
            this.InitializeComponent();
        }

        public ChangeStatusDialog(IDictionary<int, string> statusMap2String)
        {
            if (statusMap2String == null)
            {
                throw new ArgumentNullException(@"statusMap2String");
            }

            this.InitializeComponent();

            // The map must be stored before InitializeControls runs, because that method
            // enumerates it to build the buttons.
            this._statusMap2String = statusMap2String;
            this.InitializeControls();
        }

        public int Status
        {
            get { return this.GetStatus(); }

            set { this.SetStatus(value); }
        }

        private void InitializeControls()
        {
            try
            {
                this.flpnlContent.SuspendLayout();

                Base.ClearChildControls(this.flpnlContent);

                foreach (KeyValuePair<int, string> pair in this._statusMap2String)
                {
                    // The key is boxed into Tag; GetStatus and SetStatus cast it back to int, so
                    // any other value in Tag would make that cast throw.
                    this.flpnlContent.Controls.Add(new RadioButton
                        {
                            Text = pair.Value,
                            Tag = pair.Key,
                            Margin = new Padding(0),
                            Padding = new Padding(0)
                        });
                }
            }
            finally
            {
                // Called in finally so the panel resumes layout even if adding a button throws.
                this.flpnlContent.ResumeLayout();
            }
        }

        /// <summary>
        /// Returns the key of the first checked radio button, or -1 when none is checked. With keys
        /// 3 and 7 and the second button checked, the result is 7.
        /// </summary>
        private int GetStatus()
        {
            foreach (Control control in this.flpnlContent.Controls)
            {
                RadioButton radioButton = control as RadioButton;

                if (radioButton != null && radioButton.Checked)
                {
                    return (int)radioButton.Tag;
                }
            }

            return -1;
        }

        /// <summary>
        /// Checks the first button whose key equals status, which makes WinForms uncheck the other
        /// radio buttons in the same panel. A key that matches no button leaves the current choice
        /// unchanged.
        /// </summary>
        private void SetStatus(int status)
        {
            foreach (Control control in this.flpnlContent.Controls)
            {
                RadioButton radioButton = control as RadioButton;

                if (radioButton != null && ((int)radioButton.Tag == status && (int)radioButton.Tag == status))
                {
                    radioButton.Checked = true;
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new RadButton();
            this.btnOK = new RadButton();
            this.flpnlContent = new System.Windows.Forms.FlowLayoutPanel();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.flpnlContent);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Size = new System.Drawing.Size(215, 165);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(127, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnOK.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(11, 122);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // flpnlContent
            // 
            this.flpnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpnlContent.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpnlContent.Location = new System.Drawing.Point(45, 3);
            this.flpnlContent.Margin = new System.Windows.Forms.Padding(1);
            this.flpnlContent.Name = "flpnlContent";
            this.flpnlContent.Size = new System.Drawing.Size(157, 113);
            this.flpnlContent.TabIndex = 12;
            this.flpnlContent.WrapContents = false;
            // 
            // ChangeStatusDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Change status";
            this.ClientSize = new System.Drawing.Size(224, 225);
            this.Name = "ChangeStatusDialog";
            this.ShowInTaskbar = true;
            this.Text = "Change status";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
