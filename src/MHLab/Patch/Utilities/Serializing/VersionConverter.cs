/*
 * Stores IVersion in JSON as its ToString text and reads it back through the Version string
 * constructor.
 */
using System;
using MHLab.Patch.Core;
using MHLab.Patch.Core.Versioning;
using Newtonsoft.Json;

namespace MHLab.Patch.Utilities.Serializing
{
    public sealed class VersionConverter : JsonConverter<IVersion>
    {

        public override void WriteJson(JsonWriter writer, IVersion value, JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString());
        }

        public override IVersion ReadJson(
            JsonReader reader,
            Type objectType,
            IVersion existingValue,
            bool hasExistingValue,
            JsonSerializer serializer
        )
        {
            // The cast throws InvalidCastException if the token is not a string, such as a bare
            // number.
            return new MHLab.Patch.Core.Versioning.Version((string)reader.Value);
        }
    }
    
    
}
