using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Briberio.Clients.Gateway.SDK.Recorder.Profile
{
    /// <summary>
    /// Defines the ptz camera node.
    /// </summary>
    public class PtzCameraNode : CameraNode
    {
        /// <summary>
        /// Dome device permission.
        /// </summary>
        private const string DomeControlPermission = "DomeControl";

        /// <summary>
        /// Dome take ownership permission.
        /// </summary>
        private const string TakeDomeOwnershipPermission = "TakeDomeOwnership";

        /// <summary>
        /// Pan action.
        /// </summary>
        private const string PanAction = "Pan";

        /// <summary>
        /// Tilt action.
        /// </summary>
        private const string TiltAction = "Tilt";

        /// <summary>
        /// AreZoom action.
        /// </summary>
        private const string AreaZoomAction = "AreaZoom";

        /// <summary>
        /// Center action.
        /// </summary>
        private const string CenterAction = "Center";

        /// <summary>
        /// Unzoom action.
        /// </summary>
        private const string UnzoomAction = "Unzoom";

        /// <summary>
        /// Zoom action.
        /// </summary>
        private const string ZoomAction = "Zoom";

        /// <summary>
        /// Focus action.
        /// </summary>
        private const string FocusAction = "Focus";

        /// <summary>
        /// Iris action.
        /// </summary>
        private const string IrisAction = "Iris";

        /// <summary>
        /// Contains all allowed actions, where key is the action name and value is the action attribute in xml.
        /// </summary>
        private Dictionary<String, String> _actions;

        /// <summary>
        /// All available programs.
        /// </summary>
        private IList<String> _programs;

        /// <summary>
        /// All available presets.
        /// </summary>
        private IList<String> _presets;

        /// <summary>
        /// Current program.
        /// </summary>
        private String _currentProgram;

        /// <summary>
        /// Current preset.
        /// </summary>
        private String _currentPreset;

        /// <summary>
        /// Time in seconds before camera inactive and dome released.
        /// </summary>
        private int _timeout;

        /// <summary>
        /// Initializes instance of the <see cref="PtzCameraNode"/> class.
        /// </summary>  
        internal PtzCameraNode() :
            base()
        {
            // Node type is fixed here so that profile code can tell a PTZ camera apart from a
            // plain camera node without a type check.
            NodeType = NodeType.PtzCamera;
            _actions = new Dictionary<string, string>();
            // Programs and presets start as empty read-only lists, so callers can enumerate them
            // before the profile sets them and never get null.
            _programs = new ReadOnlyCollection<string>(new List<string>(0));
            _presets = new ReadOnlyCollection<string>(new List<string>(0));
        }

        /// <summary>
        /// Gets if camera can pan.
        /// </summary>
        public bool CanPan
        {
            get
            {
                // Capabilities come only from the keys of the action set; the xml attribute values
                // stored with them are not consulted here.
                return _actions.ContainsKey(PanAction);
            }
        }

        /// <summary>
        /// Gets if camera can tilt.
        /// </summary>
        public bool CanTilt
        {
            get
            {
                return _actions.ContainsKey(TiltAction);
            }
        }

        /// <summary>
        /// Gets if camera can do area zoom.
        /// </summary>
        public bool CanAreaZoom
        {
            get
            {
                return _actions.ContainsKey(AreaZoomAction);
            }
        }

        /// <summary>
        /// Gets if camera can center.
        /// </summary>
        public bool CanCenter
        {
            get
            {
                return _actions.ContainsKey(CenterAction);
            }
        }

        /// <summary>
        /// Gets if camera can unzoom.
        /// </summary>
        public bool CanUnzoom
        {
            get
            {
                return _actions.ContainsKey(UnzoomAction);
            }
        }

        /// <summary>
        /// Gets if camera can zoom.
        /// </summary>
        public bool CanZoom
        {
            get
            {
                return _actions.ContainsKey(ZoomAction);
            }
        }

        /// <summary>
        /// Gets if camera can focus.
        /// </summary>
        public bool CanFocus
        {
            get
            {
                return _actions.ContainsKey(FocusAction);
            }
        }

        /// <summary>
        /// Gets if camera can open/close iris.
        /// </summary>
        public bool CanIris
        {
            get
            {
                return _actions.ContainsKey(IrisAction);
            }
        }

        /// <summary>
        /// Gets if can control dome.
        /// </summary>
        public bool CanControlDome
        {
            get
            {
                // Dome control needs both an active camera and the named permission; an inactive
                // camera reports false whatever its permissions.
                return IsActive && HasPermission(DomeControlPermission);
            }
        }

        /// <summary>
        /// Gets if can take dome ownership.
        /// </summary>
        public bool CanTakeDomeOwnership
        {
            get
            {
                // Taking ownership is checked separately from control, and the channel requires
                // both before sending a takeover.
                return IsActive && HasPermission(TakeDomeOwnershipPermission);
            }
        }

        /// <summary>
        /// Gets the programs.
        /// </summary>
        public IList<String> Programs
        {
            get
            {
                return _programs;
            }
        }

        /// <summary>
        /// Gets the presets.
        /// </summary>
        public IList<String> Presets
        {
            get
            {
                return _presets;
            }
        }

        /// <summary>
        /// Gets the current running program name. Program may be null if no program is run.
        /// </summary>
        public String CurrentProgram
        {
            get
            {
                // Stays null until the profile sets it, which is how "no program running" is
                // represented.
                return _currentProgram;
            }
            internal set
            {
                _currentProgram = value;
            }
        }

        /// <summary>
        /// Gets the current service ptz preset.
        /// </summary>
        public String CurrentPreset
        {
            get
            {
                return _currentPreset;
            }
            internal set
            {
                _currentPreset = value;
            }
        }

        /// <summary>
        /// Sets the programs to camera.
        /// </summary>
        internal void SetPrograms(IList<string> aProgramList)
        {
            // The wrapper is a read-only view over the given list, not a copy: later changes to
            // aProgramList by internal code show through, while public callers cannot modify it. A
            // null list throws here.
            _programs = new ReadOnlyCollection<string>(aProgramList);
        }

        /// <summary>
        /// Sets the presets to camera.
        /// </summary>
        internal void SetPresets(IList<string> aPresetList)
        {
            // Same as programs: a read-only view over the caller's list, and null is rejected by
            // the wrapper constructor.
            _presets = new ReadOnlyCollection<string>(aPresetList);
        }

        /// <summary>
        /// Sets the allowed action to camera.
        /// </summary>
        internal void SetActions(Dictionary<string, string> aActionSet)
        {
            // The dictionary is stored by reference, so later changes to it change the Can*
            // results; passing null makes every capability check throw.
            _actions = aActionSet;
        }

        /// <summary>
        /// Gets or sets ptz service timeout interval
        /// </summary>
        internal int Timeout
        {
            get
            {
                // Seconds of inactivity before the channel closes the dome; the channel copies it
                // into its countdown on every command.
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }
    }
}
