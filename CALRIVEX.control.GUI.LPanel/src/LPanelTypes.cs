using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CALRIVEX.control.GUI.LPanel
{
    /// <summary>Tab the left panel opens with (stored open mode 0).</summary>
    public enum openmode
    {
        Camera = 0,
        Monitor = 1,
        Recorder = 2,
        Area = 3,
    }

    /// <summary>Kind of monitor a screen split is asked for.</summary>
    public enum MonDevice
    {
        Main = 0,
        Local = 1,
        DECODER = 2,
    }

    /// <summary>A structure list of the XML server could not be read.</summary>
    public class XmlAnalyzeArgs : EventArgs
    {
        public XmlAnalyzeArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>Base of the left panel's list items: a button that can be marked selected.</summary>
    public class PanelItem : Button
    {
        private bool selected;

        public PanelItem(string text)
        {
            Content = text;
            HorizontalContentAlignment = HorizontalAlignment.Left;
        }

        public bool IsItemSelected
        {
            get { return selected; }
            set
            {
                selected = value;
                BorderBrush = value ? Brushes.OrangeRed : SystemColors.ControlDarkBrush;
                BorderThickness = new Thickness(value ? 2 : 1);
            }
        }

        /// <summary>Health state shown on the item (0: normal).</summary>
        public void SetHealth(int status)
        {
            Foreground = status == 0 ? SystemColors.ControlTextBrush : Brushes.Red;
        }
    }

    public class AreaItem : PanelItem
    {
        public AreaItem(string id, int mapID, string title) : base(id + " " + title)
        {
            ID = id;
            MapID = mapID;
        }

        public string ID { get; private set; }

        public int MapID { get; private set; }
    }

    public class MonitorItem : PanelItem
    {
        public MonitorItem(string logicalID, string title, MonDevice device) : base(logicalID + " " + title)
        {
            LogicalID = logicalID;
            Title = title;
            Device = device;
        }

        public string LogicalID { get; private set; }

        public string Title { get; private set; }

        public MonDevice Device { get; private set; }
    }

    public class CameraItem : PanelItem
    {
        public CameraItem(string unitID, int cameraLID, string text) : base(text)
        {
            UnitID = unitID;
            CameraLID = cameraLID;
        }

        public string UnitID { get; private set; }

        public int CameraLID { get; private set; }
    }

    public class RecorderItem : PanelItem
    {
        public RecorderItem(short unitID, int dvrID, string text) : base(text)
        {
            UnitID = unitID;
            DvrID = dvrID;
        }

        public short UnitID { get; private set; }

        public int DvrID { get; private set; }
    }

    /// <summary>The cameras of one unit under a title button.</summary>
    public class CameraUnitGroup : StackPanel
    {
        public CameraUnitGroup(short unitID, string title)
        {
            UnitID = unitID;
            Title = new PanelItem(title) { FontWeight = FontWeights.Bold };
            Children.Add(Title);
        }

        public short UnitID { get; private set; }

        public PanelItem Title { get; private set; }
    }
}
