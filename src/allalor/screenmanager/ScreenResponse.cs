namespace allalor.screenmanager
{
    /// <summary>
    /// What a screen's Closed event carries: the screen that closed.
    /// </summary>
    public class ScreenResponse
    {
        public BaseScreen Screen;

        public ScreenResponse(BaseScreen aScreen)
        {
            Screen = aScreen;
        }
    }
}
