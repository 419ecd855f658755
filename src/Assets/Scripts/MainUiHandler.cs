/*
 * Toggles the first UI element of the current language's panel set between its original position
 * and a far-off point, using two buttons that swap visibility so only the opposite action is
 * offered. The original position is captured once in Start, for the language index current at that
 * moment.
 */
using AutoLocalization;
using DG.Tweening;
using Quiz;
using System.Security.Permissions;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Template
{
    public class MainUiHandler : MonoBehaviour
    {
        public static MainUiHandler instance;

        public Button active;
        public Button inActive;

        private Vector3 initPos;
        // Start is called before the first frame update
        void Start()
        {
            instance = this;
            inActive.onClick.AddListener(DisableUiElement);

            active.onClick.AddListener(EnableUiElement);

            // Read only once; if the language index changes later, EnableUiElement moves the new
            // language's element to the position recorded from the earlier one.
            initPos = UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[0].obj.GetComponent<RectTransform>().position;
        }

        public void DisableUiElement()
        {
            // Moving to (999, 999, 999) takes the element off view without deactivating it.
            UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[0].obj.GetComponent<RectTransform>().position = new Vector3(999, 999, 999);
            inActive.gameObject.SetActive(false);
            active.gameObject.SetActive(true);
        }

        public void  EnableUiElement()
        {
            UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[0].obj.GetComponent<RectTransform>().position = initPos;
            inActive.gameObject.SetActive(true);
            active.gameObject.SetActive(false);
        }

    }
}
