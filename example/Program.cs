/*
 * Sets up a host that runs the library's startup actions and services against a configuration read
 * from appsettings.json. Each action is handled by printing it and then completing it.
 * LoadSettings and ShowWelcome complete at once. WarmCache only stores its completion, and Main
 * calls it after Start returns, so any initialisation waiting on WarmCache resumes inside that
 * call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ace;
using Ace.ActionsIntents.Actions;
using Ace.Configuration;
using Ace.Startup;
using Ace.Variants.Lifetime;
using Ace.Variants.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Example
{
    /// <summary>
    /// Plays the host's part: runs every startup job of the library through the stand-in
    /// application in stubs/.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The WarmCache handler fills this in, so it stays null unless Start performs that
            // action.
            Action completeWarmCache = null;
            ActionPerformer performer = new ActionPerformer();
            Action<ActionModel> completeAtOnce = action =>
            {
                Print(action);
                action.CompletionAction(action);
            };
            // ActionPerformer.PerformAction looks up the handler by the action's name, so an
            // action named in the configuration without a handler here throws
            // KeyNotFoundException.
            performer.AddHandler("LoadSettings", completeAtOnce);
            performer.AddHandler("ShowWelcome", completeAtOnce);
            performer.AddHandler("WarmCache", action =>
            {
                Print(action);
                completeWarmCache = () => action.CompletionAction(action);
            });

            IServiceCollection services = new ServiceCollection();
            // Every registration must be in the collection before Start, because Start builds the
            // service provider from it.
            services.AddSingleton<IActionPerformer>(performer);
            services.AddStartupActions();
            services.AddStartupServices();
            string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.json"));
            // The constructor also registers the application as IApplication in this collection,
            // and the tests expect services to start under its Id.
            Application application = new Application("example-app", services, new JsonApplicationConfiguration(json));

            StartupActionModel welcome = new StartupActionModel();
            welcome.ActionName = "ShowWelcome";
            welcome.IsBlocking = true;
            welcome.Properties = new Dictionary<string, object> { { "Message", "Hello" } };
            VariantLifetimeManagerConfiguration greeter = new VariantLifetimeManagerConfiguration();
            greeter.Type = typeof(PrintingService).AssemblyQualifiedName;
            greeter.Name = "Greeter";

            // Start runs the configurators in the order they were added, before any initialiser.
            application.ConfigureStartupActions();
            application.ConfigureStartupServices();
            application.InitialiseStartupActions(welcome);
            application.InitialiseStartupServices(greeter);

            // Start returns as soon as an initialiser stops without calling finished, so this
            // message may print later, from inside a completion call.
            application.Start(() => Console.WriteLine("Application started"));
            Console.WriteLine("Completing WarmCache");
            // This completion lets a queue held open by WarmCache move on, and it assumes Start
            // has already performed WarmCache.
            completeWarmCache();
        }

        private static void Print(ActionModel action)
        {
            // Each entry becomes Key=Value; for the welcome action this includes Message=Hello.
            List<string> properties = new List<string>();
            foreach (KeyValuePair<string, object> property in action.Properties)
            {
                properties.Add(property.Key + "=" + property.Value);
            }
            Console.WriteLine("Performed " + action.Name + " {" + string.Join(", ", properties) + "}");
        }
    }

    /// <summary>
    /// The example's own service: prints its name and its parent when started.
    /// </summary>
    public class PrintingService : IVariantService
    {
        public void Start(string name, string parentName)
        {
            Console.WriteLine("Started service " + name + " under " + parentName);
        }

        public void Dispose()
        {
        }
    }
}
