/*
 * Shows an InfoOrdersSelectionControl built from the resident's current list, with OK and Cancel
 * below it. Pressing OK copies the control's ticked items into ResultList. If the dialog is
 * cancelled, ResultList stays the empty list it starts as.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Picks a resident's informational orders from the facility's info library; the resident's
    /// current ones start ticked.
    /// </summary>
    public class AddInfoOrdersDialog : SkinnedFormBase
    {
        private readonly InfoOrdersSelectionControl selectionControl;
        private RadButton btnOK;
        private RadButton btnCancel;

        public AddInfoOrdersDialog(InfoOrdersSelectionControl.SearchList current)
        {
            // Must be created before InitializeComponent, which sets its layout and adds it to the
            // content panel.
            selectionControl = new InfoOrdersSelectionControl(current);
            InitializeComponent();
        }

        /// <summary>
        /// The values ticked when OK was pressed.
        /// </summary>
        public List<InfoCategoryValue> ResultList { get; private set; } = new List<InfoCategoryValue>();

        private void InitializeComponent()
        {
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            // The size first, so the content panel has its own size when its anchored controls are added.
            this.ClientSize = new System.Drawing.Size(580, 540);
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectionControl
            // 
            this.selectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionControl.Location = new System.Drawing.Point(4, 4);
            this.selectionControl.Name = "selectionControl";
            this.selectionControl.Size = new System.Drawing.Size(560, 440);
            this.selectionControl.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(408, 452);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += (sender, e) => this.ResultList = this.selectionControl.GetSelectedItems();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(489, 452);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.selectionControl);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // AddInfoOrdersDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Informational Orders";
            this.Name = "AddInfoOrdersDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
