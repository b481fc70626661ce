using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

//Specific data class for HudNotification
public class HudNotificationData
{
    /// <summary>
    /// The callback is optional; when it is null, no completion action runs for this notification.
    /// </summary>
    public HudNotificationData(string aMessageToDisplay, Color aIndicatorColor, System.Action aOnShowNotificationComplete = null)
    {
        MessageToDisplay = aMessageToDisplay;
        IndicatorColor = aIndicatorColor;
        OnShowNotificationComplete = aOnShowNotificationComplete;
    }

    public string MessageToDisplay { get; private set; }
    public Color IndicatorColor { get; private set; }
    public System.Action OnShowNotificationComplete { get; private set; }
}

//Notification to explain the current player action that is happening
public class HudNotification : MonoBehaviour
{
    //Declare the notification window animator
    [SerializeField] private Animator m_NotificationAnimator;

    //Declare the notification text
    [SerializeField] private TextMeshProUGUI m_MessageText;

    //Declare the notification indicators
    [SerializeField] private List<Image> m_ColorIndicators;

    //Declare Action that is invoked when the current notification is complete
    private System.Action m_OnShowNotificationCompleteEvent;

    //Declare Queue that holds the notifications
    private Queue<HudNotificationData> m_NotificationQueue = new Queue<HudNotificationData>();

    //Show notification no extra parameters
    public void ShowNotification(string aMessageToDisplay, Color aIndicatorColor, System.Action aOnShowNotificationComplete = null)
    {
        //Show notification with basic parameters
        ShowNotification(
            new HudNotificationData(
                aMessageToDisplay,
                aIndicatorColor,
                aOnShowNotificationComplete
            )
        );
    }

    //Show notification with notification data param
    public void ShowNotification(HudNotificationData aNotificationData)
    {
        //Queue the notification
        m_NotificationQueue.Enqueue(aNotificationData);

        //Show the notification if there is only the current notification in the queue
        if (m_NotificationQueue.Count == 1)
        {
            //Display the notification
            DisplayNotification(m_NotificationQueue.Peek());
        }
    }

    //Actually display the notification
    void DisplayNotification(HudNotificationData aNotificationData)
    {
        //Iterate through notification indicators and set the global indicator color
        foreach (Image notificationColor in m_ColorIndicators)
        {
            //Set the color of the indicators
            notificationColor.color = aNotificationData.IndicatorColor;
        }

        //Trigger the notification transition
        m_NotificationAnimator.SetTrigger("Show");
        // The Show clip ends with its OnShowNotificationComplete event two seconds later.
        LeanTween.delayedCall(2f, () => { if (this != null) OnShowNotificationComplete(); });

        //Set the text for the current notification
        m_MessageText.text = aNotificationData.MessageToDisplay;

        //We have received a callback to send after the notification is displayed
        if (aNotificationData.OnShowNotificationComplete != null)
        {
            //Queue the callback so that it is invoked after the notification is complete
            m_OnShowNotificationCompleteEvent = aNotificationData.OnShowNotificationComplete;
        }
    }

    //Callback sent when "Show" animation completes
    void OnShowNotificationComplete()
    {
        //Check if there is a callback to trigger
        if (m_OnShowNotificationCompleteEvent != null)
        {
            //Invoke the OnShowNotificationComplete callback
            m_OnShowNotificationCompleteEvent.Invoke();

            //Clear the callback
            m_OnShowNotificationCompleteEvent = null;
        }

        //Remove the current notification
        m_NotificationQueue.Dequeue();

        //Show notification if there are other notifications in the queue
        if (m_NotificationQueue.Count > 0)
        {
            //Display the notification
            DisplayNotification(m_NotificationQueue.Peek());
        }
    }
}
