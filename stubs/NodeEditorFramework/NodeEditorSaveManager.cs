// Replacement for the Node Editor Framework's NodeEditorSaveManager: saves and loads canvases,
// to files (JSON, see IO/JSONImportExport) and as named scene saves kept for the program's run.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NodeEditorFramework.IO;

namespace NodeEditorFramework
{
    public static class NodeEditorSaveManager
    {
        private static readonly Dictionary<string, string> s_SceneSaves = new Dictionary<string, string>();

        public static string[] GetSceneSaves()
        {
            return s_SceneSaves.Keys.ToArray();
        }

        public static void SaveSceneNodeCanvas(string aSaveName, NodeCanvas aCanvas)
        {
            s_SceneSaves[aSaveName] = JSONImportExport.ExportData(aCanvas);
        }

        /// <summary>A new copy of the canvas saved under aSaveName, or null when there is none.</summary>
        public static NodeCanvas LoadSceneNodeCanvas(string aSaveName)
        {
            string tData;
            return s_SceneSaves.TryGetValue(aSaveName, out tData) ? JSONImportExport.ImportData(tData) : null;
        }

        public static void SaveNodeCanvas(string aPath, NodeCanvas aCanvas)
        {
            File.WriteAllText(aPath, JSONImportExport.ExportData(aCanvas));
        }

        public static NodeCanvas LoadNodeCanvas(string aPath)
        {
            return JSONImportExport.ImportData(File.ReadAllText(aPath));
        }
    }
}
