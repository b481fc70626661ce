/// <summary>
/// Whether the client has a connection to the online services.
/// </summary>
public class ConnectionManager : MonoSingleton<ConnectionManager>
{
    public bool Connected { get; set; }
}
