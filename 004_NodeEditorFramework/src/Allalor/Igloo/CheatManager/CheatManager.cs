using System.Collections.Generic;
using System.Reflection;

namespace Allalor.Igloo.CheatManager
{
    /// <summary>
    /// The developers' cheat panel, listing the static methods marked with CheatAttribute by
    /// category, order and name. A cheat runs with its default values, the values given replacing
    /// the first of them.
    /// </summary>
    public class CheatManager : MonoSingleton<CheatManager>
    {
        List<KeyValuePair<CheatAttribute, MethodInfo>> m_Cheats = new List<KeyValuePair<CheatAttribute, MethodInfo>>();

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
