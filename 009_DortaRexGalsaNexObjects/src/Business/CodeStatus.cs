using DortaRex.GalsaNex.Objects.Business.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business
{
    public class CodeStatusItem
    {
        #region Properties
        public CodeStatus Code { get; set; }
        public String Description { get; set; }
        #endregion

    }

    /// <summary>
    /// Helper methods for working with code status methods
    /// </summary>
    public class CodeStatusHelper
    {
        /// <summary>
        /// Converts the string value into the desired enumeration
        /// </summary>
        public static CodeStatus CodeStatusFromString(string type)
        {
            CodeStatus result;

            // Enum.TryParse also accepts numeric strings and comma-joined names, so IsDefined
            // rejects values with no single named member; null, empty or unknown input all become
            // NotSpecific.
            if (!System.Enum.TryParse(type, out result) || !Enum.IsDefined(typeof(CodeStatus), result))
            {
                result = CodeStatus.NotSpecific;
            }

            return result;
        }

        /// <summary>
        /// Generic override for converting the string value of the code status enumeration into a string value
        /// </summary>
        /// <param name="codeStatus"></param>
        public static string ToString(CodeStatus codeStatus)
        {
            // NotSpecific maps to null so the stored column stays empty instead of holding the
            // literal name; CodeStatusFromString(null) turns it back into NotSpecific.
            if (codeStatus == CodeStatus.NotSpecific)
                return null;
            else
                return codeStatus.ToString();
        }

        /// <summary>
        /// Returns a collection of the non-Ohio code status that are officially used in relation to our software
        /// </summary>
        public static List<CodeStatus> GetListOfUsualCodes()
        {
            // The order of the Add calls is the display order of the list; NotSpecific is kept
            // first and Unknown last in every regional list.
            var usualList = new List<CodeStatus>();
            usualList.Add(CodeStatus.NotSpecific);
            usualList.Add(CodeStatus.FullCode);
            usualList.Add(CodeStatus.DoNotResuscitate);
            usualList.Add(CodeStatus.ReferToMedicalOrders);
            usualList.Add(CodeStatus.ReferToMOLST);
            usualList.Add(CodeStatus.Unknown);

            return usualList;
        }

        /// <summary>
        /// Returns a collection of code status meant for UK. only
        /// </summary>
        public static List<CodeStatus> GetListOfUKCodes()
        {
            // The UK list shares only NotSpecific and Unknown with the other lists.
            var ukList = new List<CodeStatus>();
            ukList.Add(CodeStatus.NotSpecific);
            ukList.Add(CodeStatus.DNAR_UK);
            ukList.Add(CodeStatus.DNACPR_UK);
            ukList.Add(CodeStatus.AND_UK);
            ukList.Add(CodeStatus.Unknown);

            return ukList;
        }

        /// <summary>
        /// Returns a collection of the Ohio specific code status
        /// </summary>
        public static List<CodeStatus> GetListOfOhioCodes()
        {
            // The Ohio list drops ReferToMedicalOrders and adds the two DNRCC values.
            var ohioList = new List<CodeStatus>();
            ohioList.Add(CodeStatus.NotSpecific);
            ohioList.Add(CodeStatus.FullCode);
            ohioList.Add(CodeStatus.DoNotResuscitate);
            ohioList.Add(CodeStatus.DNRCC_ARREST);
            ohioList.Add(CodeStatus.DNRCC);
            ohioList.Add(CodeStatus.ReferToMOLST);
            ohioList.Add(CodeStatus.Unknown);

            return ohioList;
        }

        /// <summary>
        /// Should return the list of properly enabled code statuses for the current state
        /// </summary>
        public static IEnumerable<CodeStatusItem> GetListOfCodes()
        {
            // UK operating mode is checked before the Ohio restriction, so a UK install never gets
            // the Ohio list even with that flag on.
            IEnumerable<CodeStatus> codes = EnvironmentInfo.FeatureList.UKOperatingMode ? GetListOfUKCodes() : ((EnvironmentInfo.EnforceOhioRestrictions) ? GetListOfOhioCodes() : GetListOfUsualCodes());

            // The query is deferred, so each enumeration builds new items and reads the
            // descriptions again.
            return codes.Select(c => new CodeStatusItem() { Code = c, Description = c.Description() });
        }
    }
}
