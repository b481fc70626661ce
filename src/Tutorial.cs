using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LorvaTor.TutorialModule;
using UnityEngine;

/// <summary>
/// The scripted tutorial of one game version: its deck, its steps and how far the player is.
/// </summary>
[Serializable]
public class Tutorial
{
    public const string TUTORIALS_PATH = "Tutorials/";

    public EGameVersion GameVersion;
    // Tile names in the order they are drawn.
    [NonSerialized]
    public List<string> Deck = new List<string>();
    [NonSerialized]
    public List<TutorialStep> Steps = new List<TutorialStep>();

    bool m_StepBegun;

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

    /// <summary>
    /// Reads Resources/Tutorials/{GameVersion}: the "deck" line, then a step a line: its text key
    /// (- for none), then TutorialStep fields (a name sets a flag, name=value a value; a position is
    /// x,y from the start tile) and dependencies (a TutorialDependency class without its suffix;
    /// name=value sets its setting).
    /// </summary>
    public void Load()
    {
        Deck.Clear();
        Steps.Clear();
        foreach (string tLine in Resources.Load<TextAsset>(TUTORIALS_PATH + GameVersion).text.Split('\n'))
        {
            string[] tTokens = tLine.Trim().Split(' ');
            if (tTokens[0].Length == 0 || tTokens[0].StartsWith("#"))
            {
                continue;
            }
            if (tTokens[0] == "deck")
            {
                Deck.AddRange(tTokens);
                Deck.RemoveAt(0);
                continue;
            }
            TutorialStep tStep = new TutorialStep() { TextKey = tTokens[0] == "-" ? null : tTokens[0] };
            for (int i = 1; i < tTokens.Length; i++)
            {
                SetStepValue(tStep, tTokens[i].Split('='));
            }
            Steps.Add(tStep);
        }
    }

    static void SetStepValue(TutorialStep aStep, string[] aNameValue)
    {
        FieldInfo tField = typeof(TutorialStep).GetField(aNameValue[0]);
        if (tField != null)
        {
            tField.SetValue(aStep, aNameValue.Length > 1 ? ParseValue(tField.FieldType, aNameValue[1]) : true);
            return;
        }
        Type tType = typeof(TutorialDependency).Assembly.GetType(typeof(TutorialDependency).Namespace + "." + aNameValue[0] + "Dependency");
        TutorialDependency tDependency = (TutorialDependency)Activator.CreateInstance(tType);
        if (aNameValue.Length > 1)
        {
            FieldInfo tSetting = tType.GetFields()[0];
            tSetting.SetValue(tDependency, ParseValue(tSetting.FieldType, aNameValue[1]));
        }
        aStep.Dependencies.Add(tDependency);
    }

    static object ParseValue(Type aType, string aValue)
    {
        if (aType == typeof(BoardPosition))
        {
            string[] tXY = aValue.Split(',');
            return new BoardPosition(int.Parse(tXY[0]), int.Parse(tXY[1]));
        }
        if (aType.IsEnum)
        {
            return Enum.Parse(aType, aValue);
        }
        return Convert.ChangeType(aValue, aType, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Goes to the first step, the positions moved to the board's start tile at (aOrigin,
    /// aOrigin); each step is set up on the Update after it becomes current.
    /// </summary>
    public void Start(int aOrigin)
    {
        foreach (TutorialStep tStep in Steps)
        {
            if (tStep.TilePosition != null)
            {
                tStep.TilePosition = new BoardPosition(tStep.TilePosition.x + aOrigin, tStep.TilePosition.y + aOrigin);
            }
        }
        SetStep(0);
        TutorialIsOngoing = true;
    }

    /// <summary>
    /// Begins the current step, or, once all its dependencies are met, releases them and moves
    /// to the next step; after the last one the tutorial is over.
    /// </summary>
    public void Update()
    {
        if (!TutorialIsOngoing)
        {
            return;
        }
        if (!m_StepBegun)
        {
            m_StepBegun = true;
            CurrentStep.Begin();
        }
        if (!CurrentStep.IsComplete())
        {
            return;
        }
        CurrentStep.End();
        if (NextStep == null)
        {
            TutorialIsOngoing = false;
            return;
        }
        SetStep(CurrentStepIndex + 1);
    }

    void SetStep(int aIndex)
    {
        CurrentStepIndex = aIndex;
        CurrentStep = Steps[aIndex];
        NextStep = aIndex + 1 < Steps.Count ? Steps[aIndex + 1] : null;
        m_StepBegun = false;
    }
}
