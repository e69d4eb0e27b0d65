/*
 * Routes each incoming message to its handler by the message's Response header. The constructor
 * fills a table that maps command paths to IAction instances. ExecuteAction looks up the context's
 * ResponseCommand in that table and calls the handler's Execute with both the action and session
 * contexts. Handlers are created once per controller and reused for every message.
 */
using System.Collections.Generic;
using Briberio.Clients.Gateway.SDK.Core;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    class ActionController
    {
        /// <summary>
        /// The action of the controller
        /// </summary>
        readonly Dictionary<string, IAction> _actions;

        public ActionController()
        {
            // Keys must match the Response header exactly, because the dictionary uses the default
            // case-sensitive string comparison; assigning through the indexer means a repeated key
            // would replace the earlier handler rather than throw.
            _actions = new Dictionary<string, IAction>();
            _actions["user/authenticate"] = new AuthenticateAction();
            _actions["user/logon"] = new LogOnAction();
            _actions["user/profile"] = new ProfileAction();
            _actions["user/settings"] = new UserSettingsAction();
            _actions["user/event"] = new UserEventAction();
            _actions["camera/ptz/event"] = new PtzEventAction();
            _actions["camera/ptz/properties"] = new PtzPropertiesAction();
            _actions["recorder/event"] = new RecorderEventAction();
            _actions["request/validation"] = new RequestValidationAction();
            _actions["video/stream"] = new VideoStreamingAction();
            _actions["search/activity"] = new ActivitySearchAction();
            _actions["test"] = new TestResponseAction();
            _actions["alarm/event"] = new AlarmEventAction();
            _actions["alarm/profile"] = new AlarmProfileAction();
            _actions["media/export"] = new MediaExportAction();
            _actions["metadata/stream"] = new MetadataAction();
            _actions["media/group"] = new MediaGroupEventAction();
        }

        /// <summary>
        /// Executes the given action.
        /// </summary>
        /// <param name="aActionContext">The context of the current action.</param>
        public void ExecuteAction(ActionContext aActionContext, SessionContext aSessionContext)
        {
            // A missing Response header comes back from GetHeader as an empty string, which has no
            // entry here, so such a message and any unknown command are dropped without error.
            if (_actions.ContainsKey(aActionContext.ResponseCommand))
            {
                IAction action = _actions[aActionContext.ResponseCommand];
                action.Execute(aActionContext, aSessionContext);
            }
        }
    }
}
