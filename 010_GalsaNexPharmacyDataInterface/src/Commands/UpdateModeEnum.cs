namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    /// <summary>
    /// Indicates how a command should be executed</summary>
    public enum UpdateModeEnum { Full = 0, Update = 1 }
}
