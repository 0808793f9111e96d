/*
 * Which biometric to capture: signature, fingerprint, or both together.
 */
namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    public enum BiometricToCollect
    {
        Signature,
        Fingerprint,
        SignatureAndFingprint,
    }
}
