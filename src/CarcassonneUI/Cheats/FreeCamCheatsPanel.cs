/*
 * Provides a debug free-flying camera that two on-screen joysticks drive, opened and closed
 * through a cheat entry. Enabling the panel copies the main camera's pose onto its own camera,
 * freezes game time, hides the background and turns on multitouch, and disabling reverses those
 * steps. Each frame Update reads both joysticks with unscaled delta time, so the camera still
 * moves while the time scale is zero. The button handlers change the speed, axis modes and pause
 * state that Update reads.
 */
using Allalor.Igloo.CheatManager;
using UnityEngine;
using UnityEngine.UI;

namespace CarcassonneUI.Cheats
{
	public class FreeCamCheatsPanel : MonoBehaviour
	{
		const float SPEEDORIBOOST = 3f;
		const float SPEEDINCREMENT = 1f;

		public Text m_SpeedLabel;
		public Text m_MoveAxisLabel;
		public Text m_OriAxisLabel;
		public GameObject m_Camera;
		public GameObject m_BackGround;
		public VirtualJoystick m_LeftJoystick;
		public VirtualJoystick m_RightJoystick;
		/// <summary>
		/// True moves along the camera's forward axis, false along its up axis; sideways motion
		/// always follows its right axis.
		/// </summary>
		bool m_MoveAxisXZ;
		/// <summary>
		/// True turns pitch and yaw; false rolls around the view axis and uses only the stick's
		/// horizontal input.
		/// </summary>
		bool m_OriAxisXY;
		float m_Speed = 20;

		/// <summary>
		/// Opens the panel; when it is open, closes it.
		/// </summary>
		[Cheat("Debug", "Free Camera")]
		public static void ToggleFreeCam()
		{
			FreeCamCheatsPanel tPanel = FindObjectOfType<FreeCamCheatsPanel>();
			if (tPanel == null)
			{
				new GameObject("FreeCamCheatsPanel").AddComponent<FreeCamCheatsPanel>();
			}
			else
			{
				Destroy(tPanel.gameObject);
			}
		}

        #region Unity
        void OnEnable()
		{
			if(Camera.main != null)
			{
				m_Camera.transform.position = Camera.main.transform.position;
				m_Camera.transform.rotation = Camera.main.transform.rotation;
			}
			m_MoveAxisXZ = true;
			m_OriAxisXY = true;
			Time.timeScale = 0;

			m_BackGround.SetActive(false);
			m_Camera.SetActive(true);

			Input.multiTouchEnabled = true;
		}

		void OnDisable()
		{
			Input.multiTouchEnabled = false;

			Time.timeScale = 1;

			m_Camera.SetActive(false);
			m_BackGround.SetActive(true);
		}

		public void Update()
		{
			m_SpeedLabel.text = "Speed : "+m_Speed;
			m_MoveAxisLabel.text = "Move Axis : "+(m_MoveAxisXZ ? "XZ":"XY");
			m_OriAxisLabel.text = "Ori Axis : "+(m_OriAxisXY ? "XY":"Z");

			Vector2 l_Movement = m_LeftJoystick.GetInput() * m_Speed * Time.unscaledDeltaTime;
			Vector3 l_Forward = Vector3.zero;
			if(m_MoveAxisXZ)
			{
				l_Forward = m_Camera.transform.forward;
			}
			else
			{
				l_Forward = m_Camera.transform.up;
			}
			m_Camera.transform.position = m_Camera.transform.position + m_Camera.transform.right * l_Movement.x + l_Forward * l_Movement.y;

			// Rotation runs three times the movement rate, so speed 20 at full deflection turns 60
			// degrees per second.
			Vector2 l_Ori = 3*m_RightJoystick.GetInput() * m_Speed * Time.unscaledDeltaTime;

			if(m_OriAxisXY)
			{
				m_Camera.transform.Rotate(new Vector3(-l_Ori.y, l_Ori.x, 0), Space.Self);
			}
			else
			{
				m_Camera.transform.Rotate(new Vector3(0, 0, l_Ori.x), Space.Self);
			}
		}
		#endregion

		#region Button
		public void SpeedDown()
		{
			m_Speed-=SPEEDINCREMENT;
			m_Speed = Mathf.Max(0, m_Speed);
		}

		public void SpeedUp()
		{
			m_Speed+=SPEEDINCREMENT;
		}

		public void Pause()
		{
			if(Time.timeScale > 0)
			{
				Time.timeScale = 0;
			}
			else
			{
				Time.timeScale = 1;
			}
		}

		public void ChangeMoveAxis()
		{
			m_MoveAxisXZ = !m_MoveAxisXZ;
		}

		public void ChangeOriAxis()
		{
			m_OriAxisXY = !m_OriAxisXY;
		}
		#endregion
	}
}
