using System;
using System.Management;

namespace DortaRex.GalsaNex.Objects.Utils
{
    /// <summary>
    /// The serial number of this computer (the BIOS serial number), read once per process;
    /// empty where the machine does not report one.
    /// </summary>
    public static class SerialNumberGenerator
    {
        private static string _serialNumber;

        public static string SerialNumber
        {
            get
            {
                if (_serialNumber == null)
                    _serialNumber = ReadSerialNumber();
                return _serialNumber;
            }
        }

        private static string ReadSerialNumber()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BIOS"))
                {
                    foreach (ManagementObject bios in searcher.Get())
                    {
                        string value = bios["SerialNumber"] as string;
                        if (!string.IsNullOrWhiteSpace(value))
                            return value.Trim();
                    }
                }
            }
            catch (Exception)
            {
            } //no WMI on this machine, or not allowed
            return string.Empty;
        }
    }
}
