// Stand-in for LitJson, built on System.Text.Json: JsonMapper.ToObject gives JsonData, read by index
// (arrays, and objects by the position of their properties), by name, Count and casts.
using System.Linq;
using System.Text.Json;

namespace LitJson
{
	public class JsonData
	{
		readonly JsonElement element;

		internal JsonData (JsonElement element)
		{
			this.element = element;
		}

		public JsonData this [int index] => new JsonData (element.ValueKind == JsonValueKind.Array ? element [index] : element.EnumerateObject ().ElementAt (index).Value);

		public JsonData this [string name] => new JsonData (element.GetProperty (name));

		public int Count => element.ValueKind == JsonValueKind.Array ? element.GetArrayLength () : element.EnumerateObject ().Count ();

		public static explicit operator int (JsonData data) => data.element.GetInt32 ();

		public static explicit operator string (JsonData data) => data.element.GetString ();
	}

	public static class JsonMapper
	{
		public static JsonData ToObject (string json) => new JsonData (JsonDocument.Parse (json).RootElement);
	}
}
