/*
 * Keeps a process-wide cache of signature pad configurations in a static list, loaded lazily from
 * the current facility's BiometricsConfig string. Get fills the cache on first use through
 * Deserialize, which base64-decodes the string and reads it with BinaryFormatter through a binder
 * that restricts which types may appear. Serialize writes the cache out the same way. The lookup
 * properties find enabled entries by fixed usage GUIDs, GetSignaturePadOptions merges those
 * entries with disabled defaults, and SetEnabled edits the cache in place. RegisteredDeviceName
 * and RegisteredDeviceModel read a tablet model name from a SigPlus.ini file, and Clear drops the
 * cache so that the next Get reloads it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    [Serializable]
    public class SignaturePadConfigList : List<SignaturePadConfig>
    {
        /// <summary>
        /// Usage GUIDs are matched against SignaturePadConfig.SigPadUsageId and parsed with new
        /// Guid wherever they are used.
        /// </summary>
        private const string RESIDENTSIGNATUREMEDPASS = "5512849E-8509-4B90-B962-82623B7668E6";

        private const string RESIDENTFINGERPRINTATSTARTOFMEDPASS = "E087D14D-4C6A-4B3A-8300-FC08A70B8B50";

        private const string RESIDENTFINGERPRINATENDOFMEDPASS = "92732242-FC89-45FC-BA1A-9AB08764C614";
        private const string FINGERPRINTENROLLMENT = "E0F7BF4C-B0C0-4236-A44D-E70A11069298";

        /// <summary>
        /// Shared by every static member. It is null until the first Get and set back to null by
        /// Clear; Get, Deserialize and SetEnabled all replace or change it.
        /// </summary>
        private static SignaturePadConfigList _signaturePadCollection = null;

        public static string RegisteredDeviceName
        {
            get
            {
                try
                {
                    // The ini file is looked for in the parent of the system folder. If it is
                    // missing, the getter falls through to string.Empty.
                    var deviceName = Path.Combine(Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.System)).FullName, "SigPlus.ini");
                    if (File.Exists(deviceName))
                    {
                        var s = File.ReadAllText(deviceName);
                        // The key is found without regard to case, and a file without the key
                        // returns an empty string.
                        var stBeg = s.IndexOf("TabletModel=", StringComparison.OrdinalIgnoreCase);
                        if (stBeg < 0)
                        {
                            return string.Empty;
                        }
                        // 12 is the length of "TabletModel=". Substring takes at most 50
                        // characters after it, fewer when the file ends sooner. The value stops
                        // at the first CRLF.
                        var stab = s.Substring(stBeg + 12, Math.Min(50, s.Length - stBeg - 12)).TrimStart().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        // For a file containing "TabletModel=SigLite1X5\r\nNext=1", the window
                        // starts at "SigLite1X5" and the split stops at the CRLF, so "SigLite1X5"
                        // is returned.
                        return stab;
                    }
                }
                catch { }

                // Any exception while reading or parsing ends here with an empty string. One
                // example is a value that is only whitespace, which leaves Split with no entries
                // to index.
                return string.Empty;
            }
        }

        public static string RegisteredDeviceModel
        {
            get
            {
                // Three known device names map to fixed model strings, any other non-empty name is
                // returned unchanged, and no registered name gives an empty string.
                var reg = RegisteredDeviceName;
                if (!string.IsNullOrEmpty(reg))
                {
                    switch (reg)
                    {
                        case "SigLite1X5":
                            return "T-S460-HSB-R";
                        case "SignatureGemLCD1X5":
                            return "TF-LBK464-HSB-R";
                        case "SigLiteLCD1X5":
                            return "T-LBK460-HSB-R";
                        default:
                            return reg;
                    }
                }

                return string.Empty;
            }
        }
        /// <summary>
        /// Instances come only from this class's own static members and from deserialization.
        /// </summary>
        private SignaturePadConfigList() { }

        /// <summary>
        /// Loads the cache first, then returns the first entry that has the matching id and is
        /// enabled. A disabled entry with that id counts as absent and yields null.
        /// </summary>
        private static SignaturePadConfig GetBySigUsageId(string value)
        {
            Get();
            if (_signaturePadCollection != null)
            {
                var uuid = new Guid(value);
                return _signaturePadCollection.FirstOrDefault(p => p.SigPadUsageId == uuid && p.Enabled);
            }

            return null;
        }
        public static bool HasSignatureOptionEnabled
        {
            get
            {
                Get();
                // This is true only while BiometricsEnabled is set and some enabled entry's
                // TypeOfBiometric, lower-cased, contains "signature". For example, "Signature"
                // matches.
                return _signaturePadCollection.FirstOrDefault(s => s.Enabled && s.TypeOfBiometric.ToLower().Contains("signature")) != null && (BiometricsEnabled);
            }
        }
        public static bool HasFingerprintOptionEnabled
        {
            get
            {
                Get();
                // This is the same test as HasSignatureOptionEnabled, but for "fingerprint".
                return _signaturePadCollection.FirstOrDefault(s => s.Enabled && s.TypeOfBiometric.ToLower().Contains("fingerprint")) != null && (BiometricsEnabled);
            }
        }

        /// <summary>
        /// A public, mutable switch. While it is false, Get does not load from the facility,
        /// Get(usage) returns an empty list, and both Has... properties return false. Entries
        /// already cached are not removed when it is turned off.
        /// </summary>
        public static bool BiometricsEnabled = true; 

        public static SignaturePadConfig ResidentSignatureMedPass
        {
            get
            {

                // This property and the next two return the enabled cached entry for their fixed
                // GUID, or null.
                return GetBySigUsageId(RESIDENTSIGNATUREMEDPASS);
            }
        }

        public static SignaturePadConfig FingerprintStartMedPass
        {
            get
            {

                return GetBySigUsageId(RESIDENTFINGERPRINTATSTARTOFMEDPASS);
            }
        }

        public static SignaturePadConfig FingerprintEndMedPass
        {
            get
            {

                return GetBySigUsageId(RESIDENTFINGERPRINATENDOFMEDPASS);
            }
        }

        public static SignaturePadConfig FingerprintEnrollment
        {
            get
            {
                // This config is built fresh on every read and never taken from the cache. It is
                // not among the GetSignaturePadOptions entries, so SetEnabled cannot add it. The
                // device model falls back to a fixed default when no registered model is found.
                var regDev = RegisteredDeviceModel;

                return new SignaturePadConfig()
                {
                    SigPadUsageId = new Guid(FINGERPRINTENROLLMENT),
                    Enabled = true,
                    DefaultQuestion = string.Empty,
                    Name = "Fingerprint Enrollment",
                    DeviceModel = string.IsNullOrEmpty(regDev) ? "TF-LBK464-HSB-R" : regDev,
                    TypeOfBiometric = "Fingerprint",
                    BiometricAreaUsage = (int)BiometricAreaUsage.Enrollment,
                    EnableLists = false,
                    EnableQuestions = false,
                    AllowSecondaryBiometricOverride = false,
                };
            }
        }

        public static string Serialize()
        {
            var value = string.Empty;

            // Returns an empty string when the cache is null or empty; otherwise it returns base64
            // of the BinaryFormatter bytes, which Deserialize reads back.
            if (_signaturePadCollection != null && _signaturePadCollection.Any())
            {
                var formatter = new BinaryFormatter();
                using (var stream = new MemoryStream())
                {
                    formatter.Serialize(stream, _signaturePadCollection);
                    value = Convert.ToBase64String(stream.ToArray());
                }
            }

            return value;
        }

        public static SignaturePadConfigList Deserialize(string value)
        {
            // The cache is replaced with an empty list before decoding. Bad base64, a rejected
            // type or any other failure therefore leaves an empty cache, which is only traced and
            // is still returned; empty input also yields an empty cache.
            _signaturePadCollection = new SignaturePadConfigList();

            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    var objBytes = Convert.FromBase64String(value);
                    var formatter = new BinaryFormatter();
                    // The binder decides which types the payload may name. Anything else throws
                    // and is caught below.
                    formatter.Binder = new SignaturePadConfigBinder();
                    using (var stream = new MemoryStream())
                    {
                        stream.Write(objBytes, 0, objBytes.Length);
                        // The bytes were just written, so the position is at the end and must be
                        // reset to 0 before reading.
                        stream.Seek(0, SeekOrigin.Begin);
                        _signaturePadCollection = (SignaturePadConfigList)formatter.Deserialize(stream);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Deserialize SignaturePadConfig failed with: " + ex.Message);
            }

            return _signaturePadCollection;
        }

        public static void SetEnabled(Guid sigPadUsageId, bool enabled)
        {
            // Calls Get only when the cache is null. Disabling removes
            // the entry, so enabled entries are the only ones kept.
            if (_signaturePadCollection == null)
            {
                Get();
            }
            // The match is by id only, whether or not the entry is enabled.
            var config = _signaturePadCollection.FirstOrDefault(s => s.SigPadUsageId.Equals(sigPadUsageId));
            if (config != null)
            {
                config.Enabled = enabled;
                if (enabled == false)
                {
                    // The removed object keeps Enabled = false, which anyone still holding a
                    // reference to it also sees.
                    _signaturePadCollection.Remove(config);
                }
            }
            else
            {
                if (enabled)
                {
                    // For an id that is not in the cache, GetSignaturePadOptions yields a new
                    // disabled default for each of its three usage ids, which is then enabled and
                    // added. Any other id is ignored.
                    var spConfig = SignaturePadConfigList.GetSignaturePadOptions().FirstOrDefault(s => s.SigPadUsageId.Equals(sigPadUsageId));
                    if (spConfig != null)
                    {
                        spConfig.Enabled = true;
                        _signaturePadCollection.Add(spConfig);
                    }
                }
            }
        }

        public static void Clear()
        {
            // The next Get or lookup rebuilds the cache from the facility configuration.
            _signaturePadCollection = null;
        }

        /// <summary>
        /// Returns a new list, so changing it does not affect the cache.
        /// </summary>
        public static SignaturePadConfigList Get(BiometricAreaUsage usage)
        {
            Get();
            SignaturePadConfigList x = new SignaturePadConfigList();
            if (!(BiometricsEnabled))
            {
                return x;
            }
            // HasFlag keeps entries whose usage has every bit of the requested usage set. If usage
            // is 0, every enabled entry matches.
            IEnumerable<SignaturePadConfig> config = _signaturePadCollection.Where(s => s.Enabled && ((BiometricAreaUsage)s.BiometricAreaUsage).HasFlag(usage));
            x.AddRange(config);

            return x;
        }

        /// <summary>
        /// Creates an empty cache on the first call. It loads from CurrentFacility.BiometricsConfig
        /// only while the cache is empty and BiometricsEnabled is true. A facility with no stored
        /// config leaves the cache empty, so the load is retried on every later call.
        /// </summary>
        public static SignaturePadConfigList Get()
        {
            if (_signaturePadCollection == null)
            {
                _signaturePadCollection = new SignaturePadConfigList();
            }

            if (_signaturePadCollection.Count == 0 && BiometricsEnabled)
            {
                if (EnvironmentInfo.CurrentFacility != null && !string.IsNullOrEmpty(EnvironmentInfo.CurrentFacility.BiometricsConfig))
                {
                    Deserialize(EnvironmentInfo.CurrentFacility.BiometricsConfig);
                }
            }

            return _signaturePadCollection;
        }

        /// <summary>
        /// Returns exactly three entries, in this order: resident signature, fingerprint at start,
        /// fingerprint at end. Each is the enabled cached instance itself when one exists,
        /// otherwise a new disabled default that is not added to the cache.
        /// </summary>
        public static SignaturePadConfigList GetSignaturePadOptions()
        {
            Get();
            var result = new SignaturePadConfigList();

            var sigMp = ResidentSignatureMedPass;
            if (sigMp == null)
            {
                result.Add(new SignaturePadConfig()
                {
                    SigPadUsageId = new Guid(RESIDENTSIGNATUREMEDPASS),
                    Enabled = false,
                    DefaultQuestion = "Tap the Accept button indicating you received or were offered all of your meds.",
                    Name = "Require Resident Signature during Med Pass",
                    DeviceModel = "TF-LBK464-HSB-R",
                    TypeOfBiometric = "Signature",
                    BiometricAreaUsage = (int)BiometricAreaUsage.MedPassDispense,
                    EnableLists = true,
                    EnableQuestions = true,
                    AllowSecondaryBiometricOverride = false,
                });
            }
            else
            {
                result.Add(sigMp);
            }

            var fpSt = FingerprintStartMedPass;
            if (fpSt == null)
            {
                result.Add(new SignaturePadConfig()
                {
                    SigPadUsageId = new Guid(RESIDENTFINGERPRINTATSTARTOFMEDPASS),
                    Enabled = false,
                    DefaultQuestion = string.Empty,
                    Name = "Fingerprint at Start of MedPass",
                    DeviceModel = "TF-LBK464-HSB-R",
                    TypeOfBiometric = "Fingerprint",
                    BiometricAreaUsage = (int)BiometricAreaUsage.MedPassResidentClick,
                    EnableLists = false,
                    EnableQuestions = false,
                    AllowSecondaryBiometricOverride = true,
                });
            }
            else
            {
                result.Add(fpSt);
            }

            var fpEd = FingerprintEndMedPass;
            if (fpEd == null)
            {
                result.Add(new SignaturePadConfig()
                {
                    SigPadUsageId = new Guid(RESIDENTFINGERPRINATENDOFMEDPASS),
                    Enabled = false,
                    DefaultQuestion = "Tap the Accept button indicating you received or were offered all of your meds.",
                    Name = "Fingerprint at End of MedPass",
                    DeviceModel = "TF-LBK464-HSB-R",
                    TypeOfBiometric = "Fingerprint",
                    BiometricAreaUsage = (int)BiometricAreaUsage.MedPassDispense,
                    EnableLists = true,
                    EnableQuestions = true,
                    AllowSecondaryBiometricOverride = true,
                });
            }
            else
            {
                result.Add(fpEd);
            }

            return result;
        }

        /// <summary>
        /// Resolves each type name the payload contains. It accepts types from this assembly and
        /// non-delegate types in the System namespace of the core library, excluding
        /// System.DelegateSerializationHolder; it throws SerializationException for anything else,
        /// including names Type.GetType cannot resolve.
        /// </summary>
        private sealed class SignaturePadConfigBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null)
                {
                    if (type.Assembly == typeof(SignaturePadConfigList).Assembly)
                    {
                        return type;
                    }

                    if (type.Assembly == typeof(object).Assembly && type.Namespace == "System" && !typeof(Delegate).IsAssignableFrom(type) && type.FullName != "System.DelegateSerializationHolder")
                    {
                        return type;
                    }
                }

                throw new SerializationException("Unexpected type in signature pad configuration: " + typeName);
            }
        }
    }
}
