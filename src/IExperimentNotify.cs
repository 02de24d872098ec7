/*
 * Callback contract the client implements; IExtenderControl names it as its CallbackContract, so
 * the service can call it over the client's session.
 */
using System.ServiceModel;

namespace NORVOLOR.Extender.Server.Interfaces
{
    /// <summary>
    /// Both operations are request-reply, so the service's call waits until the client's handler
    /// returns, and an exception in that handler comes back to the service as a fault.
    /// </summary>
    [ServiceContract(Namespace = "http://wwww.instruments.example/analysis/extender-control")]
    public interface IExperimentNotify
    {
        /// <summary>
        /// Started
        /// </summary>
        [OperationContract(IsOneWay=false)]
        void Started();

        /// <summary>
        /// Finished
        /// </summary>
        /// <param name="success">true : success or false : not</param>
        [OperationContract(IsOneWay = false)]
        void Finished(bool success);
  }
}
