/*
 * Wraps a CommandResult in an exception. Message is formed as "ErrorId: ErrorDescription" from the
 * result, and Results returns that same result object.
 */
using System;
using GalsaNex.Pharmacy.DataInterface.Commands;

namespace GalsaNex.Pharmacy.DataInterface
{
  class InsertOrderChangeFailedException : Exception
  {
    private CommandResult _result;

    internal InsertOrderChangeFailedException(CommandResult result)
    {
      _result = result;
    }

    public override string Message
    {
      get
      {
        return string.Format("{0}: {1}", _result.ErrorId, _result.ErrorDescription);
      }
    }

    public CommandResult Results
    {
      get { return _result; }
    }
  }
}
