// Stand-in for the application framework that loads this library: the application's
// configuration.
namespace Ace.Configuration
{
    public interface IApplicationConfiguration
    {
        /// <summary>The named top-level section as T, or null when the configuration lacks it</summary>
        T GetSection<T>(string name);
    }
}
