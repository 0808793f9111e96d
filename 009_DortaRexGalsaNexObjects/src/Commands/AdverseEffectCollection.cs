using System;
using System.Data.SqlClient;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core;


namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// This is a collection of <see cref="AdverseEffect"/> objects.
    /// </summary>
    [Serializable()]
    [OfflineClass(CanUpdate=true, IncrementCount=false, PreferSaveLocal=true)]
    public class AdverseEffectCollection : MobileList<AdverseEffect>
    {
    }
}
