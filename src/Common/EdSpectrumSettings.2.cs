/*
 * Defines the settings object and enumerations a client passes to the extender service when
 * starting a spectrum acquisition. EdSpectrumSettings is a plain data contract: each property
 * reads and writes its backing field with no validation. Only properties marked DataMember cross
 * the wire, and they do so under their property names, not their field names. The enumerations
 * have no DataContract attribute, so they serialize by member name, and renaming a member breaks
 * clients.
 */
using System;
using System.Runtime.Serialization;

namespace NORVOLOR.Extender.Server.Interfaces.Common
{
    /// <summary>
    /// Spectrum acquisition settings
    /// </summary>
    [DataContract]
    public class EdSpectrumSettings
    {
        long acquisitionTime;
        int processTime;
        EdEnergyRange edsEnergyRange;
        EdNumberOfChannels numberOfChannels;
        EdSpectrumAcquireMode spectrumAcquireMode;
        string spectrumLabel;

        /// <summary>
        /// Stored and returned exactly as given, so zero or negative values reach the service
        /// unchanged.
        /// </summary>
        [DataMember]
        public long AcquisitionTime
        {
            get
            {
                return acquisitionTime;
            }
            set
            {
                acquisitionTime = value;
            }
        }

        [DataMember]
        public int ProcessTime
        {
            get
            {
                return processTime;
            }
            set
            {
                processTime = value;
            }
        }

        /// <summary>
        /// The backing field defaults to None, the zero value, until a caller sets it.
        /// </summary>
        [DataMember]
        public EdEnergyRange EnergyRange
        {
            get
            {
                return edsEnergyRange;
            }
            set
            {
                edsEnergyRange = value;
            }
        }

        /// <summary>
        /// Like EnergyRange, this stays None until it is set.
        /// </summary>
        [DataMember]
        public EdNumberOfChannels NumberOfChannels
        {
            get
            {
                return numberOfChannels;
            }
            set
            {
                numberOfChannels = value;
            }
        }

        /// <summary>
        /// Unknown is the zero value, so a settings object whose mode was never set carries
        /// Unknown.
        /// </summary>
        [DataMember]
        public EdSpectrumAcquireMode SpectrumAcquireMode
        {
            get
            {
                return spectrumAcquireMode;
            }
            set
            {
                spectrumAcquireMode = value;
            }
        }

        /// <summary>
        /// Nothing here checks for null or empty labels.
        /// </summary>
        [DataMember]
        public string SpectrumLabel
        {
            get
            {
                return spectrumLabel;
            }
            set
            {
                spectrumLabel = value;
            }
        }
    }

    public enum ResultStatus
    {
        OK,
        IsAcquiring,
        FailedToCreateFile,
        AutoIdFailure,
        AcquisitionError
    }

    /// <summary>
    /// Spectrum energy range
    /// </summary>
    public enum EdEnergyRange
    {
        None,
        /// <summary>
        /// Each member's value equals the number in its name, so casting XrayDataFullRange20 to int
        /// gives 20.
        /// </summary>
        XrayDataFullRange10 = 10,
        XrayDataFullRange20 = 20
    }

    /// <summary>
    /// Spectrum energy channels
    /// </summary>
    [Flags]
    public enum EdNumberOfChannels
    {
        None,
        /// <summary>
        /// As with the energy range, the value equals the number in the name: casting
        /// XrayDataChannels2048 to int gives 2048.
        /// </summary>
        XrayDataChannels1024 = 1024,
        XrayDataChannels2048 = 2048,
        XrayDataChannels4096 = 4096
    }

    /// <summary>
    /// Spectrum aquire mode
    /// </summary>
    public enum EdSpectrumAcquireMode
    {
        Unknown,
        RealTime,
        LiveTime
    }

    /// <summary>
    /// Spectrum acquisition status
    /// </summary>
    public enum AcquisitionStatus
    {
        Started,
        IsAcquiring,
        Finished
    }
}
