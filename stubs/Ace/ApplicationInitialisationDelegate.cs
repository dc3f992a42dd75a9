// Stand-in for the application framework that loads this library: one place in the
// initialisation queue; it calls finished to let the queue move on.
using System;

namespace Ace
{
    public delegate void ApplicationInitialisationDelegate(ApplicationContext context, Action finished);
}
