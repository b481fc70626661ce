// Part of the Node Editor Framework replacement: a canvas as JSON. It holds the canvas type and
// name, every node (type, name, rectangle, ports, saved fields) and every connection as
// [output node, output port, input node, input port] indices.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NodeEditorFramework.Utilities;
using UnityEngine;

namespace NodeEditorFramework.IO
{
    public static class JSONImportExport
    {
        private static JsonSerializer CreateSerializer()
        {
            JsonSerializer tSerializer = new JsonSerializer();
            tSerializer.ContractResolver = new FieldsContractResolver();
            tSerializer.ObjectCreationHandling = ObjectCreationHandling.Replace;
            return tSerializer;
        }

        public static string ExportData(NodeCanvas aCanvas)
        {
            JsonSerializer tSerializer = CreateSerializer();
            JArray tNodes = new JArray();
            JArray tConnections = new JArray();
            for (int iNode = 0; iNode < aCanvas.nodes.Count; iNode++)
            {
                Node tNode = aCanvas.nodes[iNode];
                JObject tNodeData = new JObject();
                tNodeData["type"] = tNode.GetType().FullName;
                tNodeData["name"] = tNode.name;
                tNodeData["rect"] = new JArray(tNode.rect.x, tNode.rect.y, tNode.rect.width, tNode.rect.height);
                tNodeData["inputs"] = ExportPorts(tNode.Inputs);
                tNodeData["outputs"] = ExportPorts(tNode.Outputs);
                tNodeData["fields"] = JObject.FromObject(tNode, tSerializer);
                tNodes.Add(tNodeData);
                for (int iOutput = 0; iOutput < tNode.Outputs.Count; iOutput++)
                {
                    foreach (NodeInput tInput in tNode.Outputs[iOutput].connections)
                    {
                        tConnections.Add(new JArray(iNode, iOutput, aCanvas.nodes.IndexOf(tInput.body), tInput.body.Inputs.IndexOf(tInput)));
                    }
                }
            }
            JObject tData = new JObject();
            tData["canvasType"] = aCanvas.GetType().FullName;
            tData["name"] = aCanvas.name;
            tData["nodes"] = tNodes;
            tData["connections"] = tConnections;
            return tData.ToString(Formatting.None);
        }

        private static JArray ExportPorts<T>(List<T> aPorts) where T : NodeKnob
        {
            JArray tPorts = new JArray();
            foreach (T tPort in aPorts)
            {
                tPorts.Add(new JObject(new JProperty("name", tPort.name), new JProperty("type", tPort.typeID), new JProperty("side", (int)tPort.side)));
            }
            return tPorts;
        }

        /// <summary>
        /// As the engine's serializer does, a saved field of a [Serializable] class that the data
        /// leave null gets a new instance (an editor popup the data do not hold, for example).
        /// </summary>
        private static void FillSerializableFields(JsonSerializer aSerializer, Node aNode)
        {
            foreach (JsonProperty tProperty in ((JsonObjectContract)aSerializer.ContractResolver.ResolveContract(aNode.GetType())).Properties)
            {
                Type tType = tProperty.PropertyType;
                if (tType.IsClass && tType.IsSerializable && tType.GetConstructor(Type.EmptyTypes) != null && tProperty.ValueProvider.GetValue(aNode) == null)
                {
                    tProperty.ValueProvider.SetValue(aNode, Activator.CreateInstance(tType));
                }
            }
        }

        public static NodeCanvas ImportData(string aJson)
        {
            JsonSerializer tSerializer = CreateSerializer();
            JObject tData = JObject.Parse(aJson);
            NodeCanvas tCanvas = (NodeCanvas)ScriptableObject.CreateInstance(ReflectionUtility.FindType((string)tData["canvasType"]));
            tCanvas.name = (string)tData["name"];
            foreach (JObject tNodeData in tData["nodes"])
            {
                Node tNode = (Node)ScriptableObject.CreateInstance(ReflectionUtility.FindType((string)tNodeData["type"]));
                tNode.name = (string)tNodeData["name"];
                JArray tRect = (JArray)tNodeData["rect"];
                tNode.rect = new Rect((float)tRect[0], (float)tRect[1], (float)tRect[2], (float)tRect[3]);
                foreach (JObject tPort in tNodeData["inputs"])
                {
                    tNode.CreateInput((string)tPort["name"], (string)tPort["type"], (NodeSide)(int)tPort["side"]);
                }
                foreach (JObject tPort in tNodeData["outputs"])
                {
                    tNode.CreateOutput((string)tPort["name"], (string)tPort["type"], (NodeSide)(int)tPort["side"]);
                }
                using (JsonReader tReader = tNodeData["fields"].CreateReader())
                {
                    tSerializer.Populate(tReader, tNode);
                }
                FillSerializableFields(tSerializer, tNode);
                tCanvas.AddNode(tNode);
            }
            foreach (JArray tConnection in tData["connections"])
            {
                Node tOutputNode = tCanvas.nodes[(int)tConnection[0]];
                Node tInputNode = tCanvas.nodes[(int)tConnection[2]];
                tOutputNode.Outputs[(int)tConnection[1]].ApplyConnection(tInputNode.Inputs[(int)tConnection[3]]);
            }
            return tCanvas;
        }
    }
}
