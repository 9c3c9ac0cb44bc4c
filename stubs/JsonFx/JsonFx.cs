// Stand-in for the JsonFx plug-in's reader and writer, handed on to System.Text.Json with public fields included.
using System.Text.Json;

namespace JsonFx.Json {
	public class JsonReader {
		internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static T Deserialize<T>(string value) {
			return JsonSerializer.Deserialize<T>(value, options);
		}
	}//end class JsonReader

	public class JsonWriter {
		public static string Serialize(object data) {
			return JsonSerializer.Serialize(data, data.GetType(), JsonReader.options);
		}
	}//end class JsonWriter
}
