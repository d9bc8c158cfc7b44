// Stand-in for WMI's System.Management (a Windows service; Mono's assembly throws NotImplementedException),
// written for MAESTROportal from the calls of RETURNIPSETTINGS. Win32_NetworkAdapterConfiguration lists
// this machine's network interfaces (the loopback too) with their IPv4 settings, read through
// System.Net.NetworkInformation; IP is enabled on those that have an IPv4 address. Any other class
// gives an empty collection.
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> instances = new List<ManagementObject>();
            if (path != "Win32_NetworkAdapterConfiguration")
                return new ManagementObjectCollection(instances);

            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                IPInterfaceProperties properties = adapter.GetIPProperties();
                List<string> addresses = new List<string>();
                List<string> subnets = new List<string>();
                foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
                {
                    if (unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        addresses.Add(unicast.Address.ToString());
                        subnets.Add(unicast.IPv4Mask.ToString());
                    }
                }

                List<IPAddress> gateways = new List<IPAddress>();
                foreach (GatewayIPAddressInformation gateway in properties.GatewayAddresses)
                    gateways.Add(gateway.Address);

                ManagementObject instance = new ManagementObject();
                // WMI names this property IPEnabled and matches property names without regard to
                // case, but this dictionary is case-sensitive, so only the exact keys written here
                // can be read back.
                instance.Properties["ipEnabled"] = addresses.Count > 0;
                // With no IPv4 address these become empty arrays, while WMI gives null for
                // IPAddress and IPSubnet on adapters without IP.
                instance.Properties["IPAddress"] = addresses.ToArray();
                instance.Properties["IPSubnet"] = subnets.ToArray();
                instance.Properties["DefaultIPGateway"] = IPv4Strings(gateways);
                instance.Properties["DNSServerSearchOrder"] = IPv4Strings(properties.DnsAddresses);
                instances.Add(instance);
            }
            return new ManagementObjectCollection(instances);
        }

        // The IPv4 addresses as strings, or null where there are none, as WMI gives them.
        private static string[] IPv4Strings(IEnumerable<IPAddress> addresses)
        {
            List<string> strings = new List<string>();
            foreach (IPAddress address in addresses)
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                    strings.Add(address.ToString());
            }
            return strings.Count > 0 ? strings.ToArray() : null;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> instances;

        internal ManagementObjectCollection(List<ManagementObject> instances)
        {
            this.instances = instances;
        }

        public IEnumerator GetEnumerator()
        {
            return instances.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            // An unknown property name throws KeyNotFoundException from the dictionary, while WMI
            // throws ManagementException.
            get { return Properties[propertyName]; }
        }
    }
}
