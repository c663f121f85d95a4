/*
 * Turns an Item18Container into a Base64 string of UTF-8 JSON and back. Full type names are
 * written so the type-keyed entry dictionary and each entry's concrete class survive the round
 * trip. A custom contract resolver adds the non-public EntryContainer and SourceEnabled
 * properties, which default serialization would skip, and a binder limits which named types may be
 * created while reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Selnotix.Domain.Item18;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Selnotix.Domain.Item18
{
    public class Item18Serializer
    {
        /// <summary>
        /// Shared by both directions, so the type names and extra private members written by
        /// Serialize line up with what Deserialize expects.
        /// </summary>
        private static JsonSerializerSettings settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All,
            Formatting = Formatting.None,
            ContractResolver = new SpecificPrivateFieldContractResolver(),
            SerializationBinder = new Item18SerializationBinder()
        };
        private class SpecificPrivateFieldContractResolver : DefaultContractResolver
        {
            /// <summary>
            /// Looks up the two named non-public properties on each contracted type; types that
            /// lack them keep the default property list.
            /// </summary>
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                var allProperties = base.CreateProperties(type, memberSerialization);

                AddPrivateProperty(allProperties, type, memberSerialization, "EntryContainer");
                AddPrivateProperty(allProperties, type, memberSerialization, "SourceEnabled");

                return allProperties;
            }

            private void AddPrivateProperty(IList<JsonProperty> allProperties, Type type,
                MemberSerialization memberSerialization, string propertyName)
            {
                var propertyInfo = type.GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance);
                if (propertyInfo != null)
                {
                    var property = CreateProperty(propertyInfo, memberSerialization);
                    // Forces reading and writing for these properties, since members outside the
                    // default selection would otherwise not take part.
                    property.Writable = true;
                    property.Readable = true;
                    // Keeps the declared name so the JSON key matches the property name exactly.
                    property.PropertyName = propertyInfo.Name;
                    allProperties.Add(property);
                }
            }
        }

        private class Item18SerializationBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                    throw new JsonSerializationException($"Type '{typeName}' is not allowed.");
                return type;
            }

            /// <summary>
            /// Allows primitives, enums, string, DateTime, Type, arrays of allowed types, types
            /// from the Item18 assembly, and System.Collections.Generic generics whose type
            /// arguments pass the same test. Dictionary&lt;Type, List&lt;Item18Entry&gt;&gt;
            /// passes, but a type from any other assembly makes BindToType throw.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                // A null type is rejected as well.
                if (type == null)
                    return false;
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(Type))
                    return true;
                if (type.Assembly == typeof(Item18Container).Assembly)
                    return !type.IsGenericType || type.GetGenericArguments().All(IsAllowed);
                if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
                    return type.GetGenericArguments().All(IsAllowed);
                return false;
            }
        }

        public static string Serialize(Item18Container item18Container)
        {
            var json = JsonConvert.SerializeObject(item18Container, settings);
            var bytes = Encoding.UTF8.GetBytes(json);
            // Base64 turns the UTF-8 bytes into plain ASCII text.
            return Convert.ToBase64String(bytes);
        }

        public static Item18Container Deserialize(string data)
        {
            // Invalid Base64 makes Convert.FromBase64String throw FormatException before any JSON
            // is read.
            var bytes = Convert.FromBase64String(data);
            var json = Encoding.UTF8.GetString(bytes);
            var container = JsonConvert.DeserializeObject<Item18Container>(json, settings);
            return container;
        }
    }
}
