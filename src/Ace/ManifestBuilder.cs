/*
 * Assembles a library manifest as a string-keyed dictionary. It holds three entries: a fixed type
 * entry, a library entry built from the name and version, and the caller's exports object. The
 * keys and the type value come from ResourceStrings.
 */
using Ace.Manifests;
using Strings;
using System.Collections.Generic;

namespace Ace
{
    internal class ManifestBuilder
    {
        private readonly Dictionary<string, object> _manifest;


        public ManifestBuilder(string name, string version, object exports)
        {
            _manifest = new Dictionary<string, object>();
            _manifest[ResourceStrings.ManifestTypeKey()] = ResourceStrings.ManifestTypeValue();
            _manifest[ResourceStrings.LibraryKey()] = new LibraryManifestLibraryProperties(name, version);
            _manifest[ResourceStrings.ExportsKey()] = exports;
        }


        [ScriptName(PreserveCase = true)]
        public Dictionary<string, object> Build()
        {
            // Returns the builder's own dictionary, not a copy, so every call hands back the same
            // instance.
            return _manifest;
        }
    }
}
