/*
 * Empty fault detail that Connect declares; clients catch FaultException<ConnectionFault>.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.instruments.example/extender-control")]
    public class ConnectionFault
    {
    }
}
