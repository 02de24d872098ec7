/*
 * Empty fault detail type shared by the StartSpectrumAcquisition and StopSpectrumAcquisition
 * operations.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.vendor.example/extender-control")]
    public class ExperimentFault
    {
    }
}
