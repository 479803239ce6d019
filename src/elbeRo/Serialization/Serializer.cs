using Newtonsoft.Json;

namespace elbeRo.Serialization
{
	/// <summary>
	/// The one JSON setup for saved data; an object's type is written where it is not the declared
	/// one, so it is read back as what it was.
	/// </summary>
	public static class Serializer
	{
		private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
		{
			TypeNameHandling = TypeNameHandling.Auto,
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
		};

		public static string ToJson<T>(T value)
		{
			return JsonConvert.SerializeObject(value, typeof(T), settings);
		}

		public static T FromJson<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json, settings);
		}
	}
}
