namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    /// <summary>
    /// The error numbers a BiometricException carries (0 is none).
    /// </summary>
    public static class BiometricExceptionCode
    {
        /// <summary>
        /// The resident's identification on the pad was cancelled.
        /// </summary>
        public const int UserCancelled = 1;
    }
}
