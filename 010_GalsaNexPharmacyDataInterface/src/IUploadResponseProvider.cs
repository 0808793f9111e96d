namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// This class is called to stream in response data from a remote source 
    /// (like a pharmacy) that is being interfaced with an alc
    /// </summary>
    public interface IUploadResponseProvider
    {
        /// <summary>
        /// Takes both the source pharmacy id and the facility id.
        /// </summary>
        void ProcessResponses(string fromPharmacyId, string facilityId);
        /// <summary>
        /// Flags for whether a query runs before or after responses are processed.
        /// </summary>
        bool QueryBefore { get;}
        bool QueryAfter { get;}
    }
}
