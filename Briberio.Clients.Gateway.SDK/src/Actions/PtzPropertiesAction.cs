using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Recorder.Profile;
using Briberio.Clients.Gateway.SDK.Recorder.PtzCamera;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for the PTZ properties of a camera (header Pid), sent when its dome is opened:
    /// &lt;PtzProperties timeout="30" preset="..." program="..."&gt; with Action (name, value),
    /// Preset (name) and Program (name) elements.
    /// </summary>
    internal class PtzPropertiesAction : IAction
    {
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            string profileId = aActionContext.GetHeader("Pid");
            PtzCameraNode camera = aSessionContext.ProfileService.GetDevice(profileId) as PtzCameraNode;
            if (camera == null || aActionContext.Body == null)
            {
                return;
            }
            try
            {
                Dictionary<string, string> actions = new Dictionary<string, string>();
                List<string> presets = new List<string>();
                List<string> programs = new List<string>();
                using (XmlReader reader = XmlReader.Create(new MemoryStream(aActionContext.Body.Buffer, 0, aActionContext.Body.DataSize)))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement("PtzProperties"))
                        {
                            int timeout;
                            if (int.TryParse(reader.GetAttribute("timeout"), out timeout))
                            {
                                camera.Timeout = timeout;
                            }
                            camera.CurrentPreset = reader.GetAttribute("preset");
                            camera.CurrentProgram = reader.GetAttribute("program");
                        }
                        else if (reader.IsStartElement("Action"))
                        {
                            actions[reader.GetAttribute("name")] = reader.GetAttribute("value");
                        }
                        else if (reader.IsStartElement("Preset"))
                        {
                            presets.Add(reader.GetAttribute("name"));
                        }
                        else if (reader.IsStartElement("Program"))
                        {
                            programs.Add(reader.GetAttribute("name"));
                        }
                    }
                }
                camera.SetActions(actions);
                camera.SetPresets(presets);
                camera.SetPrograms(programs);

                PtzCameraChannel channel = aSessionContext.PtzCameraService.GetPtzCameraChannel(profileId);
                if (channel != null)
                {
                    channel.NotifyPtzPropertiesReceived();
                }
            }
            catch (System.Exception ex)
            {
                aSessionContext.ErrorHandler.ProcessSessionException(ex);
            }
        }
    }
}
