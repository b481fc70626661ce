using allalor.screenmanager;
using UnityEngine.UI;

/// <summary>
/// The unit-test window, opened from the cheats: whether the next games show the field view and
/// the bird view from their first tile and skip the steps of their result screen. Start marks the
/// unit test started and closes the window; the cheat "Stop Unit Test" ends the run.
/// </summary>
public class UnitTestScreen : BaseScreen
{
    public Toggle m_DisplayFieldToggle;
    public Toggle m_UseBirdViewToggle;
    public Toggle m_SkipResultToggle;

    #region Button Methods
    public void OnStartClick()
    {
        OnSecureClick(() =>
        {
            UnitTestManager tUnitTest = MonoSingleton<UnitTestManager>.Instance;
            tUnitTest.DisplayField = m_DisplayFieldToggle.isOn;
            tUnitTest.UseBirdView = m_UseBirdViewToggle.isOn;
            tUnitTest.SkipResult = m_SkipResultToggle.isOn;
            tUnitTest.UnitTestStarted = true;
            Close();
        });
    }
    #endregion
}
