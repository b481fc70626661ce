/*
 * Shows one page of an explanation at a time, with Previous and Next clamped to the page array.
 * Every change of m_CurrentPage goes through Refresh, which sets every page's and button's
 * visibility from that index alone.
 */
using allalor.screenmanager;
using UnityEngine;
using UnityEngine.UI;

// ==============================================================	
public class Popup_FieldExplanation : BaseScreen
{
    public Button    Btn_Previous      = null;
    public Button    Btn_Next          = null;
    public Button    Btn_Ok            = null;
    public Button    Btn_Close         = null;
    public GameObject[] m_Pages        = null;
    private int      m_CurrentPage     = 0;

    // ------------------------------------------------------
    private void Start()
    {
        Refresh();        
    }

    // ------------------------------------------------------
	public void OnClickPrevious()
	{
	    // Steps back and clamps, so Previous on page 0 stays on page 0.
	    m_CurrentPage -= 1;
	    if (m_CurrentPage < 0)
	    {
            m_CurrentPage = 0;
	    }
        Refresh();
	}

    // ------------------------------------------------------
    public void OnClickNext()
    {
        // With 3 pages, Next on index 2 changes nothing and skips Refresh.
        if (m_CurrentPage < m_Pages.Length - 1)
        {
            m_CurrentPage += 1;

            Refresh();
        }
    }

    // ------------------------------------------------------
    public void OnClickOk()
    {
        Close();
    }

    // ------------------------------------------------------
    public void OnClickClose()
    {
        Close();
    }

    // ------------------------------------------------------
    private void Refresh()
    {
        for (int i = 0; i < m_Pages.Length; i++)
        {
            m_Pages[i].SetActive(i == m_CurrentPage);
        }

        Btn_Previous.gameObject.SetActive(m_CurrentPage > 0);
        Btn_Next.gameObject.SetActive(m_CurrentPage < m_Pages.Length - 1);
        // Reads the Next state set on the line above, so this must stay after it; on the last
        // page, or with no pages, Ok replaces Next.
        Btn_Ok.gameObject.SetActive(!Btn_Next.gameObject.activeSelf);
    }
}
