using System.IO;
using Newtonsoft.Json;

namespace TELDEVIA.Fusion.Serialization
{
    /// <summary>
    /// Reads and writes objects as indented JSON files. With type names on, object values and
    /// abstract element types round-trip.
    /// </summary>
    public static class JsonSerializationTools
    {
        private static JsonSerializerSettings GetSettings(bool useTypeNames)
        {
            return new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                TypeNameHandling = useTypeNames ? TypeNameHandling.Auto : TypeNameHandling.None
            };
        }

        public static T Read<T>(string path, bool useTypeNames = true)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path), GetSettings(useTypeNames));
        }

        public static void Write(object obj, string path, bool useTypeNames = true)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(obj, GetSettings(useTypeNames)));
        }
    }
}
