/*
 * A singleton info panel that shows a localized message and, after a delay, sets its child panel
 * to the requested state. ShowTextMessageWith turns childPanel on and passes the key through
 * LanguageManager for text, line spacing and font. A coroutine then waits timeRemove seconds and
 * applies the active value, so false closes the panel again.
 */
using AutoLocalization;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


namespace Acid_and_base_neutralization
{
    public class PhenolphthaleinInfo : MonoBehaviour
    {

        public static PhenolphthaleinInfo instance;
        [SerializeField] Text text;
        [SerializeField] GameObject childPanel;

        public void Awake()
        {
            // The most recently woken instance is the one callers such as ButtonInfo reach, so it
            // must have woken before they click.
            instance = this;
        }
        private void BackButton()
        {

        }


        public void ShowTextMessageWith(string textMsg, bool active, float timeRemove)
        {
            childPanel.SetActive(true);
            SetText(textMsg);

            StartCoroutine(ActiveAfter(active, timeRemove));
        }

        void SetText(string text)
        {
            this.text.text = LanguageManager.instance.GetMeaning(text);
            this.text.lineSpacing = LanguageManager.instance.GetLineSpace();
            this.text.font = LanguageManager.instance.GetFont();
        }

        IEnumerator ActiveAfter(bool value, float time)
        {
            yield return new WaitForSeconds(time);
            childPanel.SetActive(value);
        }


    }



}
