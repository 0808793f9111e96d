using System;
using System.Linq;
using Telerik.WinControls.Data;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Simple
{
    /// <summary>
    /// UI Wrapper for FollowUp Time selection (using PRNFollowUp objects)
    /// </summary>
    public class FollowUpTimeComboBox : DropDownList<PRNFollowUp>
    {
        private System.ComponentModel.IContainer components;
        bool _includeDefault = true;
        public FollowUpTimeComboBox()
        {
            InitializeComponent();
            Reset();
        }

        /// <summary>
        /// loads data to control
        /// </summary>
        public void Reset()
        {
            // Items show Title and carry Period. Each call rebuilds the list, so the previous
            // selection is not kept.
            InitDataSource(AvailablePRNFollowUps.GetConfigPRNFollowUps(_includeDefault),"Title","Period");

        }

        /// <summary>
        /// If true, will include a 'use default' choice (for clients)
        /// </summary>
        public bool IncludeDefault
        {
            get { return _includeDefault; }
            set
            {
                _includeDefault = value;
                // Changing this reloads the list and loses the current selection.
                Reset();
            }
        }

        /// <summary>
        /// Assigns and retrieves minutes from the value member
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public Int16 FollowUpMinutes
        {
            get
            {
                // No selection reads as 0 minutes.
                if (SelectedItem == null) return 0;
                return SelectedItem.Period;
            }
            set
            {
                // The first item with that Period is selected. With no match the selection is
                // cleared, so the getter then returns 0.
                var newVal = Items.FirstOrDefault(x => x.Period == value);
                if (newVal != null)
                {
                    SelectedItem = newVal;
                }
                else
                {
                    SelectedItem = null;
                }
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TimezoneComboBox
            // 
            this.Name = "TimezoneComboBox";
            Size = new System.Drawing.Size(140, 150);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
