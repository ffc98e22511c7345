/*
 * Reads the local host name, its addresses and a hardware address through Dns and
 * NetworkInformation. GetLocalIPAddress and GetIPAddress pick the first IPv4 entry, while the
 * GetLocalIP overloads index into the full address list of any family.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace Api
{
    public class UtilNet
    {
        public static string GetHostName()
        {
            return Dns.GetHostName();
        }

        public static string GetLocalIPAddress()
        {
            IPAddress ip = GetIPAddress();
            if(null == ip)
            {
                return null;
            }

            return ip.ToString();
        }

        public static IPAddress GetIPAddress()
        {                        
            IPAddress[] ipAddresses = Dns.GetHostAddresses(Dns.GetHostName());
            foreach (IPAddress ip in ipAddresses)
            {
                // Only InterNetwork (IPv4) addresses are returned; a host with only IPv6 addresses
                // gives null, which GetLocalIPAddress passes on.
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip;
                }
            }
            return null;           
        }

        public static string GetLocalIP(int index)
        {
            var hostEntry = Dns.GetHostEntry(Dns.GetHostName());
            // The list may hold IPv6 entries as well, and an index past its end throws
            // IndexOutOfRangeException.
            return hostEntry.AddressList[index].ToString();
        }

        public static string GetLocalIP()
        {
            const int _index = 0;
            return UtilNet.GetLocalIP(_index);
        }

        public static PhysicalAddress GetMacAddress()
        {            
            NetworkInterface[] arrNetWorkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            PhysicalAddress address = null;

            foreach (NetworkInterface _aNetWorkInterface in arrNetWorkInterfaces)
            {
                address = _aNetWorkInterface.GetPhysicalAddress();
                // The first interface with a non-empty address wins. If none has one, the last
                // interface's empty address is returned, and only a null address reaches the throw
                // below.
                if (null != address && false == address.ToString().Equals(string.Empty))
                {
                    break;
                }
            }
            if (null == address)
            {
                throw new System.ArgumentNullException("[GetMacAddress]", "null == aPhysicalAddress");
            }
            return address;
        }
    }
}
