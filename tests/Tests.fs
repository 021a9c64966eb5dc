module Tests

open System.Text.Json
open System.Text.Json.Serialization
open Xunit

type Email = Email of string

let roundTrip (converter: JsonConverter) (value: 'T) (json: string) =
    let options = JsonSerializerOptions()
    options.Converters.Add converter
    Assert.Equal(json, JsonSerializer.Serialize(value, options))
    Assert.Equal<'T>(value, JsonSerializer.Deserialize<'T>(json, options))

[<Fact>]
let ``option is written as its value or null and read back`` () =
    roundTrip (JsonSuccintOptionConverter<int>()) [| Some 1; None |] "[1,null]"

[<Fact>]
let ``single-case union is written as its field and read back`` () =
    roundTrip (JsonErasedUnionConverter<Email, string>()) [| Email "a@b"; Email "c@d" |] """["a@b","c@d"]"""
