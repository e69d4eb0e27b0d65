using System;
using System.Collections.Generic;
using DataWriterSDK;

namespace DataWriter.Tests
{
    /// <summary>The README example of the SDK (011), run by SdkTests.</summary>
    public static class SdkExample
    {
        public static void Run()
        {
            try
            {
                // Licence check, skins, then the plugins (DbLayers, ChipDrivers, Chips ...) beside the program.
                DataWriterSDK.DataWriter.Initialize(checkLicense: true, showGUI: false);

                var encode = new Encode(showGUI: false, async: false);
                encode.Init(showGUI: false);
                encode.EncodeOnCard("Staff badges", new Dictionary<string, object> { { "EmployeeId", "E-100" } });
                encode.UnInit();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Refused: " + ex.Message);
            }
        }
    }
}
