using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Meteonorm.Helpers.Misc
{
    public static class PC
    {
        /// <summary>
        /// Identifier of this computer, the same on every call: a hash of the machine name and the
        /// first physical network address.
        /// </summary>
        public static string ID()
        {
            var mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(a => a.Length > 0)
                .OrderBy(a => a)
                .FirstOrDefault() ?? "";
            return (Environment.MachineName + mac).Hash().Substring(0, 16).ToUpperInvariant();
        }
    }
}
