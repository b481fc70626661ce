using System;
using LorvaTor.TutorialModule;

/// <summary>
/// The scripted tutorial of one game version: its steps and how far the player is.
/// </summary>
[Serializable]
public class Tutorial
{
    public EGameVersion GameVersion;

    public int CurrentStepIndex
    {
        get;
        private set;
    }

    public TutorialStep CurrentStep
    {
        get;
        private set;
    }

    public TutorialStep NextStep
    {
        get;
        private set;
    }

    public bool TutorialIsOngoing
    {
        get;
        private set;
    }
}
