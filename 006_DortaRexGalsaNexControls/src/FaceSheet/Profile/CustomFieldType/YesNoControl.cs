/*
 * Edits a yes/no face-sheet field with two radio buttons. The stored text is matched against Yes
 * and No while ignoring case, so "YES" or "no" checks the matching button. Null, empty or any
 * other text leaves both unchecked. Value writes back the canonical "Yes" or "No", or null when
 * neither is checked, so a loaded "yes" is saved as "Yes".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.FaceSheet.Base;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile.CustomFieldType
{
    public class YesNoControl : BaseFieldTypeControl
    {
        private readonly RadioButton _rbtnYes;
        private readonly RadioButton _rbtnNo;
        private IContainer components;

        public YesNoControl(FaceSheetField field)
            : base(field)
        {
            InitializeComponent();
            _rbtnYes = new RadioButton { Name = "rbtnYes", Text = "Yes", Width = 50 };
            _rbtnNo = new RadioButton { Name = "rbtnNo", Text = "No", Width = 50 };
            PostInitialize();
        }

        protected override void InitializeControlsValues()
        {
            if (Yes(Entity.ItemValue))
            {
                _rbtnYes.Checked = true;
            }
            else if (No(Entity.ItemValue))
            {
                _rbtnNo.Checked = true;
            }
            else
            {
                // Both are cleared explicitly so a previous selection does not remain when an
                // unrecognized or empty value is loaded again.
                _rbtnYes.Checked = false;
                _rbtnNo.Checked = false;
            }
        }

        protected override IEnumerable<Control> GetValuesControls()
        {
            return new List<Control> { _rbtnYes, _rbtnNo};
        }

        public override string Value
        {
            get
            {
                // Yes is tested first, so it takes precedence if both buttons are checked.
                if(_rbtnYes.Checked)
                {
                    return "Yes";
                }

                if(_rbtnNo.Checked)
                {
                    return "No";
                }

                return null;
            }
        }

        public override bool IsOneControlAtRow
        {
            get { return false; }
        }

        private static bool Yes(string value)
        {
            // The static String.Equals with a culture-invariant, case-insensitive comparison
            // returns false for null rather than throwing.
            return String.Equals(value,"Yes", StringComparison.InvariantCultureIgnoreCase );
        }

        private static bool No(string value)
        {
            return String.Equals(value, "No", StringComparison.InvariantCultureIgnoreCase);
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if( disposing && components != null)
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
            // YesNoControl
            // 
            this.Name = "YesNoControl";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
