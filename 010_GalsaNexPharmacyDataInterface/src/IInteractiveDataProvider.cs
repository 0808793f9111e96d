using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// More granular support for providers that can support an update speed slower than exporting full data
    /// </summary>
    public interface IInteractiveDataProvider : IDataProvider, ICoreProvider
    {
        /// <summary>
        /// Returns the patient list as a string for the given alc id.
        /// </summary>
        string GetPatientList(string alcId);
        string GetTreatments(string alcId, string patientId);

        /// <summary>
        /// If a provider supports the ability to just send down a batch of update data
        /// to a pharmacy, then it can use the command Query functionality that sends
        /// a patient list of ALL patients, followed by provider.GetTreatments() for
        /// patients that have matching patients ids.
        /// </summary>
        bool UpdateOnly { get; }
    }
}
