// Replacement for LeanTween's LTDescr: one running tween (move, UI move, scale or delayed call) with its
// ease curve and completion callback. LeanTween advances it once per frame.
using System;
using UnityEngine;

public class LTDescr
{
    public enum ETweenType
    {
        Move,
        MoveAnchored,
        Scale,
        DelayedCall
    }

    public int id;
    public ETweenType type;
    public GameObject gameObject;
    public Vector3 to;
    public float time;

    private Vector3 m_From;
    private float m_Passed;
    private bool m_Started;
    private AnimationCurve m_EaseCurve;
    private Action m_OnComplete;

    public LTDescr setEase(AnimationCurve aCurve)
    {
        m_EaseCurve = aCurve;
        return this;
    }

    public LTDescr setOnComplete(Action aOnComplete)
    {
        m_OnComplete = aOnComplete;
        return this;
    }

    /// <summary>The tweened value: the position, a UI object's anchored position or the scale.</summary>
    private Vector3 Value
    {
        get
        {
            switch (type)
            {
                case ETweenType.Move:
                    return gameObject.transform.position;
                case ETweenType.MoveAnchored:
                    return ((RectTransform)gameObject.transform).anchoredPosition3D;
                default:
                    return gameObject.transform.localScale;
            }
        }
        set
        {
            switch (type)
            {
                case ETweenType.Move:
                    gameObject.transform.position = value;
                    break;
                case ETweenType.MoveAnchored:
                    ((RectTransform)gameObject.transform).anchoredPosition3D = value;
                    break;
                default:
                    gameObject.transform.localScale = value;
                    break;
            }
        }
    }

    /// <summary>
    /// Advances the tween by aDeltaTime and returns true once it has finished (its completion has
    /// then been called). A tween whose object was destroyed ends at once, without completion.
    /// </summary>
    internal bool Step(float aDeltaTime)
    {
        if (type != ETweenType.DelayedCall && !gameObject)
        {
            return true;
        }
        if (!m_Started && type != ETweenType.DelayedCall)
        {
            // As in LeanTween, the start value is read when the tween first runs.
            m_From = Value;
        }
        m_Started = true;
        m_Passed += aDeltaTime;
        float tRatio = time <= 0f ? 1f : Math.Min(m_Passed / time, 1f);
        if (type != ETweenType.DelayedCall)
        {
            float tEased = m_EaseCurve != null ? m_EaseCurve.Evaluate(tRatio) : tRatio;
            Value = new Vector3(m_From.x + (to.x - m_From.x) * tEased, m_From.y + (to.y - m_From.y) * tEased, m_From.z + (to.z - m_From.z) * tEased);
        }
        if (tRatio < 1f)
        {
            return false;
        }
        if (m_OnComplete != null)
        {
            m_OnComplete();
        }
        return true;
    }
}
