using System.Linq;
using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Framework.Segments
{
    /// <summary>
    /// Framework LTC's supply/literal order segment (ZAS): ZAS-1 the order's category code, ZAS-3
    /// its administration times, one a repetition.
    /// </summary>
    public class ZAS : BaseSegment
    {
        public ZAS(GenericSegment seg) : base(seg) { }

        public string Code => GetStringValue(1);
        public string[] AllAdminTimes => GetAllStringValues(3).Select(value => value ?? "").ToArray();
    }
}
