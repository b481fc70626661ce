namespace Allalor.Igloo.CheatManager
{
    /// <summary>
    /// The developers' cheat panel, listing the methods marked with CheatAttribute.
    /// </summary>
    public class CheatManager : MonoSingleton<CheatManager>
    {
        public bool CheatsVisible { get; private set; }

        public void HideCheats()
        {
            CheatsVisible = false;
        }
    }
}
