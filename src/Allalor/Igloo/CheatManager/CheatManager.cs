using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Allalor.Igloo.CheatManager
{
    /// <summary>
    /// The developers' cheat panel, listing the static methods marked with CheatAttribute by
    /// category, order and name. A cheat runs with its default values, the values given replacing
    /// the first of them. The back quote key shows and hides the list.
    /// </summary>
    public class CheatManager : MonoSingleton<CheatManager>
    {
        public const KeyCode CHEATS_KEY = KeyCode.BackQuote;

        List<KeyValuePair<CheatAttribute, MethodInfo>> m_Cheats = new List<KeyValuePair<CheatAttribute, MethodInfo>>();
        // The values shown in each cheat's fields, its defaults at first.
        List<string[]> m_Values;

        public bool CheatsVisible { get; private set; }

        public List<CheatAttribute> Cheats
        {
            get { return m_Cheats.ConvertAll(c => c.Key); }
        }

        protected override void Init()
        {
            foreach (System.Type tType in Assembly.GetExecutingAssembly().GetTypes())
            {
                foreach (MethodInfo tMethod in tType.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                {
                    CheatAttribute tCheat = tMethod.GetCustomAttribute<CheatAttribute>();
                    if (tCheat != null)
                    {
                        m_Cheats.Add(new KeyValuePair<CheatAttribute, MethodInfo>(tCheat, tMethod));
                    }
                }
            }
            m_Cheats.Sort((a, b) => a.Key.Category != b.Key.Category ? string.CompareOrdinal(a.Key.Category, b.Key.Category)
                : a.Key.Order != b.Key.Order ? a.Key.Order - b.Key.Order : string.CompareOrdinal(a.Key.Name, b.Key.Name));
            m_Values = m_Cheats.ConvertAll(c => Array.ConvertAll(c.Key.DefaultValues ?? new object[0], v => v.ToString()));
        }

        void Update()
        {
            if (Input.GetKeyDown(CHEATS_KEY))
            {
                CheatsVisible = !CheatsVisible;
            }
        }

        /// <summary>
        /// While the list is shown: each category's name, and for each of its cheats a field per
        /// value under the parameter's name and the cheat's button, which runs it with those values.
        /// </summary>
        void OnGUI()
        {
            if (!CheatsVisible)
            {
                return;
            }
            string tCategory = null;
            for (int i = 0; i < m_Cheats.Count; i++)
            {
                CheatAttribute tCheat = m_Cheats[i].Key;
                if (tCheat.Category != tCategory)
                {
                    tCategory = tCheat.Category;
                    GUILayout.Label(tCategory);
                }
                ParameterInfo[] tParameters = m_Cheats[i].Value.GetParameters();
                string[] tValues = m_Values[i];
                for (int v = 0; v < tValues.Length; v++)
                {
                    GUILayout.Label(tParameters[v].Name);
                    tValues[v] = GUILayout.TextField(tValues[v]);
                }
                if (GUILayout.Button(tCheat.Name))
                {
                    RunCheat(tCheat.Category, tCheat.Name, Array.ConvertAll(tParameters, p => Convert.ChangeType(tValues[p.Position], p.ParameterType)));
                }
            }
        }

        public void ShowCheats()
        {
            CheatsVisible = true;
        }

        public void RunCheat(string aCategory, string aName, params object[] aValues)
        {
            KeyValuePair<CheatAttribute, MethodInfo> tCheat = m_Cheats.Find(c => c.Key.Category == aCategory && c.Key.Name == aName);
            object[] tArgs = tCheat.Key.DefaultValues == null ? new object[0] : (object[])tCheat.Key.DefaultValues.Clone();
            aValues.CopyTo(tArgs, 0);
            tCheat.Value.Invoke(null, tArgs);
            if (tCheat.Key.CloseAfterUse)
            {
                HideCheats();
            }
        }

        public void HideCheats()
        {
            CheatsVisible = false;
        }
    }
}
