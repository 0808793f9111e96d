/*
 * Drop-down-list combo box whose entries pair a hidden key with a shown title. Entries are private
 * ListValue objects whose ToString returns the title, which is what the box displays;
 * SelectedKeyValue reads and sets the selection by key and is marked bindable for data binding.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalsaNexPharmacyAdmin.UserControls
{
    /// <summary>
    /// A combo box that displays a key/value pair.
    /// </summary>
    public class KeyValueComboBox : ComboBox
    {
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TimezoneComboBox
            // 

            this.Name = "TimezoneComboBox";
            this.Size = new System.Drawing.Size( 140, 150 );

            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ResumeLayout( false );
        }
        #endregion

        public KeyValueComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entries are appended in call order; duplicate keys are allowed, and the SelectedKeyValue
        /// setter picks the first.
        /// </summary>
        public void AddItem( string keyValue, string displayValue)
        {
            this.Items.Add( new ListValue { Key = keyValue, Title = displayValue } );
        }

        public void AddRange(Dictionary<string, string> items)
        {
            // A null dictionary adds nothing; otherwise entries are added in the dictionary's
            // enumeration order.
            if(items != null)
            {
                foreach(var kvp in items)
                {
                    AddItem( kvp.Key, kvp.Value );
                }
            }
        }

        [Bindable( true )]
        public string SelectedKeyValue
        {
            get
            {
                // Assumes every item is a ListValue; an item of another type added straight
                // through Items makes this cast, and the loop in the setter, throw.
                if(this.SelectedIndex >= 0)
                    return ( (ListValue) this.SelectedItem ).Key;
                return null;
            }
            set
            {
                bool bFound = false;
                if(value != null)
                {
                    foreach(ListValue item in this.Items)
                    {
                        // Keys match ignoring case under the current culture, so "ABC" selects an
                        // entry keyed "abc".
                        if(item.Key.Equals( value, System.StringComparison.CurrentCultureIgnoreCase ))
                        {
                            this.SelectedItem = item;
                            bFound = true;
                            break;
                        }
                    }
                }
                // A null value or an unknown key clears the selection instead of leaving the old
                // one.
                if(!bFound)
                    this.SelectedIndex = -1;
            }
        }

        #region "Helper classes"
        private class ListValue
        {
            public string Key;
            public string Title;

            public override string ToString()
            {
                return Title;
            }
        }
        #endregion
    }
}
