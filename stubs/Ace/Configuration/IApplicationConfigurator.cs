// Stand-in for the application framework that loads this library: what takes the configurators
// that run when the application starts.
using System;

namespace Ace.Configuration
{
    public interface IApplicationConfigurator
    {
        void AddConfigurator(Action<ApplicationContext> configurator);
    }
}
