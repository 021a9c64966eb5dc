using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;

namespace System.Text.Json.Serialization
{
    /// A erased union converter. Un-wrap and write single field case
    [Serializable]
    public class JsonErasedUnionConverter<T, FieldT> : JsonConverter<T>
    {
      /// <summary>
      /// Set by the constructor; Write uses getter only, Read uses ctor.
      /// </summary>
      internal FSharpFunc<object[], object> ctor;
      internal FSharpFunc<object, object[]> getter;

      public JsonErasedUnionConverter()
      {
        var unionCase = FSharpType.GetUnionCases(typeof(T), null)[0];
        ctor = FSharpValue.PreComputeUnionConstructor(unionCase, null);
        getter = FSharpValue.PreComputeUnionReader(unionCase, null);
      }

      /// Read the field and wrap it in the single case.
      public override T Read(ref Utf8JsonReader reader, Type _typeToConvert, JsonSerializerOptions options)
      {
        var field = JsonSerializer.Deserialize<FieldT>(ref reader, options);
        return (T)ctor.Invoke(new object[] { field });
      }

      /// Write the object to the underlying stream using the specified serializer.
      public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
      {
        // Only the first field of the case is written, unboxed to FieldT, so the output carries no
        // case name or wrapper.
        JsonSerializer.Serialize<FieldT>(writer, (FieldT)getter.Invoke(value)[0], options);
      }
    }
}
