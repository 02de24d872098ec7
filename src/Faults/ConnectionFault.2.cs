/*
 * Empty fault detail type that IExtenderControl declares for the Connect operation.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.vendor.example/extender-control")]

    public class ConnectionFault
    {
        
    }
}
