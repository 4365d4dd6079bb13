/*
 * On Start, writes the first IPv4 unicast address found on this machine's network interfaces into
 * the cs text. GetIP walks the adapters in the order the system lists them and returns null if no
 * adapter has one. If a loopback adapter is listed first, the result can be a loopback address.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Net.NetworkInformation;
using UnityEngine.UI;

public class 本机IP : MonoBehaviour
{
    [SerializeField]
    Text cs;

    void Start()
    {
        cs.text = GetIP();
    }

    public static string GetIP()
    {
        foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (adapter.Supports(NetworkInterfaceComponent.IPv4))
            {
                UnicastIPAddressInformationCollection addresses = adapter.GetIPProperties().UnicastAddresses;
                if (addresses.Count > 0)
                {
                    foreach (IPAddressInformation IPInformation in addresses)
                    {
                        // InterNetwork is the IPv4 family, so IPv6 addresses on the same adapter
                        // are skipped.
                        if (IPInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            return IPInformation.Address.ToString();
                        }
                    }
                }
            }
        }
        return null;
    }
}
