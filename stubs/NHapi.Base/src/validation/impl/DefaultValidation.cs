// Stand-in for NHapi (NHapi.Base.validation.impl): the default validation context and the size rule.
using NHapi.Base.Model;

namespace NHapi.Base.validation.impl
{
    /// <summary>
    /// The parser's default rules: no rules on the raw text or on whole messages; primitive values
    /// are held to a length by data type - an ID value names an HL7 table entry and stays short,
    /// formatted and plain text are held to 64k.
    /// </summary>
    public class DefaultValidation : IValidationContext
    {
        public IEncodingRule[] getEncodingRules(string theVersion, string theEncoding)
        {
            return new IEncodingRule[0];
        }

        public IMessageRule[] getMessageRules(string theVersion, string theMessageType, string theTriggerEvent)
        {
            return new IMessageRule[0];
        }

        public IPrimitiveTypeRule[] getPrimitiveRules(string theVersion, string theTypeName, IPrimitive theType)
        {
            switch (theTypeName)
            {
                case "ID":
                    return new IPrimitiveTypeRule[] { new SizeRule(50) };
                case "FT":
                case "TX":
                    return new IPrimitiveTypeRule[] { new SizeRule(65536) };
                default:
                    return new IPrimitiveTypeRule[0];
            }
        }
    }

    /// <summary>A value may be at most the given number of characters long.</summary>
    public class SizeRule : IPrimitiveTypeRule
    {
        private readonly int _maxSize;

        public SizeRule(int maxSize)
        {
            _maxSize = maxSize;
        }

        public string Description => "Maximum size <= " + _maxSize + " characters";

        public bool test(string value)
        {
            return value == null || value.Length <= _maxSize;
        }
    }
}
