/*
 * Calls the stand-in extender server through IExtenderControl from real duplex channels, the way a
 * client program does, on a fresh host (and so a fresh instrument) for each test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using ExtenderServer;
using NORVOLOR.Extender.Server.Interfaces;
using NORVOLOR.Extender.Server.Interfaces.Common;
using NORVOLOR.Extender.Server.Interfaces.Faults;
using NUnit.Framework;

namespace Tests
{
    /// <summary>
    /// SetUp opens a new host before every test and TearDown aborts it, so connection state,
    /// spectra and auto ID results never carry from one test to the next.
    /// </summary>
    [TestFixture]
    public class ExtenderControlTests
    {
        /// <summary>
        /// Records the callbacks that reach the client.
        /// </summary>
        private class Notify : IExperimentNotify
        {
            /// <summary>
            /// Holds the callbacks in the order they arrived, as text the tests compare against.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            public void Started()
            {
                Calls.Add("Started");
            }

            public void Finished(bool success)
            {
                Calls.Add("Finished(" + success + ")");
            }
        }

        private ServiceHost host;
        private EndpointAddress address;
        private Notify notify;
        private IExtenderControl extender;

        [SetUp]
        public void StartHost()
        {
            // Binding to port 0 lets the operating system pick a free port. The listener is
            // stopped straight after, so the service host can open that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The sample holds atomic numbers 14, 26 and 29. PerformAutoIdFindsTheSampleElements
            // expects exactly these, and the peak label test expects their line energies.
            host = Program.Open(port, new[] { 14, 26, 29 });
            address = host.Description.Endpoints[0].Address;
            notify = new Notify();
            // This first channel sends its callbacks to the fixture's notify, which the tests
            // read.
            extender = Open(notify);
        }

        [TearDown]
        public void StopHost()
        {
            // Abort ends the host at once without waiting for open sessions. This matters when a
            // test leaves a long acquisition running.
            host.Abort();
        }

        private IExtenderControl Open(Notify callbacks)
        {
            // Every call creates a separate session whose callbacks go to the given Notify. A
            // second channel's callbacks therefore never appear in the fixture's notify.
            return new DuplexChannelFactory<IExtenderControl>(new InstanceContext(callbacks), Program.CreateBinding(), address).CreateChannel();
        }

        /// <summary>
        /// A 20 keV range over 1024 channels gives 20 / 1024 = 0.01953125 keV per channel, as the
        /// EMSA header test expects. SpectrumAcquireMode is left at its default, and that test
        /// expects the #REALTIME header for it.
        /// </summary>
        private static EdSpectrumSettings Settings(long milliseconds)
        {
            return new EdSpectrumSettings
            {
                AcquisitionTime = milliseconds,
                EnergyRange = EdEnergyRange.XrayDataFullRange20,
                NumberOfChannels = EdNumberOfChannels.XrayDataChannels1024,
                SpectrumLabel = "Test"
            };
        }

        /// <summary>
        /// Connect comes first because an acquisition before Connect is refused with
        /// ExperimentFault. The EMSA text returned is for the spectrum just acquired, since the
        /// start call blocks until it ends.
        /// </summary>
        private string Acquire(long milliseconds)
        {
            extender.Connect();
            extender.StartSpectrumAcquisition(Settings(milliseconds));
            return extender.GetEMSAContent();
        }

        /// <summary>
        /// Starts a long acquisition on the first channel and returns a second channel that sees it run.
        /// </summary>
        private IExtenderControl StartLongAcquisition(out Task acquisition)
        {
            extender.Connect();
            // The 20 s acquisition blocks its caller, so it runs on a task. Meanwhile the second
            // channel polls IsAcquiring every 20 ms. The loop also stops if the task completes, so
            // a start that faults does not spin forever.
            acquisition = Task.Run(() => extender.StartSpectrumAcquisition(Settings(20000)));
            var second = Open(new Notify());
            while (!second.IsAcquiring && !acquisition.IsCompleted)
            {
                Thread.Sleep(20);
            }
            // The caller must stop the acquisition and wait for the task. Otherwise the task runs
            // until TearDown aborts the host.
            return second;
        }

        private static int TotalCounts(string emsa)
        {
            // Spectrum data lines are the ones ending in a comma. Removing that comma leaves the
            // count, and the counts are summed over all channels.
            return emsa.Split('\n').Where(line => line.EndsWith(",")).Sum(line => int.Parse(line.TrimEnd(',')));
        }

        [Test]
        public void ConnectMakesTheInstrumentReady()
        {
            // A fresh host has not been connected, so it is not ready.
            Assert.That(extender.IsReady(), Is.False);
            extender.Connect();
            Assert.That(extender.IsReady(), Is.True);
        }

        [Test]
        public void VersionIsTheServerAssemblyVersion()
        {
            Assert.That(extender.Version(), Is.EqualTo(typeof(ExtenderService).Assembly.GetName().Version.ToString()));
        }

        [Test]
        public void SetColumnConditionsSetsTheBeamVoltage()
        {
            extender.SetColumnConditions(15);
            Assert.That(Acquire(10), Does.Contain("#BEAMKV      : 15\n"));
        }

        [Test]
        public void SetColumnConditions2MergesItsPairs()
        {
            extender.SetColumnConditions(15);
            // The HighVoltage pair replaces the 15 set just before, because both methods write the
            // same entry. The Magnification pair is added alongside it.
            extender.SetColumnConditions2(new Dictionary<Column, double> { { Column.HighVoltage, 30 }, { Column.Magnification, 500 } });
            Assert.That(Acquire(10), Does.Contain("#BEAMKV      : 30\n"));
        }

        [Test]
        public void StartSpectrumAcquisitionCallsStartedThenFinished()
        {
            extender.Connect();
            extender.StartSpectrumAcquisition(Settings(50));
            // Both callbacks arrive before the blocking start call returns, so the list is
            // complete here. True marks an acquisition that ran its full time.
            Assert.That(notify.Calls, Is.EqualTo(new[] { "Started", "Finished(True)" }));
            Assert.That(extender.IsAcquiring, Is.False);
        }

        [Test]
        public void StopSpectrumAcquisitionFromASecondChannelEndsItEarly()
        {
            Task acquisition;
            var second = StartLongAcquisition(out acquisition);
            Assert.That(second.IsAcquiring, Is.True);
            second.StopSpectrumAcquisition();
            // The 10 s bound is half the 20 s acquisition, so passing shows the stop ended it
            // early. Finished(False) then marks the stopped run.
            Assert.That(acquisition.Wait(10000), Is.True);
            Assert.That(notify.Calls, Is.EqualTo(new[] { "Started", "Finished(False)" }));
            Assert.That(second.IsAcquiring, Is.False);
        }

        [Test]
        public void GetEMSAContentDescribesTheLastSpectrum()
        {
            extender.SetColumnConditions(20);
            string emsa = Acquire(100);
            // The header lines come in a fixed order: 100 ms gives #REALTIME 0.1, and BEAMKV 20
            // comes from the SetColumnConditions call above. No ##PEAKLAB line sits before
            // #SPECTRUM, because UpdatePeakLabels was never called.
            StringAssert.StartsWith("#FORMAT      : EMSA/MAS Spectral Data File\n#VERSION     : 1.0\n#TITLE       : Test\n#NPOINTS     : 1024\n"
                + "#XPERCHAN    : 0.01953125\n#BEAMKV      : 20\n#REALTIME    : 0.1\n#SPECTRUM    : Spectral Data Starts Here\n", emsa.Replace("\r", ""));
            Assert.That(emsa.Split('\n').Count(line => line.EndsWith(",")), Is.EqualTo(1024));
            StringAssert.EndsWith("#ENDOFDATA   : \n", emsa.Replace("\r", ""));
        }

        [Test]
        public void CountsGrowWithTheTimeAcquired()
        {
            int shortCounts = TotalCounts(Acquire(20));
            // 200 ms is ten times 20 ms. Asserting only more than five times the counts leaves
            // room for timing spread between the two runs.
            Assert.That(TotalCounts(Acquire(200)), Is.GreaterThan(5 * shortCounts));
        }

        [Test]
        public void PerformAutoIdFindsTheSampleElements()
        {
            Acquire(50);
            // The elements come back in ascending atomic number.
            Assert.That(extender.PerformAutoId(), Is.EqualTo(new[] { 14, 26, 29 }));
        }

        [Test]
        public void UpdatePeakLabelsLabelsTheSpectrumWithTheAutoId()
        {
            Acquire(50);
            extender.PerformAutoId();
            extender.UpdatePeakLabels();
            // The energies follow 0.0102·(Z−1)² keV: for example, silicon, Z = 14, gives
            // 0.0102·169 = 1.7238, and copper, Z = 29, gives 0.0102·784 = 7.9968.
            Assert.That(extender.GetEMSAContent(), Does.Contain("##PEAKLAB    : 1.7238 Si").And.Contain("##PEAKLAB    : 6.375 Fe").And.Contain("##PEAKLAB    : 7.9968 Cu"));
        }

        [Test]
        public void InvalidColumnConditionsGiveInvalidSettingsFault()
        {
            Assert.Throws<FaultException<InvalidSettingsFault>>(() => extender.SetColumnConditions(0));
            Assert.Throws<FaultException<InvalidSettingsFault>>(() => extender.SetColumnConditions2(null));
            Assert.Throws<FaultException<InvalidSettingsFault>>(() => extender.SetColumnConditions2(new Dictionary<Column, double>()));
            Assert.Throws<FaultException<InvalidSettingsFault>>(() => extender.SetColumnConditions2(new Dictionary<Column, double> { { Column.Unknown, 1 } }));
        }

        [Test]
        public void AcquisitionMistakesGiveExperimentFault()
        {
            // In order, this test tries a start before Connect, then null settings, a missing
            // energy range, a missing channel count, and a stop with nothing running.
            Assert.Throws<FaultException<ExperimentFault>>(() => extender.StartSpectrumAcquisition(Settings(10)));
            extender.Connect();
            Assert.Throws<FaultException<ExperimentFault>>(() => extender.StartSpectrumAcquisition(null));
            Assert.Throws<FaultException<ExperimentFault>>(() => extender.StartSpectrumAcquisition(new EdSpectrumSettings { NumberOfChannels = EdNumberOfChannels.XrayDataChannels1024 }));
            Assert.Throws<FaultException<ExperimentFault>>(() => extender.StartSpectrumAcquisition(new EdSpectrumSettings { EnergyRange = EdEnergyRange.XrayDataFullRange10 }));
            Assert.Throws<FaultException<ExperimentFault>>(() => extender.StopSpectrumAcquisition());
            // No refused start reaches the Started callback.
            Assert.That(notify.Calls, Is.Empty);
        }

        [Test]
        public void StartingWhileAcquiringGivesExperimentFault()
        {
            Task acquisition;
            var second = StartLongAcquisition(out acquisition);
            // A start from a second session is refused while the first runs. The test then stops
            // that acquisition and waits, so the task does not outlive the test.
            Assert.Throws<FaultException<ExperimentFault>>(() => second.StartSpectrumAcquisition(Settings(10)));
            second.StopSpectrumAcquisition();
            acquisition.Wait(10000);
        }

        [Test]
        public void ResultsBeforeAnyAcquisitionGiveTheirFaults()
        {
            Assert.Throws<FaultException<EMSACreationFault>>(() => extender.GetEMSAContent());
            Assert.Throws<FaultException<AutoIdFault>>(() => extender.PerformAutoId());
            Assert.Throws<FaultException<PeakLabelsUpdateFault>>(() => extender.UpdatePeakLabels());
        }

        [Test]
        public void UpdatePeakLabelsNeedsAnAutoIdOfTheLastSpectrum()
        {
            Acquire(10);
            extender.PerformAutoId();
            Acquire(10);
            // A new acquisition discards the earlier auto ID result, so UpdatePeakLabels needs a
            // fresh PerformAutoId first.
            Assert.Throws<FaultException<PeakLabelsUpdateFault>>(() => extender.UpdatePeakLabels());
        }
    }
}
