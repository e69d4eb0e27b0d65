using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for the user's settings: &lt;Settings&gt; with Setting (name, value) elements.
    /// </summary>
    internal class UserSettingsAction : IAction
    {
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            try
            {
                Dictionary<string, string> settings = new Dictionary<string, string>();
                if (aActionContext.Body != null)
                {
                    using (XmlReader reader = XmlReader.Create(new MemoryStream(aActionContext.Body.Buffer, 0, aActionContext.Body.DataSize)))
                    {
                        while (reader.Read())
                        {
                            if (reader.IsStartElement("Setting"))
                            {
                                settings[reader.GetAttribute("name")] = reader.GetAttribute("value");
                            }
                        }
                    }
                }
                aSessionContext.ProfileService.UserSettings = settings;
                aSessionContext.ProfileService.NotifyProfileEventReceived(new ProfileEventArgs(ProfileEventType.UserSettingsReceived, false));
            }
            catch (System.Exception ex)
            {
                aSessionContext.ErrorHandler.ProcessSessionException(ex);
            }
        }
    }
}
