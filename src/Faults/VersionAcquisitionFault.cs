/*
 * Empty fault detail declared by Version; no data travels with it.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.instruments.example/extender-control")]
    public class VersionAcquisitionFault
    {
    }
}
