using System.IO;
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

    [Fact]
    public void EditorDrawsAndSavesALevelCanvas()
    {
        string tPath = Path.Combine(Resources.RootFolder, "AICanvas", "Level3_0.json");
        RTNodeEditor tEditor = new GameObject("Editor").AddComponent<RTNodeEditor>();
        tEditor.canvas = NodeEditorSaveManager.LoadNodeCanvas(tPath);
        Host.Run(1);
        NodeCanvas tCanvas = tEditor.cache.nodeCanvas;
        Assert.Same(tEditor.canvas, tCanvas);
        // Each node but the start node sizes itself in its NodeGUI, every frame.
        Assert.All(tCanvas.nodes.Where(n => !(n is AIStartNode)), n => Assert.NotEqual(250f, n.rect.width));
        tCanvas.nodes.ForEach(n => n.rect = new Rect(n.rect.x, n.rect.y, 250, 150));
        AIFuzzyNode tFuzzy = tCanvas.nodes.OfType<AIFuzzyNode>().First();
        tFuzzy.weight = 2.5f;
        tFuzzy.LowRule = EAIFuzzyRuleType.VeryDesirable;
        Host.Run(2);
        Assert.All(tCanvas.nodes.Where(n => !(n is AIStartNode)), n => Assert.NotEqual(250f, n.rect.width));

        tEditor.cache.SaveSceneNodeCanvas("Level3");
        tEditor.cache.LoadSceneNodeCanvas("Level3");
        NodeCanvas tSaved = tEditor.cache.nodeCanvas;
        Assert.NotSame(tCanvas, tSaved);
        AIFuzzyNode tSavedFuzzy = (AIFuzzyNode)tSaved.nodes[tCanvas.nodes.IndexOf(tFuzzy)];
        Assert.Equal(2.5f, tSavedFuzzy.weight);
        Assert.Equal(EAIFuzzyRuleType.VeryDesirable, tSavedFuzzy.LowRule);
        NodeCanvas tLevel = NodeEditorSaveManager.LoadNodeCanvas(tPath);
        AIFuzzyNode tLevelFuzzy = (AIFuzzyNode)tLevel.nodes[tCanvas.nodes.IndexOf(tFuzzy)];
        tSavedFuzzy.weight = tLevelFuzzy.weight;
        tSavedFuzzy.LowRule = tLevelFuzzy.LowRule;
        Assert.Equal(Graph(tLevel).ToString(), Graph(tSaved).ToString());
        Host.Run(1);
        AssertNoException();
    }
}
