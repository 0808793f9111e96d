/*
 * A single shared list of facility type codes with display text, built once in a private
 * constructor and returned by Get; CodeToType looks up an entry by code without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    public struct FacilityType
    {        
        public string Code { get; set; }
        public string TextToDisplay { get; set; }
    }

    public class FacilityTypes : List<FacilityType>
    {
        /// <summary>
        /// This one shared instance is built once, and Get returns this same object on every call.
        /// </summary>
        private static readonly FacilityTypes facilityTypes = new FacilityTypes();

        private FacilityTypes()
        {
            // This placeholder entry has a null code, and because String.Equals treats two nulls
            // as equal, CodeToType(null) returns it.
            Add(new FacilityType { Code = null, TextToDisplay = "-- SELECT --" });
            Add(new FacilityType { Code = "AL", TextToDisplay = "Assisted Living" });
            Add(new FacilityType { Code = "SNF", TextToDisplay = "Skilled Nursing" });
            Add(new FacilityType { Code = "AL/SNF", TextToDisplay = "Both SNF and ALF" });
            Add(new FacilityType { Code = "GROUP", TextToDisplay = "Group Home" });
            Add(new FacilityType { Code = "CORRECT", TextToDisplay = "Correctional" });
            Add(new FacilityType { Code = "OTHER", TextToDisplay = "Other" });
        }

        public static FacilityTypes Get()
        {
            return facilityTypes;
        }

        public static FacilityType CodeToType(string code)
        {
            // Matching ignores case, so "snf" finds the SNF entry. An unmatched code yields
            // default(FacilityType), whose Code and TextToDisplay are both null.
            return facilityTypes.FirstOrDefault(x => String.Equals(x.Code, code, StringComparison.OrdinalIgnoreCase));
        }
    }
}
