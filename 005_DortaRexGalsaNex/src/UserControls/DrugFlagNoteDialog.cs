/*
 * A modal editor for one note: the constructor fills a multiline box with the note it is given,
 * and the caller reads Note after the dialog closes. Note returns the box's text whichever button
 * closed the dialog, so the caller has to check DialogResult before using it.
 */
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// Asks for the note of a flagged med check entry, starting from the note it already has.
    /// </summary>
    public class DrugFlagNoteDialog : SkinnedFormBase
    {
        private readonly TextBox tbNote;

        public DrugFlagNoteDialog(string note)
        {
            Caption = "Flag Note";
            // The skin's title bar height and padding are added, so the 200-pixel content area
            // stays the same under any skin.
            ClientSize = new Size(420, 200 + TitleBar.Height + Padding.Vertical);
            var lblNote = new Label { Text = "Why is this medication flagged?", Location = new Point(12, 10), AutoSize = true };
            // A null note starts the box empty.
            tbNote = new TextBox { Multiline = true, Location = new Point(12, 32), Size = new Size(392, 100), Text = note ?? string.Empty, ScrollBars = ScrollBars.Vertical };
            var btnOk = new Button { Text = "OK", Location = new Point(218, 142), Size = new Size(90, 30), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(314, 142), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            contentPanel.Controls.AddRange(new Control[] { lblNote, tbNote, btnOk, btnCancel });
            // Escape closes the dialog with DialogResult.Cancel.
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Read straight from the box and not trimmed.
        /// </summary>
        public string Note => tbNote.Text;
    }
}
