namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    //------------------------------------------------------------------------------------------

    /// <summary>Indicates which treatment can be executed by an individual command</summary>
    public enum ValidateModeEnum { All = 0, New = 1, None = 2 }
}
