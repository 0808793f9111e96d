namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// How a panel lays out its label and editor pairs: Horizontal puts each label left of its
    /// editor, Vertical puts the label above it.
    /// </summary>
    public enum LayoutOrientation
    {
        Horizontal,
        Vertical
    }
}
