// Stand-in for the application framework that loads this library: what performs actions.
namespace Ace.ActionsIntents.Actions
{
    public interface IActionPerformer
    {
        void PerformAction(ActionModel action);
    }
}
