using System;
using System.Text.RegularExpressions;
using DortaRex.GalsaNex.Core.Validation;

namespace DortaRex.GalsaNex.Objects.Utils
{
    /// <summary>
    /// Validation of e-mail addresses, for business rules and for screens.
    /// </summary>
    public static class DataValidators
    {
        public const string EmailPattern = @"^[A-Za-z0-9._%+'-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}$";

        /// <summary>
        /// Rule arguments naming the property and the pattern its text must match.
        /// </summary>
        [Serializable]
        public class PaternMatchRulesArgs : RuleArgs
        {
            public PaternMatchRulesArgs(string pattern, string description, string propertyName)
                : base(propertyName)
            {
                Pattern = pattern;
                Description = InvalidDescription = description;
            }

            public string Pattern { get; }

            /// <summary>The description of a broken rule (each run of a rule starts with none).</summary>
            public string InvalidDescription { get; }
        }

        /// <summary>
        /// True when every address in the text (separated by ';' or ',') matches the pattern;
        /// empty text holds no address and passes.
        /// </summary>
        public static bool BasicEMailsValidation(string emails, string pattern)
        {
            if (string.IsNullOrWhiteSpace(emails))
                return true;
            foreach (string address in emails.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!Regex.IsMatch(address.Trim(), pattern))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Business rule: the property named by the arguments holds valid e-mail addresses. A
        /// broken rule gets the description given to the arguments.
        /// </summary>
        public static bool EMailsValidation(object target, RuleArgs e)
        {
            var args = (PaternMatchRulesArgs)e;
            string value = (string)target.GetType().GetProperty(e.PropertyName).GetValue(target, null);
            if (BasicEMailsValidation(value, args.Pattern))
                return true;
            e.Description = args.InvalidDescription;
            return false;
        }
    }
}
