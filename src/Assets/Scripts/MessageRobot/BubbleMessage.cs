/*
 * Shows the one bubble panel that matches MessageRobot.instance.crrentMessageSize. It runs when
 * the object is enabled and whenever MessageRobot calls ShowMessageSize.
 */
using UnityEngine;


namespace Template
{
    public class BubbleMessage : MonoBehaviour
    {
        public static BubbleMessage instance;

        [SerializeField] GameObject[] panels;

        private void Awake()
        {
            instance = this;
        }
        private void OnEnable()
        {
            ShowMessageSize();
        }

        public void ShowMessageSize()
        {
            // Every panel is hidden first, so if no MessageRobot exists they all stay hidden.
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].SetActive(false);
            }
            if (!MessageRobot.instance)
            {
                return;
            }
            // Samll maps to panel 0, Mid to panel 1 and Large to panel 2, and any other value
            // falls back to panel 0, so panels needs at least three entries.
            switch (MessageRobot.instance.crrentMessageSize)
            {
                case MessageSize.Samll:
                    panels[0].SetActive(true);
                    break;
                case MessageSize.Mid:
                    panels[1].SetActive(true);
                    break;
                case MessageSize.Large:
                    panels[2].SetActive(true);
                    break;
                default:
                    panels[0].SetActive(true);
                    break;
            }
        }


    }
}
