namespace DortaRex.GalsaNex.Controls.Dashboard
{
    /// <summary>
    /// One entry of a dashboard's period picker: Text is shown, Value is handed to the dashboard.
    /// </summary>
    public interface IComboBoxItem
    {
        string Text { get; }

        object Value { get; }
    }
}
