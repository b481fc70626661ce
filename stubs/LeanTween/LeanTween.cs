// Replacement for the LeanTween tweening library: moves, scales and delayed calls that really run
// over frames. A hidden updater object (kept across scene loads) advances every tween in its
// Update by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
    private static readonly List<LTDescr> s_Tweens = new List<LTDescr>();
    private static LeanTween s_Updater;
    private static int s_NextId;

    public static LTDescr move(GameObject aGameObject, Vector3 aTo, float aTime)
    {
        return Add(LTDescr.ETweenType.Move, aGameObject, aTo, aTime);
    }

    /// <summary>Moves a UI object's anchored position.</summary>
    public static LTDescr move(RectTransform aRectTransform, Vector3 aTo, float aTime)
    {
        return Add(LTDescr.ETweenType.MoveAnchored, aRectTransform.gameObject, aTo, aTime);
    }

    public static LTDescr scale(GameObject aGameObject, Vector3 aTo, float aTime)
    {
        return Add(LTDescr.ETweenType.Scale, aGameObject, aTo, aTime);
    }

    public static LTDescr delayedCall(float aDelayTime, Action aCallback)
    {
        return Add(LTDescr.ETweenType.DelayedCall, null, default(Vector3), aDelayTime).setOnComplete(aCallback);
    }

    /// <summary>Stops the tween with this id; its completion is not called.</summary>
    public static void cancel(int aUniqueId)
    {
        s_Tweens.RemoveAll(t => t.id == aUniqueId);
    }

    private static LTDescr Add(LTDescr.ETweenType aType, GameObject aGameObject, Vector3 aTo, float aTime)
    {
        if (!s_Updater)
        {
            GameObject tUpdaterObject = new GameObject("~LeanTween");
            DontDestroyOnLoad(tUpdaterObject);
            s_Updater = tUpdaterObject.AddComponent<LeanTween>();
        }
        LTDescr tTween = new LTDescr();
        tTween.id = ++s_NextId;
        tTween.type = aType;
        tTween.gameObject = aGameObject;
        tTween.to = aTo;
        tTween.time = aTime;
        s_Tweens.Add(tTween);
        return tTween;
    }

    private void Update()
    {
        // A completion may start or cancel tweens, so the frame works on a copy of the list.
        foreach (LTDescr tTween in s_Tweens.ToArray())
        {
            if (s_Tweens.Contains(tTween) && tTween.Step(Time.deltaTime))
            {
                s_Tweens.Remove(tTween);
            }
        }
    }
}
