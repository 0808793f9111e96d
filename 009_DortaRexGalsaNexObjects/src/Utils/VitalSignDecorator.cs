/*
 * Presents a built-in or a custom vital sign through one set of properties. A built-in vital holds
 * its VitalSignBuiltIn definition and, optionally, the organization's own VitalSign record for it;
 * a custom vital holds only the VitalSign. For a built-in, the code, alternate names, legends,
 * entry type and two-entry flag always come from the definition. Bounds, list values and details
 * prefer the organization record when one is present. The constructor checks ensure that whatever
 * object each getter dereferences is set.
 */
using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public class VitalSignDecorator
    {
        /// <summary>
        /// Built-in requires vitalBuiltIn; custom requires vital and rejects vitalBuiltIn. A
        /// built-in with a null vital is allowed and means there is no organization record.
        /// </summary>
        public VitalSignDecorator(bool builtIn, VitalSignBuiltIn vitalBuiltIn, VitalSign vital)
        {
            if(builtIn)
            {
                if(vitalBuiltIn == null)
                {
                    throw new ArgumentNullException("vitalBuiltIn", "vitalBuiltIn cannot be empty for BuiltIn VitalSign.");
                }
            }
            else
            {
                if(vitalBuiltIn != null)
                {
                    throw new ArgumentException("vitalBuiltIn should be empty for Custom VitalSign.", "vitalBuiltIn");
                }

                if(vital == null)
                {
                    throw new ArgumentNullException("vital", "vital cannot be empty for Custom VitalSign.");
                }
            }

            this.BuiltIn = builtIn;
            this.VitalBuiltIn = vitalBuiltIn;
            this.Vital = vital;
        }

        public string[] AltNames
        {
            get
            {
                // Custom vitals have no alternate names, so the provider's lookup registers only
                // their code.
                if(!BuiltIn)
                {
                    return new string[0];
                }

                return VitalBuiltIn.AltNames;
            }
        }

        public List<VitalSign.VitalListValue> AvailableValues
        {
            get
            {
                // Shared by the overridable getters: a custom vital uses Vital, and a built-in
                // uses the organization record when present, otherwise the built-in default.
                if(!BuiltIn)
                {
                    return Vital.AvailableValues;
                }

                if(Vital == null)
                {
                    return VitalBuiltIn.AvailableValues;
                }

                return Vital.AvailableValues;
            }
        }

        public bool BuiltIn { get; private set; }
        public string Code
        {
            get
            {
                if(!BuiltIn)
                {
                    return Vital.Code;
                }

                return VitalBuiltIn.Code;
            }
        }

        public string Details
        {
            get
            {
                if(!BuiltIn)
                {
                    return Vital.GetDetailsString();
                }

                if(Vital == null)
                {
                    return VitalBuiltIn.GetDetailsString();
                }

                return Vital.GetDetailsString();
            }
        }

        public VitalSign.VitalEntryType EntryType
        {
            get
            {
                if(!BuiltIn)
                {
                    return Vital.EntryType;
                }

                return VitalBuiltIn.EntryType;
            }
        }

        public string[] LegendNames
        {
            get
            {
                if(!BuiltIn)
                {
                    return new string[0];
                }

                return VitalBuiltIn.LegendNames;
            }
        }

        public decimal? MaxValue
        {
            get
            {
                if(!BuiltIn)
                {
                    return Vital.MaxValue;
                }

                if(Vital == null)
                {
                    return VitalBuiltIn.MaxValue;
                }

                return Vital.MaxValue;
            }
        }

        public decimal? MinValue
        {
            get
            {
                if(!BuiltIn)
                {
                    return Vital.MinValue;
                }

                if(Vital == null)
                {
                    return VitalBuiltIn.MinValue;
                }

                return Vital.MinValue;
            }
        }

        public bool RequireTwo
        {
            get
            {
                // Only built-in definitions can require two entries; a custom vital always gives
                // false.
                return BuiltIn && VitalBuiltIn.RequireTwo;
            }
        }

        public VitalSign Vital { get; private set; }
        public VitalSignBuiltIn VitalBuiltIn { get; private set; }

        /// <summary>
        /// For example, built-in TEMP with no organization record gives "TEMP: Value Between 0 and
        /// 150".
        /// </summary>
        public override string ToString()
        {
            return Code + ": " + Details;
        }
    }
}
