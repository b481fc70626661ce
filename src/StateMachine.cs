/*
 * Keeps per enum state an action for entering it and one for updates, and runs the current state's
 * action. SetState runs the OnEnter action at once; SMUpdate runs Update and does nothing before
 * any SetState.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// States keyed by enum values, each with an action run on entering it and one run on every update.
/// </summary>
public class StateMachine
{
    public enum TypeActionState
    {
        OnEnter,
        Update
    }

    private Dictionary<Enum, Dictionary<TypeActionState, Action>> m_States = new Dictionary<Enum, Dictionary<TypeActionState, Action>>();
    private Enum m_CurrentState;

    public void AddState(Enum aState, TypeActionState aType, Action aAction)
    {
        if (!m_States.ContainsKey(aState))
        {
            m_States.Add(aState, new Dictionary<TypeActionState, Action>());
        }
        // Adding the same state and type again replaces the earlier action.
        m_States[aState][aType] = aAction;
    }

    public void SetState(Enum aState)
    {
        m_CurrentState = aState;
        RunAction(TypeActionState.OnEnter);
    }

    public bool CompareState(Enum aState)
    {
        // Enum.Equals also compares the enum type.
        return m_CurrentState != null && m_CurrentState.Equals(aState);
    }

    public void SMUpdate()
    {
        RunAction(TypeActionState.Update);
    }

    private void RunAction(TypeActionState aType)
    {
        Dictionary<TypeActionState, Action> tActions;
        Action tAction;
        // States or action types never added are skipped without error.
        if (m_CurrentState != null && m_States.TryGetValue(m_CurrentState, out tActions) && tActions.TryGetValue(aType, out tAction))
        {
            tAction();
        }
    }
}
