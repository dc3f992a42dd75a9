/*
 * Checks that ManifestBuilder.Build holds exactly three entries: the manifest type, a library
 * entry with the given name and version, and the exports object itself.
 */
using System.Collections.Generic;
using Ace.Manifests;
using Strings;
using Xunit;

namespace Ace.Startup.Tests
{
    public class ManifestBuilderTests
    {
        [Fact]
        public void BuildReturnsTheSameManifestOfTypeLibraryAndExports()
        {
            object exports = new object();
            ManifestBuilder builder = new ManifestBuilder("startup", "1.2.0", exports);

            Dictionary<string, object> manifest = builder.Build();

            // Assert.Same compares references, so repeated Build calls must return the same
            // dictionary, not an equal copy.
            Assert.Same(manifest, builder.Build());
            Assert.Equal(3, manifest.Count);
            Assert.Equal(ResourceStrings.ManifestTypeValue(), manifest[ResourceStrings.ManifestTypeKey()]);
            LibraryManifestLibraryProperties library = (LibraryManifestLibraryProperties)manifest[ResourceStrings.LibraryKey()];
            Assert.Equal("startup", library.Name);
            Assert.Equal("1.2.0", library.Version);
            Assert.Same(exports, manifest[ResourceStrings.ExportsKey()]);
        }
    }
}
