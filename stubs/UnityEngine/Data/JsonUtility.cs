// Stand-in for UnityEngine.JsonUtility over Newtonsoft.Json, with the engine's rules: public and
// [SerializeField] fields only (base classes too), no properties, no dictionaries, nested serializable
// classes, lists, arrays, enums as numbers; null strings/lists/classes written as ""/[]/{...};
// object references written as {"instanceID":n} and not read back.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine.DataLoading;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new EngineContractResolver(),
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            FloatParseHandling = FloatParseHandling.Double,
            DateParseHandling = DateParseHandling.None,
            Culture = CultureInfo.InvariantCulture
        };

        [ThreadStatic]
        private static bool writing;

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            var serializer = JsonSerializer.Create(settings);
            writing = true;
            try
            {
                using var text = new StringWriter(CultureInfo.InvariantCulture);
                using var writer = new JsonTextWriter(text) { Formatting = prettyPrint ? Formatting.Indented : Formatting.None, Indentation = 4 };
                serializer.Serialize(writer, obj, obj.GetType());
                return text.ToString();
            }
            finally
            {
                writing = false;
            }
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException($"Cannot deserialize JSON to new instances of type '{type.Name}.'");
            }
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            if (string.IsNullOrWhiteSpace(json))
            {
                throw new ArgumentException("JSON parse error: The document is empty.");
            }
            var serializer = JsonSerializer.Create(settings);
            object target = type.IsValueType ? Activator.CreateInstance(type) : New(type);
            try
            {
                serializer.Populate(new JsonTextReader(new StringReader(json)), target);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
            return target;
        }

        // Writes only the fields present in the json (also on MonoBehaviour and ScriptableObject instances).
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null)
            {
                throw new ArgumentNullException(nameof(objectToOverwrite));
            }
            if (string.IsNullOrWhiteSpace(json))
            {
                return;
            }
            try
            {
                JsonSerializer.Create(settings).Populate(new JsonTextReader(new StringReader(json)), objectToOverwrite);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        internal static object New(Type type)
        {
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }

        private sealed class EngineContractResolver : DefaultContractResolver
        {
            protected override JsonContract CreateContract(Type objectType)
            {
                // Serializable classes and structs are field objects, even when they are enumerable.
                if (!objectType.IsPrimitive && !objectType.IsEnum && objectType != typeof(string) && !objectType.IsArray
                    && !(objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
                    && !(objectType.Namespace ?? "").StartsWith("System", StringComparison.Ordinal))
                {
                    return CreateObjectContract(objectType);
                }
                return base.CreateContract(objectType);
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (!objectType.IsValueType && contract.DefaultCreator == null)
                {
                    contract.DefaultCreator = () => New(objectType);
                }
                contract.OverrideCreator = null;
                contract.CreatorParameters.Clear();
                return contract;
            }

            protected override System.Collections.Generic.List<MemberInfo> GetSerializableMembers(Type objectType) =>
                Serialization.Fields(objectType).Where(f => Serialization.IsSerializableType(f.FieldType)).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                var field = (FieldInfo)member;
                var type = field.FieldType;
                property.PropertyName = field.Name;
                property.Readable = true;
                property.Writable = true;
                property.Ignored = false;
                property.ShouldSerialize = null;
                property.ValueProvider = new FieldValueProvider(field);
                if (typeof(Object).IsAssignableFrom(type))
                {
                    property.Converter = ObjectReferenceConverter.Instance;
                }
                else if (type.IsArray || typeof(IList).IsAssignableFrom(type))
                {
                    property.ObjectCreationHandling = ObjectCreationHandling.Replace;
                    var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    if (typeof(Object).IsAssignableFrom(element))
                    {
                        property.ItemConverter = ObjectReferenceConverter.Instance;
                    }
                }
                return property;
            }
        }

        // Reads and writes a field directly; when writing, null strings, lists, arrays and serializable classes
        // are written as the engine writes them (empty values), so what comes back is never null.
        private sealed class FieldValueProvider : IValueProvider
        {
            private readonly FieldInfo field;

            public FieldValueProvider(FieldInfo field) => this.field = field;

            public void SetValue(object target, object value) => field.SetValue(target, value);

            public object GetValue(object target)
            {
                var value = field.GetValue(target);
                if (value != null || !writing)
                {
                    return value;
                }
                var type = field.FieldType;
                if (type == typeof(string))
                {
                    return "";
                }
                if (type.IsArray)
                {
                    return Array.CreateInstance(type.GetElementType(), 0);
                }
                if (typeof(Object).IsAssignableFrom(type))
                {
                    return null;
                }
                return New(type);
            }
        }

        private sealed class ObjectReferenceConverter : JsonConverter
        {
            public static readonly ObjectReferenceConverter Instance = new ObjectReferenceConverter();

            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("instanceID");
                writer.WriteValue(value is Object o && o != null ? o.GetInstanceID() : 0);
                writer.WriteEndObject();
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                reader.Skip();
                return existingValue;
            }
        }
    }
}
