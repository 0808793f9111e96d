/*
 * Serializable settings for a signature pad: its name, device model, usage id, biometric type and
 * area, a default question, and switches for lists, questions and a secondary override. It holds
 * data only and has no behaviour.
 */
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System;

namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    [Serializable]
    public class SignaturePadConfig
    {
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public string DefaultQuestion { get; set; }

        public Guid SigPadUsageId { get; set; }
        public string DeviceModel { get; set; }

        public string TypeOfBiometric { get; set; }
        public int BiometricAreaUsage { get; set; }
        public bool EnableLists { get; set; }
        public bool EnableQuestions { get; set; }
        public bool AllowSecondaryBiometricOverride { get; set; }
    }
}
