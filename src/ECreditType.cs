/// <summary>
/// The kind of a line of the credits.
/// </summary>
public enum ECreditType
{
    Title,
    Name
}
