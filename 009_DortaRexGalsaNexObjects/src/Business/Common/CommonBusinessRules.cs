/*
 * Validation rule methods for the business-rule framework. Each reads the property named in
 * RuleArgs from the target through Utilities.CallByName. When the value fails, it writes a
 * description into the args and returns false; otherwise it returns true.
 */
using System;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.Business.Common
{
    internal static class CommonBusinessRules
    {
        /// <summary>
        /// Null and empty fail, but whitespace passes. This is the only rule here that also sets
        /// Severity to Error.
        /// </summary>
        public static bool StringRequired(object target, RuleArgs e)
        {
            if (string.IsNullOrEmpty((string)Utilities.CallByName(target, e.PropertyName, CallType.Get)))
            {
                e.Description = e.PropertyName + " missing.";
                e.Severity = RuleSeverity.Error;
                return false;
            }
            else
                return true;
        }

        public static bool IntMustBeGreaterThanZero(object target, RuleArgs e)
        {
            // Unboxing needs the property to hold an int, and zero or negative values fail.
            if ((int)Utilities.CallByName(target, e.PropertyName, CallType.Get) <= 0)
            {
                e.Description = e.PropertyName + " must be greater than zero.";
                return false;
            }
            else
                return true;
        }

        public static bool NumberMustBeGreaterThanZero(object target, RuleArgs e)
        {
            // Goes through ToString and Double.Parse, so any numeric type works. For example, 0.5
            // passes and 0 fails.
            if (Double.Parse(Utilities.CallByName(target, e.PropertyName, CallType.Get).ToString()) <= 0)
            {
                e.Description = e.PropertyName + " must be greater than zero.";
                return false;
            }
            else
                return true;
        }

        public static bool NumberMustBeNotNegative(object target, RuleArgs e)
        {
            // Zero passes here, and only negative values fail.
            if (Double.Parse(Utilities.CallByName(target, e.PropertyName, CallType.Get).ToString()) < 0)
            {
                e.Description = e.PropertyName + " must be greater than or equal to zero.";
                return false;
            }
            else
                return true;
        }
    }
}
