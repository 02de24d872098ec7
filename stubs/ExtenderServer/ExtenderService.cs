/*
 * Part of the STAND-IN extender server: one simulated instrument, shared by every client session,
 * that answers each IExtenderControl operation from what the clients sent. Its spectrum holds a
 * K-alpha peak for each element of the sample, placed by Moseley's law.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using NORVOLOR.Extender.Server.Interfaces;
using NORVOLOR.Extender.Server.Interfaces.Common;
using NORVOLOR.Extender.Server.Interfaces.Faults;
using static System.FormattableString;

namespace ExtenderServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ExtenderService : IExtenderControl
    {
        private static readonly string[] Symbols = ("H He Li Be B C N O F Ne Na Mg Al Si P S Cl Ar K Ca Sc Ti V Cr Mn Fe Co Ni Cu Zn "
            + "Ga Ge As Se Br Kr Rb Sr Y Zr Nb Mo Tc Ru Rh").Split(' ');

        private readonly object sync = new object();
        private readonly ManualResetEvent stop = new ManualResetEvent(false);
        private readonly Dictionary<Column, double> columnConditions = new Dictionary<Column, double>();
        private readonly int[] sample;
        private bool connected;
        private bool acquiring;
        private EdSpectrumSettings spectrumSettings;
        private int[] spectrum;
        private List<int> autoId;
        private List<int> peakLabels;

        /// <summary>
        /// An instrument whose sample holds the elements of the given atomic numbers.
        /// </summary>
        public ExtenderService(int[] sample)
        {
            this.sample = sample;
        }

        public bool IsAcquiring
        {
            get
            {
                lock (sync)
                {
                    return acquiring;
                }
            }
        }

        public bool IsReady()
        {
            return connected;
        }

        public string Version()
        {
            return typeof(ExtenderService).Assembly.GetName().Version.ToString();
        }

        public void Connect()
        {
            connected = true;
        }

        public void SetColumnConditions(double acceleratingVoltage)
        {
            if (acceleratingVoltage <= 0)
            {
                throw new FaultException<InvalidSettingsFault>(new InvalidSettingsFault(), "The accelerating voltage must be above zero.");
            }
            lock (sync)
            {
                columnConditions[Column.HighVoltage] = acceleratingVoltage;
            }
        }

        public void SetColumnConditions2(IDictionary<Column, double> semColumnSettings)
        {
            if (semColumnSettings == null || semColumnSettings.Count == 0 || semColumnSettings.ContainsKey(Column.Unknown))
            {
                throw new FaultException<InvalidSettingsFault>(new InvalidSettingsFault(), "Column conditions must name known columns.");
            }
            lock (sync)
            {
                foreach (var pair in semColumnSettings)
                {
                    columnConditions[pair.Key] = pair.Value;
                }
            }
        }

        /// <summary>
        /// Acquires for AcquisitionTime milliseconds or until stopped, calling the caller's
        /// Started and Finished before it returns.
        /// </summary>
        public void StartSpectrumAcquisition(EdSpectrumSettings settings)
        {
            lock (sync)
            {
                if (!connected || settings == null || settings.EnergyRange == EdEnergyRange.None
                    || settings.NumberOfChannels == EdNumberOfChannels.None || acquiring)
                {
                    throw new FaultException<ExperimentFault>(new ExperimentFault(), "Connect first, give an energy range and channels, and wait for the running acquisition.");
                }
                acquiring = true;
                stop.Reset();
            }
            var notify = OperationContext.Current.GetCallbackChannel<IExperimentNotify>();
            notify.Started();
            var clock = Stopwatch.StartNew();
            bool stopped = stop.WaitOne(TimeSpan.FromMilliseconds(settings.AcquisitionTime));
            var counts = Record(settings, clock.ElapsedMilliseconds);
            lock (sync)
            {
                spectrumSettings = settings;
                spectrum = counts;
                autoId = null;
                peakLabels = null;
                acquiring = false;
            }
            notify.Finished(!stopped);
        }

        public void StopSpectrumAcquisition()
        {
            lock (sync)
            {
                if (!acquiring)
                {
                    throw new FaultException<ExperimentFault>(new ExperimentFault(), "No acquisition is running.");
                }
                stop.Set();
            }
        }

        public string GetEMSAContent()
        {
            lock (sync)
            {
                if (spectrum == null)
                {
                    throw new FaultException<EMSACreationFault>(new EMSACreationFault(), "No spectrum has been acquired.");
                }
                double beamKv;
                columnConditions.TryGetValue(Column.HighVoltage, out beamKv);
                var text = new StringBuilder();
                text.AppendLine("#FORMAT      : EMSA/MAS Spectral Data File");
                text.AppendLine("#VERSION     : 1.0");
                text.AppendLine("#TITLE       : " + spectrumSettings.SpectrumLabel);
                text.AppendLine("#NPOINTS     : " + spectrum.Length);
                text.AppendLine(Invariant($"#XPERCHAN    : {KevPerChannel(spectrumSettings)}"));
                text.AppendLine(Invariant($"#BEAMKV      : {beamKv}"));
                string time = spectrumSettings.SpectrumAcquireMode == EdSpectrumAcquireMode.LiveTime ? "#LIVETIME" : "#REALTIME";
                text.AppendLine(Invariant($"{time}    : {spectrumSettings.AcquisitionTime / 1000.0}"));
                foreach (int z in peakLabels ?? new List<int>())
                {
                    text.AppendLine(Invariant($"##PEAKLAB    : {LineEnergy(z)} {Symbols[z - 1]}"));
                }
                text.AppendLine("#SPECTRUM    : Spectral Data Starts Here");
                foreach (int count in spectrum)
                {
                    text.AppendLine(count + ",");
                }
                text.AppendLine("#ENDOFDATA   : ");
                return text.ToString();
            }
        }

        /// <summary>
        /// The atomic numbers whose K-alpha channel in the last spectrum is a peak above twice the
        /// lowest count.
        /// </summary>
        public IEnumerable<int> PerformAutoId()
        {
            lock (sync)
            {
                if (spectrum == null)
                {
                    throw new FaultException<AutoIdFault>(new AutoIdFault(), "No spectrum has been acquired.");
                }
                int background = spectrum.Min();
                double kevPerChannel = KevPerChannel(spectrumSettings);
                autoId = new List<int>();
                for (int z = 1; z <= Symbols.Length; z++)
                {
                    int i = (int)Math.Round(LineEnergy(z) / kevPerChannel);
                    if (i > 0 && i < spectrum.Length - 1 && spectrum[i] > 2 * background
                        && spectrum[i] >= spectrum[i - 1] && spectrum[i] >= spectrum[i + 1])
                    {
                        autoId.Add(z);
                    }
                }
                return autoId;
            }
        }

        public void UpdatePeakLabels()
        {
            lock (sync)
            {
                if (autoId == null)
                {
                    throw new FaultException<PeakLabelsUpdateFault>(new PeakLabelsUpdateFault(), "No auto ID has been performed on the last spectrum.");
                }
                peakLabels = autoId;
            }
        }

        /// <summary>
        /// K-alpha energy in keV by Moseley's law.
        /// </summary>
        private static double LineEnergy(int atomicNumber)
        {
            return 0.0102 * (atomicNumber - 1) * (atomicNumber - 1);
        }

        private static double KevPerChannel(EdSpectrumSettings settings)
        {
            return (double)settings.EnergyRange / (int)settings.NumberOfChannels;
        }

        /// <summary>
        /// Counts per channel grow with the milliseconds acquired: a flat background and a peak
        /// 60 eV wide for each element of the sample.
        /// </summary>
        private int[] Record(EdSpectrumSettings settings, long milliseconds)
        {
            var counts = new int[(int)settings.NumberOfChannels];
            double kevPerChannel = KevPerChannel(settings);
            for (int i = 0; i < counts.Length; i++)
            {
                double rate = 1;
                foreach (int z in sample)
                {
                    double distance = (i * kevPerChannel - LineEnergy(z)) / 0.06;
                    rate += 50 * Math.Exp(-distance * distance / 2);
                }
                counts[i] = (int)(rate * milliseconds);
            }
            return counts;
        }
    }
}
