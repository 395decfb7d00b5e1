// Stands in for the LED lighting power supply: runs LedPowerSupplyServer on 127.0.0.1.
// Arguments: [port (default 40001)] [od (over-drive unit: commands without checksum)]
using System;

namespace LedPowerSupply
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 40001;
            bool od = args.Length > 1 && args[1] == "od";
            LedPowerSupplyServer server = new LedPowerSupplyServer(od);
            server.Start(port);
            Console.WriteLine("LED power supply stand-in on 127.0.0.1:" + server.Port + (od ? " (over-drive)" : "") + ". Enter ends it.");
            if (Console.ReadLine() == null)
            {
                // no console input (started in the background): run until killed
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            server.Stop();
        }
    }
}
