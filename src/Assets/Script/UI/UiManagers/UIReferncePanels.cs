/*
 * Holds panel references and, for each language, a named set of UI objects, all reached through a
 * static instance. ActivePanel picks the set for SettingsManager's current LanguageIndex and
 * toggles an object in it by position or by name. Awake shifts the helper panel and its button
 * right by the left inset of Screen.safeArea, attaches a component to mainLocalPanel and hides the
 * loading panel.
 */
using UnityEngine;

namespace Template
{

    [System.Serializable]
    public class UIObjectElemnet
    {
        public string name;
        public GameObject obj;
    }

    [System.Serializable]
    public class LanguageUIElemnets
    {
        public string name;
        public Languages language;
        public UIObjectElemnet[] uIObjectElemnets;
    }

    public class UIReferncePanels : MonoBehaviour
    {

        public static UIReferncePanels instance;
        public GameObject languagePanel, saftyToolTexts, safetyPanel, helperPanel;
        public GameObject helperPanelButton;
        public GameObject replayPanel, selectTypePanel;

        public GameObject mainLocalPanel,
            timerPanel,
            quizFivePanel, quizPanel, HomeButton,
            startLaodingPanel,
            startLaodingText;

        public GameObject startBackButton;

        public GameObject confirmRestartPanel, maskImg, pointPanel;
        public GameObject timerThroughExp;
        public GameObject ratePanel;

        public LanguageUIElemnets[] languageUIElemnets;

        private void Awake()
        {
            instance = this;
            // Example: a safe area starting at x = 44 moves both objects 44 units to the right.
            // With no left inset xMin is 0 and nothing moves.
            Vector3 vect = new Vector3(Screen.safeArea.xMin, 0, 0);
            helperPanel.transform.position += vect;
            helperPanelButton.transform.position += vect;
            mainLocalPanel.AddComponent(typeof(SafeAreaPanel));
            startLaodingPanel.SetActive(false);
        }

        public enum panelTypes
        {
            FeedBackPanel,
        }

        /// <summary>
        /// LanguageIndex selects the language set and index selects the object within it. For an
        /// index to mean the same panel in every language, the order of uIObjectElemnets must match
        /// across the sets.
        /// </summary>
        public void ActivePanel(int index, bool active = true)
        {
            languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[index].obj.SetActive(active);
        }

        /// <summary>
        /// Matches elements whose name equals the enum value's name, such as "FeedBackPanel". Every
        /// match is toggled, and no match does nothing.
        /// </summary>
        public void ActivePanel(panelTypes panelType, bool active = true)
        {
            foreach (UIObjectElemnet elemnet in languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets)
            {
                if (elemnet.name == panelType.ToString())
                {
                    elemnet.obj.SetActive(active);
                }
            }
        }
    }
}
