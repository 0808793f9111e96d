/*
 * Exception whose message names the object type and Guid that failed to save, plus a reason.
 */
using System;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class ObjectNotSavedExcetpion : Exception
    {
        public ObjectNotSavedExcetpion(string objectType, Guid objectGuid, string msg) 
            : base(String.Format("{0} object with id '{1}' did not save correctly: {2}", objectType, objectGuid, msg))
        {
        }
    }
}
