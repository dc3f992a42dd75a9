// Stand-in for the application framework that loads this library: a performer that the host
// fills with a handler per action name. The handler completes the action, at once or later, by
// calling its CompletionAction.
using System;
using System.Collections.Generic;

namespace Ace.ActionsIntents.Actions
{
    public class ActionPerformer : IActionPerformer
    {
        private readonly Dictionary<string, Action<ActionModel>> _handlers = new Dictionary<string, Action<ActionModel>>();

        public void AddHandler(string actionName, Action<ActionModel> handler)
        {
            _handlers[actionName] = handler;
        }

        public void PerformAction(ActionModel action)
        {
            _handlers[action.Name](action);
        }
    }
}
