/*
 * Hosts the DASH control service over plain HTTP: Open starts a ServiceHost with one
 * BasicHttpBinding endpoint, and Main keeps it running on the port from the first argument, 8733
 * if none is given, until Enter is pressed.
 */
using System;
using System.ServiceModel;

namespace RtDashWCFctrl.Host
{
    public class Program
    {
        /// <summary>
        /// Opens the service with one BasicHttpBinding endpoint at
        /// http://localhost:PORT/RtDashWCFctrl/.
        /// </summary>
        public static ServiceHost Open(string port)
        {
            ServiceHost host = new ServiceHost(typeof(RtDashWCFCtrlService));
            host.AddServiceEndpoint(typeof(RtDashWCFCtrlInterface), new BasicHttpBinding(),
                string.Format("http://localhost:{0}/RtDashWCFctrl/", port));
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            using (ServiceHost host = Open(args.Length > 0 ? args[0] : "8733"))
            {
                Console.WriteLine(host.Description.Endpoints[0].Address);
                Console.WriteLine("Press Enter to close.");
                // Blocks here; leaving the using block disposes the host, which closes the
                // endpoint.
                Console.ReadLine();
            }
        }
    }
}
