/// <summary>
/// Kinds of feature on the board. Field is also spelt EFarm, Abbey also Cloister.
/// </summary>
public enum ERegion
{
    None = 0,
    Castle = 1,
    Road = 2,
    Field = 3,
    Abbey = 4,
    Garden = 5,
    EFarm = Field,
    Cloister = Abbey
}
