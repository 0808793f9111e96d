/*
 * A multiline text box with an expand button that opens an AddNotesPopup editor for the same text
 * and writes edits back. Text item and button sit in a two-column grid added to the text box
 * element: the text spans both rows of column 0, and the button, which starts collapsed, sits in
 * column 1 below a fixed 15-pixel row.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.MedPass.Results;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class MultiLineTextBox : RadTextBox
    {
        public string PopupTitle { get; set; }

        /// <summary>
        /// Hides the base property so switching read-only also restyles the box: control-grey
        /// background and darker border when on, white background and the border colour reset to
        /// its default when off.
        /// </summary>
        public new bool ReadOnly
        {
            get => base.ReadOnly;
            set
            {
                base.ReadOnly = value;
                if (value)
                {
                    BackColor = System.Drawing.SystemColors.Control;
                    TextBoxElement.Border.ForeColor = System.Drawing.SystemColors.ControlDark;
                }
                else
                {
                    BackColor = System.Drawing.Color.White;
                    TextBoxElement.Border.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
                }
            }
        }

        public MultiLineTextBox()
        {
            InitializeComponent();
        }

        private void BtnExpand_Click(object sender, System.EventArgs e)
        {
            // The popup takes the box's width and three quarters of it as height, e.g. 400 wide
            // gives 300 high, and inherits ReadOnly.
            var popup = new AddNotesPopup
            {
                ParentControl = this,
                Title = PopupTitle,
                Height = (int)(Width * 0.75),
                Width = Width,
                ShowGripElement = true,
                Notes = this.Text,
                NullText = null,
                ReadOnly = this.ReadOnly
            };

            // Each NotesChanged copies the popup's notes back into Text.
            popup.NotesChanged += (s, n) => { this.Text = popup.Notes; };
            popup.Show();
        }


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
            this.btnExpand = new Telerik.WinControls.UI.RadButtonElement();
            this.pnlMain = new Telerik.WinControls.Layouts.GridLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.StretchHorizontally = false;
            this.pnlMain.StretchVertically = false;
            this.pnlMain.Columns.Add(new Telerik.WinControls.Layouts.GridLayoutColumn() { SizingType = Telerik.WinControls.Layouts.GridLayoutSizingType.Proportional });
            this.pnlMain.Columns.Add(new Telerik.WinControls.Layouts.GridLayoutColumn() { SizingType = Telerik.WinControls.Layouts.GridLayoutSizingType.Proportional });
            this.pnlMain.Rows.Add(new Telerik.WinControls.Layouts.GridLayoutRow() { SizingType = Telerik.WinControls.Layouts.GridLayoutSizingType.Fixed, FixedHeight = 15 });
            this.pnlMain.Rows.Add(new Telerik.WinControls.Layouts.GridLayoutRow() { SizingType = Telerik.WinControls.Layouts.GridLayoutSizingType.Proportional });
            this.pnlMain.Children.Add(this.TextBoxElement.TextBoxItem);
            this.pnlMain.Children.Add(this.btnExpand);
            // 
            // btnExpand
            // 
            this.btnExpand.ShowBorder = false;
            this.btnExpand.ButtonFillElement.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.btnExpand.Image = DortaRex.GalsaNex.Controls.Properties.Resources.fa_expand;
            this.btnExpand.AutoSize = true;
            this.btnExpand.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.btnExpand.SetValue(Telerik.WinControls.Layouts.GridLayout.ColumnIndexProperty, 1);
            this.btnExpand.SetValue(Telerik.WinControls.Layouts.GridLayout.RowIndexProperty, 1);
            this.btnExpand.Click += BtnExpand_Click;
            // 
            // MultiLineTextBox
            // 
            this.Multiline = true;
            this.AcceptsReturn = true;
            this.AutoScroll = false;
            this.TextBoxElement.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.TextBoxElement.TextBoxItem.SetValue(Telerik.WinControls.Layouts.GridLayout.ColumnIndexProperty, 0);
            this.TextBoxElement.TextBoxItem.SetValue(Telerik.WinControls.Layouts.GridLayout.RowIndexProperty, 0);
            this.TextBoxElement.TextBoxItem.SetValue(Telerik.WinControls.Layouts.GridLayout.RowSpanProperty, 2);
            this.TextBoxElement.Children.Add(this.pnlMain);
            this.TextBoxElement.TextBoxItem.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.pnlMain.ResumeLayout(true);
            this.ResumeLayout(false);

        }

        private IContainer components;
        private RadButtonElement btnExpand;
        private GridLayout pnlMain;
    }
}
