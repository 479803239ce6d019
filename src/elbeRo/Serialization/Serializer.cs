using System;
using Newtonsoft.Json;
using UnityEngine;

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
			Converters = { new AssetConverter() },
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

	public sealed class AssetConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return typeof(ScriptableObject).IsAssignableFrom(objectType);
		}

		public override void WriteJson(JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
		{
			writer.WriteValue(((ScriptableObject)value).name);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
		{
			return reader.Value == null ? null : Resources.Load((string)reader.Value, objectType);
		}
	}
}
