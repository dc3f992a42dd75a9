using System;
using System.Collections.Generic;
using Ace.ActionsIntents.Actions;
using Ace.Configuration;
using Ace.Variants.Lifetime;
using Microsoft.Extensions.DependencyInjection;
using Strings;

namespace Ace.Startup
{
    /// <summary>
    /// Extension methods to configure startup actions in ACE's dependency injection framework.
    /// </summary>
    public static class StartupApplicationBuilderExtensions
    {
        /// <summary>
        /// Registers startup action builders as a service.
        /// </summary>
        /// <param name="serviceCollection">The service collection.</param>
        /// <returns>The service collection.</returns>
        public static IServiceCollection AddStartupActions(this IServiceCollection serviceCollection)
        {
            return serviceCollection.AddSingleton(typeof(StartupActionsBuilder), typeof(StartupActionsBuilder));
        }

        /// <summary>
        /// Registers startup builders as a service.
        /// </summary>
        /// <param name="serviceCollection">The service collection.</param>
        /// <returns>The service collection.</returns>
        public static IServiceCollection AddStartupServices(this IServiceCollection serviceCollection)
        {
            return serviceCollection.AddSingleton(typeof(StartupServicesBuilder), typeof(StartupServicesBuilder));
        }

        /// <summary>
        /// Adds a configurator to ACE's dependency injection framework to create the actions
        /// registered in the app's configuration.
        /// </summary>
        /// <param name="applicationConfigurator">The application configurator</param>
        /// <returns>The application configurator</returns>
        public static IApplicationConfigurator ConfigureStartupActions(this IApplicationConfigurator applicationConfigurator)
        {
            // This runs at configuration time. It only queues the configured actions; they run
            // when InitialiseStartupActions' initialiser builds and executes them.
            applicationConfigurator.AddConfigurator(context =>
            {
                IServiceProvider serviceProvider = context.Services;
                IApplicationConfiguration configuration = context.Configuration;

                // Get the actions from the configuration.
                List<StartupActionModel> actionModels = configuration.GetSection<List<StartupActionModel>>(ResourceStrings.StartupActionsSectionName());
                // When the section is absent, nothing is added, and any actions passed in code
                // still run.
                if (actionModels == null)
                {
                    return;
                }

                // Add them to the startup action builder.
                StartupActionsBuilder builder = ServiceProviderServiceExtensions.GetRequiredService<StartupActionsBuilder>(serviceProvider);
                // Configured actions are added before the initialiser's, so they run first.
                builder.AddRange(actionModels);
            });
            return applicationConfigurator;
        }

        /// <summary>
        /// Adds a configurator to ACE's dependency injection framework to create the services
        /// registered in the app's configuration.
        /// </summary>
        /// <param name="applicationConfigurator">The application configurator</param>
        /// <returns>The application configurator</returns>
        public static IApplicationConfigurator ConfigureStartupServices(this IApplicationConfigurator applicationConfigurator)
        {
            // Mirrors ConfigureStartupActions for services. The services only start once
            // InitialiseStartupServices builds and executes them.
            applicationConfigurator.AddConfigurator(context =>
            {
                IServiceProvider serviceProvider = context.Services;
                IApplicationConfiguration configuration = context.Configuration;

                // Get the configurations from the configuration.
                List<VariantLifetimeManagerConfiguration> configurations = configuration.GetSection<List<VariantLifetimeManagerConfiguration>>(ResourceStrings.StartupServicesSectionName());
                // When the section is absent, nothing is added and only services passed in code
                // start.
                if (configurations == null)
                {
                    return;
                }

                // Add them to the startup service builder.
                StartupServicesBuilder builder = ServiceProviderServiceExtensions.GetRequiredService<StartupServicesBuilder>(serviceProvider);
                // Requires AddStartupServices, because the required-service lookup needs the
                // singleton registered.
                builder.AddRange(configurations);
            });
            return applicationConfigurator;
        }

        /// <summary>
        /// Adds an initialiser to act as its place in the initialisation queue ACE maintains.
        /// The initialiser builds the actions passed and executes them.
        /// </summary>
        /// <param name="applicationInitialiser">The application initialiser</param>
        /// <param name="startupActions">The actions to build</param>
        /// <returns>The application initialiser</returns>
        public static IApplicationInitialiser InitialiseStartupActions(this IApplicationInitialiser applicationInitialiser, params StartupActionModel[] startupActions)
        {
            // The finished callback lets the initialisation queue move on. It fires only when the
            // builder's finaliser runs, so the queue waits for every step.
            applicationInitialiser.AddInitialiser(new ApplicationInitialisationDelegate((context, finished) =>
            {
                IServiceProvider serviceProvider = context.Services;

                // Get the builder
                StartupActionsBuilder builder = ServiceProviderServiceExtensions.GetRequiredService<StartupActionsBuilder>(serviceProvider);

                // Add the startup actions to build.
                builder.AddRange(startupActions);

                // Start building the actions
                IStartupExecutor<StartupActionModel, ActionModel> executable = builder.Build(finished);

                // Execute the actions.
                executable.Execute(null);
            }));
            return applicationInitialiser;
        }

        /// <summary>
        /// Adds an initialiser to act as its place in the initialisation queue ACE maintains.
        /// The initialiser builds the services passed and executes them.
        /// </summary>
        /// <param name="applicationInitialiser">The application initialiser</param>
        /// <param name="startupServices">The services to build</param>
        /// <returns>The application initialiser</returns>
        public static IApplicationInitialiser InitialiseStartupServices(this IApplicationInitialiser applicationInitialiser, params VariantLifetimeManagerConfiguration[] startupServices)
        {
            // The finished callback fires once every service build has been started. It does not
            // wait for the services themselves, because Process does not await BuildAsync.
            applicationInitialiser.AddInitialiser(new ApplicationInitialisationDelegate((context, finished) =>
            {
                IServiceProvider serviceProvider = context.Services;

                // Get the builder
                StartupServicesBuilder builder = ServiceProviderServiceExtensions.GetRequiredService<StartupServicesBuilder>(serviceProvider);

                // Add the startup services to build.
                builder.AddRange(startupServices);

                // Start building the services
                IStartupExecutor<VariantLifetimeManagerConfiguration, object> executable = builder.Build(finished);

                // Execute the services.
                executable.Execute(null);
            }));
            return applicationInitialiser;
        }
    }
}
