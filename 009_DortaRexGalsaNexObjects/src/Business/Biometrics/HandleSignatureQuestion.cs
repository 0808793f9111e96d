/*
 * Handler signature that hands a BiometricQuestion to event subscribers.
 */
namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    public delegate void HandleSignatureQuestion(object sender, BiometricQuestion e);
}
