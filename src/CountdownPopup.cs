/*
 * A popup screen that stores a config struct given through SetInfos, plays a sound on each number
 * event from its animation, and runs the stored closure callback when the timer completes; until
 * SetInfos runs, the default struct holds a null callback and completion does nothing.
 */
using System;
using allalor.screenmanager;
using UnityEngine;

// ==============================================================	
public class CountdownPopup : BaseScreen
{
    public struct SCountdownPopupConfig
    {
        public Action mClosureCallback;
    }

    private SCountdownPopupConfig mScreenInfos;
	 
    // ------------------------------------------------------
    public override void SetInfos(object aInfos)
    {
        // Unboxes the struct, so any other object type throws instead of being ignored.
        mScreenInfos = (SCountdownPopupConfig)aInfos;
    }

    // ------------------------------------------------------
    public void OnTimerCompleted()
    {
        if (mScreenInfos.mClosureCallback != null)
        {
            mScreenInfos.mClosureCallback();
        }
    }

    // ------------------------------------------------------
    public void OnNumberDisplay(object aAnimEvent)
    {
		// Event values 3, 2 and 1 play the meeple sound and any other value plays the validation
		// sound; either is skipped while the game is loading.
		if (((AnimationEvent) aAnimEvent).intParameter == 3 || ((AnimationEvent) aAnimEvent).intParameter == 2 || ((AnimationEvent) aAnimEvent).intParameter == 1)
		{
			if (SoundManager.IsInstantiated && !GameManager.Instance.GameInfo.CarcGameState.IsLoading)
			{
				SoundManager.Instance.PlaySound(ESFXs.MeeplePlaced);
			}
		}
		else
		{
			if (SoundManager.IsInstantiated && !GameManager.Instance.GameInfo.CarcGameState.IsLoading)
			{
				SoundManager.Instance.PlaySound(ESFXs.Validation);
			}
		}
    }
}
