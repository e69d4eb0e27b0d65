// Stand-in for an EBL fire-alarm control unit: starts the unit on 127.0.0.1 for a client to try.
using System;

namespace EBLControlUnit
{
    public static class Program
    {
        /// <summary>EBLControlUnit.exe licencekey [port (49152)]: runs until Enter is pressed.</summary>
        public static void Main(string[] args)
        {
            using (var unit = new ControlUnitStandIn(args.Length > 0 ? args[0] : "", args.Length > 1 ? int.Parse(args[1]) : 49152))
            {
                Console.WriteLine("EBL control unit stand-in on 127.0.0.1:{0}, control unit {1}. Enter stops it.", unit.Port, unit.ControlUnit);
                unit.MessageReceived += M => Console.WriteLine("received: {0}", M);
                Console.ReadLine();
            }
        }
    }
}
