// Stand-in for the FingerPrint class of the GalsaNex.Common library (outside code no registry
// serves): Value() computes this machine's fingerprint from its processor, machine name and
// network adapters, hashed into the same grouped hex string on every call.
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace GalsaNex.Common.Utils
{
    public static class FingerPrint
    {
        public static string Value()
        {
            string macs = string.Join(",", NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(m => m.Length > 0 && m.Trim('0').Length > 0)
                .OrderBy(m => m));
            string source = "CPU >> " + Processor() + "\nMACHINE >> " + Environment.MachineName + "\nMAC >> " + macs;
            using (var sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(source));
                string hex = BitConverter.ToString(hash, 0, 16).Replace("-", "");
                return string.Join("-", Enumerable.Range(0, 8).Select(i => hex.Substring(i * 4, 4)));
            }
        }

        // The processor's identifier: Windows names it in PROCESSOR_IDENTIFIER, Linux in /proc/cpuinfo.
        private static string Processor()
        {
            string id = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
            if (string.IsNullOrEmpty(id) && File.Exists("/proc/cpuinfo"))
                id = string.Join("|", File.ReadAllLines("/proc/cpuinfo")
                    .Where(l => l.StartsWith("vendor_id") || l.StartsWith("model name") || l.StartsWith("cpu family"))
                    .Distinct());
            return (id ?? "") + "/" + Environment.ProcessorCount;
        }
    }
}
