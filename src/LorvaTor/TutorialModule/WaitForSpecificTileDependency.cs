/*
 * Satisfied once the HUD's current UI tile is an instance of the named prefab. Verify performs the
 * check, and once true the flag stays true until Initialize clears it.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
    [System.Serializable]
    public class WaitForSpecificTileDependency : TutorialDependency
    {
        public string TileName;

        protected override void Initialize()
        {
            mIsSatisfied = false;
        }
        
        public override bool Verify()
        {
            // Unity names instantiated copies with a "(Clone)" suffix, so TileName must be the
            // prefab's name.
            if(GameManager.Instance.Game.HUD.GetUITile().name==TileName+"(Clone)")
            {
                mIsSatisfied = true;
            }
            return mIsSatisfied;
        }
        
        public override void Cease()
        {
        }
    }
}
