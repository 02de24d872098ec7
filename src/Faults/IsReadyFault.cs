/*
 * Empty fault detail declared by IsReady; its type is the only information.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.instruments.example/extender-control")]
    public class IsReadyFault
    {
    }
}
