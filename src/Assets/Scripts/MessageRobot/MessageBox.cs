/*
 * Message box shown on the first child of its GameObject. A ShowTextMessageWith call stores a
 * callback, sets the message and button labels, and shows the panel. A click on okButton hides the
 * panel and then runs the stored callback.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class MessageBox : MonoBehaviour
    {
        public delegate void VoidCallback();

        public static MessageBox instance;
        public Text text;
        public Text textButton;
        public Button okButton;
        VoidCallback okButtonCallback;

        GameObject childPanel;
        private void Awake()
        {
            instance = this;
            // The panel is found by child index, so it must stay first in the hierarchy.
            childPanel = gameObject.transform.GetChild(0).gameObject;
        }

        // Start is called before the first frame update
        void Start()
        {
            // The stored callback is called directly, so a show or SetValuesMessage call must
            // supply one before the first click.
            okButton.onClick.AddListener(() =>
            {
                childPanel.SetActive(false);
                okButtonCallback();

            });

        }
        public void ShowTextMessageWith(string textMsg, Sprite image, string buttonText, VoidCallback eventClick)
        {
            SetValuesMessage(textMsg, buttonText, eventClick);
            childPanel.SetActive(true);
        }

        public void ShowTextMessageWith(string textMsg, string buttonText, VoidCallback eventClick)
        {
            SetValuesMessage(textMsg, buttonText, eventClick);
            childPanel.SetActive(true);
        }

        /// <summary>
        /// Sets the labels and callback without showing the panel; a new callback replaces the
        /// earlier one.
        /// </summary>
        public void SetValuesMessage(string text, string buttonText, VoidCallback eventClick)
        {
            okButtonCallback = eventClick;
            SetText(text);
            SetTextButton(buttonText);
        }

        public void OkButton()
        {

        }

        void SetText(string text)
        {
            this.text.text = text;
        }

        void SetTextButton(string text)
        {
            textButton.text = text;
        }
        void SetButtonText(string text)
        {
            textButton.text = text;
        }

    }
}
