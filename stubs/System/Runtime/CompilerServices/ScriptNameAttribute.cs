// Stand-in for the application framework that loads this library: the script compiler's
// attribute, which only marks a member's script name and does nothing at run time here.
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ScriptNameAttribute : Attribute
    {
        public bool PreserveCase { get; set; }

        public bool PreserveName { get; set; }
    }
}
