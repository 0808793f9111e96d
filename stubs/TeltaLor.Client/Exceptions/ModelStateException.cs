// Stand-in for the TeltaLor web API client library (TeltaLor.Client): a model the request cannot carry.
using System;

namespace TeltaLor.Client.Exceptions
{
    public class ModelStateException : Exception
    {
        public ModelStateException(string message) : base(message)
        {
        }
    }
}
