using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace System.Text.Json.Serialization
{
    /// A erased union converter. Un-wrap and write single field case
    [Serializable]
    public class JsonErasedUnionConverter<T, FieldT> : JsonConverter<T>
    {
      /// <summary>
      /// Expected to be set before Write is called; Write uses getter only.
      /// </summary>
      internal FSharpFunc<object[], object> ctor;
      internal FSharpFunc<object, object[]> getter;

      /// Write the object to the underlying stream using the specified serializer.
      public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
      {
        // Only the first field of the case is written, unboxed to FieldT, so the output carries no
        // case name or wrapper.
        JsonSerializer.Serialize<FieldT>(writer, LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FieldT>(getter.Invoke(value)[0]), options);
      }
    }
}
