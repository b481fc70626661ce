/// <summary>
/// Lists achievement categories; LAST follows both real entries, so its value, 2, equals their
/// count.
/// </summary>
public enum AchievementCategoryType
{
	BASE_GAME,
	INNS_CATHEDRALS,
	LAST,
}
