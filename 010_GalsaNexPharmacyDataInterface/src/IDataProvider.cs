using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Minimal set of functionality to support for Pharm->Alc Programs
    /// </summary>
    public interface IDataProvider : ICoreProvider
    {
        /// <summary>
        /// Reset is part of the minimal contract every Pharm-&gt;Alc provider must implement.
        /// </summary>
        void Reset();
        UserControl ConfigurationPanel { get; }
    }
}
