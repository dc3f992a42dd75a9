// Stand-in for the application framework that loads this library: a
// configured service: its .NET type name and its name.
namespace Ace.Variants.Lifetime
{
    public class VariantLifetimeManagerConfiguration
    {
        public string Type { get; set; }

        public string Name { get; set; }
    }
}
