// Stand-in for JsonFx (JsonFx.Json): a small replacement written from the game's callers, not the
// library's code. JsonReader.Deserialize<T> and JsonWriter.Serialize hand on to Newtonsoft.Json,
// which keeps public fields and nested dictionaries (MAP, SKILLS, ENEMY_SKILLS, VERSION) as they are.

namespace JsonFx.Json
{
    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value);
        }
    }

    public static class JsonWriter
    {
        /// <summary>Compact JSON of the object's public fields and properties.</summary>
        public static string Serialize(object value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value, Newtonsoft.Json.Formatting.None);
        }
    }
}
