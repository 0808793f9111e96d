/*
 * A dialog hosting a selection control above Select All, Select None, Add and Cancel buttons. The
 * control comes in with two delegates, one to tick or untick everything and one to read the ticked
 * templates. The protected constructor lets a subclass supply its own control. Add copies the
 * selection into ResultList and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Picks ADL order templates (grouped by service) to add to a resident's orders; the Orders Library's dialog
    /// (AddOrderTemplatesDialog) is the same with its own selection control.
    /// </summary>
    public class AddADLOrdersDialog : SkinnedFormBase
    {
        private Control selectionControl;
        private readonly Action<bool> _select;
        private readonly Func<List<TreatmentInfo>> _selected;
        private RadButton btnSelectAll;
        private RadButton btnSelectNone;
        private RadButton btnOK;
        private RadButton btnCancel;

        public AddADLOrdersDialog(string patientName) : this(new ADLOrdersSelectionControl(), patientName)
        {
        }

        /// <summary>
        /// Both delegates are bound to the same control object, so the buttons act on the control
        /// shown.
        /// </summary>
        private AddADLOrdersDialog(ADLOrdersSelectionControl selection, string patientName)
            : this("Add ADL Orders for " + patientName, selection, selection.SetSellection, selection.GetSelectedItems)
        {
        }

        protected AddADLOrdersDialog(string caption, Control selection, Action<bool> select, Func<List<TreatmentInfo>> selected)
        {
            // The control must be stored before InitializeComponent, which sizes it and adds it to
            // the content panel.
            selectionControl = selection;
            _select = select;
            _selected = selected;
            InitializeComponent();
            Caption = caption;
        }

        /// <summary>
        /// The templates ticked when OK was pressed.
        /// </summary>
        public List<TreatmentInfo> ResultList { get; private set; } = new List<TreatmentInfo>();

        private void InitializeComponent()
        {
            this.btnSelectAll = new Telerik.WinControls.UI.RadButton();
            this.btnSelectNone = new Telerik.WinControls.UI.RadButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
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
            this.selectionControl.Size = new System.Drawing.Size(760, 440);
            this.selectionControl.TabIndex = 0;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(4, 452);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(85, 28);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.Click += (sender, e) => _select(true);
            // 
            // btnSelectNone
            // 
            this.btnSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectNone.Location = new System.Drawing.Point(95, 452);
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.Size = new System.Drawing.Size(85, 28);
            this.btnSelectNone.TabIndex = 2;
            this.btnSelectNone.Text = "Select None";
            this.btnSelectNone.Click += (sender, e) => _select(false);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(608, 452);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Add";
            this.btnOK.Click += (sender, e) => this.ResultList = _selected();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(689, 452);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(768, 494);
            this.contentPanel.Controls.Add(this.selectionControl);
            this.contentPanel.Controls.Add(this.btnSelectAll);
            this.contentPanel.Controls.Add(this.btnSelectNone);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // AddADLOrdersDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(780, 540);
            this.Name = "AddADLOrdersDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
