/*
 * Serializable container for a list of AI canvases, initialised empty so it is never null.
 */
using System.Collections.Generic;
using UnityEngine;
using NodeEditorFramework;
using NodeEditorFramework.IO;
using System.Xml.Serialization;


[System.Serializable]
public class AiCanvasData
{
    public List<AICanvas> AiCanvas = new List<AICanvas>();
}
