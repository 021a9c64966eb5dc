using System;
using Microsoft.FSharp.Core;

namespace System.Text.Json.Serialization
{
    /// Option is deserialized from/serialized to null
    [Serializable]
    public class JsonSuccintOptionConverter<T> : JsonConverter<FSharpOption<T>>
    {
      /// <summary>
      /// A JSON null reads as None; any other token is read as T and always wrapped in Some.
      /// </summary>
      public override FSharpOption<T> Read(ref Utf8JsonReader reader, Type _typeToConvert, JsonSerializerOptions options)
      {
        switch (reader.TokenType)
        {
          case JsonTokenType.Null:
            // FSharpOption's None is represented as null at runtime.
            return null;
          default:
            // Deserialize consumes the whole value starting at the current token, leaving the
            // reader where the converter contract expects.
            return FSharpOption<T>.Some(JsonSerializer.Deserialize<T>(ref reader, options));
        }
      }

      /// Some x is written as x; None, a null reference, is written as null by the serializer itself.
      public override void Write(Utf8JsonWriter writer, FSharpOption<T> value, JsonSerializerOptions options)
      {
        JsonSerializer.Serialize<T>(writer, value.Value, options);
      }
    }
}
