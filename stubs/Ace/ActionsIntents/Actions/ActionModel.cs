// Stand-in for the application framework that loads this library: an action to perform.
using System;
using System.Collections.Generic;

namespace Ace.ActionsIntents.Actions
{
    public class ActionModel
    {
        public ActionModel(string name, Dictionary<string, object> properties)
        {
            Name = name;
            Properties = properties;
        }

        public string Name { get; private set; }

        public Dictionary<string, object> Properties { get; private set; }

        /// <summary>
        /// The performer calls this with the result when the action is done.
        /// </summary>
        public Action<ActionModel> CompletionAction { get; set; }
    }
}
