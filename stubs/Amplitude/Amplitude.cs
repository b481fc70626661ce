// Stand-in for the Amplitude analytics SDK: it records nothing and sends nothing.
public class Amplitude
{
    private static Amplitude s_Instance;

    public static Amplitude Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new Amplitude();
            }
            return s_Instance;
        }
    }

    public void SetaUserId(string aUserId)
    {
    }
}
