/*
 * Fills a TMP_Dropdown with the meaning LanguageManager returns for each Keys entry, and the
 * options keep the array's order.
 */
using System.Collections.Generic;
using AutoLocalization;
using TMPro;
using UnityEngine;
namespace Template
{
    [System.Serializable] public class textTranlation
    {
        public string Keys;
        public string translation;
    }

    public class DropDownFillTranslation : MonoBehaviour
    {
        public textTranlation[] textTranslation;
        TMP_Dropdown dropdown;
        public List<string> translation;
        private void Awake()
        {
            dropdown = GetComponent<TMP_Dropdown>();
            translation = new List<string>();
            // This list is built in Awake, before Start clears the dropdown and adds it, so
            // LanguageManager.instance must already exist at this point.
            for (int i = 0; i < textTranslation.Length; i++)
            {
                translation.Add(LanguageManager.instance.GetMeaning(textTranslation[i].Keys));
            }
        }

        private void Start()
        {
            dropdown.ClearOptions();
            dropdown.AddOptions(translation);
        }
    }
}
