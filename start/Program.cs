/// <summary>
/// The program's start. Until the engine stand-in and part 004 are in the build it does nothing
/// but return (issue "Engine stand-in, every class of 004 in the build, and the start").
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
