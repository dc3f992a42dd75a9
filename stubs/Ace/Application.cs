// Stand-in for the application framework that loads this library: the host application. It registers itself
// as IApplication; Start builds the service provider, runs every configurator in the order added,
// then each initialiser in order, the next only after the previous one called finished, and then
// calls onStarted.
using System;
using System.Collections.Generic;
using Ace.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Ace
{
    public class Application : IApplication, IApplicationConfigurator, IApplicationInitialiser
    {
        private readonly IServiceCollection _services;
        private readonly IApplicationConfiguration _configuration;
        private readonly List<Action<ApplicationContext>> _configurators = new List<Action<ApplicationContext>>();
        private readonly List<ApplicationInitialisationDelegate> _initialisers = new List<ApplicationInitialisationDelegate>();

        public Application(string id, IServiceCollection services, IApplicationConfiguration configuration)
        {
            Id = id;
            DisposableContainer = new DisposableContainer();
            _services = services;
            _configuration = configuration;
            services.AddSingleton<IApplication>(this);
        }

        public string Id { get; private set; }

        public DisposableContainer DisposableContainer { get; private set; }

        public void AddConfigurator(Action<ApplicationContext> configurator)
        {
            _configurators.Add(configurator);
        }

        public void AddInitialiser(ApplicationInitialisationDelegate initialiser)
        {
            _initialisers.Add(initialiser);
        }

        public void Start(Action onStarted)
        {
            ApplicationContext context = new ApplicationContext(_services.BuildServiceProvider(), _configuration);
            foreach (Action<ApplicationContext> configurator in _configurators)
            {
                configurator(context);
            }
            Initialise(context, 0, onStarted);
        }

        private void Initialise(ApplicationContext context, int index, Action onStarted)
        {
            if (index == _initialisers.Count)
            {
                onStarted();
                return;
            }
            _initialisers[index](context, () => Initialise(context, index + 1, onStarted));
        }
    }
}
