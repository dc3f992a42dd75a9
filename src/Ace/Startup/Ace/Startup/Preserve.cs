using System.Runtime.CompilerServices;

namespace Ace.Startup.Ace.Startup
{
    /// <summary>
    /// Marks a class as not being optimisable
    /// </summary>
    [ScriptImport]
    public class Preserve
    {
    }
}
