/*
 * Empty fault detail type that IExtenderControl declares for the GetEMSAContent operation.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.vendor.example/extender-control")]
    public class EMSACreationFault
    {
    }
}
