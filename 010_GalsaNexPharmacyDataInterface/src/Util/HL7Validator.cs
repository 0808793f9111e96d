/*
 * Supplies NHapi validation rules by passing encoding, message and primitive rule requests to the
 * library's DefaultValidation. The one exception is ID-typed primitives, whose default rules are
 * replaced by a single size limit taken from MaxCharLen.
 */
using NHapi.Base.Model;
using NHapi.Base.validation;
using NHapi.Base.validation.impl;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
  public class HL7Validator : IValidationContext
  {
      DefaultValidation _default = new DefaultValidation();

      public HL7Validator(int maxCharLen)
      {
          // MaxCharLen has a public setter and is read on every getPrimitiveRules call, so
          // changing it later affects ID rules returned afterwards.
          this.MaxCharLen = maxCharLen;
      }
      public int MaxCharLen { get; set; }
      public IEncodingRule[] getEncodingRules(string theVersion, string theEncoding)
      {
          return _default.getEncodingRules(theVersion, theEncoding);
      }

      public IMessageRule[] getMessageRules(string theVersion, string theMessageType, string theTriggerEvent)
      {
          return _default.getMessageRules(theVersion, theMessageType, theTriggerEvent);
      }

      public IPrimitiveTypeRule[] getPrimitiveRules(string theVersion, string theTypeName, IPrimitive theType)
      {
          IPrimitiveTypeRule[] rules = _default.getPrimitiveRules(theVersion, theTypeName, theType);

          // For ID fields only the size check applies, and any other default rule for ID is
          // dropped.
          if (theTypeName == "ID")
          {
              // Use the configured max char len for id fields
              return new IPrimitiveTypeRule[] { new SizeRule(this.MaxCharLen) };
          }

          return rules;
      }
  }
}
