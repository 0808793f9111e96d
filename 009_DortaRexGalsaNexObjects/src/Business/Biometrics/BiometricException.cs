/*
 * Exception for biometric failures that carries an integer error number, which stays zero unless
 * the two-argument constructor supplies one.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    public class BiometricException : Exception
    {
        public int ErrorNumber { get; private set; }

        public BiometricException() { ErrorNumber = 0; }

        public BiometricException(string message) : base(message) { ErrorNumber = 0; }

        public BiometricException(string message, int errorNo) : base(message) { ErrorNumber = errorNo; }
    }
}
