/*
 * Fills the TMP_Dropdown on the same object in Awake with one option per addedRule entry whose add
 * flag is set. Options follow array order, so option positions skip the entries left out.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Template
{
    public class LanguageList : MonoBehaviour
    {
        TMP_Dropdown languageList;
        public LanguageAddedRule[] addedRule;
        void Awake()
        {
            languageList = GetComponent<TMP_Dropdown>();
            SetLanguage();
        }
        void SetLanguage()
        {
            languageList.ClearOptions();
            List<TMP_Dropdown.OptionData> optionData = new List<TMP_Dropdown.OptionData>();
            for (int i = 0; i < addedRule.Length; i++)
            {
                if (addedRule[i].add)
                {
                    // Arabic gets a native-script label run through ArabicFixer for display; other
                    // languages show their enum name.
                    optionData.Add(new TMP_Dropdown.OptionData(addedRule[i].languages == Languages.Arabic ? ArabicSupport.ArabicFixer.Fix("العربية") : addedRule[i].languages.ToString()));
                }
            }
            languageList.AddOptions(optionData);
        }
    }
    [System.Serializable]
    public class LanguageAddedRule
    {
        public Languages languages;
        public bool add;
    }
}
