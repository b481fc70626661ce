using System;
using UnityEngine;

/// <summary>
/// Plays the sound effects. The host has no audio output, so a sound is only logged, and the
/// end callback runs at once.
/// </summary>
public class SoundManager : MonoSingleton<SoundManager>
{
    public ESFXs LastSound { get; private set; }

    public void PlaySound(ESFXs aSound, Action aOnEnd = null)
    {
        LastSound = aSound;
        if (ApplicationManager.useDebugLog && MonoSingleton<ApplicationManager>.Instance.Configuration.UseDebugLogDeep)
        {
            Debug.Log("SoundManager::PlaySound " + aSound);
        }
        if (aOnEnd != null)
        {
            aOnEnd();
        }
    }
}
