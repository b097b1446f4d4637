using System;
using System.Net.NetworkInformation;

/// <summary>
/// Node locking: ties a licence to the network address (MAC) of this machine.
/// </summary>
public class NodeLocking
{
    /// <summary>
    /// Returns the given MAC address when one of this machine's network interfaces has it;
    /// otherwise the first MAC address of this machine ("" when none has one).
    /// </summary>
    public string VerifyMACAddress(string macAddress)
    {
        string firstAddress = string.Empty;
        foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
        {
            string address = Convert.ToString(adapter.GetPhysicalAddress());
            if (address != string.Empty && address == macAddress)
            {
                return macAddress;
            }
            if (firstAddress == string.Empty)
            {
                firstAddress = address;
            }
        }
        return firstAddress;
    }
}
