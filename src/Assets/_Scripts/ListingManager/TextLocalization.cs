/*
 * Each time it is enabled, hides every entry of localizeText and shows the one at
 * SettingsManager's LanguageIndex, so the array's order must follow the language indexes.
 */
using UnityEngine;
namespace Template
{
    public class TextLocalization : MonoBehaviour
    {
        [SerializeField]
        GameObject[] localizeText;

        private void OnEnable()
        {
            RemoveAll();
            localizeText[SettingsManager.instance.LanguageIndex].SetActive(true);
        }

        void RemoveAll()
        {
            foreach (var l in localizeText)
            {
                l.SetActive(false);
            }
        }
    }
}
