namespace allalor.igloo.managers
{
    /// <summary>
    /// The scenes GameSceneManager loads, by their scene names.
    /// </summary>
    public enum EScene
    {
        MenuScene,
        GameScene,
        TutoScene,
        LHTutoScene
    }
}
