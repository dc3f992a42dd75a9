// Stand-in for the application framework that loads this library: the script compiler's
// attribute, which only marks an imported class and does nothing at run time here.
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ScriptImportAttribute : Attribute
    {
    }
}
