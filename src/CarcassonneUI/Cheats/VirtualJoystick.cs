/*
 * Implements an on-screen touch joystick whose deflection is measured from the point where its
 * claimed finger first touched. A two-state machine goes from released to pressed when a new touch
 * begins inside the knob rect and is not held by a listed sibling joystick. It goes back when that
 * finger ends, is cancelled or disappears. The claimed finger id is public so that siblings can
 * exclude it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CarcassonneUI.Cheats
{
	public class VirtualJoystick : MonoBehaviour
	{
		const float MAXJOYSTICKDIST = 150f;
		enum VIRTUALJOYSTICK_STATE
		{
			PRESSED,
			RELEASED,
		}

		public Camera m_Camera;
		public RectTransform m_Joystick;
		public RectTransform m_Origin;

		[HideInInspector]
		public int m_FingerIndex = -1;

		public List<VirtualJoystick> m_OtherJoystick;

		StateMachine m_StateMachine = new StateMachine();
		Vector2 m_PressedCursorPos;
		Vector2 m_InitialPos;

		#region Unity
		void Awake()
		{
			// Captured before any state is entered, so the release handler can return the knob and
			// origin to the layout position.
			m_InitialPos = m_Origin.anchoredPosition;

			m_StateMachine.AddState(VIRTUALJOYSTICK_STATE.PRESSED, StateMachine.TypeActionState.OnEnter, EnterPressed);
			m_StateMachine.AddState(VIRTUALJOYSTICK_STATE.PRESSED, StateMachine.TypeActionState.Update, UpdatePressed);
			m_StateMachine.AddState(VIRTUALJOYSTICK_STATE.RELEASED, StateMachine.TypeActionState.OnEnter, EnterReleased);
			m_StateMachine.AddState(VIRTUALJOYSTICK_STATE.RELEASED, StateMachine.TypeActionState.Update, UpdateReleased);

			m_StateMachine.SetState(VIRTUALJOYSTICK_STATE.RELEASED);
		}

		void Update()
		{
			m_StateMachine.SMUpdate();
		}
		#endregion

		#region State Pressed
		void EnterPressed()
		{
			m_PressedCursorPos = GetCursorPos();
		}

		void UpdatePressed()
		{
			// The knob travels up to 150 units from rest, twice the 75-pixel drag that gives full
			// deflection.
			m_Joystick.anchoredPosition = m_InitialPos + GetInput() * MAXJOYSTICKDIST;
			
			if(GetInputUp())
			{
				m_StateMachine.SetState(VIRTUALJOYSTICK_STATE.RELEASED);
			}
		}
		#endregion

		#region State Released
		void EnterReleased()
		{
			m_FingerIndex = -1;
			m_Joystick.anchoredPosition = m_InitialPos;
			m_Origin.anchoredPosition = m_InitialPos;
		}

		void UpdateReleased()
		{
			if(GetInputDown())
			{
				m_StateMachine.SetState(VIRTUALJOYSTICK_STATE.PRESSED);
			}
		}
		#endregion

		public Vector2 GetInput()
		{
			if(!m_StateMachine.CompareState(VIRTUALJOYSTICK_STATE.PRESSED))
			{
				return Vector2.zero;
			}

			Vector2 l_Ret = GetCursorPos();

			// Each axis is the drag divided by 75, and the vector is then clamped to length 1: a
			// drag of (30, 40) gives about (0.4, 0.53), while (150, 0) gives (2, 0), clamped to
			// (1, 0).
			return Vector2.ClampMagnitude(new Vector2((l_Ret.x - m_PressedCursorPos.x)/75,(l_Ret.y - m_PressedCursorPos.y)/75),1);
		}

		bool IsInJoystickRect(Vector2 aPos)
		{
			return RectTransformUtility.RectangleContainsScreenPoint(m_Joystick, aPos, m_Camera);
		}

		Vector2 GetCursorPos()
		{
			return GetCurrentTouch().position;
		}

		bool GetInputDown()
		{
			//Track touch id
			Touch[] l_Touchs = Input.touches;

			for(int n_Touch = 0; n_Touch < l_Touchs.Length; n_Touch++)
			{
				if(l_Touchs[n_Touch].phase != TouchPhase.Began)
				{
					continue;
				}

				if(!IsInJoystickRect(l_Touchs[n_Touch].position))
				{
					continue;
				}

				bool l_IsAlreadyUsedByOtherJoystick = false;

				// Skips a touch that a sibling already follows, so this stick does not take that
				// finger.
				for(int n_OtherJoystick = 0; n_OtherJoystick < m_OtherJoystick.Count; n_OtherJoystick++)
				{
					if(m_OtherJoystick[n_OtherJoystick].m_FingerIndex != l_Touchs[n_Touch].fingerId)
					{
						continue;
					}

					l_IsAlreadyUsedByOtherJoystick = true;
					break;
				}

				if(!l_IsAlreadyUsedByOtherJoystick)
				{
					m_FingerIndex = l_Touchs[n_Touch].fingerId;
					return true;
				}
			}

			return false;
		}

		bool GetInputUp()
		{
			Touch l_Touch = GetCurrentTouch();
			// A finger gone from the screen releases the stick too.
			return !System.Array.Exists(Input.touches, t => t.fingerId == m_FingerIndex) || l_Touch.phase == TouchPhase.Ended || l_Touch.phase == TouchPhase.Canceled; 
		}

		Touch GetCurrentTouch()
		{
			for(int n_Touch = 0; n_Touch < Input.touches.Length; n_Touch++)
			{
				if(Input.touches[n_Touch].fingerId != m_FingerIndex)
				{
					continue;
				}

				return Input.touches[n_Touch];
			}

			// When the claimed finger is gone, a default touch is returned, which reports a zero
			// position until GetInputUp releases the stick.
			return new Touch();
		}

	}
}
