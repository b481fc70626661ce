/*
 * Settings handed to the Rules screen when it is attached: which rules open and how it closes.
 */
using System;

[System.Serializable]
public class RuleScreenInfos
{
    public ERulesType m_ExpansionOpen;

    public bool m_JustCloseScreen;

    public Action m_CallbackClose;

    public bool m_PopupMode;
}
