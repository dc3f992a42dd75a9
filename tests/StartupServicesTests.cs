/*
 * Starts services of a recording type through the application and checks the start order and the
 * names used. Each service starts with its configured name and the application's Id as its parent.
 * Configured services start before those given in code.
 */
using System.Collections.Generic;
using System.Text.Json;
using Ace.Configuration;
using Ace.Variants.Lifetime;
using Ace.Variants.Services;
using Microsoft.Extensions.DependencyInjection;
using Strings;
using Xunit;

namespace Ace.Startup.Tests
{
    public class StartupServicesTests
    {
        private bool _started;

        public StartupServicesTests()
        {
            // Started is static and shared between test instances, so it is cleared before each
            // test.
            RecordingService.Started.Clear();
        }

        [Fact]
        public void ServicesFromCodeStartUnderTheApplicationsId()
        {
            Application application = CreateApplication("{}");
            application.InitialiseStartupServices(Configuration("clock"), Configuration("greeter"));

            application.Start(() => _started = true);

            // The parent name is the application Id, giving "app-1/clock" and then "app-1/greeter"
            // in the order given.
            Assert.Equal(new[] { "app-1/clock", "app-1/greeter" }, RecordingService.Started);
            Assert.True(_started);
        }

        [Fact]
        public void ConfiguredServicesStartBeforeTheOnesFromCode()
        {
            // The configuration entries serialize as Type and Name, which GetSection reads back
            // from the named section.
            string json = JsonSerializer.Serialize(new Dictionary<string, object>
            {
                { ResourceStrings.StartupServicesSectionName(), new[] { Configuration("clock") } }
            });
            Application application = CreateApplication(json);
            application.ConfigureStartupServices();
            application.InitialiseStartupServices(Configuration("greeter"));

            application.Start(() => _started = true);

            Assert.Equal(new[] { "app-1/clock", "app-1/greeter" }, RecordingService.Started);
            Assert.True(_started);
        }

        private static Application CreateApplication(string json)
        {
            IServiceCollection services = new ServiceCollection();
            services.AddStartupServices();
            return new Application("app-1", services, new JsonApplicationConfiguration(json));
        }

        private static VariantLifetimeManagerConfiguration Configuration(string name)
        {
            VariantLifetimeManagerConfiguration configuration = new VariantLifetimeManagerConfiguration();
            // The builder resolves this with Type.GetType, which needs an assembly-qualified name
            // for a type outside its own assembly.
            configuration.Type = typeof(RecordingService).AssemblyQualifiedName;
            configuration.Name = name;
            return configuration;
        }

        public class RecordingService : IVariantService
        {
            public static readonly List<string> Started = new List<string>();

            public void Start(string name, string parentName)
            {
                // Records parent/name, the format the assertions compare against.
                Started.Add(parentName + "/" + name);
            }

            public void Dispose()
            {
            }
        }
    }
}
