using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

namespace GalsaNex.Pharmacy.DataProvider.Eldetra.Segments
{
    /// <summary>
    /// Eldetra's custom SIG segment (ZAS) of a standing order: ZAS-1 the SIG code, ZAS-2 its
    /// description, ZAS-3 print on MAR and ZAS-4 show in med pass ("Y" is true).
    /// </summary>
    public class ZasSegment : BaseSegment
    {
        public ZasSegment(GenericSegment seg) : base(seg) { }

        public string Code => GetStringValue(1);
        public string CodeDesc => GetStringValue(2);
        public bool PrintOnMAR => GetStringValue(3) == "Y";
        public bool ShowInMedPass => GetStringValue(4) == "Y";
    }
}
