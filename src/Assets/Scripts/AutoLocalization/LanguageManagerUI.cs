using TMPro;
using UnityEngine;

namespace AutoLocalization
{
    // The same lookup over the database shared by the UI of every experiment, with the TextMeshPro fonts.
    public class LanguageManagerUI : LanguageManager
    {
        public static new LanguageManagerUI instance;
        // One for each language, in the order of Languages.
        [SerializeField] TMP_FontAsset[] fontsTmpro;

        private void Awake()
        {
            instance = this;
        }

        public TMP_FontAsset GetFontTmpro()
        {
            return ForCurrentLanguage(fontsTmpro);
        }
    }
}
