// Stand-in for the application framework that loads this library: what to build a
// service from.
namespace Ace.Variants.Services
{
    public class ServiceVariantBuildModel
    {
        public bool AutoStartService { get; set; }

        public string ParentName { get; set; }

        public string VariantType { get; set; }

        public string VariantName { get; set; }
    }
}
