/// <summary>
/// Who plays a seat.
/// </summary>
public enum EPlayerType
{
    Human = 0,
    AI = 1,
    Tutorial = 2
}
