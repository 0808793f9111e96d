namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    /// <summary>How we want to save data that is being updated </summary>
    public enum SaveModeEnum
    {
		/// <summary>Save all data whether it is validated or not</summary>
        All = 0,
        /// <summary>Only save completely validated treatments</summary>
        Valid = 1,
        /// <summary>Do not save any data</summary>
        None = 2
    }
}
