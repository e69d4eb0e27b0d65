using System;

namespace CALRIVEX.control.GUI.CPanel
{
    /// <summary>
    /// Pan and tilt of the position pad: 1000 is standstill, lower and higher values move left/down
    /// and right/up, the further from 1000 the faster.
    /// </summary>
    public class MousePointEventArg : EventArgs
    {
        public MousePointEventArg(short pan, short tilt)
        {
            Pan = pan;
            Tilt = tilt;
        }

        public short Pan { get; private set; }
        public short Tilt { get; private set; }
    }

    /// <summary>
    /// Focus and zoom (1000 is standstill, as for pan and tilt) and iris (0: no change).
    /// </summary>
    public class CameraCtlElemEventArg : EventArgs
    {
        public CameraCtlElemEventArg(short focus, short zoom, short iris)
        {
            Focus = focus;
            Zoom = zoom;
            this.iris = iris;
        }

        public short Focus { get; private set; }
        public short Zoom { get; private set; }
        public short iris { get; private set; }
    }

    /// <summary>
    /// Preset call (PositionSet false) or store of the current position (PositionSet true).
    /// </summary>
    public class CamPresetElemEventArg : EventArgs
    {
        public CamPresetElemEventArg(short presetMode, short presetNumber, bool positionSet)
        {
            PresetMode = presetMode;
            PresetNumber = presetNumber;
            PositionSet = positionSet;
        }

        public short PresetMode { get; private set; }
        public short PresetNumber { get; private set; }
        public bool PositionSet { get; private set; }
    }

    /// <summary>
    /// A code of the camera's own menu (CPanelMain.MenuCode).
    /// </summary>
    public class CameraMenuCtlElemEventArg : EventArgs
    {
        public CameraMenuCtlElemEventArg(short menuCode)
        {
            MenuCode = menuCode;
        }

        public short MenuCode { get; private set; }
    }

    /// <summary>
    /// Type and code of a camera receiver (auxiliary) command.
    /// </summary>
    public class CameraRcvrCtlElemEventArg : EventArgs
    {
        public CameraRcvrCtlElemEventArg(short controlType, short controlCode)
        {
            ControlType = controlType;
            ControlCode = controlCode;
        }

        public short ControlType { get; private set; }
        public short ControlCode { get; private set; }
    }

    /// <summary>
    /// Type and code of a back-focus or image-setup request.
    /// </summary>
    public class CameraBackFocusCtlElemEventArg : EventArgs
    {
        public CameraBackFocusCtlElemEventArg(short controlType, short controlCode)
        {
            ControlType = controlType;
            ControlCode = controlCode;
        }

        public short ControlType { get; private set; }
        public short ControlCode { get; private set; }
    }
}
