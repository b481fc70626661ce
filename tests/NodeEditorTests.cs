using System.Linq;
using Newtonsoft.Json.Linq;
using NodeEditorFramework;
using NodeEditorFramework.IO;
using NodeEditorFramework.Standard;
using UnityEngine;
using Xunit;

// The runtime editor of the AI graphs on the canvas of an AI level.
public class NodeEditorTests : ProgramTest
{
    public NodeEditorTests()
        : base(true)
    {
    }

    // The canvas as saved, less what the editor's drawing sets (node sizes, popup states).
    private static JObject Graph(NodeCanvas aCanvas)
    {
        JObject tData = JObject.Parse(JSONImportExport.ExportData(aCanvas));
        foreach (JObject tNode in tData["nodes"])
        {
            tNode.Remove("rect");
            foreach (JProperty tField in ((JObject)tNode["fields"]).Properties().Where(p => p.Name.Contains("Popup")).ToList())
            {
                tField.Remove();
            }
        }
        return tData;
    }

    /// <summary>
    /// Through the editor's own controls: a node added from the canvas's context menu, the canvas
    /// saved under a name typed in, a new canvas, and the saved one loaded back from its menu.
    /// </summary>
    [Fact]
    public void TheEditorSceneDrawsALevelCanvasAddsANodeAndSavesAndLoadsIt()
    {
        Program.Main(new[] { Program.AI_GRAPH_EDITOR_SCENE, "2" });
        RTNodeEditor tEditor = Object.FindObjectOfType<RTNodeEditor>();
        NodeCanvas tCanvas = tEditor.cache.nodeCanvas;
        JObject tLevel = Graph(JSONImportExport.ImportData(Resources.Load<TextAsset>(Program.AI_GRAPH_EDITOR_CANVAS).text));
        Assert.Equal(tLevel.ToString(), Graph(tCanvas).ToString());
        // Each node but the start node sizes itself in its NodeGUI, every frame.
        tCanvas.nodes.ForEach(n => n.rect = new Rect(n.rect.x, n.rect.y, 250, 150));
        Host.Run(1);
        Assert.All(tCanvas.nodes.Where(n => !(n is AIStartNode)), n => Assert.NotEqual(250f, n.rect.width));

        Host.ContextClickGUI();
        Host.Run(1);
        Host.ClickGUI("Add AI/Fuzzy Node");
        Host.TypeGUI("", "Mine");
        Host.ClickGUI("Save to Scene");
        Host.ClickGUI("New Canvas");
        Host.Run(1);
        Host.ClickGUI("AICanvas");
        Host.Run(1);
        Assert.Empty(tEditor.cache.nodeCanvas.nodes);
        Host.ClickGUI("Load from Scene");
        Host.Run(1);
        Host.ClickGUI("Mine");
        Host.Run(1);

        NodeCanvas tSaved = tEditor.cache.nodeCanvas;
        Assert.NotSame(tCanvas, tSaved);
        Assert.IsType<AIFuzzyNode>(tSaved.nodes.Last());
        JObject tGraph = Graph(tSaved);
        ((JArray)tGraph["nodes"]).Last.Remove();
        Assert.Equal(tLevel.ToString(), tGraph.ToString());
        AssertNoException();
    }
}
