// Stand-in for NHapi (NHapi.Base.validation): the validation context the parser consults, and its
// three kinds of rules - on the raw text, on the parsed message, and on each primitive value.
using NHapi.Base.Model;

namespace NHapi.Base.validation
{
    public interface IValidationContext
    {
        IEncodingRule[] getEncodingRules(string theVersion, string theEncoding);
        IMessageRule[] getMessageRules(string theVersion, string theMessageType, string theTriggerEvent);
        IPrimitiveTypeRule[] getPrimitiveRules(string theVersion, string theTypeName, IPrimitive theType);
    }

    /// <summary>A rule on the raw message text, checked before parsing.</summary>
    public interface IEncodingRule
    {
        string Description { get; }
        bool test(string message);
    }

    /// <summary>A rule on the whole parsed message.</summary>
    public interface IMessageRule
    {
        string Description { get; }
        bool test(IMessage message);
    }

    /// <summary>A rule on one primitive value, checked whenever the value is set.</summary>
    public interface IPrimitiveTypeRule
    {
        string Description { get; }
        bool test(string value);
    }
}
