// Stand-in for the serializer package (UnitySerializer): hands JSON on to Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;

namespace Serialization {
	public static class UnitySerializer {
		// The root carries its $type; lists the constructor fills are replaced, not appended to.
		static readonly JsonSerializerSettings settings = new JsonSerializerSettings {
			TypeNameHandling = TypeNameHandling.Auto,
			ObjectCreationHandling = ObjectCreationHandling.Replace
		};

		public static string JSONSerialize(object value) {
			return JsonConvert.SerializeObject(value, typeof(object), settings);
		}

		public static object JSONDeserialize(Stream stream) {
			return JsonConvert.DeserializeObject(new StreamReader(stream).ReadToEnd(), settings);
		}
	}
}
