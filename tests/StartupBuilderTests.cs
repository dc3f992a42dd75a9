/*
 * Tests the generic StartupBuilder through a subclass whose Process appends each item to the
 * running state. The tests check that items run in the order added and that the callback fires
 * once all items are done. Building with a null callback is refused. Each executor keeps the
 * callback it was built with.
 */
using System;
using System.Collections.Generic;
using Strings;
using Xunit;

namespace Ace.Startup.Tests
{
    public class StartupBuilderTests
    {
        [Fact]
        public void ACallersQueueProcessesItsItemsInOrderThenFinishes()
        {
            JoiningBuilder builder = new JoiningBuilder();
            builder.Add("a");
            builder.AddRange(new[] { "b", "c" });
            List<string> executed = new List<string>();
            bool finished = false;

            IStartupExecutor<string, string> executor = builder.Build(() => finished = true);
            executor.OnExecuted += (item, state) => executed.Add(item + "=" + state);
            // With ">" as the start state: a gives ">a", b gives ">ab" and c gives ">abc", and
            // OnExecuted receives each item together with its new state.
            executor.Execute(">");

            Assert.Equal(new[] { "a=>a", "b=>ab", "c=>abc" }, executed);
            Assert.True(finished);
            // Build rejects a null callback with a plain Exception carrying the resource message.
            Exception refused = Assert.Throws<Exception>(() => builder.Build(null));
            Assert.Equal(ResourceStrings.NullCallbackMessage(), refused.Message);

            // An executor calls the callback it was built with, even after the builder is built again.
            string called = null;
            IStartupExecutor<string, string> first = builder.Build(() => called = "first");
            builder.Build(() => called = "second");
            first.Execute(">");
            Assert.Equal("first", called);
        }

        private class JoiningBuilder : StartupBuilder<string, string>
        {
            protected override void Process(string obj, string previousState, Action<string> next)
            {
                // Calling next within Process moves on to the next item synchronously.
                next(previousState + obj);
            }
        }
    }
}
