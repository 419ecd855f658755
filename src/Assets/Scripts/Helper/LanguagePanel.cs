/*
 * Applies the language picked in the dropdown and starts the chosen play flow. SetLanguage stores
 * the index in SettingsManager, opens panel 0, refreshes fonts and runs the branch for
 * expPlayType. It then enables the play-type panel, records the language and raises the static
 * onLanguageSelected event for listeners such as OnLanguageSelectedEvent. SetLanguage(string)
 * picks a language by name.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class LanguagePanel : MonoBehaviour
    {
        public ExpPlayType expPlayType;
        public TMP_Dropdown languageList;
        public Button nextButton;
        public bool isSetLanguage;
        public enum ExpPlayType
        {
             WithInstruction,WithoutInstrctions,All
        }
        /// <summary>
        /// Because it is static, subscribers need no reference to this panel and must unsubscribe
        /// themselves. It is null-checked because it may have no subscribers.
        /// </summary>
        public static Action onLanguageSelected;
        void Start()
        {
            if (languageList)
            {
                // The click is wired only when a dropdown is assigned, and a value of -1 is
                // skipped.
                nextButton.onClick.AddListener(() => { 
                    if(languageList.value != -1)
                    {
                        SetLanguage();
                    } });
            }
        }
        public void SetLanguage()
        {
            SettingsManager.instance.OtherLanguageIndex = languageList.value;
            SettingsManager.instance.LanguageIndex = languageList.value;
            UIReferncePanels.instance.ActivePanel(0, true);
            ListInstructionsManager.instance.SetFontValues();
            switch (expPlayType)
            {
                case ExpPlayType.All:
                    NextAll();
                    break;
                case ExpPlayType.WithInstruction:
                    NextInstrctions();
                    break;
                case ExpPlayType.WithoutInstrctions:
                    NextWithoutInstrctions();
                    break;
            }
            UIReferncePanels.instance.selectTypePanel.GetComponent<SelectPlayTypePanel>().Enable();
            UIReferncePanels.instance.saftyToolTexts.SetActive(true);
            // The dropdown value is cast straight to Languages, so option i is read as enum value
            // i.
            Languages languages = (Languages)languageList.value;
            ExpirmentDataManager.instance.LanguageExp = languages.ToString();
            onLanguageSelected?.Invoke();
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent(((Languages) languageList.value).ToString() + " Button pressed" ,ID.pressed,string.Empty);
            }
        }
        public void SetLanguage(string lang)
        {
            // Compares lang with the enum names in the dropdown's LanguageList addedRule, in
            // order, and selects the first match, setting isSetLanguage. With no match nothing
            // changes.
            for (int i = 0; i < languageList.options.Count; i++)
            {
                if(languageList.GetComponent<LanguageList>().addedRule[i].languages.ToString() == lang)
                {
                    isSetLanguage = true;
                    languageList.value = i;
                    SetLanguage();
                    return;
                }
            }
        }
        void NextAll()
        {
            gameObject.SetActive(false);
        }
        void NextInstrctions()
        {
            SettingsManager.instance.ExpType = SettingsManager.ExpirmentType.WithInstructions;
            ListInstructionsManager.instance.PalyInstruction(0);
            gameObject.SetActive(false);
        }
        void NextWithoutInstrctions()
        {
            SettingsManager.instance.ExpType = SettingsManager.ExpirmentType.All;
            UIReferncePanels.instance.ActivePanel(3, true);
            ListInstructionsManager.instance.PalyInstruction(0);
            gameObject.SetActive(false);
        }
    }
}
