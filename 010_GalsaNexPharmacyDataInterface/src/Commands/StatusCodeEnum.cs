namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Indicates the status of the command execution</summary>
    public enum StatusCodeEnum { None = 0, Success = 1, SomeDataErrors = 2, CriticalAppErrors = 4, NetworkErrors = 3 }
    //------------------------------------------------------------------------------------------

}
