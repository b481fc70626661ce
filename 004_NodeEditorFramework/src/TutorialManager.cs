using UnityEngine;

/// <summary>
/// Runs the base game's tutorial in its tutorial scene; Instance is null elsewhere.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public enum ETutorialStep
    {
        STEP_PLACEMEEPLE,
        STEP_PLACEMEEPLE2,
        STEP_WAIT_RESULT_ROAD_CLICK,
        STEP_WAIT_RESULT_CITY_CLICK,
        STEP_WAIT_RESULT_MONASTERY_CLICK
    }

    public static TutorialManager Instance
    {
        get;
        private set;
    }

    public ETutorialStep TutorialStep
    {
        get;
        private set;
    }

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public bool CanOpenPauseMenu()
    {
        throw new System.NotImplementedException();
    }

    public void ConfirmPlaceMeeple()
    {
        throw new System.NotImplementedException();
    }

    public void OnMeeplePlaced2(bool aHasMeeple)
    {
        throw new System.NotImplementedException();
    }

    public void SetStepResultScreen(ETutorialStep aStep)
    {
        throw new System.NotImplementedException();
    }

    public void Quit()
    {
        throw new System.NotImplementedException();
    }
}
