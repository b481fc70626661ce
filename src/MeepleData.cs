/*
 * Bundles a meeple's owner, type, scene object and the slot it occupies. The constructor fills all
 * but the slot, which stays null until assigned.
 */
using UnityEngine;
using CarcassonneDTO;

public class MeepleData
{
    public MeepleData(CarcPlayer aOwner , EMeepleType aMeepleType , Meeple aMeepleObj)
    {
        MeepleType = aMeepleType;
        Owner = aOwner;
        MeepleObject = aMeepleObj;
    }

    private CarcPlayer _Owner;
    public CarcPlayer Owner
	{
		get
		{
            return _Owner;
		}
		set
		{
			_Owner = value;
		}
	}
	public Meeple MeepleObject;

	public EMeepleType MeepleType = EMeepleType.Follower;

    public MeepleSlot MeepleSlot;
}
