using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using BRIRONIX;
using WelsaRix.FaxServer;
using Xunit;

namespace FaxAgent.Tests
{
    /// <summary>
    /// The fax agent joined as the start joins it, served on a free loopback port, and a WCF client
    /// of it; the fax server's configuration file and the test's TIFF files go in a folder of its own.
    /// </summary>
    public sealed class Wire : IDisposable
    {
        public readonly String Folder = Directory.CreateTempSubdirectory().FullName;
        public readonly FaxServer Server;
        public readonly BRIRONIX.FaxAgent Agent;
        public readonly IFaxAgent Client;
        private readonly ServiceHost host;
        private readonly ChannelFactory<IFaxAgent> factory;

        public Wire()
        {
            Server = new FaxServer(Path.Combine(Folder, "WelsaRixServer.xml")) { PageTime = 300 };
            Agent = new BRIRONIX.FaxAgent(Server);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            String address = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/FaxAgent";
            probe.Stop();
            host = new ServiceHost(Agent, new Uri(address));
            host.AddServiceEndpoint(typeof(IFaxAgent), new BasicHttpBinding(), "");
            host.Open();
            factory = new ChannelFactory<IFaxAgent>(new BasicHttpBinding(), new EndpointAddress(address));
            Client = factory.CreateChannel();
        }

        /// <summary>
        /// Writes a little-endian TIFF whose chain holds the given number of (empty) pages.
        /// </summary>
        public String Tiff(Int32 pages)
        {
            String file = Path.Combine(Folder, pages + ".tif");
            using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write(new Byte[] { (Byte)'I', (Byte)'I', 42, 0 });
                for (Int32 page = 0; page < pages; page++)
                {
                    writer.Write(8 + 6 * page);
                    writer.Write((Int16)0);
                }
                writer.Write(0);
            }
            return file;
        }

        public static void Until(Func<Boolean> condition)
        {
            Assert.True(SpinWait.SpinUntil(condition, 10000));
        }

        public void Dispose()
        {
            Server.Stop();
            factory.Abort();
            host.Close();
            Directory.Delete(Folder, true);
        }
    }
}
