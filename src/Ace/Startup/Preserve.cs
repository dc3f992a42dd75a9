namespace Ace.Startup
{
    /// <summary>
    /// Marks a class as not being optimisable
    /// </summary>
    public class Preserve
    {
    }
}
