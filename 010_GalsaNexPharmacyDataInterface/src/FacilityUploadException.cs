/*
 * Exception raised when a facility upload fails, optionally wrapping the underlying cause.
 */
using System;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class FacilityUploadException : Exception
    {
        public FacilityUploadException(string msg, Exception innerEx = null) 
            : base(msg, innerEx)
        {
        }
    }
}
