// Stand-in for the application framework that loads this library: a configuration read
// from JSON text.
using System.Text.Json;

namespace Ace.Configuration
{
    public class JsonApplicationConfiguration : IApplicationConfiguration
    {
        private readonly JsonElement _root;

        public JsonApplicationConfiguration(string json)
        {
            _root = JsonSerializer.Deserialize<JsonElement>(json);
        }

        public T GetSection<T>(string name)
        {
            JsonElement section;
            if (!_root.TryGetProperty(name, out section))
            {
                return default(T);
            }
            return section.Deserialize<T>();
        }
    }
}
