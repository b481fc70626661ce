using Xunit;

// Rules of the game core that hold without a running game.
public class GameCoreTests
{
    [Fact]
    public void MaskFlagKeepsFlagsByBitIndex()
    {
        MaskFlag tMask = new MaskFlag();
        tMask.AddFlag((int)EGameVersion.InnsAndCathedrals);
        Assert.True(tMask.HasFlag(EGameVersion.Inns_And_Cathedrals));
        Assert.False(tMask.HasFlag(EGameVersion.Abbot));
        Assert.Equal(1 << 3, tMask.FlagValue);
        Assert.True(MaskFlag.HasFlag(1 << (int)ETileSectionType.Road, ETileSectionType.Road));
    }

    [Fact]
    public void GameInfoStartsAsBaseGameAndTracksVersionsOptionsAndSeats()
    {
        CarcGameInfo tInfo = new CarcGameInfo("Test");
        Assert.True(tInfo.GameVersions.HasFlag(EGameVersion.Base));
        EGameVersion tAdded = EGameVersion.Base;
        tInfo.OnGameVersionAdded += v => tAdded = v;
        tInfo.AddExpansion(EGameVersion.River);
        Assert.Equal(EGameVersion.River, tAdded);
        tInfo.AddOption(EGameOption.Fields);
        Assert.True(tInfo.IsOptionEnabled(EGameOption.Fields));
        tInfo.RemoveOption(EGameOption.Fields);
        Assert.False(tInfo.IsOptionEnabled(EGameOption.Fields));

        tInfo.AddPlayer(ECreatePlayerType.None, "P1", 0, 0, 0);
        tInfo.AddPlayer(ECreatePlayerType.AIHard, "AI 2", 1, 1, 1);
        Assert.Equal(2, tInfo.PlayerCount);
        Assert.Equal(EPlayerType.Human, tInfo.GetCarcPlayer(0).Agent.PlayerType);
        Assert.Equal(EAILevel.Hard, ((AIAgent)tInfo.GetCarcPlayer(1).Agent).AILevel);
        Assert.Same(tInfo.GetCarcPlayer(1), ((CarcAgent)tInfo.GetCarcPlayer(1).Agent).Player);
        Assert.Equal(1, tInfo.GetIndexByPlayer(1));

        tInfo.Reset();
        Assert.Equal(0, tInfo.PlayerCount);
        Assert.False(tInfo.GameVersions.HasFlag(EGameVersion.River));
    }

    [Fact]
    public void GameStateKeepsTheLastPickedColourPerPlayer()
    {
        CarcGameState tState = new CarcGameState();
        Assert.Equal(-1, tState.GetPickedColor(0));
        tState.AddPickColorEvent(0, 2);
        tState.AddPickColorEvent(1, 4);
        tState.AddPickColorEvent(0, 5);
        Assert.Equal(5, tState.GetPickedColor(0));
        Assert.Equal(4, tState.GetPickedColor(1));
    }

    private enum ETestState
    {
        A,
        B
    }

    [Fact]
    public void StateMachineRunsEnterOnSetAndUpdateOfTheCurrentState()
    {
        StateMachine tMachine = new StateMachine();
        string tLog = string.Empty;
        tMachine.AddState(ETestState.A, StateMachine.TypeActionState.OnEnter, () => tLog += "eA");
        tMachine.AddState(ETestState.B, StateMachine.TypeActionState.Update, () => tLog += "uB");
        tMachine.SMUpdate();
        tMachine.SetState(ETestState.A);
        tMachine.SMUpdate();
        tMachine.SetState(ETestState.B);
        tMachine.SMUpdate();
        Assert.Equal("eAuB", tLog);
        Assert.True(tMachine.CompareState(ETestState.B));
    }

    [Fact]
    public void CombinaisonCountsChoices()
    {
        Assert.Equal(10UL, MathUtil.Combinaison(5, 2));
        Assert.Equal(1UL, MathUtil.Combinaison(4, 0));
        Assert.Equal(0UL, MathUtil.Combinaison(2, 3));
    }
}
