using System;
using UnityEngine;

/// <summary>
/// Drives the board camera: player input, bird view, automatic moves and zooms to a point.
/// </summary>
public class CameraTarget : MonoBehaviour
{
    // Length of an automatic move, and of a fast one, in seconds.
    public const float AUTO_MOVE_TIME = 0.5f;
    public const float AUTO_MOVE_FAST_TIME = 0.2f;
    // Height of the camera over the board, normal and zoomed in.
    public const float CAMERA_HEIGHT = 6f;
    public const float CAMERA_ZOOM_HEIGHT = 3f;

    public Camera CameraGamePlay;
    public Camera MeepleCameraGamePlay;
    public Action OnAutoMoveDone;

    bool m_InputLocked;
    bool m_UserInputDisabled;
    Vector3 m_MoveFrom;
    Vector3 m_MoveTo;
    float m_MoveTime;
    float m_MoveElapsed = -1f;
    Action m_OnMoveDone;

    public bool IsBirdView
    {
        get;
        private set;
    }

    void Awake()
    {
        MonoSingleton<GameManager>.Instance.CamTarget = this;
    }

    public void SetBirdView()
    {
        IsBirdView = !IsBirdView;
        CameraGamePlay.transform.localRotation = Quaternion.Euler(IsBirdView ? 90f : 60f, GameManager.GAME_ROTATION, 0f);
    }

    public void DisableUserInput()
    {
        m_UserInputDisabled = true;
    }

    public void LockCameraInput(bool aLock)
    {
        m_InputLocked = aLock;
    }

    public void StartAutoMove(Vector3 aTargetPosition, Action aOnDone)
    {
        StartMove(aTargetPosition, CAMERA_HEIGHT, AUTO_MOVE_TIME, aOnDone);
    }

    public void StartAutoMoveFast(Vector3 aTargetPosition)
    {
        StartMove(aTargetPosition, CAMERA_HEIGHT, AUTO_MOVE_FAST_TIME, null);
    }

    public void StartAutoZoomMove(Vector3 aTargetPosition, Action aOnDone = null, bool aLockInput = true)
    {
        if (aLockInput)
        {
            LockCameraInput(true);
        }
        StartMove(aTargetPosition, CAMERA_ZOOM_HEIGHT, AUTO_MOVE_TIME, aOnDone);
    }

    /// <summary>
    /// Stops a move under way where it is; its done callbacks are not called. The input stays
    /// locked when aKeepLock is set.
    /// </summary>
    public void CancelAutoZoomMove(bool aKeepLock)
    {
        m_MoveElapsed = -1f;
        m_OnMoveDone = null;
        if (!aKeepLock)
        {
            LockCameraInput(false);
        }
    }

    void StartMove(Vector3 aTargetPosition, float aHeight, float aTime, Action aOnDone)
    {
        m_MoveFrom = transform.position;
        m_MoveTo = new Vector3(aTargetPosition.x, aHeight, aTargetPosition.z);
        m_MoveTime = aTime;
        m_MoveElapsed = 0f;
        m_OnMoveDone = aOnDone;
    }

    /// <summary>
    /// An automatic move runs over its frames; at its end the move's callback runs, then
    /// OnAutoMoveDone.
    /// </summary>
    void Update()
    {
        if (m_MoveElapsed < 0f)
        {
            return;
        }
        m_MoveElapsed += Time.deltaTime;
        float tRatio = Mathf.Clamp01(m_MoveElapsed / m_MoveTime);
        transform.position = Vector3.Lerp(m_MoveFrom, m_MoveTo, tRatio);
        if (tRatio >= 1f)
        {
            m_MoveElapsed = -1f;
            Action tOnDone = m_OnMoveDone;
            m_OnMoveDone = null;
            if (tOnDone != null)
            {
                tOnDone();
            }
            if (OnAutoMoveDone != null)
            {
                OnAutoMoveDone();
            }
        }
    }
}
