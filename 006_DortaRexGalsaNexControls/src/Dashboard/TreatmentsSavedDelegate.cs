using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Dashboard
{
    /// <summary>
    /// Raised when a result editor closes: the orders it worked on, and whether it closed without
    /// saving.
    /// </summary>
    public delegate void TreatmentsSavedDelegate(IList<Treatment> treatments, bool notSaved);
}
