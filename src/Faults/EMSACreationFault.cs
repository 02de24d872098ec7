/*
 * Empty fault detail declared by GetEMSAContent; it carries no message fields.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.instruments.example/extender-control")]
    public class EMSACreationFault
    {
    }
}
