/// <summary>
/// The build's version and revision, shown on the options screen.
/// </summary>
public class BuildInfoManager : MonoSingleton<BuildInfoManager>
{
    public BuildInfoData m_BuildInfo = new BuildInfoData() { m_Version = "1.0", m_Revision = 0 };

    public string Version
    {
        get { return m_BuildInfo.m_Version; }
    }

    public int Revision
    {
        get { return m_BuildInfo.m_Revision; }
    }
}
