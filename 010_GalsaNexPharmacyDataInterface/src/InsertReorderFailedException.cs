/*
 * Wraps a CommandResult together with the InsertReorderCommand passed in. Message reads the
 * command's Reorders: one item shows its RXCode in brackets before the treatment title. Any other
 * count, zero included, reports the number of items. Both forms add the error id and description.
 */
using System;
using GalsaNex.Pharmacy.DataInterface.Commands;

namespace GalsaNex.Pharmacy.DataInterface
{
  class InsertReorderFailedException : Exception
  {
    private CommandResult _result;
    private Commands.InsertReorderCommand _cmd;

    internal InsertReorderFailedException(CommandResult result, Commands.InsertReorderCommand cmd)
    {
      _result = result;
      _cmd = cmd;
    }

    public override string Message
    {
      get
      {
        if (_cmd.Reorders.Length != 1)
          return string.Format("Reorder for {0} items Failed: {1} - {2}", _cmd.Reorders.Length, _result.ErrorId, _result.ErrorDescription);
        else
          return string.Format("Reorder for [{1}]{0} Failed: {2} - {3}", _cmd.FirstReorder.TreatmentTitle, _cmd.FirstReorder.RXCode, _result.ErrorId, _result.ErrorDescription);

      }
    }

    public CommandResult Results
    {
      get { return _result; }
    }
  }
}
