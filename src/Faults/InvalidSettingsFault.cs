/*
 * Empty fault detail declared by both SetColumnConditions operations.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Faults
{
    [DataContract(Namespace = "http://www.instruments.example/extender-control")]
    public class InvalidSettingsFault
    {
    }
}
