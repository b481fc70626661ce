// Part of the Node Editor Framework replacement: which fields of a node are saved, as the engine's
// serializer chooses them (public or [SerializeField] fields, not [NonSerialized], no engine
// object references, no delegates; every field of an engine value type such as Vector2 or Rect).
// The framework's own Node fields (rect, ports, canvas) are written separately.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

namespace NodeEditorFramework.IO
{
    internal class FieldsContractResolver : DefaultContractResolver
    {
        protected override IList<JsonProperty> CreateProperties(Type aType, MemberSerialization aMemberSerialization)
        {
            List<JsonProperty> tProperties = new List<JsonProperty>();
            bool tEngineValue = aType.IsValueType && aType.Namespace == "UnityEngine";
            for (Type tType = aType; tType != null && tType != typeof(Node) && tType != typeof(object) && tType != typeof(ValueType); tType = tType.BaseType)
            {
                foreach (FieldInfo tField in tType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool tSaved = tEngineValue || ((tField.IsPublic || tField.IsDefined(typeof(SerializeField), true)) && !tField.IsNotSerialized && !tField.IsInitOnly);
                    if (!tSaved || typeof(UnityEngine.Object).IsAssignableFrom(tField.FieldType) || typeof(Delegate).IsAssignableFrom(tField.FieldType))
                    {
                        continue;
                    }
                    // An engine value type's auto-property (Rect.x) is saved under the property's name.
                    MemberInfo tMember = tField;
                    if (tField.Name.StartsWith("<"))
                    {
                        tMember = tType.GetProperty(tField.Name.Substring(1, tField.Name.IndexOf('>') - 1));
                    }
                    JsonProperty tProperty = CreateProperty(tMember, aMemberSerialization);
                    tProperty.Readable = true;
                    tProperty.Writable = true;
                    tProperties.Add(tProperty);
                }
            }
            return tProperties;
        }
    }
}
