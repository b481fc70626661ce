using System;
using UnityEngine;

/// <summary>
/// Marks an int field as a bit mask over the given enum's values, for the inspector.
/// </summary>
public class BitMaskAttribute : PropertyAttribute
{
    public Type propType;

    public BitMaskAttribute(Type aType)
    {
        propType = aType;
    }
}
