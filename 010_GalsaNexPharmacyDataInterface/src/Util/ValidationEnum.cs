namespace GalsaNex.Pharmacy.DataInterface.Util
{
    /// <summary>
    /// Size limits handed to HL7Validator when parsing pharmacy messages.
    /// </summary>
    public static class ValidationEnum
    {
        /// <summary>
        /// Longest ID-typed value accepted, wide enough for the long OBX values some pharmacies send.
        /// </summary>
        public const int OBX_LIMIT = 1000;
    }
}
