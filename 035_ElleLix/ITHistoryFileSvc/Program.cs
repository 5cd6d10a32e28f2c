using System;
using System.ServiceModel;

namespace ElleLix
{
    /// <summary>
    /// Hosts the history-file reader on a loopback endpoint, writes one line when it is ready (the
    /// trend client waits for that line) and runs until its standard input closes.
    /// </summary>
    internal static class Program
    {
        /// <summary>The endpoint address: ITHISTORYFILESVC_URL, else the default on this machine.</summary>
        public const string DefaultAddress = "http://localhost:8736/ITHistoryFileSvc";

        private static int Main(string[] args)
        {
            string address = Environment.GetEnvironmentVariable("ITHISTORYFILESVC_URL");
            if (string.IsNullOrEmpty(address))
            {
                address = DefaultAddress;
            }
            using (ServiceHost host = new ServiceHost(new aaInTouchHistoryDataFileReader()))
            {
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.MaxReceivedMessageSize = int.MaxValue;
                host.AddServiceEndpoint(typeof(IInTouchHistoryDataFileReader), binding, address);
                host.Open();
                Console.WriteLine("ITHistoryFileSvc ready at " + address);
                Console.Out.Flush();
                while (Console.In.ReadLine() != null)
                {
                }
                host.Close();
            }
            return 0;
        }
    }
}
