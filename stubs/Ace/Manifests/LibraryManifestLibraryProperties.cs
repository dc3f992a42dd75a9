// Stand-in for the application framework that loads this library: the library entry of a
// manifest.
namespace Ace.Manifests
{
    public class LibraryManifestLibraryProperties
    {
        public LibraryManifestLibraryProperties(string name, string version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; private set; }

        public string Version { get; private set; }
    }
}
