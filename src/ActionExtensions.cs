using System;

/// <summary>
/// Invokes a callback or event only when something is attached to it.
/// </summary>
public static class ActionExtensions
{
    public static void SafeInvoke(this Action aAction)
    {
        if (aAction != null)
        {
            aAction();
        }
    }

    public static void SafeInvoke<T>(this Action<T> aAction, T aValue)
    {
        if (aAction != null)
        {
            aAction(aValue);
        }
    }
}
