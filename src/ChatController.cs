using System.Collections;
using System.Collections.Generic;
using com.zenmerix.async;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lobby or in-game chat box; the same component serves both, switched by m_IsInGameChat.
/// </summary>
public class ChatController : MonoBehaviour {
    /// <summary>
    /// True when used inside game
    /// </summary>
    public bool m_IsInGameChat;
    public ScrollRect m_Scroll;
    public Scrollbar m_ScrollBar;
    public GameObject m_MessageObj;
    public TextMeshProUGUI m_ChatTex;
    public TMP_InputField m_ChatInput;
    public Button m_SendBtn;

    private bool m_MessageWasJustAdded;

    public void OnEnable() {
        StartCoroutine(InitChat());
    }

    /// <summary>
    /// Hands every message row back to the menu pool, so re-enabling rebuilds the list from history
    /// without duplicates.
    /// </summary>
    public void OnDisable() {
        if (MonoSingleton<GameManager>.Instance != null) {
            // Each row is detached before it is returned, which lowers childCount; without that
            // this loop would never end.
            while (m_Scroll.content.transform.childCount > 0) {
                GameObject gameObject = m_Scroll.content.transform.GetChild(0).gameObject;
                gameObject.transform.parent = null;
                MonoSingleton<GameManager>.Instance.PoolCreatorMenu.ReturnObject(gameObject);
            }
        }
    }

    private void Start() {
        // Listens to both channels; the handlers drop entries meant for the other kind of chat.
        MonoSingleton<GenericEventManager>.Instance.AddListener<ChatHistoryEntry>(EGlobalEvent.OnLobbyChatMessage, AddMessageInLobby);
        MonoSingleton<GenericEventManager>.Instance.AddListener<ChatHistoryEntry>(EGlobalEvent.OnGameChatMessage, AddMessageInGame);
    }

    private void OnDestroy() {
        // Returns pooled rows before the content they sit under is destroyed.
        OnDisable();

        if (MonoSingleton<GenericEventManager>.Instance != null) {
            MonoSingleton<GenericEventManager>.Instance.RemoveListener<ChatHistoryEntry>(EGlobalEvent.OnLobbyChatMessage, AddMessageInLobby);
            MonoSingleton<GenericEventManager>.Instance.RemoveListener<ChatHistoryEntry>(EGlobalEvent.OnGameChatMessage, AddMessageInGame);
        }
    }

    private void Update() {
        if (m_SendBtn == null) {
            Debug.LogError("ChatController::Update Send Button not set in inspector");
            return;
        }

        // Send stays disabled while the input is empty, so Enter does nothing then.
        m_SendBtn.interactable = m_ChatInput.text != string.Empty;

        if (m_SendBtn.interactable && (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.KeypadEnter))) {
            OnSendChatClick();
            MonoSingleton<SoundManager>.Instance.PlaySound(ESFXs.Click);
        }
    }

    /// <summary>
    /// Fill the chatbox with old messages
    /// </summary>
    /// <returns></returns>
    private IEnumerator InitChat() {
        // Waits one frame so the ScrollRect layout is ready before rows are added.
        yield return new WaitForEndOfFrame();

        // Adds at most ten history messages per frame; 25 messages, for example, take three
        // frames.
        const int maxPerFrame = 10;
        int maxPerFrameLeft = maxPerFrame;

        // The count is read once: messages that arrive during the fill come through the events.
        int count = m_IsInGameChat ? MonoSingleton<AsmodeeManager>.Instance.DowManager.InGameChatMessages.Count : MonoSingleton<AsmodeeManager>.Instance.DowManager.MainLobbyChatMessages.Count;
        for (int i = 0; i < count; i++) {
            AddMessage(m_IsInGameChat
                    ? MonoSingleton<AsmodeeManager>.Instance.DowManager.InGameChatMessages[i]
                    : MonoSingleton<AsmodeeManager>.Instance.DowManager.MainLobbyChatMessages[i]);

            m_Scroll.verticalNormalizedPosition = 0;

            maxPerFrameLeft--;
            
            if (maxPerFrameLeft <= 0) {
                yield return new WaitForEndOfFrame();
                maxPerFrameLeft = maxPerFrame;
            }
        }

        //force positionning just in case we broke even maxPerFrame we still want to force the right position at the very end
        //even if we add message on every frame
        yield return new WaitForEndOfFrame();
        m_Scroll.verticalNormalizedPosition = 0;

        // to display caret at the end of the input
        if (!Application.isMobilePlatform && MonoSingleton<GameManager>.Instance.Game != null && MonoSingleton<GameManager>.Instance.Game.GameStarted) {
            // Focuses the input only on non-mobile platforms once a game has started.
            yield return new WaitForSeconds(0.5f);
            m_ChatInput.ActivateInputField();
        }
    }

    /// <summary>
    /// After a new message, the first scrollbar change snaps it back to the bottom once, then
    /// clears the flag.
    /// </summary>
    public void OnScrollBarValueChanged() {
        if (!m_MessageWasJustAdded) {
            return;
        }

        m_ScrollBar.value = 0;
        m_MessageWasJustAdded = false;
    }

    public void OnSendChatClick() {
        // Trims the text of the chat label before sending, and whitespace-only text sends nothing.
        m_ChatTex.text = m_ChatTex.text.Trim();

        if (m_ChatTex.text == string.Empty) {
            return;
        }

        MonoSingleton<AmplitudeManager>.Instance.ScreenDisplay(AmplitudeContext.menu, AmplitudeScreen.not_applicable,
            EScreen.Chat, AmplitudeNavAction.chat_send_message, AmplitudeOtherAction.not_applicable);
        MonoSingleton<AsmodeeManager>.Instance.OnSendCommandToDOW(EDowCommand.SendChatMessage,
            new object[] { m_ChatTex.text, m_IsInGameChat });
        // Clears both the label and the input so the next message starts empty.
        m_ChatTex.text = string.Empty;
        m_ChatInput.text = string.Empty;
    }

    private void AddMessageInGame(ChatHistoryEntry aEntry) {
        if (m_IsInGameChat) {
            AddMessage(aEntry);
        }
    }

    private void AddMessageInLobby(ChatHistoryEntry aEntry) {
        if (!m_IsInGameChat) {
            AddMessage(aEntry);
        }
    }

    /// <summary>
    /// Wait for the layout to be rebuilt, then scroll to the last message
    /// </summary>
    private IEnumerator DoWaitAndPositionScroll() {
        // Two frames give the new row time to be laid out before scrolling to it.
        yield return null;
        yield return null;

        Canvas.ForceUpdateCanvases();
        m_Scroll.verticalNormalizedPosition = 0;
        m_MessageWasJustAdded = false;
    }

    /// <summary>
    /// Add message to the chat box with all the message information (player, hour, text...)
    /// </summary>
    /// <param name="aEntry">list of message with all the data to add messages</param>
    private void AddMessage(ChatHistoryEntry aEntry) {
        // Entries are ignored while the object is inactive; OnEnable reloads them from history
        // later.
        if (aEntry != null && gameObject.activeSelf) {
            GameObject go = MonoSingleton<GameManager>.Instance.PoolCreatorMenu.GetObject(EPooledObject.EChatEntry);
            go.transform.SetParent(m_Scroll.content);
            // Scale and position are reset because the pooled object may still carry values from
            // earlier use.
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.GetComponent<ChatMessage>().SetInfo(aEntry);
            m_MessageWasJustAdded = true;

            StartCoroutine(DoWaitAndPositionScroll());
        }
    }
}
