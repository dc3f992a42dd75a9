/*
 * Runs startup actions through an application backed by one ActionPerformer and records every
 * action performed. Some actions complete at once and one is held open until the test releases it.
 * The tests fix the order of actions and how a completion's properties merge into the actions that
 * follow. They also cover configured actions running ahead of those from code, and initialisation
 * finishing only after non-blocking actions complete.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Ace.ActionsIntents.Actions;
using Ace.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Strings;
using Xunit;

namespace Ace.Startup.Tests
{
    public class StartupActionsTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this list and the fields below start
        /// empty every time.
        /// </summary>
        private readonly List<ActionModel> _performed = new List<ActionModel>();
        private readonly ActionPerformer _performer = new ActionPerformer();
        /// <summary>
        /// Set by the "warm" handler; calling it completes the held action.
        /// </summary>
        private Action _completeHeld;
        private bool _started;

        public StartupActionsTests()
        {
            // "load" completes at once with a result of its own, "show" with itself, and "warm"
            // only when the test calls _completeHeld.
            _performer.AddHandler("load", action =>
            {
                _performed.Add(action);
                // The result is a different model, so its properties are what the following
                // actions can receive.
                action.CompletionAction(new ActionModel("loaded", new Dictionary<string, object> { { "user", "ann" }, { "theme", "dark" } }));
            });
            _performer.AddHandler("show", action =>
            {
                _performed.Add(action);
                action.CompletionAction(action);
            });
            _performer.AddHandler("warm", action =>
            {
                _performed.Add(action);
                _completeHeld = () => action.CompletionAction(action);
            });
        }

        [Fact]
        public void ActionsFromCodeRunInOrderAndInitialisationWaitsForNonBlockingOnes()
        {
            Application application = CreateApplication("{}");
            application.InitialiseStartupActions(
                Model("load", true, null),
                Model("warm", false, new Dictionary<string, object> { { "theme", "light" } }),
                Model("show", true, null));

            application.Start(() => _started = true);

            // Actions run in the order given, and the non-blocking "warm" does not hold up "show".
            Assert.Equal(new[] { "load", "warm", "show" }, _performed.ConvertAll(action => action.Name));
            // The result of "load" merges into the properties of "warm" without replacing its own
            // keys, so theme stays light and user=ann is added.
            Assert.Equal(new Dictionary<string, object> { { "theme", "light" }, { "user", "ann" } }, _performed[1].Properties);
            // "show" has no properties of its own but ends up with the same entries as "warm",
            // even though "warm" has not completed yet.
            Assert.Equal(_performed[1].Properties, _performed[2].Properties);
            // Start has returned, but initialisation still waits for the held non-blocking action.
            Assert.False(_started);
            _completeHeld();
            Assert.True(_started);
        }

        [Fact]
        public void ConfiguredActionsRunBeforeTheOnesFromCode()
        {
            // The section holds serialized StartupActionModel objects, so its keys are the ones
            // GetSection deserializes.
            string json = JsonSerializer.Serialize(new Dictionary<string, object>
            {
                { ResourceStrings.StartupActionsSectionName(), new[] { Model("show", true, new Dictionary<string, object> { { "page", "home" } }) } }
            });
            Application application = CreateApplication(json);
            application.ConfigureStartupActions();
            application.InitialiseStartupActions(Model("load", true, null));

            application.Start(() => _started = true);

            Assert.Equal(new[] { "show", "load" }, _performed.ConvertAll(action => action.Name));
            // After the JSON round trip the property value is a JsonElement, and ToString gives
            // back the string it holds.
            Assert.Equal("home", _performed[0].Properties["page"].ToString());
            Assert.True(_started);
        }

        [Fact]
        public void WithoutAConfiguredSectionTheActionsFromCodeStillRun()
        {
            // "{}" has no startup actions section, so GetSection returns null, and the
            // configurator must still let the actions from code run.
            Application application = CreateApplication("{}");
            application.ConfigureStartupActions();
            application.InitialiseStartupActions(Model("show", true, null));

            application.Start(() => _started = true);

            Assert.Equal("show", Assert.Single(_performed).Name);
            Assert.True(_started);
        }

        [Fact]
        public void ANonBlockingActionCompletingBeforeTheQueueEndsDoesNotFinishIt()
        {
            Application application = CreateApplication("{}");
            // "show" completes within its own call, before "warm" blocks the queue, and that early
            // completion must not finish initialisation.
            application.InitialiseStartupActions(Model("show", false, null), Model("warm", true, null));

            application.Start(() => _started = true);

            Assert.False(_started);
            _completeHeld();
            Assert.True(_started);
        }

        [Fact]
        public void ABuilderBuiltAgainFinishesOnceEachTime()
        {
            StartupActionsBuilder builder = new StartupActionsBuilder(_performer);
            builder.Add(Model("warm", false, null));
            int finishes = 0;
            builder.Build(() => finishes++).Execute(null);
            _completeHeld();

            // This time the action completes before the queue ends.
            _performer.AddHandler("warm", action => action.CompletionAction(action));
            builder.Build(() => finishes++).Execute(null);

            // Once the held completion of the first build and once the synchronous completion of
            // the second, with no repeat from the first.
            Assert.Equal(2, finishes);
        }

        [Fact]
        public void EachModelWithoutPropertiesGetsAFreshDictionary()
        {
            Application application = CreateApplication("{}");
            StartupActionModel model = Model("show", false, null);
            application.InitialiseStartupActions(model, Model("show", false, null));

            application.Start(() => _started = true);

            // Each model without properties gets its own new dictionary, and the model itself
            // keeps Properties as null.
            Assert.NotNull(_performed[0].Properties);
            Assert.NotSame(_performed[0].Properties, _performed[1].Properties);
            Assert.Null(model.Properties);
        }

        private Application CreateApplication(string json)
        {
            IServiceCollection services = new ServiceCollection();
            services.AddSingleton<IActionPerformer>(_performer);
            services.AddStartupActions();
            return new Application("app", services, new JsonApplicationConfiguration(json));
        }

        private static StartupActionModel Model(string name, bool isBlocking, Dictionary<string, object> properties)
        {
            StartupActionModel model = new StartupActionModel();
            model.ActionName = name;
            model.IsBlocking = isBlocking;
            model.Properties = properties;
            return model;
        }
    }
}
