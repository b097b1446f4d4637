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
    /// <summary>
    /// The licence request to send to the vendor: the request details joined ("*") with this
    /// machine's node id (its first MAC address). With a key of eight or more characters it is
    /// encrypted with the licence encryption; the pages pass none, so it is only Base64-encoded.
    /// </summary>
    public string GetEncryptedNodeId(string key, string requestDetails)
    {
        string nodeId = string.Empty;
        foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
        {
            nodeId = Convert.ToString(adapter.GetPhysicalAddress());
            break;
        }
        string request = requestDetails + "*" + nodeId;
        if (key.Length >= 8)
        {
            return Common.Encryption.Encrypt(request, key);
        }
        return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(request));
    }
}
