using TMPro;
using UnityEngine;

namespace allalor.screenmanager
{
    /// <summary>
    /// A tooltip shown beside an element of another screen, with a title and a message.
    /// </summary>
    public class TooltipScreen : BaseScreen
    {
        public TextMeshProUGUI m_Title;
        public TextMeshProUGUI m_Message;
        public Transform m_Panel;

        BaseScreen m_Owner;

        public void SetInfo(BaseScreen aOwner, Transform aAnchor, Vector3 aOffset, string aTitle, string aMessage)
        {
            m_Owner = aOwner;
            m_Title.text = aTitle;
            m_Message.text = aMessage;
            m_Panel.position = aAnchor.position + aOffset;
        }

        public void OnCloseClick()
        {
            Close();
        }
    }
}
