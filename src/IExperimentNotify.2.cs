using System.ServiceModel;

namespace NORVOLOR.Extender.Server.Interfaces
{
    /// <summary>
    /// Callback contract for experiment
    /// Must be implemented by the CONTROLLER
    /// </summary>
    [ServiceContract(Namespace = "http://wwww.vendor.example/norvolor/extender-control")]
    public interface IExperimentNotify
    {
        /// <summary>
        /// Is called when the experiment is started
        /// </summary>
        [OperationContract(IsOneWay = false)]
        void Started();

        /// <summary>
        /// Is called when the experiment is finished
        /// </summary>
        /// <param name="success">indicates if the experiment completed successfully</param>
        [OperationContract(IsOneWay = false)]
        void Finished(bool success);
    }
}
