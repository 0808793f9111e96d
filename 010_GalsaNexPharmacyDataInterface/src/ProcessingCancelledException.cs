/*
 * An exception type, internal to this assembly, that carries only a message.
 */
using System;

namespace GalsaNex.Pharmacy.DataInterface
{
    class ProcessingCancelledException : Exception
    {
        public ProcessingCancelledException(string msg)
            : base(msg)
        { 
        }
    }
}
