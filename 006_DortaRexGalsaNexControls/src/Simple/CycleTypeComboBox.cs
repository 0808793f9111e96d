using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Controls.Simple
{
    /// <summary>
    /// Wrapper for Cycle Fill, On Demand Combobox selection
    /// </summary>
    public class CycleTypeComboBox : System.Windows.Forms.ComboBox
    {
        CycleFillType _defaultType;
        private System.ComponentModel.IContainer components;
        bool _includeDefault = true;
        /// <summary>
        /// The order is significant. SelectedCode casts the list index straight to CycleFillType,
        /// and index 0 is always the placeholder.
        /// </summary>
        private string[] _values = new string[] { "Cycle Fill", "On-Demand", "Third Party" };

        public CycleTypeComboBox()
        {
            InitializeComponent();
            Reset();
        }

        /// <summary>
        /// resets control
        /// </summary>
        public void Reset()
        {
            Items.Clear();

            // The placeholder text depends on IncludeDefault.
            Items.Add(_includeDefault ? "Use Default" : "-- Select --");
            Items.AddRange(_values);

            SelectedIndex = 0;
        }

        /// <summary>
        /// reset control if its being used by a .NET compact app
        /// </summary>
        protected override void OnCreateControl()
        {
            // Compact framework does not draw the InitializeComponent items unless ctor does not call reset
            // so check here if the Reset method has been called, if not call it.
            int selectedIndex = SelectedIndex;
            // More items than values means the placeholder was added, i.e. Reset has run. The list
            // is rebuilt, and the earlier index is restored when it is still in range.
            if (Items.Count > _values.Length)
            {
                Reset();
                if (selectedIndex >= 0 && selectedIndex < Items.Count)
                    SelectedIndex = selectedIndex;
            }
            base.OnCreateControl();
        }

        /// <summary>
        /// If true, will include a 'use default' choice
        /// </summary>
        public bool IncludeDefault
        {
            get { return _includeDefault; }
            set
            {
                _includeDefault = value;
                // Reloading selects index 0.
                Reset();
            }
        }

        /// <summary>
        /// Expose 'Use Default' value
        /// </summary>
        public CycleFillType DefaultType
        {
            get { return _defaultType; }
            set { _defaultType = value; }
        }


        /// <summary>
        /// Retreive/assign cycle type based on enum
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public CycleFillType SelectedCode
        {
            get
            {
                // The raw index cast to the enum. With nothing selected this is -1 cast to
                // CycleFillType.
                return (CycleFillType)SelectedIndex;
            }

            set
            {
                // UseDefault selects the entry at DefaultType's index, not the placeholder.
                // Other values are used directly as the index.
                if (value == CycleFillType.UseDefault)
                    SelectedIndex = (int)_defaultType;
                else
                    SelectedIndex = (int)value;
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
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
        #endregion
    }
}
