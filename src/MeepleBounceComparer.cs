using System.Collections.Generic;

/// <summary>
/// Orders meeples by world x position, largest first; equal x compares as equal.
/// </summary>
public class MeepleBounceComparer : IComparer<MeepleBounce>
{
	#region IComparer implementation
	public int Compare (MeepleBounce x, MeepleBounce y)
	{
		if (x.transform.position.x < y.transform.position.x)
			return 1;
		if (x.transform.position.x > y.transform.position.x)
			return -1;

		return 0;
	}
	#endregion
}
