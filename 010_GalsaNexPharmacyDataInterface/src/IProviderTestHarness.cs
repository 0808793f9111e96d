namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Used to allow the binding of commands from the FiDE UI to test provider
    /// state: ie, reprocess all reorders, clear out existing reorders, etc.
    /// </summary>
    public interface IProviderTestHarness
    {
        /// <summary>
        /// Takes a raw message and returns its XML form.
        /// </summary>
        string ConvertToXML(string rawMessage);
    }

}
