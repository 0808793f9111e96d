/*
 * A text box that only accepts text which parses as a decimal in the current culture, cancelling
 * any other edit before it is applied, and exposes that text as a number through DecimalValue.
 * Each text change also raises a property-changed notification for DecimalValue so bindings on it
 * refresh.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class DecimalTextBox : RadTextBox
    {
        private IContainer components;

        #region Constructors

        public DecimalTextBox()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            OnNotifyPropertyChanged("DecimalValue");
        }

        protected override void OnTextChanging(TextChangingEventArgs e)
        {
            base.OnTextChanging(e);
            // Cancelling rejects the whole edit, so the text keeps its previous value; IsDecimal
            // judges the full new text, not just the typed character.
            e.Cancel = !IsDecimal(e.NewValue);
        }

        #endregion

        #region Properties

        public decimal DecimalValue
        {
            get
            {
                decimal val;
                // Unparseable text, including an empty box or a lone "-", reads as 0.
                if (decimal.TryParse(Text, out val))
                {
                    return val;
                }
                else
                {
                    return 0;
                }
            }
            set { Text = value.ToString(); }
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Null or empty text and a lone "-" count as valid, so the box can be cleared or a
        /// negative number started; anything else must pass decimal.Parse, and any exception means
        /// invalid.
        /// </summary>
        private bool IsDecimal(string text)
        {
            var isDecimal = true;
            try
            {
                if (!String.IsNullOrEmpty(text))
                {
                    if (text.Length != 1 || text != "-")
                    {
                        var meRet = decimal.Parse(text, CultureInfo.CurrentCulture);
                    }

                }
            }
            catch
            {
                isDecimal = false;
            }

            return isDecimal;
        }
        #endregion
        
        #region Component Designer generated code

        
        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DecimalTextBox
            // 
            this.ResumeLayout(false);

        }

        #endregion
    }
}
