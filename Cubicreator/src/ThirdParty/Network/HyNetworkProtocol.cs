/*
 * Names four network protocols, WebDAV, FTP, SMB and HTTP, numbered zero to three.
 */
using System.Runtime.Remoting.Messaging;
using Cubicreator.ThirdParty.Platform;
using Cubicreator.ThirdParty.Util;

namespace Cubicreator.ThirdParty.Network
{
    public enum HyNetworkProtocol
    {
        WebDAV,
        FTP,
        SMB,
        HTTP
    }
}
