using System.Collections.Generic;

namespace Ace.Startup
{
    /// <summary>
    /// The startup action model contains information about the startup
    /// action to perform.
    /// </summary>
    public class StartupActionModel
    {
        private string _actionName;
        /// <summary>
        /// True means the next step waits for this action's completion and receives its result.
        /// False means the next step starts at once, but the finish callback still waits for this
        /// action.
        /// </summary>
        private bool _isBlocking;
        /// <summary>
        /// May be null. The builder then uses an empty dictionary.
        /// </summary>
        private Dictionary<string, object> _properties;

        /// <summary>
        /// The name of the action to perform
        /// </summary>
        public string ActionName
        {
            get { return _actionName; }
            set { _actionName = value; }
        }

        /// <summary>
        /// Whether the startup builder should block until the startup action finishes executing
        /// </summary>
        public bool IsBlocking
        {
            get { return _isBlocking; }
            set { _isBlocking = value; }
        }

        /// <summary>
        /// Optional properties of the action
        /// </summary>
        public Dictionary<string, object> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }
    }
}
