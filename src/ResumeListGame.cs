/*
 * Holds either a local save or an online game's status report. A click hands whichever one is held
 * to the game manager, which resumes it. The row's text shows the save's file name or the online
 * game's id.
 */
using com.zenmerix.async;
using TMPro;
using UnityEngine;

/// <summary>
/// A row of the resume list: a local save game or an online game in progress; a click resumes it.
/// </summary>
public class ResumeListGame : MonoBehaviour
{
    public TextMeshProUGUI m_NameText;

    SaveGameDataManager.SaveGameStruct m_SaveGame;
    StatusReport m_StatusReport;

    public bool IsOnline
    {
        // A row counts as online exactly while a status report is set. Setting the report back to
        // null makes the next click resume the local save instead.
        get { return m_StatusReport != null; }
    }

    public StatusReport StatusReport
    {
        get { return m_StatusReport; }
        set
        {
            m_StatusReport = value;
            if (value != null)
            {
                m_NameText.text = value.game_id.ToString();
            }
        }
    }

    public void SetLocalSaveGameInfo(SaveGameDataManager.SaveGameStruct aSaveGame)
    {
        m_SaveGame = aSaveGame;
        m_NameText.text = aSaveGame.m_StorageFile.FileName;
    }

    public void Show(bool aShow)
    {
        gameObject.SetActive(aShow);
    }

    public void OnClick()
    {
        if (IsOnline)
        {
            MonoSingleton<GameManager>.Instance.ResumeOnlineGame(m_StatusReport.game_id);
        }
        else
        {
            MonoSingleton<GameManager>.Instance.ResumeLocalGame(m_SaveGame);
        }
    }
}
