/*
 * Declares IPUtils, a public class that has no members.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
    public class IPUtils
    {
    }
}
