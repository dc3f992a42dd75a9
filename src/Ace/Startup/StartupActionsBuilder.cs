/*
 * Runs configured startup actions in sequence through IActionPerformer. Each step builds an
 * ActionModel from the step's own properties plus those carried over from the previous action.
 * Blocking actions pass their completion result on as the next state, while non-blocking ones are
 * tracked by name and the sequence moves on at once. The final callback waits until every
 * non-blocking action has reported completion.
 */
using System;
using System.Collections.Generic;
using Ace.ActionsIntents.Actions;

namespace Ace.Startup
{
    /// <summary>
    /// Builds all startup action
    /// </summary>
    public class StartupActionsBuilder : StartupBuilder<StartupActionModel, ActionModel>
    {
        private readonly IActionPerformer _actionPerformer;

        private readonly List<string> _pendingActions;

        private bool _isFinishDeferred;

        private bool HasPendingActions
        {
            get { return !ListUtils.IsNullOrEmpty(_pendingActions); }
        }

        public StartupActionsBuilder(IActionPerformer actionPerformer)
        {
            _actionPerformer = actionPerformer;
            _pendingActions = new List<string>();
        }

        protected override void Process(StartupActionModel startupModel, ActionModel previousState, Action<ActionModel> next)
        {
            Dictionary<string, object> properties = startupModel.Properties;
            if (properties == null)
            {
                properties = new Dictionary<string, object>();
            }
            // Entries already in the model's properties take priority, and the previous action's
            // properties only fill in missing keys. A non-null Properties dictionary is modified
            // in place.
            DictionaryUtils.MergeToWithoutReplacing<string, object>(properties, GetProperties(previousState));

            ActionModel action = new ActionModel(startupModel.ActionName, properties);

            // Non-blocking: the name is recorded before PerformAction, so a completion that fires
            // synchronously still finds it in the list to remove.
            if (!startupModel.IsBlocking)
            {
                _pendingActions.Add(action.Name);
                action.CompletionAction = result =>
                {
                    _pendingActions.Remove(action.Name);
                    OnPendingActionFinished();
                };
            }
            else
            {
                // Blocking: the sequence resumes only from the completion callback, with the
                // result as the next step's state.
                action.CompletionAction = result =>
                {
                    next(result);
                };
            }
            _actionPerformer.PerformAction(action);

            // Non-blocking actions advance right after being started, passing this action as the
            // next step's previous state.
            if (!startupModel.IsBlocking)
            {
                next(action);
            }
        }

        protected override void OnFinishedProcessing()
        {
            // Non-blocking actions are still running, so the finish is deferred to
            // OnPendingActionFinished.
            if (HasPendingActions)
            {
                _isFinishDeferred = true;
                return;
            }
            base.OnFinishedProcessing();
        }

        private void OnPendingActionFinished()
        {
            // Finishes only if OnFinishedProcessing already ran and found work pending, and this
            // was the last pending action.
            if (!_isFinishDeferred || HasPendingActions)
            {
                return;
            }
            _isFinishDeferred = false;
            base.OnFinishedProcessing();
        }

        private static Dictionary<string, object> GetProperties(ActionModel actionModel)
        {
            if (actionModel == null)
            {
                return null;
            }
            return actionModel.Properties;
        }
    }
}
