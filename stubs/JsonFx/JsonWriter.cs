// Stand-in for JsonFx: hands on to Newtonsoft.Json (the served package).
using Newtonsoft.Json;

namespace JsonFx.Json
{
	public static class JsonWriter
	{
		// JsonFx reads and writes public fields and properties, and skips the rest.
		internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
			MissingMemberHandling = MissingMemberHandling.Ignore,
		};

		public static string Serialize(object value)
		{
			return JsonConvert.SerializeObject(value, Settings);
		}
	}
}
