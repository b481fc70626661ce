using UnityEngine;

namespace allalor.screenmanager
{
    /// <summary>
    /// The state of an automated game run (unit test): whether one runs and how it shows the game.
    /// </summary>
    public class UnitTestManager : MonoSingleton<UnitTestManager>
    {
        public bool UnitTestStarted;
        public bool DisplayField;
        public bool UseBirdView;
        public bool SkipResult;

        /// <summary>Stops the running test at once, without waiting for the game to end.</summary>
        public void UnitTest_DirtyStop()
        {
            Debug.Log("UnitTestManager::UnitTest_DirtyStop");
            UnitTestStarted = false;
        }
    }
}
