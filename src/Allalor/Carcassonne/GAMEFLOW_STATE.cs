namespace Allalor.Carcassonne
{
    /// <summary>
    /// Steps of a turn in GameFlow.
    /// </summary>
    public enum GAMEFLOW_STATE
    {
        PLACETILE = 0,
        ROTATETILE = 1,
        PLACEMEEPLE = 2,
        CONFIRMTURN = 3,
        GIVEFAIRYPOINT = 4,
        AUTOPLACEDRAGON = 5,
        MOVEDRAGON = 6,
        GIVEGINGERPOINT = 7,
        GINGERPLACEMENT = 8
    }
}
