namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
    /// <summary>
    /// Raised by a time slot row (MedPassTimeSlotControl) when its times change or its add or
    /// remove button is clicked.
    /// </summary>
    public delegate void MedPassControlEventHandler(MedPassTimeSlotControl control);
}
