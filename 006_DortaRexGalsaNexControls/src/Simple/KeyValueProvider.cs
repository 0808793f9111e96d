using System.Collections.Generic;

namespace DortaRex.GalsaNex.Controls.Simple
{
    /// <summary>
    /// A set of options (key, shown text) and which of them are selected, kept as one code string;
    /// ManageKeyValueOptionsControl shows it as a list of checkboxes.
    /// </summary>
    public interface KeyValueProvider
    {
        bool GetObjectVisibility(string key);

        void SetObjectVisibility(string key, bool isVisible);

        /// <summary>A new provider whose selection is read from the code string given.</summary>
        KeyValueProvider GetStateFrom(string code);

        string GetCodeForSelectedObjects();

        IDictionary<string, string> GetKeyValuesPairs();
    }
}
