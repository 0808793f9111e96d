/*
 * Lets the user choose which kinds of order change to include, using three check boxes that map to
 * OrderChangesFilter flags. The caller assigns Filter to pre-check boxes and shows the dialog.
 * After an OK result it reads Filter, which now holds the flags rebuilt from the boxes. Cancel
 * closes without touching the stored value, so Filter still returns what was assigned.
 */
namespace DortaRex.GalsaNex.Controls.Dashboard.Dialogs
{
    using System;
    using System.Windows.Forms;

    using Telerik.WinControls.UI;

    using GalsaNex.Controls.BaseForms;
    using GalsaNex.Objects.Dashboard;
    using GalsaNex.Objects.Dashboard.Enum;
    using GalsaNex.Objects.Dashboard.Helper;

    public class ChooseOrderChangesFilter : SkinnedFormBase
    {
        /// <summary>
        /// Holds the assigned filter until Apply replaces it with the one built from the check
        /// boxes.
        /// </summary>
        private OrderChangesFilter _filter;

        private System.ComponentModel.IContainer components;
        private RadButton btnCancel;
        private RadButton btnApply;
        /// <summary>
        /// The designer disables this box, so the user cannot toggle it; only an assigned filter
        /// that contains AllOtherChanges checks it.
        /// </summary>
        private RadCheckBox chckbxAllOtherChanges;
        private RadCheckBox chckbxScheduleChanges;
        private RadCheckBox chckbxOrderChanges;

        public ChooseOrderChangesFilter()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the new filter before closing, so a caller that reads Filter after ShowDialog
        /// sees the user's choice.
        /// </summary>
        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            this._filter = this.CreateFilter();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public OrderChangesFilter Filter
        {
            get { return this._filter; }

            set
            {
                // Assigning the value already held skips the control refresh.
                if (this._filter != value)
                {
                    this._filter = value;
                    this.InitializeControls();
                }
            }
        }

        /// <summary>
        /// Only ever checks boxes. A flag missing from the filter leaves its box as it already is,
        /// which on a fresh dialog is unchecked.
        /// </summary>
        private void InitializeControls()
        {
            if (OrderChangesFilterHelper.ContainsChange(this._filter, OrderChangesFilter.OrderChange))
            {
                this.chckbxOrderChanges.IsChecked = true;
            }

            if (OrderChangesFilterHelper.ContainsChange(this._filter, OrderChangesFilter.ScheduleChange))
            {
                this.chckbxScheduleChanges.IsChecked = true;
            }

            if (OrderChangesFilterHelper.ContainsChange(this._filter, OrderChangesFilter.AllOtherChanges))
            {
                this.chckbxAllOtherChanges.IsChecked = true;
            }
        }

        private OrderChangesFilter CreateFilter()
        {
            // Starts at no flag and ORs in each checked box. With none checked the result stays
            // 0. With Order and Schedule checked it is OrderChange | ScheduleChange.
            OrderChangesFilter filter = 0;

            if (this.chckbxOrderChanges.IsChecked)
            {
                filter |= OrderChangesFilter.OrderChange;
            }

            if (this.chckbxScheduleChanges.IsChecked)
            {
                filter |= OrderChangesFilter.ScheduleChange;
            }

            if (this.chckbxAllOtherChanges.IsChecked)
            {
                filter |= OrderChangesFilter.AllOtherChanges;
            }

            return filter;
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
            this.btnApply = new RadButton();
            this.chckbxAllOtherChanges = new RadCheckBox();
            this.chckbxScheduleChanges = new RadCheckBox();
            this.chckbxOrderChanges = new RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxAllOtherChanges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxScheduleChanges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxOrderChanges)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(215, 165);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(131, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // btnApply
            // 
            this.btnApply.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnApply.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnApply.Location = new System.Drawing.Point(15, 160);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 31;
            this.btnApply.Text = "Apply";
            this.btnApply.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnApply.Click += new System.EventHandler(this.OnApplyButtonClick);
            // 
            // chckbxAllOtherChanges
            // 
            this.chckbxAllOtherChanges.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chckbxAllOtherChanges.Enabled = false;
            this.chckbxAllOtherChanges.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chckbxAllOtherChanges.IsChecked = false;
            this.chckbxAllOtherChanges.Location = new System.Drawing.Point(64, 98);
            this.chckbxAllOtherChanges.Name = "chckbxAllOtherChanges";
            this.chckbxAllOtherChanges.Size = new System.Drawing.Size(114, 17);
            this.chckbxAllOtherChanges.TabIndex = 30;
            this.chckbxAllOtherChanges.Text = "All Other Changes";
            this.chckbxAllOtherChanges.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chckbxAllOtherChanges.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chckbxAllOtherChanges.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            // 
            // chckbxScheduleChanges
            // 
            this.chckbxScheduleChanges.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chckbxScheduleChanges.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chckbxScheduleChanges.IsChecked = false;
            this.chckbxScheduleChanges.Location = new System.Drawing.Point(64, 75);
            this.chckbxScheduleChanges.Name = "chckbxScheduleChanges";
            this.chckbxScheduleChanges.Size = new System.Drawing.Size(117, 17);
            this.chckbxScheduleChanges.TabIndex = 29;
            this.chckbxScheduleChanges.Text = "Schedule Changes";
            this.chckbxScheduleChanges.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chckbxScheduleChanges.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chckbxScheduleChanges.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            // 
            // chckbxOrderChanges
            // 
            this.chckbxOrderChanges.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chckbxOrderChanges.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chckbxOrderChanges.IsChecked = false;
            this.chckbxOrderChanges.Location = new System.Drawing.Point(64, 52);
            this.chckbxOrderChanges.Name = "chckbxOrderChanges";
            this.chckbxOrderChanges.Size = new System.Drawing.Size(98, 17);
            this.chckbxOrderChanges.TabIndex = 28;
            this.chckbxOrderChanges.Text = "Order Changes";
            this.chckbxOrderChanges.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chckbxOrderChanges.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chckbxOrderChanges.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            // 
            // ChooseOrderChangesFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Choose Filter";
            this.ClientSize = new System.Drawing.Size(224, 225);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.chckbxAllOtherChanges);
            this.Controls.Add(this.chckbxScheduleChanges);
            this.Controls.Add(this.chckbxOrderChanges);
            this.Name = "ChooseOrderChangesFilter";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose Filter";
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.chckbxOrderChanges, 0);
            this.Controls.SetChildIndex(this.chckbxScheduleChanges, 0);
            this.Controls.SetChildIndex(this.chckbxAllOtherChanges, 0);
            this.Controls.SetChildIndex(this.btnApply, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxAllOtherChanges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxScheduleChanges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxOrderChanges)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
