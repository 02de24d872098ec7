/*
 * Empty fault detail for UpdatePeakLabels, caught as FaultException<PeakLabelsUpdateFault>.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.instruments.example/extender-control")]
    public class PeakLabelsUpdateFault
    {
    }
}
