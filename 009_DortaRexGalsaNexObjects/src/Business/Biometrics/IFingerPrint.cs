/*
 * Contract for a fingerprint component. Enroll and StartFingerprint begin the work. Properties
 * hold the enrollment, validation, mode and startup flags, the captured print text and its
 * optional image bytes. CancelEnrollment is raised with cancellable event arguments.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    public interface IFingerPrint
    {
        event CancelEventHandler CancelEnrollment;
        bool IsAllowSignatureOverride { get; set; }
        bool IsFingerprintJustEnrolled { get; set; }
        bool IsFingerprintValidated { get; set; }
        bool IsInFingerprintMode { get; set; }
        string FingerPrint { get; set; }
        byte[] FingerPrintImage { get; }
        bool EnrollOnStartup { get; set; }
        bool FingerprintOnStartup { get; set; }
        bool CaptureImageBytes { get; set; }
        void Enroll();
        void StartFingerprint();
    }
}
