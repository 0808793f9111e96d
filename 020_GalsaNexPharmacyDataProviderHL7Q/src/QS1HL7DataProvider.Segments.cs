using System.Collections.Generic;
using NHapi.Base.Model;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1
{
    public partial class QS1HL7DataProvider
    {
        /// <summary>
        /// Every segment of the message or group in message order, going down into its groups.
        /// </summary>
        private static IStructure[] GetAllSegments(IGroup group)
        {
            var segments = new List<IStructure>();
            foreach (string name in group.Names)
                foreach (IStructure structure in group.GetAll(name))
                    segments.AddRange(structure is IGroup ? GetAllSegments((IGroup)structure) : new[] { structure });
            return segments.ToArray();
        }
    }
}
