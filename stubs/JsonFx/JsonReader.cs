// Stand-in for JsonFx: hands on to Newtonsoft.Json (the served package).
using Newtonsoft.Json;

namespace JsonFx.Json
{
	public static class JsonReader
	{
		public static T Deserialize<T>(string value)
		{
			return JsonConvert.DeserializeObject<T>(value, JsonWriter.Settings);
		}
	}
}
