/*
 * Declares the session-based service contract for driving the extender. Through it, clients check
 * readiness and version, connect, set the accelerating voltage, start and stop spectrum
 * acquisition, fetch EMSA content, run auto identification and update peak labels.
 * SessionMode.Required binds calls to one session, and IExperimentNotify lets the service call the
 * client back. Each operation names a typed fault, which callers catch as FaultException of that
 * type.
 */
using NORVOLOR.Extender.Server.Interfaces.Faults;
using NORVOLOR.Extender.Server.Interfaces.Common;
using System.Collections.Generic;
using System.ServiceModel;

namespace NORVOLOR.Extender.Server.Interfaces
{
    [ServiceContract(Namespace = "http://wwww.vendor.example/norvolor/extender-control", CallbackContract = typeof(IExperimentNotify), SessionMode = SessionMode.Required)]
    public interface IExtenderControl
    {
        [OperationContract]
        [FaultContract(typeof(IsReadyFault))]
        bool IsReady();

        [OperationContract]
        [FaultContract(typeof(VersionAcquisitionFault))]
        string Version();

        [OperationContract]
        [FaultContract(typeof(ConnectionFault))]
        void Connect();

        [OperationContract]
        [FaultContract(typeof(InvalidSettingsFault))]
        void SetColumnConditions(double acceleratingVoltage);

        [OperationContract]
        [FaultContract(typeof(ExperimentFault))]
        void StartSpectrumAcquisition(EdSpectrumSettings settings);

        [OperationContract]
        [FaultContract(typeof(ExperimentFault))]
        void StopSpectrumAcquisition();

        [OperationContract]
        [FaultContract(typeof(EMSACreationFault))]
        string GetEMSAContent();

        [OperationContract]
        [FaultContract(typeof(AutoIdFault))]
        IEnumerable<int> PerformAutoId();

        /// <summary>
        /// Only the getter is an operation, so clients can read the acquisition state but cannot
        /// set it.
        /// </summary>
        bool IsAcquiring
        {
            [OperationContract]
            get;
        }

        [OperationContract]
        [FaultContract(typeof(PeakLabelsUpdateFault))]
        void UpdatePeakLabels();
    }
}
