// Stand-in for the application framework that loads this library: the running application.
namespace Ace
{
    public interface IApplication
    {
        string Id { get; }

        DisposableContainer DisposableContainer { get; }
    }
}
