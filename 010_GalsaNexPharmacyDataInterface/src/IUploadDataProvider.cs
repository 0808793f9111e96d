using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// How upload batches are grouped
    /// </summary>
    public enum BatchGrouping { Default, Patient, Cart }

    /// <summary>
    /// Interface used to register Alc->Pharm functionality
    /// </summary>
    public interface IUploadDataProvider : ICoreProvider
    {
        /// <summary>
        /// Used by the pharmacy config classes to determine whether the pharmacy
        /// type supports batch file uploads.  This will do nothing for network
        /// based pharmacies.
        /// </summary>
        bool SupportsBatchesFor(UploadMethods method);
        
        /// <summary>
        /// How each batch upload group should be organized by default.  On cart
        /// the cart number gets appended to the batch file name.  As a result, you 
        /// usually want batchgrouping to only be by patient on the exceptions output
        /// since exceptions are can end up being large enough to break the transmission
        /// file sizes.
        /// </summary>
        BatchGrouping BatchGroupBy { get;}

        /// <summary>
        /// According to the schema, HL7 can support multiple entities in a single message.
        /// How many entities the ALC sender creates is configured in the pharmacy data.
        /// </summary>
        bool SupportsCombiningFor(UploadGroup group);

        /// <summary>
        /// Returns true if the upload provider supports passing a specific type of message
        /// like Admit, Order Changed, etc.
        /// </summary>
        bool SupportsMethod(UploadMethods method);

        /// <summary>
        /// Used by network pharmacy providers to transmit data to the pharmacy and 
        /// obtain an HL7 response message, along with the XML data for the commands
        /// that were sent.
        /// </summary>
        /// <param name="insertReorderCommand"></param>
        /// <returns></returns>
        string InsertReorder(string insertReorderCommand);

        /// <summary>
        /// Used by network pharmacy providers to transmit data to the pharmacy and 
        /// obtain an HL7 response message, along with the XML data for the commands
        /// that were sent.
        /// </summary>
        /// <param name="adtCommand"></param>
        /// <returns></returns>
        string InsertPatientChange(string adtCommand);

        /// <summary>
        /// Used by network pharmacy providers to transmit data to the pharmacy and 
        /// obtain an HL7 response message, along with the XML data for the commands
        /// that were sent.
        /// </summary>
        /// <param name="orderChangeCommand"></param>
        /// <returns></returns>
        string InsertOrderChange(string orderChangeCommand);

        /// <summary>
        /// Returns the configuration panel for this provider if it provides
        /// </summary>
        UserControl UploadConfigPanel { get; }
    }

    /// <summary>
    /// Flag that describes what groups of messages can be sent by the local system for update messages.
    /// </summary>
    [System.Flags]
    public enum UploadGroup
    {
        /// <summary>
        /// Each group is a separate bit, so Reorders can be set and tested independently of
        /// PatientChanges and OrderChanges.
        /// </summary>
        PatientChanges = 0x01,
        OrderChanges = 0x02,
        Reorders = 0x04,

    }

    /// <summary>
    /// Flag that describes what types of messages can be sent by the local system for update messages.  Most
    /// messages not having to do with Admit/D/C use the Rpi/Rph combo to accomplish their tasks.
    /// </summary>
    [System.Flags]
    public enum UploadMethods
    {
        /// <summary>
        /// Zero means no methods, and a Flags test against zero is always true.
        /// </summary>
        None = 0,
        /// <summary>
        /// All sets every bit except the sign bit, so it also covers AllImportMethods and
        /// PackageBarCode.
        /// </summary>
        All = 0x7FFFFFFF,


        Admit = 0x01,
        Discharge = 0x02,
        ReAdmit = 0x04,
        RoomChange = 0x08,
        /// <summary>
        /// 0x010 is 16, the next single bit after RoomChange.
        /// </summary>
        PatientDataChange = 0x010,
        PatientLeave = 0x020,
        PatientReturn = 0x040,


        Reorder = 0x0100,
        NewManual = 0x200,

        /// <summary>
        /// Import methods use bits 0x400 to 0x4000; these do not overlap the AllImportMethods mask.
        /// </summary>
        DcImported = 0x00000400,
        SchedChangeImported = 0x00000800,
        RejectedNewImported = 0x00001000,
        RejectedDcImported = 0x00002000,
        OrderChangeImported = 0x00004000, // does not include messages imported due to reorder request

        RedFlaggedOrder = 0x8000,
        OrderRequest = 0x10000,

        /// <summary>
        /// Covers bits 24 to 30, so it holds PackageBarCode but none of the *Imported values above.
        /// </summary>
        AllImportMethods = 0x7F000000,

        /// <summary>
        /// Bit 24 is 0x01000000, inside the AllImportMethods mask.
        /// </summary>
        PackageBarCode = 0x0001000000,
    }


}
