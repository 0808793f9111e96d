namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Picks order templates (grouped by category) from the Orders Library to add to a resident's orders.
    /// </summary>
    public class AddOrderTemplatesDialog : AddADLOrdersDialog
    {
        public AddOrderTemplatesDialog(string patientName) : this(new OrderTemplatesSelectionControl(), patientName)
        {
        }

        private AddOrderTemplatesDialog(OrderTemplatesSelectionControl selection, string patientName)
            : base("Add Orders for " + patientName, selection, selection.SelectAll, selection.GetSelectedItems)
        {
        }
    }
}
