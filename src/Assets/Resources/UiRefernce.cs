/*
 * Singleton that shows the table button for the current language. The first instance to wake keeps
 * the slot, and later ones don't replace it.
 */
using Template;
using UnityEngine;

namespace ReactionsOfMetal
{
    public class UiRefernce : MonoBehaviour
    {
        public static UiRefernce instance;
        [SerializeField] GameObject[] tableButton;

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void ShowTableButton()
        {
            // tableButton is indexed by LanguageIndex, so it needs one entry per language.
            tableButton[SettingsManager.instance.LanguageIndex].SetActive(true);
        }

    }
}
