/*
 * Empty fault detail type that IExtenderControl declares for PerformAutoId; only its type carries
 * meaning.
 */
using NORVOLOR.Extender.Server.Interfaces.Common;
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.vendor.example/extender-control")]
    public class AutoIdFault
    {
    }
}
