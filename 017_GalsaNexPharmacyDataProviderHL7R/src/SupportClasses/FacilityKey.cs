/*
 * Parses a configured facility entry of two or three '|'-separated parts into the application id,
 * facility id, password and optional EDI code used in outbound MSH headers.
 */
using System;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia.SupportClasses
{
    public class FacilityKey
    {
        /// <summary>
        /// Two parts are facility|password with AppId "GALSANEX"; three are app|facility|password,
        /// or edi|facility|password when fsEDI is set.
        /// </summary>
        public FacilityKey(string rawFacilityId, bool fsEDI = false)
        {
            var parts = rawFacilityId.Split(new[] { '|' });
            // An empty or pipe-free string is a single part and is rejected, as is a four-part
            // entry such as A|B|C|D.
            if (!IsValidCode(rawFacilityId))
                throw new ArgumentException("Invalid Facility ID: Must have App ID, Facility ID, and password, seperated by '|' character.");
            if (parts.Length == 3)
            {
                // With fsEDI, "X|F1|pw" gives EDICode X, the fixed default AppId, FacilityId F1
                // and Password pw. Without fsEDI, AppId is X and EDICode stays null.
                AppId = fsEDI ?  "GALSANEX" : parts[0];
                EDICode = fsEDI ? parts[0] : null;
                FacilityId = parts[1];
                Password = parts[2];
            }
            else
            {
                FacilityId = parts[0];
                Password = parts[1];
                AppId = "GALSANEX";
            }
        }

        /// <summary>
        /// Only the part count is checked, so empty parts such as "|" pass.
        /// </summary>
        public static bool IsValidCode(string rawFacilityId)
        {
            var parts = rawFacilityId.Split(new[] { '|' });
            if (parts.Length < 2 || parts.Length > 3)
                return false;
            return true;
        }

        public string KeyValue => AppId + "_" + FacilityId + "_" + Password;

        public override int GetHashCode()
        {
            // Password is left out of the hash. Keys equal under Equals still share a hash,
            // because their AppId and FacilityId match too.
            return AppId.GetHashCode() + FacilityId.GetHashCode();
        }

        /// <summary>
        /// Overrides object.Equals, so collections match keys by AppId, FacilityId and Password.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is FacilityKey)
            {
                var fk = (FacilityKey)obj;
                return fk.AppId == AppId && fk.FacilityId == FacilityId && fk.Password == Password;
            }

            return false;
        }

        public string AppId { get; protected set; }
        public string FacilityId { get; protected set; }
        public string Password { get; protected set; }
        /// <summary>
        /// Set only for three-part keys parsed with fsEDI. Equals and the hash ignore it.
        /// </summary>
        public string EDICode { get; protected set; }
    }
}
