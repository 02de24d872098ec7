/*
 * STAND-IN of the extender server, not the real one (which commands an X-ray spectrum instrument):
 * a console program that hosts ExtenderService on the loopback address until Enter is pressed.
 */
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using NORVOLOR.Extender.Server.Interfaces;

namespace ExtenderServer
{
    public static class Program
    {
        /// <summary>
        /// Text messages over TCP: under Mono, binary encoding loses the code of a fault.
        /// </summary>
        public static Binding CreateBinding()
        {
            return new CustomBinding(new TextMessageEncodingBindingElement(), new TcpTransportBindingElement());
        }

        /// <summary>
        /// Opens a host of one instrument holding the given sample at net.tcp://127.0.0.1:port/extender.
        /// </summary>
        public static ServiceHost Open(int port, int[] sample)
        {
            var host = new ServiceHost(new ExtenderService(sample));
            host.AddServiceEndpoint(typeof(IExtenderControl), CreateBinding(), "net.tcp://127.0.0.1:" + port + "/extender");
            host.Description.Behaviors.Add(new FaultReplyBehavior());
            host.Open();
            return host;
        }

        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var host = Open(int.Parse(settings["Port"]), settings["SampleAtomicNumbers"].Split(',').Select(int.Parse).ToArray());
            Console.WriteLine("Stand-in extender server listening on " + host.Description.Endpoints[0].Address.Uri);
            Console.WriteLine("Press Enter to stop.");
            Console.ReadLine();
            host.Close();
        }
    }
}
