/// <summary>
/// Score categories of a Score (values below 8); Count stands for the total. Road, Castle and Abbey are also spelt Roads, Castles and Monasteries.
/// </summary>
public enum EScoreType
{
    Road = 0,
    Castle = 1,
    Abbey = 2,
    Field = 3,
    Fairy = 4,
    Ginger = 5,
    Resources = 6,
    Count = 8,
    Roads = Road,
    Castles = Castle,
    Monasteries = Abbey
}
