/*
 * Spawns a set of prefabs and times the resulting frame rate to choose a quality level.
 * DoBenchmark is a coroutine: five passes over m_Objects clone each non-null prefab under
 * m_Container, one pass per frame. It then sets a fixed quality level (2 on desktop, 1 on mobile)
 * and waits half a second. Next it runs MeasureFPS, which fills m_TotalFrames. The resulting
 * average is checked against the target to pick m_OptimalQuality.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Benchmarker : MonoBehaviour
{
    public Transform m_Container;
    public List<GameObject> m_Objects;

    public int m_OptimalQuality = 2;

    private int m_TotalFrames;

    private float m_FPSTime;
    private float m_FPSTimer = 2;
    private float m_TargetFPS;

    public IEnumerator DoBenchmark()
    {
        // The target is two below the application's frame-rate cap, so a cap of 60 becomes 58.
        m_TargetFPS = Application.targetFrameRate - 2;
        for (int i = 0; i < 5; i++)
        {
            for(int j = 0; j < m_Objects.Count; j++)
            {
                if(m_Objects[j] != null)
                {
                    GameObject go = Instantiate(m_Objects[j]);
                    // Slot components are stripped from each clone, including inactive children;
                    // destroying a component removes just that component.
                    MeepleSlot[] meepleSlots = go.GetComponentsInChildren<MeepleSlot>(true);

                    foreach(MeepleSlot ms in meepleSlots)
                    {
                        Destroy(ms);
                    }

                    go.transform.SetParent(m_Container);
                }
            }
            // Yielding here spreads the five spawn passes over five frames.
            yield return null;
        }

        float averageFPS = 0;
        
        if (!Application.isMobilePlatform)
        {
            QualitySettings.SetQualityLevel(2);
            yield return new WaitForSeconds(0.5f);
            yield return StartCoroutine(MeasureFPS());
            // Frames counted divided by the fixed window length: 110 frames over 2 seconds gives
            // 55, which misses a target of 58.
            averageFPS = m_TotalFrames / m_FPSTimer;

            // On a miss, desktop leaves m_OptimalQuality at whatever value it already held.
            if(averageFPS >= m_TargetFPS)
            {
                m_OptimalQuality = 2;
            }
        }
        else
        {
            QualitySettings.SetQualityLevel(1);
            yield return new WaitForSeconds(0.5f);
            yield return StartCoroutine(MeasureFPS());
            averageFPS = m_TotalFrames / m_FPSTimer;

            if (averageFPS >= m_TargetFPS)
            {
                m_OptimalQuality = 1;
            }
            else
            {
                m_OptimalQuality = 0;
            }
        }
    }

    private IEnumerator MeasureFPS()
    {
        m_TotalFrames = 0;
        m_FPSTime = 0f;

        // The counter and time are reset first, then one frame is counted per yield until summed
        // deltaTime reaches m_FPSTimer seconds.
        while(m_FPSTime < m_FPSTimer)
        {
            m_TotalFrames++;
            m_FPSTime += Time.deltaTime;
            yield return null;
        }        
    }
}
