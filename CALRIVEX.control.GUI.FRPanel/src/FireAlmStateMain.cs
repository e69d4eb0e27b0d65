/*
 * Public face of the fire status panel: it declares the events it raises for fire alarm control,
 * video control and log output, and holds the XML server info. Setup and table clearing are passed
 * straight to SRC.
 */
using CALRIVEX.Lib.XML;
using System;
using System.Windows.Controls;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// Control 의 Main 프로그램
    /// </summary>

    public partial class FireAlmStateMain : UserControl
    {
        public delegate void FireAlarmControlEventHandler(object sender, FireAlarmControlEventArgs e);
        public event FireAlarmControlEventHandler FireAlarmControl;

        public delegate void VideoControlEventHandler(object sender, VideoControlEventArgs e);
        public event VideoControlEventHandler VideoControl;


        public event EventHandler onLogOutput;

        public XMLServerInfo XML_INFO
        {
            get;
            set;
        }


        //XML 의 내용을 가져와 Display 함.
        public void SetupDataFromXML()
        {
            // The info is handed to SRC first so it is in place when SRC's own setup runs.
            SRC.XML_INFO = XML_INFO;
            SRC.SetupDataFromXML();
        }

        public void ClearTable(int unitID)
        {
            // unitID is passed to SRC unchanged, with no check here.
            SRC.ClearTable(unitID);
        }
    }
}
