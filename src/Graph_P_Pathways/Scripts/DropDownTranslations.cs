/*
 * Fills a UI Dropdown with localized labels. Awake looks up each key's meaning through
 * LanguageManager into translation, and Start then replaces the dropdown's options with that list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AutoLocalization;
namespace Template 
{
    public class DropDownTranslations : MonoBehaviour
    {

        public List<string> Keys;
        public List<string> translation;

        private Dropdown dropdown;

        private void Awake()
        {
            dropdown = GetComponent<Dropdown>();
            // The list is rebuilt from scratch, so any entries set in the Inspector are discarded,
            // and its order matches Keys.
            translation = new List<string>();
            for (int i = 0; i < Keys.Count; i++)
            {
                translation.Add(LanguageManager.instance.GetMeaning(Keys[i]));
            }
        }

        void Start()
        {

            dropdown.ClearOptions();
         
            dropdown.AddOptions(translation);
        }

       

    }
}
