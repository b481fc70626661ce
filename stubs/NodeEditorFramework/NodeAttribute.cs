// Replacement for the Node Editor Framework's NodeAttribute: marks a node class and gives the
// path under which the editor offers it. The third to fifth arguments are named from their uses
// (the start node passes true; a variable node lists the canvas types it belongs to).
using System;

namespace NodeEditorFramework
{
    [AttributeUsage(AttributeTargets.Class)]
    public class NodeAttribute : Attribute
    {
        public bool hide;
        public string contextText;
        public bool unique;
        public Type[] excludedCanvasTypes;
        public Type[] limitToCanvasTypes;

        public NodeAttribute(bool aHide, string aContextText, bool aUnique = false, Type[] aExcludedCanvasTypes = null, Type[] aLimitToCanvasTypes = null)
        {
            hide = aHide;
            contextText = aContextText;
            unique = aUnique;
            excludedCanvasTypes = aExcludedCanvasTypes;
            limitToCanvasTypes = aLimitToCanvasTypes;
        }
    }
}
