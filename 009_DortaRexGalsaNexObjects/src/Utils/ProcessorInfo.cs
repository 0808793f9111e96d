/*
 * Gives a process-wide, lazily computed processor id taken from FingerPrint.Value(). The flag is
 * set before the call, so the lookup runs at most once, even when it returns null or empty.
 */
using GalsaNex.Common.Utils;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public class ProcessorInfo
    {
        public static string ProcessorId
        {
            get
            {
                if(_lookupDone == false && string.IsNullOrEmpty(_processorId))
                {
                    _lookupDone = true;
                    _processorId = FingerPrint.Value();
                }

                return _processorId;
            }
        }

        private static string _processorId = null;
        private static bool _lookupDone = false;
    }
}
