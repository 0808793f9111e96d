namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    /// <summary>
    /// The side of the body a wound is on; its name is stored as the wound's LocationArea and
    /// matches the area titles of the wound location list.
    /// </summary>
    public enum WoundArea
    {
        Front,
        Back
    }
}
