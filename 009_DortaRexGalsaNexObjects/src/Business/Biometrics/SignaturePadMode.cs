/*
 * What the signature pad is doing: signing, asking, listing, fingerprinting or enrolling.
 */
namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    public enum SignaturePadMode
    {
        Signature,
        Question,
        List,
        Fingerprint,
        Enroll
    }
}
