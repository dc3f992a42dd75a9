/*
 * Starts the services listed in the startup configuration. For each configuration entry it builds
 * a model with auto-start enabled and the application's Id as parent, then passes it to a
 * lifetime-manager builder tied to the application's disposable container. The pipeline state is
 * not used, and each step hands it on unchanged.
 */
using System;
using Ace.Variants.Builders;
using Ace.Variants.Lifetime;
using Ace.Variants.Services;

namespace Ace.Startup
{
    /// <summary>
    /// Builds and starts the services the application is configured to start with.
    /// </summary>
    public class StartupServicesBuilder : StartupBuilder<VariantLifetimeManagerConfiguration, object>
    {
        private readonly ServiceVariantLifetimeManagerBuilder _serviceBuilder;
        private readonly IApplication _application;

        public StartupServicesBuilder(IApplication application)
        {
            _serviceBuilder = new ServiceVariantLifetimeManagerBuilder(application.DisposableContainer);
            _application = application;
        }

        protected override void Process(VariantLifetimeManagerConfiguration configuration, object previousState, Action<object> next)
        {
            ServiceVariantBuildModel buildModel = CreateBuildModel(configuration);
            // The async build is started without waiting for it, so the next service is started
            // immediately. Completion is signalled once every build has been started, not once
            // each has finished.
            _serviceBuilder.BuildAsync(buildModel);
            next(previousState);
        }

        private ServiceVariantBuildModel CreateBuildModel(VariantLifetimeManagerConfiguration configuration)
        {
            // The configuration's Type and Name become the variant's type and name.
            ServiceVariantBuildModel model = new ServiceVariantBuildModel();
            model.AutoStartService = true;
            model.ParentName = _application.Id;
            model.VariantType = configuration.Type;
            model.VariantName = configuration.Name;

            return model;
        }
    }
}
