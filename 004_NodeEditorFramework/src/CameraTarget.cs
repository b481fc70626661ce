using System;
using UnityEngine;

/// <summary>
/// Drives the board camera: player input, bird view, automatic moves and zooms to a point.
/// </summary>
public class CameraTarget : MonoBehaviour
{
    public Camera CameraGamePlay;
    public Camera MeepleCameraGamePlay;
    public Action OnAutoMoveDone;

    public bool IsBirdView
    {
        get;
        private set;
    }

    public void SetBirdView()
    {
        throw new System.NotImplementedException();
    }

    public void DisableUserInput()
    {
        throw new System.NotImplementedException();
    }

    public void LockCameraInput(bool aLock)
    {
        throw new System.NotImplementedException();
    }

    public void StartAutoMove(Vector3 aTargetPosition, Action aOnDone)
    {
        throw new System.NotImplementedException();
    }

    public void StartAutoMoveFast(Vector3 aTargetPosition)
    {
        throw new System.NotImplementedException();
    }

    public void StartAutoZoomMove(Vector3 aTargetPosition, Action aOnDone = null, bool aLockInput = true)
    {
        throw new System.NotImplementedException();
    }

    public void CancelAutoZoomMove(bool aKeepLock)
    {
        throw new System.NotImplementedException();
    }
}
