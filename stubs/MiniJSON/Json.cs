// Stand-in of the MiniJSON parser, handed on to Newtonsoft.Json: an object comes back as a
// Dictionary<string, object>, an array as a List<object>.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize (string json)
		{
			return Plain (JToken.Parse (json));
		}

		static object Plain (JToken token)
		{
			if (token is JObject)
				return ((JObject)token).Properties ().ToDictionary (p => p.Name, p => Plain (p.Value));
			if (token is JArray)
				return token.Select (Plain).ToList ();
			return ((JValue)token).Value;
		}
	}
}
