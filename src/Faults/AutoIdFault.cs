/*
 * Empty fault detail for PerformAutoId; the type alone identifies the failure.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.instruments.example/extender-control")]
    public class AutoIdFault
    {
    }
}
