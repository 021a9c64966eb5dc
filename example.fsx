#r "src/bin/Debug/net10.0/JsonConverters.dll"
open System.Text.Json
open System.Text.Json.Serialization

type Email = Email of string

let options = JsonSerializerOptions()
options.Converters.Add(JsonSuccintOptionConverter<int>())
options.Converters.Add(JsonErasedUnionConverter<Email, string>())
printfn "%s" (JsonSerializer.Serialize({| Age = Some 30; Phone = (None: int option); Email = Email "a@b" |}, options))
