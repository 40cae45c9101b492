using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DraraRia.Common.Converter
{
    /// <summary>
    /// Reads an object whose concrete type is chosen by Create from the JSON, then fills it from
    /// the same JSON. Writing is left to the default serializer.
    /// </summary>
    public abstract class JsonCreationConverter<T> : JsonConverter
    {
        public override bool CanWrite => false;

        protected abstract T Create(Type objectType, JObject jsonObject);

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// A JSON null, or an object Create has no type for, reads as null.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;

            var jsonObject = JObject.Load(reader);
            var target = Create(objectType, jsonObject);
            if (target == null) return null;

            serializer.Populate(jsonObject.CreateReader(), target);
            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
