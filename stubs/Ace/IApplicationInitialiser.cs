// Stand-in for the application framework that loads this library: what keeps the initialisation queue.
namespace Ace
{
    public interface IApplicationInitialiser
    {
        void AddInitialiser(ApplicationInitialisationDelegate initialiser);
    }
}
