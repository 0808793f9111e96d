/*
 * Edits a text-type face-sheet field with a single TextBox whose Value is its current text. For
 * LongText fields the box becomes a multiline, vertically scrolling area that accepts Enter,
 * stretches with its container's width, and makes IsOneControlAtRow return true. Other types keep
 * a single-line box. InitializeControlsValues loads the stored value and sets the length limit by
 * field type.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.FaceSheet.Base;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile.CustomFieldType
{
    public class TextControl : BaseFieldTypeControl
    {
        private readonly TextBox _textBox;
        private System.ComponentModel.IContainer components;

        public TextControl(FaceSheetField field)
            : base(field)
        {
            InitializeComponent();
            _textBox = new TextBox { Name = "tbValue", Width = 100, MaxLength = 50 };
            if (Field.DataEntryType == FaceSheetFieldType.LongText)
            {
                _textBox.Multiline = true;
                _textBox.ScrollBars = ScrollBars.Vertical;
                _textBox.AcceptsReturn = true;
                _textBox.WordWrap = true;
                // Anchoring to both left and right makes the box widen and narrow with its
                // container.
                _textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                _textBox.Height = 46;
                _textBox.MaxLength = 2000;

            }
            PostInitialize();
        }

        protected override void InitializeControlsValues()
        {
            // Replaces any limit set in the constructor: 50 characters for ShortText and 32767 for
            // every other type, including LongText.
            _textBox.MaxLength = Field.DataEntryType == FaceSheetFieldType.ShortText ? 50 : 32767;
            _textBox.Text = Entity.ItemValue;
        }

        protected override IEnumerable<Control> GetValuesControls()
        {
            return new List<Control> { _textBox };
        }

        public override string Value
        {
            get { return _textBox.Text; }
        }

        public override bool IsOneControlAtRow
        {
            get
            {
                // True only for LongText, matching the multiline box set up in the constructor.
                return Field.DataEntryType == FaceSheetFieldType.LongText;

            }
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
            // TextControl
            // 
            this.Name = "TextControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion

    }
}
