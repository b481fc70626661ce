/*
 * Applies the configured depth to the assigned camera once, at start.
 */
using UnityEngine;

using allalor.screenmanager;

using CarcassonneUI;

public class CompanyScreen : MonoBehaviour
{
    public Camera m_Camera;
    public float m_DepthScreen;

	private void Start()
	{
		//  Set camera depth.
		m_Camera.depth = m_DepthScreen;

	}
}
