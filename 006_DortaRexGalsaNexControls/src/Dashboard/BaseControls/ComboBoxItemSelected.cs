namespace DortaRex.GalsaNex.Controls.Dashboard.BaseControls
{
    /// <summary>
    /// Raised when the user picks another period: the value of the picked entry (for the period
    /// picker, a PeriodComboBoxItem.PeriodInterval).
    /// </summary>
    public delegate void ComboBoxItemSelected(object selectedItemTag);
}
