/*
 * Carries a failed CommandResult. Message joins the result's ErrorId and ErrorDescription with a
 * colon, and Results returns that result.
 */
using System;
using GalsaNex.Pharmacy.DataInterface.Commands;

namespace GalsaNex.Pharmacy.DataInterface
{
  class InsertPatientChangeFailedException : Exception
  {
    private CommandResult _result;

    internal InsertPatientChangeFailedException(CommandResult result)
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
