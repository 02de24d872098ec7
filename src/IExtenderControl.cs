/*
 * Duplex, session-bound WCF contract through which a client drives the spectrum extender and reads
 * results back. Every call travels over one session, and the service can invoke the client's
 * IExperimentNotify handlers on that same channel. No operation sets IsInitiating or
 * IsTerminating, so any call may open the session and none closes it. The contract itself imposes
 * no call order.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using NORVOLOR.Extender.Server.Interfaces.Common;
using NORVOLOR.Extender.Server.Interfaces.Faults;

namespace NORVOLOR.Extender.Server.Interfaces
{
    /// <summary>
    /// SessionMode.Required together with a CallbackContract needs a binding that supports sessions
    /// and duplex, such as NetTcpBinding, and clients connect through a duplex proxy whose
    /// InstanceContext holds their IExperimentNotify object. Putting OperationContract on the
    /// IsAcquiring getter exposes an operation named get_IsAcquiring with no declared fault.
    /// Operation names must be unique, so the dictionary form is named SetColumnConditions2 rather
    /// than overloading SetColumnConditions. Declared faults arrive as FaultException&lt;T&gt; of
    /// the listed type, and PerformAutoId's sequence is serialized as an array of int.
    /// </summary>
    [ServiceContract(Namespace = "http://wwww.instruments.example/analysis/extender-control", CallbackContract = typeof(IExperimentNotify), 
        SessionMode = SessionMode.Required)]
    public interface IExtenderControl
    {
        /// <summary>
        /// Returns true if spectrum extender is recording spectrum
        /// </summary>
        bool IsAcquiring { [OperationContract] get; }
        /// <summary>
        /// Returns true if spectrum acquisition software started
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IsReadyFault))]
        bool IsReady();
        /// <summary>
        /// Returns the version string
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(VersionAcquisitionFault))]
        string Version();
        /// <summary>
        /// Connect to spectrum extender
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ConnectionFault))]
        void Connect();
        /// <summary>
        /// Sets the column conditions.
        /// </summary>
        /// <param name="acceleratingVoltage">The accelerating Voltage</param>
        [OperationContract]
        [FaultContract(typeof(InvalidSettingsFault))]
        void SetColumnConditions(double acceleratingVoltage);

        /// <summary>
        /// Sets the column conditions.
        /// </summary>
        /// <param name="semColumnSettings">Column conditions.</param>
        [OperationContract]
        [FaultContract(typeof(InvalidSettingsFault))]
        void SetColumnConditions2( IDictionary<Column, double> semColumnSettings);

        /// <summary>
        /// Performs the spectrum acquisition.
        /// </summary>
        /// <param name="settings">Spectrum settings.</param>
        [OperationContract]
        [FaultContract(typeof(ExperimentFault))]
        void StartSpectrumAcquisition(EdSpectrumSettings settings);
        /// <summary>
        /// Stop spectrum acquisition
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExperimentFault))]
        void StopSpectrumAcquisition();
        /// <summary>
        /// EMSA file as content.
        /// </summary>
        /// <returns>EMSA file content.</returns>
        [OperationContract]
        [FaultContract(typeof(EMSACreationFault))]
        string GetEMSAContent();
        /// <summary>
        /// Perform and return auto id.
        /// </summary>
        /// <returns>Auto ID.</returns>
        [OperationContract]
        [FaultContract(typeof(AutoIdFault))]
        IEnumerable<int> PerformAutoId();
        /// <summary>
        /// Updates the peak labels to contain elements from the auto ID.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(PeakLabelsUpdateFault))]
        void UpdatePeakLabels();
  }
}
