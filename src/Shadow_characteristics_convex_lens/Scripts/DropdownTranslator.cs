/*
 * Fills its Dropdown with translations of the Items keys, looked up through LanguageManager. It
 * does this once in Awake and again whenever SettingsManager raises OnChangeLanguage. OnDestroy
 * removes the handler, so the static event stops calling into a destroyed component.
 */
using System.Collections.Generic;
using AutoLocalization;
using UnityEngine;
using UnityEngine.UI;
using Template;
namespace Shadow_characteristics_convex_lens
{
    [RequireComponent(typeof(Dropdown))]
    public class DropdownTranslator: MonoBehaviour
    {
        public string[] Items;
        
        Dropdown Dropdown;
        private void Awake()
        {
            Dropdown = GetComponent<Dropdown>();
            SettingsManager.OnChangeLanguage += LoadItems;
            LoadItems();
        }

        private void OnDestroy()
        {
            SettingsManager.OnChangeLanguage -= LoadItems;
        }
        
        /// <summary>
        /// Fill the dropdown with the translated items, replacing the current options when language changes
        /// </summary>
        void LoadItems()
        {
            List<string> items = new List<string>();
            
            foreach(string item in Items)
            {
                string translation = LanguageManager.instance.GetMeaning(item);
                items.Add(translation);
            }

            // Clearing first replaces the options rather than appending a second translated copy
            // after a language change.
            Dropdown.ClearOptions();
            Dropdown.AddOptions(items);
        }
    }
}
