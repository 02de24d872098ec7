/*
 * Example client: drives the extender server through IExtenderControl over a duplex session and
 * prints each result and IExperimentNotify callback.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using NORVOLOR.Extender.Server.Interfaces;
using NORVOLOR.Extender.Server.Interfaces.Common;
using NORVOLOR.Extender.Server.Interfaces.Faults;

namespace Example
{
    /// <summary>
    /// Prints the experiment callbacks.
    /// </summary>
    public class Notify : IExperimentNotify
    {
        /// <summary>
        /// Runs when the server calls Started on the duplex channel that was opened with this
        /// object as its callback.
        /// </summary>
        public void Started()
        {
            Console.WriteLine("Callback: Started");
        }

        public void Finished(bool success)
        {
            Console.WriteLine("Callback: Finished(" + success + ")");
        }
    }

    public static class Program
    {
        /// <summary>
        /// Text messages over TCP, as the server uses, so that declared faults arrive under Mono.
        /// </summary>
        private static IExtenderControl Open()
        {
            var binding = new CustomBinding(new TextMessageEncodingBindingElement(), new TcpTransportBindingElement());
            // The InstanceContext wraps a new Notify, so the server's callbacks on this channel
            // print here. The address is read from the ServerAddress app setting.
            var factory = new DuplexChannelFactory<IExtenderControl>(new InstanceContext(new Notify()), binding,
                ConfigurationManager.AppSettings["ServerAddress"]);
            // Each call builds a new factory and channel, which is a separate session; Main relies
            // on this to get a second, independent channel.
            return factory.CreateChannel();
        }

        public static void Main()
        {
            var extender = Open();
            extender.Connect();
            Console.WriteLine("IsReady: " + extender.IsReady());
            Console.WriteLine("Version: " + extender.Version());
            extender.SetColumnConditions(20);
            // Magnification is in the same dictionary as WorkingDistance, so both are sent in one
            // call.
            extender.SetColumnConditions2(new Dictionary<Column, double> { { Column.WorkingDistance, 10 }, { Column.Magnification, 500 } });
            var settings = new EdSpectrumSettings
            {
                AcquisitionTime = 1000,
                EnergyRange = EdEnergyRange.XrayDataFullRange20,
                NumberOfChannels = EdNumberOfChannels.XrayDataChannels2048,
                SpectrumAcquireMode = EdSpectrumAcquireMode.LiveTime,
                SpectrumLabel = "Example"
            };
            // The proxy call returns only after the server replies, so IsAcquiring on the next
            // line is read after this acquisition call has come back.
            extender.StartSpectrumAcquisition(settings);
            Console.WriteLine("IsAcquiring: " + extender.IsAcquiring);
            // PerformAutoId runs after the acquisition and UpdatePeakLabels after PerformAutoId,
            // so the EMSA text printed next is requested after both.
            Console.WriteLine("PerformAutoId: " + string.Join(", ", extender.PerformAutoId()));
            extender.UpdatePeakLabels();
            Console.WriteLine(extender.GetEMSAContent());
            try
            {
                // A voltage of zero is expected to be refused. Only InvalidSettingsFault is caught
                // here, so any other fault ends Main.
                extender.SetColumnConditions(0);
            }
            catch (FaultException<InvalidSettingsFault> fault)
            {
                Console.WriteLine("SetColumnConditions(0) gave FaultException<InvalidSettingsFault>: " + fault.Reason);
            }

            // Changing the settings object does not affect the first acquisition, whose call has
            // already returned; it lengthens only the next one.
            settings.AcquisitionTime = 10000;
            // This call blocks until the acquisition ends, so it runs on a task. That leaves the
            // main thread free to watch the acquisition and stop it.
            var acquisition = Task.Run(() => extender.StartSpectrumAcquisition(settings));
            var second = Open();
            // The loop polls every 100 ms through the second session. It also ends if the task
            // completes, so a start that fails or finishes quickly does not keep it waiting
            // forever.
            while (!second.IsAcquiring && !acquisition.IsCompleted)
            {
                Thread.Sleep(100);
            }
            Console.WriteLine("IsAcquiring, seen from a second channel: " + second.IsAcquiring);
            second.StopSpectrumAcquisition();
            // Main waits for the first channel's call to return. If that call faulted, Wait
            // rethrows the fault inside an AggregateException.
            acquisition.Wait();
        }
    }
}
