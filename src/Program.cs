using System;
using System.ServiceModel;
using WelsaRix.FaxServer;

namespace BRIRONIX
{
    /// <summary>
    /// The start: serves the fax agent over SOAP 1.1 on HTTP until Enter or the end of its input.
    /// </summary>
    public static class Program
    {
        public static void Main(String[] args)
        {
            String address = args.Length > 0 ? args[0] : "http://localhost:8733/FaxAgent";
            FaxServer server = new FaxServer("WelsaRixServer.xml");
            FaxAgent agent = new FaxAgent(server);
            ServiceHost host = new ServiceHost(agent, new Uri(address));
            host.AddServiceEndpoint(typeof(IFaxAgent), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("The fax agent is serving at " + address + "; press Enter to stop.");
            Console.ReadLine();
            host.Close();
        }
    }
}
