/*
 * Wraps Json.NET for ISerializer, writing indented JSON and registering VersionConverter both ways
 * so IVersion values round-trip as plain strings.
 */
using MHLab.Patch.Core.Serializing;
using MHLab.Patch.Core.Versioning;
using Newtonsoft.Json;
using Version = System.Version;

namespace MHLab.Patch.Utilities.Serializing
{
    public sealed class NewtonsoftSerializer : ISerializer
    {
        public string Serialize<TObject>(TObject obj)
        {
            return JsonConvert.SerializeObject(
                obj,
                Formatting.Indented,
                new VersionConverter()
            );
        }

        public TObject Deserialize<TObject>(string data)
        {
            // Malformed input makes Json.NET throw rather than return a default.
            return JsonConvert.DeserializeObject<TObject>(
                data,
                new VersionConverter()
            );
        }
    }
}
