/*
 * Empty fault detail for failures when starting or stopping acquisition.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.instruments.example/extender-control")]
    public class ExperimentFault
    {
    }
}
