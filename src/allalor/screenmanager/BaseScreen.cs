using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace allalor.screenmanager
{
    /// <summary>
    /// Base of every screen the ScreenManager attaches: it knows its EScreen value, the screen to
    /// go back to, its layer and cameras, and locks its buttons between a click and the next
    /// screen change.
    /// </summary>
    public class BaseScreen : MonoBehaviour
    {
        public string m_LayerName = "Main";
        public int m_Layer;
        public List<ScreenCamera> ScreenCameras = new List<ScreenCamera>();

        EScreen m_LastScreen = EScreen.None;
        bool m_InputsLocked;

        public event Action<ScreenResponse> Closed;

        public EScreen Screen { get; private set; }

        internal void SetScreen(EScreen aScreen, EScreen aLastScreen)
        {
            Screen = aScreen;
            m_LastScreen = aLastScreen;
        }

        internal void RaiseClosed()
        {
            if (Closed != null)
            {
                Closed(new ScreenResponse(this));
            }
        }

        protected virtual void Awake()
        {
            SetCameraLayers();
        }

        protected virtual void Update()
        {
        }

        /// <summary>A screen that goes lets go of its events.</summary>
        protected virtual void OnDestroy()
        {
            UnregisterEvents();
        }

        public virtual void SetInfos(object aInfos)
        {
        }

        #region Clean
        protected virtual void CleanScreen()
        {
        }

        /// <summary>Cleans the other screens once this one has run its first frame.</summary>
        protected IEnumerator Wait_CleanScreen()
        {
            yield return null;
            CleanScreen();
        }
        #endregion

        #region Inputs
        /// <summary>
        /// Runs the click unless an earlier click is still being handled; the lock lasts until
        /// UnlockInputs or the next screen removal. A screen the ScreenManager does not hold (the
        /// game's HUD) sees no removal of its own: its lock ends with the click.
        /// </summary>
        protected void OnSecureClick(Action aAction)
        {
            if (m_InputsLocked)
            {
                return;
            }
            bool tHeld = MonoSingleton<ScreenManager>.Instance.GetScreens(Screen).Contains(this);
            m_InputsLocked = true;
            aAction();
            if (!tHeld)
            {
                m_InputsLocked = false;
            }
        }

        protected internal void UnlockInputs()
        {
            m_InputsLocked = false;
        }
        #endregion

        #region Cameras
        protected virtual void SetCameraLayers()
        {
            foreach (ScreenCamera aCamera in ScreenCameras)
            {
                aCamera.SetScreenLayer(m_Layer);
            }
        }

        protected void EnableScreenCameras()
        {
            foreach (ScreenCamera aCamera in ScreenCameras)
            {
                aCamera.m_Camera.enabled = true;
            }
        }

        protected void DisableScreenCameras()
        {
            foreach (ScreenCamera aCamera in ScreenCameras)
            {
                aCamera.m_Camera.enabled = false;
            }
        }
        #endregion

        #region Navigation
        public void Close()
        {
            MonoSingleton<ScreenManager>.Instance.RemoveScreen(this);
        }

        protected bool CanComeBackToLastScreen()
        {
            return m_LastScreen != EScreen.None && m_LastScreen != EScreen.Invalid;
        }

        protected EScreen GetLastScreen()
        {
            return m_LastScreen;
        }

        protected void ShowLastScreenAndCloseCurrent()
        {
            ShowScreenAndCloseCurrent(m_LastScreen);
        }

        protected void ShowScreenAndCloseCurrent(EScreen aScreen)
        {
            ShowScreenAndCloseCurrent(aScreen, false, null, false);
        }

        /// <summary>
        /// Attaches aScreen and removes this one. With aKeepForBack the new screen goes back to
        /// this one.
        /// </summary>
        protected void ShowScreenAndCloseCurrent(EScreen aScreen, bool aKeepForBack, object aInfos, bool aAnimated)
        {
            MonoSingleton<ScreenManager>.Instance.AttachScreen(aScreen, aKeepForBack ? Screen : EScreen.None, aInfos, aAnimated);
            MonoSingleton<ScreenManager>.Instance.RemoveScreen(this);
        }

        public virtual void LostConnection()
        {
        }

        protected virtual void UnregisterEvents()
        {
        }
        #endregion
    }
}
