// Stand-in for an EBL fire-alarm control unit: starts the unit on 127.0.0.1 for a client to try.
using System;

namespace EBLControlUnit
{
    public static class Program
    {
        /// <summary>
        /// EBLControlUnit.exe licencekey [port (49152)] [control unit (1)]: runs until "quit" or the end of input;
        /// the lines typed meanwhile play the unit's events (see ControlUnitStandIn.Command).
        /// </summary>
        public static void Main(string[] args)
        {
            using (var unit = new ControlUnitStandIn(args.Length > 0 ? args[0] : "", args.Length > 1 ? int.Parse(args[1]) : 49152))
            {
                if (args.Length > 2)
                    unit.ControlUnit = byte.Parse(args[2]);
                Console.WriteLine("EBL control unit stand-in on 127.0.0.1:{0}, control unit {1}. Type alarm, fault, clear or quit.", unit.Port, unit.ControlUnit);
                unit.MessageReceived += M => Console.WriteLine("received: {0}", M);
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    if (line.Trim().Length == 0)
                        continue;
                    try
                    {
                        Console.WriteLine(unit.Command(line));
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("error: " + ex.Message);
                    }
                }
            }
        }
    }
}
