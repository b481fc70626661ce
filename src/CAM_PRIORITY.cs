/// <summary>
/// Priority of a camera request.
/// </summary>
public enum CAM_PRIORITY
{
    LOW = 0
}
