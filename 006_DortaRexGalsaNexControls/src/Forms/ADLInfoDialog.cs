/*
 * Shows a read-only summary of one pick-list item: the item constructor puts the item's
 * description in the title and caption, and a static builder turns the item's fields into the
 * multi-line text of the notes box.
 */
namespace DortaRex.GalsaNex.Controls.Forms
{
    using System;
    using System.Text;

    using BaseForms;
    using DortaRex.GalsaNex.Objects.Business;
    using Core.Util;

    /// <summary>
    /// Displays the details of an ADL item.
    /// </summary>
    public partial class ADLInfoDialog : SkinnedFormBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ADLInfoDialog"/> class.
        /// </summary>
        public ADLInfoDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ADLInfoDialog"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <exception cref="ArgumentNullException">item</exception>
        public ADLInfoDialog(PickListItem item)
            : this()
        {
            // Runs after the chained parameterless constructor, so the controls already exist; a
            // null item is rejected before any of its fields is read.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            this.Text = this.Caption = item.Description;
            this.tbNotes.Text = CreateNotes(item);
        }

        private static string CreateNotes(PickListItem item)
        {
            var sb = new StringBuilder();
            sb.AppendLine("Service: " + item.Category);
            sb.AppendLine("Description: " + item.Description);
            sb.AppendLine($"Average Duration: {item.AvgDurationMinutes} minutes");
            sb.AppendLine($"Requires {(item.RequireTwoPeople ? "two people" : "one person")}");
            if (item.RequireNote)
            {
                sb.AppendLine("Charting Note Required");
            }
            // The roles themselves are not listed, only a notice that restrictions exist.
            if(!item.RestrictedRoles.IsNullOrEmpty())    // Non-empty list
            {
                sb.AppendLine("Must be performed by specified roles/teams");
            }
            if(!string.IsNullOrEmpty(item.DataToRecord))
            {
                // Append rather than AppendLine, so the text ends without a trailing newline; the
                // second data field is shown only when the first is set, e.g. Weight and Height
                // give "Record Weight, Height".
                sb.Append($"Record {item.DataToRecord}");
                if(!string.IsNullOrEmpty(item.DataToRecord2))
                {
                    sb.Append($", {item.DataToRecord2}");
                }
            }

            return sb.ToString();
        }

    }
}
