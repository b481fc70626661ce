using System;

/// <summary>
/// Colour of a special (shared) meeple.
/// </summary>
[Serializable]
public class MeepleColorData
{
}
