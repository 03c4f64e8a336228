// Stand-in for Unity's Resources and prefabs. A prefab is a JSON file, Resources/<path>.json next to
// the program: keys are component classes with their serialized fields (a reference field gets a
// new child object, or the component of that type within it, or a new asset; an array field a
// count of them or a list of specs; a value is set as it is), plus optional "name", "tag",
// "children" and "active" (false places the object inactive). Instantiate builds a fresh copy into
// the scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>The prefab at Resources/path, or null where there is none.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) return null;
			JsonElement spec = JsonDocument.Parse(File.ReadAllText(file)).RootElement;
			GameObject prefab = new GameObject(Prefab.Text(spec, "name") ?? Path.GetFileName(path), false);
			prefab.spec = spec;
			return prefab;
		}
	}

	static class Prefab
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static GameObject Instantiate(JsonElement spec, string name)
		{
			GameObject root = Build(spec, name, null);
			root.name = name;
			foreach (GameObject g in Engine.Subtree(root).ToList())
				foreach (Component c in g.components.ToList())
					if (g.activeInHierarchy) Engine.Wake(c);
			return root;
		}

		static GameObject Build(JsonElement spec, string name, Transform parent)
		{
			GameObject go = new GameObject(Text(spec, "name") ?? name);
			go.spec = spec;
			if (parent != null) go.transform.SetParentRaw(parent);
			go.tag = Text(spec, "tag") ?? go.tag;
			if (spec.ValueKind != JsonValueKind.Object) return go;
			foreach (JsonProperty p in spec.EnumerateObject())
			{
				if (p.Name == "name" || p.Name == "tag" || p.Name == "children" || p.Name == "active") continue;
				Type type = FindType(p.Name);
				Component c = go.GetComponent(type) ?? go.AddRaw(type);
				foreach (JsonProperty f in p.Value.EnumerateObject()) Set(c, f.Name, f.Value);
			}
			if (spec.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement child in children.EnumerateArray()) Build(child, "GameObject", go.transform);
			if (spec.TryGetProperty("active", out JsonElement active)) go.SetActive(active.GetBoolean());
			return go;
		}

		internal static string Text(JsonElement spec, string key)
		{
			return spec.ValueKind == JsonValueKind.Object && spec.TryGetProperty(key, out JsonElement v) ? v.GetString() : null;
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return types[name] = t;
			throw new InvalidDataException("prefab names an unknown component: " + name);
		}

		static void Set(Component c, string member, JsonElement value)
		{
			FieldInfo field = null;
			PropertyInfo prop = null;
			for (Type t = c.GetType(); t != null && field == null && prop == null; t = t.BaseType)
			{
				field = t.GetField(member, Members | BindingFlags.DeclaredOnly);
				prop = field == null ? t.GetProperty(member, Members | BindingFlags.DeclaredOnly) : null;
			}
			if (field == null && prop == null) throw new InvalidDataException(c.GetType().Name + " has no field " + member);
			Type type = field != null ? field.FieldType : prop.PropertyType;
			object v = Value(type, member, value, c.transform);
			if (field != null) field.SetValue(c, v);
			else prop.SetValue(c, v);
		}

		static object Value(Type type, string name, JsonElement value, Transform owner)
		{
			if (value.ValueKind == JsonValueKind.Null) return null;
			if (type.IsArray)
			{
				Type e = type.GetElementType();
				List<JsonElement> specs = value.ValueKind == JsonValueKind.Number
					? Enumerable.Repeat(default(JsonElement), value.GetInt32()).ToList() : value.EnumerateArray().ToList();
				Array array = Array.CreateInstance(e, specs.Count);
				for (int i = 0; i < specs.Count; i++) array.SetValue(Value(e, name + i, specs[i], owner), i);
				return array;
			}
			if (type == typeof(GameObject)) return Build(value, name, owner);
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject child = Build(value, name, owner);
				return Engine.Subtree(child).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null) ?? child.AddRaw(type);
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				Object asset = (Object)Activator.CreateInstance(type);
				asset.name = Text(value, "name") ?? name;
				return asset;
			}
			if (type.IsEnum) return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt32());
			return JsonSerializer.Deserialize(value.GetRawText(), type);
		}
	}
}
