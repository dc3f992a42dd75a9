// Stand-in for the application framework that loads this library: what configurators and initialisers
// are given.
using System;
using Ace.Configuration;

namespace Ace
{
    public class ApplicationContext
    {
        public ApplicationContext(IServiceProvider services, IApplicationConfiguration configuration)
        {
            Services = services;
            Configuration = configuration;
        }

        public IServiceProvider Services { get; private set; }

        public IApplicationConfiguration Configuration { get; private set; }
    }
}
