/*
 * A runtime MonoBehaviour that hosts a node canvas inside the game view. Start initialises the
 * editor and a fresh user cache, loading the assigned canvas if there is one. Update advances the
 * editor and the FPS counter each frame. OnGUI draws the canvas into a rect with a 200-pixel
 * sidebar to its right, where SideGUI offers canvas creation, scene save and load, recalculation,
 * re-init, handle size and zoom. Layout state such as the canvas rect and popup positions is kept
 * in fields between GUI passes.
 */
using UnityEngine;

using NodeEditorFramework;

namespace NodeEditorFramework.Standard
{
	public class RTNodeEditor : MonoBehaviour 
	{
		public NodeCanvas canvas;
		public NodeEditorUserCache cache = new NodeEditorUserCache();
		public bool screenSize = false;
		public Rect specifiedRootRect = new Rect(0, 0, 1000, 500);
		public Rect specifiedCanvasRect = new Rect(50, 50, 900, 400);

		Rect screenRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }

		private Rect canvasRect;

		string sceneCanvasName = string.Empty;
		Rect loadScenePos, createCanvasPos;

		public void Start()
		{
			NodeEditor.checkInit(false);
			FPSCounter.Create();
			// Replaces the cache created by the field initialiser, so the canvas assigned in the
			// inspector is the one loaded here.
			cache = new NodeEditorUserCache();
			if (canvas != null)
				cache.SetCanvas(canvas);
		}
		
		public void Update()
		{
			NodeEditor.Update();
			FPSCounter.Update();
		}
		
		public void OnGUI()
		{
			cache.AssureCanvas();
			NodeEditor.checkInit(true);
			// If initialisation failed, only this message is drawn for the current pass.
			if (NodeEditor.InitiationError) {
				GUILayout.Label("Initiation failed! Check console for more information!");
				return;
			}
			try 
			{
				GUI.BeginGroup(screenSize? screenRect : specifiedRootRect, NodeEditorGUI.nodeSkin.box);
				NodeEditorGUI.StartNodeGUI();

				canvasRect = screenSize? screenRect : specifiedCanvasRect;
				// Reserves 200 pixels on the right for the sidebar, so the default 900-wide canvas
				// rect draws the canvas 700 wide. The sidebar is then placed at the canvas's x
				// plus the width held in the editor state.
				canvasRect.width -= 200;
				cache.editorState.canvasRect = canvasRect;
				NodeEditor.DrawCanvas(cache.nodeCanvas, cache.editorState);
				
				// After drawing the Canvas and handling all interface interaction, draw the sidebar:
				GUILayout.BeginArea(new Rect(canvasRect.x + cache.editorState.canvasRect.width, cache.editorState.canvasRect.y, 200, cache.editorState.canvasRect.height), NodeEditorGUI.nodeSkin.box);
				SideGUI();
				GUILayout.EndArea();
				
				NodeEditorGUI.EndNodeGUI();
				GUI.EndGroup();
			}
			catch (UnityException ex) 
			{
				// Only a UnityException is caught. The cache switches to a new empty canvas and
				// the editor is re-initialised, so the next pass can draw again.
				cache.NewNodeCanvas();
				NodeEditor.ReInit(true);
				Debug.LogError("Unloaded Canvas due to exception in Draw!");
				Debug.LogException(ex);
			}
		}
		
		public void SideGUI()
		{
			screenSize = GUILayout.Toggle(screenSize, "Adapt to Screen");
			GUILayout.Label("FPS: " + FPSCounter.currentFPS);

			GUILayout.Label(new GUIContent("Node Editor (" + cache.nodeCanvas.name + ")"), NodeEditorGUI.nodeLabelBold);
			if (GUILayout.Button(new GUIContent("New Canvas", "Loads an Specified Empty CanvasType")))
			{
				Utilities.GenericMenu menu = new Utilities.GenericMenu();
				NodeCanvasManager.FillCanvasTypeMenu(ref menu, cache.NewNodeCanvas);
				menu.Show(createCanvasPos.position, createCanvasPos.width);
			}
			// The popup position is captured only on Repaint, when GetLastRect holds the button's
			// real rect. A menu opened on a later click drops 2 pixels below the button and is
			// inset 2 pixels on each side.
			if (Event.current.type == EventType.Repaint) {
				Rect lastRect = GUILayoutUtility.GetLastRect();
				createCanvasPos = new Rect(lastRect.x + 2, lastRect.yMax + 2, lastRect.width - 4, 0);
			}
			GUILayout.Space(6);

			// Save / Load
			GUILayout.BeginHorizontal();
				sceneCanvasName = GUILayout.TextField(sceneCanvasName, GUILayout.ExpandWidth(true));
				// Saves the canvas under the name typed in the text field.
				if (GUILayout.Button(new GUIContent("Save to Scene", "Saves the Canvas to the Scene"), GUILayout.ExpandWidth(false)))
					cache.SaveSceneNodeCanvas(sceneCanvasName);
			GUILayout.EndHorizontal();
			if (GUILayout.Button(new GUIContent("Load from Scene", "Loads the Canvas from the Scene")))
			{
				NodeEditorFramework.Utilities.GenericMenu menu = new NodeEditorFramework.Utilities.GenericMenu();
				// Each scene save becomes a menu item whose user data is its name, which is passed
				// back to LoadSceneCanvasCallback.
				foreach (string save in NodeEditorSaveManager.GetSceneSaves())
					menu.AddItem(new GUIContent(save), false, LoadSceneCanvasCallback, save);
				menu.Show(loadScenePos.position, loadScenePos.width);
			}
			if (Event.current.type == EventType.Repaint) {
				Rect lastRect = GUILayoutUtility.GetLastRect();
				loadScenePos = new Rect(lastRect.x + 2, lastRect.yMax + 2, lastRect.width - 4, 0);
			}
			GUILayout.Space(6);

			if (GUILayout.Button(new GUIContent("Recalculate All", "Initiates complete recalculate. Usually does not need to be triggered manually.")))
				NodeEditor.RecalculateAll(cache.nodeCanvas);
			if (GUILayout.Button("Force Re-Init"))
				NodeEditor.ReInit(true);

			// The sliders clamp the handle size to between 12 and 20 and the zoom to between 0.6
			// and 2.
			NodeEditorGUI.knobSize = NodeEditorFramework.Utilities.RTEditorGUI.IntSlider(new GUIContent("Handle Size", "The size of the Node Input/Output handles"), NodeEditorGUI.knobSize, 12, 20);
			cache.editorState.zoom = NodeEditorFramework.Utilities.RTEditorGUI.Slider(new GUIContent("Zoom", "Use the Mousewheel. Seriously."), cache.editorState.zoom, 0.6f, 2);
		}
		/// <summary>
		/// Casts the menu's user data back to the save name.
		/// </summary>
		void LoadSceneCanvasCallback(object save) { cache.LoadSceneNodeCanvas((string)save); }
	}
}
