/*
 * A singleton holding one inspector-set flag per content pack. Each flag is exposed through a
 * read-only property, so other code can check access but not change it. Flags without an explicit
 * initializer still default to false.
 */
using UnityEngine;

public class DLCAccessManager : MonoSingleton<DLCAccessManager>
{
    [SerializeField] private bool _IsAbbotUnlocked = false;
    [SerializeField] private bool _IsRiverUnlocked = false;
    [SerializeField] private bool _IsInnNCathedralUnlocked;
    [SerializeField] private bool _IsTradersNBuildersUnlocked;
    [SerializeField] private bool _IsPrincessNDrangonUnlocked;
    [SerializeField] private bool _IsWinterUnlocked;
    [SerializeField] private bool _IsGingerbreadUnlocked;

    public bool IsAbbotUnlocked { get { return _IsAbbotUnlocked; } }

    public bool IsRiverUnlocked { get { return _IsRiverUnlocked; } }

    public bool IsInnNCathedralUnlocked { get { return _IsInnNCathedralUnlocked; } }

    public bool IsTradersNBuildersUnlocked { get { return _IsTradersNBuildersUnlocked; } }

    public bool IsPrincessNDrangonUnlocked { get { return _IsPrincessNDrangonUnlocked; } }

    public bool IsWinterUnlocked { get { return _IsWinterUnlocked; } }

    public bool IsGingerbreadUnlocked { get { return _IsGingerbreadUnlocked; } }

    /// <summary>
    /// This overrides the base Init with no work, so the flags keep their serialized values.
    /// </summary>
    protected override void Init()
    {

    }
}
