/*
 * Holds the parameters a client passes to StartSpectrumAcquisition, which WCF serializes as a data
 * contract.
 */
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Common
{
    /// <summary>
    /// No namespace is given, so the contract namespace comes from the CLR namespace, and moving
    /// the class changes the wire contract.
    /// </summary>
    [DataContract]
    public class EdSpectrumSettings
    {
        private long acquisitionTime;
        private int processTime;
        private EdEnergyRange edsEnergyRange;
        private EdNumberOfChannels numberOfChannels;
        private EdSpectrumAcquireMode spectrumAcquireMode;
        private string spectrumLabel;

        /// <summary>
        /// The wire names come from these properties, not from the backing fields, so renaming a
        /// property breaks existing clients.
        /// </summary>
        [DataMember]
        public long AcquisitionTime
        {
            get { return acquisitionTime; }
            set { acquisitionTime = value; }
        }

        [DataMember]
        public int ProcessTime
        {
            get { return processTime; }
            set { processTime = value; }
        }

        /// <summary>
        /// A new instance leaves every enum at its zero member (None, None, Unknown),
        /// AcquisitionTime at 0 and SpectrumLabel null.
        /// </summary>
        [DataMember]
        public EdEnergyRange EnergyRange
        {
            get { return edsEnergyRange; }
            set { edsEnergyRange = value; }
        }

        [DataMember]
        public EdNumberOfChannels NumberOfChannels
        {
            get { return numberOfChannels; }
            set { numberOfChannels = value; }
        }

        [DataMember]
        public EdSpectrumAcquireMode SpectrumAcquireMode
        {
            get { return spectrumAcquireMode; }
            set { spectrumAcquireMode = value; }
        }

        [DataMember]
        public string SpectrumLabel
        {
            get { return spectrumLabel; }
            set { spectrumLabel = value; }
        }

    }
}
